/*
 * Provides Protocol Buffers support for a family of controller request and response messages. A
 * static reflection class rebuilds the file descriptor from an embedded serialized blob and
 * registers, for each message, its CLR type, parser, property names, enum types and nested types.
 * The ZCAnnouncedDevicesRequest message declares no fields, so its only state is an unknown-field
 * set. Parsing, merging, equality, hashing, sizing and writing all go through that set. Reading
 * any Descriptor property triggers the static constructor first, and serialization calls from
 * WriteTo and MergeFrom are routed into the IBufferMessage methods, which do the actual work.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw {

  #region Descriptor
  /// <summary>
  /// Holds the single FileDescriptor shared by every message type in this namespace; each message's
  /// Descriptor property indexes into its MessageTypes list by position.
  /// </summary>
  public static class ZigbeeControllerReflection {

    /// <summary>
    /// First access runs the static constructor, so the returned descriptor is fully built and
    /// never null once this getter returns.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, in the static constructor; the runtime guarantees that constructor
    /// finishes before any other thread can read this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, on first use of the class. The dependency descriptor it
    /// passes in is read here too, which initializes that other reflection class before this one's
    /// descriptor is linked.
    /// </summary>
    static ZigbeeControllerReflection() {
      // The Base64 text is a serialized descriptor. Its pieces are only concatenated and decoded
      // as-is, and altering any character makes FromGeneratedCode fail or describe different
      // messages.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFSUENfQ2xpZW50L1ppZ2JlZUNvbnRyb2xsZXIucHJvdG8SKmdld2lzcy5m",
            "ZW5pY2V2aXJ0dWFsZ2F0ZXdheS5wcm90by50b21pbmlndxofUlBDX0NvbW1v",
            "bi9Db21tb25NZXNzYWdlcy5wcm90byIbChlaQ0Fubm91bmNlZERldmljZXNS",
            "ZXF1ZXN0IoIgChpaQ0Fubm91bmNlZERldmljZXNSZXNwb25zZRJtCgZyZXN1",
            "bHQYASADKAsyXS5nZXdpc3MuZmVuaWNldmlydHVhbGdhdGV3YXkucHJvdG8u",
            "dG9taW5pZ3cuWkNBbm5vdW5jZWREZXZpY2VzUmVzcG9uc2UuQW5ub3VuY2Vk",
            "RGV2aWNlc1Jlc3VsdBr0HgoWQW5ub3VuY2VkRGV2aWNlc1Jlc3VsdBIUCgxh",
            "bm5vdW5jZVRpbWUYASABKA0SDAoESUVFRRgCIAEoDBIUCgxzaG9ydEFkZHJl",
            "c3MYAyABKA0SFwoPTUFDQ2FwYWJpbGl0aWVzGAQgASgNEoIBCgdzdW1tYXJ5",
            "GAUgASgLMnEuZ2V3aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3RvLnRv",
            "bWluaWd3LlpDQW5ub3VuY2VkRGV2aWNlc1Jlc3BvbnNlLkFubm91bmNlZERl",
            "dmljZXNSZXN1bHQuWmlnYmVlRGV2aWNlU3VtbWFyeRqBHQoTWmlnYmVlRGV2",
            "aWNlU3VtbWFyeRKPAQoEbm9kZRgBIAEoCzKAAS5nZXdpc3MuZmVuaWNldmly",
            "dHVhbGdhdGV3YXkucHJvdG8udG9taW5pZ3cuWkNBbm5vdW5jZWREZXZpY2Vz",
            "UmVzcG9uc2UuQW5ub3VuY2VkRGV2aWNlc1Jlc3VsdC5aaWdiZWVEZXZpY2VT",
            "dW1tYXJ5Lk5vZGVEZXNjcmlwdG9yEg0KBXBvd2VyGAIgASgNEpQBCgllbmRw",
            "b2ludHMYAyADKAsygAEuZ2V3aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnBy",
            "b3RvLnRvbWluaWd3LlpDQW5ub3VuY2VkRGV2aWNlc1Jlc3BvbnNlLkFubm91",
            "bmNlZERldmljZXNSZXN1bHQuWmlnYmVlRGV2aWNlU3VtbWFyeS5FbmRwb2lu",
            "dHNFbnRyeRKWAQoKcHJvcGVydGllcxgEIAMoCzKBAS5nZXdpc3MuZmVuaWNl",
            "dmlydHVhbGdhdGV3YXkucHJvdG8udG9taW5pZ3cuWkNBbm5vdW5jZWREZXZp",
            "Y2VzUmVzcG9uc2UuQW5ub3VuY2VkRGV2aWNlc1Jlc3VsdC5aaWdiZWVEZXZp",
            "Y2VTdW1tYXJ5LlByb3BlcnRpZXNFbnRyeRJRCgxiaW5kaW5nVGFibGUYBSAD",
            "KAsyOy5nZXdpc3MuZmVuaWNldmlydHVhbGdhdGV3YXkucHJvdG8uY29tbW9u",
            "LkJpbmRpbmdUYWJsZUVudHJ5Gt0FCg5Ob2RlRGVzY3JpcHRvchIYChBtYW51",
            "ZmFjdHVyZXJDb2RlGAEgASgNEpkBCgtsb2dpY2FsVHlwZRgCIAEoDjKDAS5n",
            "ZXdpc3MuZmVuaWNldmlydHVhbGdhdGV3YXkucHJvdG8udG9taW5pZ3cuWkNB",
            "bm5vdW5jZWREZXZpY2VzUmVzcG9uc2UuQW5ub3VuY2VkRGV2aWNlc1Jlc3Vs",
            "dC5aaWdiZWVEZXZpY2VTdW1tYXJ5LlppZ2JlZUxvZ2ljYWxUeXBlEhgKEGNv",
            "bXBsZXhBdmFpbGFibGUYAyABKAgSFQoNdXNlckF2YWlsYWJsZRgEIAEoCBKN",
            "AQoJZnJlcXVlbmN5GAUgASgOMnouZ2V3aXNzLmZlbmljZXZpcnR1YWxnYXRl",
            "d2F5LnByb3RvLnRvbWluaWd3LlpDQW5ub3VuY2VkRGV2aWNlc1Jlc3BvbnNl",
            "LkFubm91bmNlZERldmljZXNSZXN1bHQuWmlnYmVlRGV2aWNlU3VtbWFyeS5G",
            "cmVxQmFuZBKbAQoPTUFDQ2FwYWJpbGl0aWVzGAYgASgOMoEBLmdld2lzcy5m",
            "ZW5pY2V2aXJ0dWFsZ2F0ZXdheS5wcm90by50b21pbmlndy5aQ0Fubm91bmNl",
            "ZERldmljZXNSZXNwb25zZS5Bbm5vdW5jZWREZXZpY2VzUmVzdWx0LlppZ2Jl",
            "ZURldmljZVN1bW1hcnkuTUFDQ2FwYWJpbGl0aWVzEpABCgpzZXJ2ZXJNYXNr",
            "GAcgASgOMnwuZ2V3aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3RvLnRv",
            "bWluaWd3LlpDQW5ub3VuY2VkRGV2aWNlc1Jlc3BvbnNlLkFubm91bmNlZERl",
            "dmljZXNSZXN1bHQuWmlnYmVlRGV2aWNlU3VtbWFyeS5TZXJ2ZXJNYXNrEiMK",
            "G3ppZ2JlZVNwZWNpZmljYXRpb25SZXZpc2lvbhgIIAEoBRp6Cg5aaWdiZWVF",
            "bmRwb2ludBIRCglwcm9maWxlSUQYASABKA0SEAoIZGV2aWNlSUQYAiABKA0S",
            "GgoSZGV2aWNlVmVyc2lvbkZsYWdzGAMgASgNEhIKCmluQ2x1c3RlcnMYBCAD",
            "KA0SEwoLb3V0Q2x1c3RlcnMYBSADKA0ajQUKD1Bvd2VyRGVzY3JpcHRvchKd",
            "AQoQY3VycmVudFBvd2VyTW9kZRgBIAEoDjKCAS5nZXdpc3MuZmVuaWNldmly",
            "dHVhbGdhdGV3YXkucHJvdG8udG9taW5pZ3cuWkNBbm5vdW5jZWREZXZpY2Vz",
            "UmVzcG9uc2UuQW5ub3VuY2VkRGV2aWNlc1Jlc3VsdC5aaWdiZWVEZXZpY2VT",
            "dW1tYXJ5LkN1cnJlbnRQb3dlck1vZGUSnAEKFWF2YWlsYWJsZVBvd2VyU291",
            "cmNlcxgCIAEoDjJ9Lmdld2lzcy5mZW5pY2V2aXJ0dWFsZ2F0ZXdheS5wcm90",
            "by50b21pbmlndy5aQ0Fubm91bmNlZERldmljZXNSZXNwb25zZS5Bbm5vdW5j",
            "ZWREZXZpY2VzUmVzdWx0LlppZ2JlZURldmljZVN1bW1hcnkuUG93ZXJTb3Vy",
            "Y2USmgEKE2N1cnJlbnRQb3dlclNvdXJjZXMYAyABKA4yfS5nZXdpc3MuZmVu",
            "aWNldmlydHVhbGdhdGV3YXkucHJvdG8udG9taW5pZ3cuWkNBbm5vdW5jZWRE",
            "ZXZpY2VzUmVzcG9uc2UuQW5ub3VuY2VkRGV2aWNlc1Jlc3VsdC5aaWdiZWVE",
            "ZXZpY2VTdW1tYXJ5LlBvd2VyU291cmNlEp0BChdjdXJyZW50UG93ZXJTb3Vy",
            "Y2VMZXZlbBgEIAEoDjJ8Lmdld2lzcy5mZW5pY2V2aXJ0dWFsZ2F0ZXdheS5w",
            "cm90by50b21pbmlndy5aQ0Fubm91bmNlZERldmljZXNSZXNwb25zZS5Bbm5v",
            "dW5jZWREZXZpY2VzUmVzdWx0LlppZ2JlZURldmljZVN1bW1hcnkuUG93ZXJM",
            "ZXZlbBq0AQoORW5kcG9pbnRzRW50cnkSCwoDa2V5GAEgASgNEpABCgV2YWx1",
            "ZRgCIAEoCzKAAS5nZXdpc3MuZmVuaWNldmlydHVhbGdhdGV3YXkucHJvdG8u",
            "dG9taW5pZ3cuWkNBbm5vdW5jZWREZXZpY2VzUmVzcG9uc2UuQW5ub3VuY2Vk",
            "RGV2aWNlc1Jlc3VsdC5aaWdiZWVEZXZpY2VTdW1tYXJ5LlppZ2JlZUVuZHBv",
            "aW50OgI4ARpkCg9Qcm9wZXJ0aWVzRW50cnkSCwoDa2V5GAEgASgJEkAKBXZh",
            "bHVlGAIgASgLMjEuZ2V3aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3Rv",
            "LmNvbW1vbi5WYXJpYW50OgI4ASJ1ChFaaWdiZWVMb2dpY2FsVHlwZRIhCh1a",
            "aWdiZWVMb2dpY2FsVHlwZV9Db29yZGluYXRvchAAEhwKGFppZ2JlZUxvZ2lj",
            "YWxUeXBlX1JvdXRlchABEh8KG1ppZ2JlZUxvZ2ljYWxUeXBlX0VuZERldmlj",
            "ZRACIlwKCEZyZXFCYW5kEhYKEkZyZXFCYW5kX1VuZGVmaW5lZBAAEhEKDUZy",
            "ZXFCYW5kX0Y4NjgQARIRCg1GcmVxQmFuZF9GOTAyEAQSEgoORnJlcUJhbmRf",
            "RjI0MDAQCCKhAgoKU2VydmVyTWFzaxITCg9TZXJ2ZXJNYXNrX05vbmUQABIh",
            "Ch1TZXJ2ZXJNYXNrX1ByaW1hcnlUcnVzdENlbnRlchABEiAKHFNlcnZlck1h",
            "c2tfQmFja3VwVHJ1c3RDZW50ZXIQAhInCiNTZXJ2ZXJNYXNrX1ByaW1hcnlC",
            "aW5kaW5nVGFibGVDYWNoZRAEEiYKIlNlcnZlck1hc2tfQmFja3VwQmluZGlu",
            "Z1RhYmxlQ2FjaGUQCBIkCiBTZXJ2ZXJNYXNrX1ByaW1hcnlEaXNjb3ZlcnlD",
            "YWNoZRAQEiMKH1NlcnZlck1hc2tfQmFja3VwRGlzY292ZXJ5Q2FjaGUQIBId",
            "ChlTZXJ2ZXJNYXNrX05ldHdvcmtNYW5hZ2VyEEAi+AEKD01BQ0NhcGFiaWxp",
            "dGllcxIYChRNQUNDYXBhYmlsaXRpZXNfTm9uZRAAEiUKIU1BQ0NhcGFiaWxp",
            "dGllc19BbHRlcm5hdGVQQU5Db29yZBABEhcKE01BQ0NhcGFiaWxpdGllc19G",
            "RkQQAhIeChpNQUNDYXBhYmlsaXRpZXNfTWFpbnNQb3dlchAEEiAKHE1BQ0Nh",
            "cGFiaWxpdGllc19SeE9uV2hlbklkbGUQCBIjCh9NQUNDYXBhYmlsaXRpZXNf",
            "U2VjdXJpdHlDYXBhYmxlEEASJAofTUFDQ2FwYWJpbGl0aWVzX0FsbG9jYXRl",
            "QWRkcmVzcxCAASKoAQoWRGVzY3JpcHRvckNhcGFiaWxpdGllcxIfChtEZXNj",
            "cmlwdG9yQ2FwYWJpbGl0aWVzX05vbmUQABI3CjNEZXNjcmlwdG9yQ2FwYWJp",
            "bGl0aWVzX0V4dEFjdGl2ZUVuZHBvaW50TGlzdENhcGFibGUQARI0CjBEZXNj",
            "cmlwdG9yQ2FwYWJpbGl0aWVzX0V4dFNpbXBsZURlc2NyTGlzdENhcGFibGUQ",
            "AiKbAQoQQ3VycmVudFBvd2VyTW9kZRIrCidDdXJyZW50UG93ZXJNb2RlX1Nl",
            "ZV9SZWNlaXZlck9uV2hlbklkbGUQABIrCidDdXJyZW50UG93ZXJNb2RlX1Jl",
            "Y2VpdmVyUGVyaW9kaWNhbGx5T24QARItCilDdXJyZW50UG93ZXJNb2RlX1Jl",
            "Y2VpdmVyT25XaGVuU3RpbXVsYXRlZBACIoYBCgtQb3dlclNvdXJjZRIZChVQ",
            "b3dlclNvdXJjZV9VbmRlZmluZWQQABIVChFQb3dlclNvdXJjZV9NYWlucxAB",
            "EiIKHlBvd2VyU291cmNlX1JlY2hhcmdhYmxlQmF0dGVyeRACEiEKHVBvd2Vy",
            "U291cmNlX0Rpc3Bvc2FibGVCYXR0ZXJ5EAQidwoKUG93ZXJMZXZlbBIXChNQ",
            "b3dlckxldmVsX0NyaXRpY2FsEAASGQoVUG93ZXJMZXZlbF9QZXJjZW50XzMz",
            "EAQSGQoVUG93ZXJMZXZlbF9QZXJjZW50XzY2EAgSGgoWUG93ZXJMZXZlbF9Q",
            "ZXJjZW50XzEwMBAMIjQKGFpDTG9jYWxpemVEZXZpY2VzUmVxdWVzdBIYChBs",
            "b2NhbGl6ZVRpbWVTZWNzGAEgASgNIisKGVpDTG9jYWxpemVEZXZpY2VzUmVz",
            "cG9uc2USDgoGcmVzdWx0GAEgASgIIjgKE1pDUGVybWl0Sm9pblJlcXVlc3QS",
            "DgoGdGltZU9uGAEgASgNEhEKCWxvY2FsT25seRgCIAEoCCImChRaQ1Blcm1p",
            "dEpvaW5SZXNwb25zZRIOCgZyZXN1bHQYASABKAgiKAoUWkNMZWZ0RGV2aWNl",
            "c1JlcXVlc3QSEAoIY2xlYXJBbGwYASABKAgiXQoVWkNMZWZ0RGV2aWNlc1Jl",
            "c3BvbnNlEkQKBnJlc3VsdBgBIAMoCzI0Lmdld2lzcy5mZW5pY2V2aXJ0dWFs",
            "Z2F0ZXdheS5wcm90by5jb21tb24uTGVmdERldmljZSIfCh1aQ0dldFBlcm1p",
            "dEFzc29jaWF0aW9uUmVxdWVzdCIwCh5aQ0dldFBlcm1pdEFzc29jaWF0aW9u",
            "UmVzcG9uc2USDgoGcmVzdWx0GAEgASgIIjgKHFpDQ2hhbmdlWmlnYmVlQ2hh",
            "bm5lbFJlcXVlc3QSGAoQbnVtWmlnYmVlQ2hhbm5lbBgBIAEoDSIvCh1aQ0No",
            "YW5nZVppZ2JlZUNoYW5uZWxSZXNwb25zZRIOCgZyZXN1bHQYASABKA1CO6oC",
            "OEdld2lzcy5IYXBweUhvbWUyMC5IYXJkd2FyZS5GZW5pY2VWaXJ0dWFsLlBy",
            "b3RvLlRvTWluaUd3YgZwcm90bzM="));
      // Builds the descriptor from the decoded bytes, resolving cross-file type references against
      // the listed dependency. It binds each message to a CLR type and parser through a tree of
      // GeneratedClrTypeInfo entries. The order of entries at every level must match the order in
      // which messages, enums and nested types appear in the descriptor. Index 0 here is
      // ZCAnnouncedDevicesRequest, which is why that type reads MessageTypes[0]. The null entries
      // hold positions that get no CLR class of their own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Common.CommonMessagesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Parser, new[]{ "Result" }, null, null, null, new pbr::GeneratedClrTypeInfo[] {
              new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Parser, new[]{ "AnnounceTime", "IEEE", "ShortAddress", "MACCapabilities", "Summary" }, null, null, null, new pbr::GeneratedClrTypeInfo[] {
                new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Parser, new[]{ "Node", "Power", "Endpoints", "Properties", "BindingTable" }, null, new[]{ typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.ZigbeeLogicalType), typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.FreqBand), typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.ServerMask), typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.MACCapabilities), typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.DescriptorCapabilities), typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.CurrentPowerMode), typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.PowerSource), typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.PowerLevel), }, null, new pbr::GeneratedClrTypeInfo[] {
                  new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.NodeDescriptor), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.NodeDescriptor.Parser, new[]{ "ManufacturerCode", "LogicalType", "ComplexAvailable", "UserAvailable", "Frequency", "MACCapabilities", "ServerMask", "ZigbeeSpecificationRevision" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.ZigbeeEndpoint), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.ZigbeeEndpoint.Parser, new[]{ "ProfileID", "DeviceID", "DeviceVersionFlags", "InClusters", "OutClusters" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.PowerDescriptor), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult.Types.ZigbeeDeviceSummary.Types.PowerDescriptor.Parser, new[]{ "CurrentPowerMode", "AvailablePowerSources", "CurrentPowerSources", "CurrentPowerSourceLevel" }, null, null, null, null),
                  null, null, })})}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCLocalizeDevicesRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCLocalizeDevicesRequest.Parser, new[]{ "LocalizeTimeSecs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCLocalizeDevicesResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCLocalizeDevicesResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCPermitJoinRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCPermitJoinRequest.Parser, new[]{ "TimeOn", "LocalOnly" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCPermitJoinResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCPermitJoinResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCLeftDevicesRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCLeftDevicesRequest.Parser, new[]{ "ClearAll" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCLeftDevicesResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCLeftDevicesResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCGetPermitAssociationRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCGetPermitAssociationRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCGetPermitAssociationResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCGetPermitAssociationResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCChangeZigbeeChannelRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCChangeZigbeeChannelRequest.Parser, new[]{ "NumZigbeeChannel" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCChangeZigbeeChannelResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZCChangeZigbeeChannelResponse.Parser, new[]{ "Result" }, null, null, null, null)
          }));
    }

  }
  #endregion

  #region Messages

  /// <summary>
  /// Makes the debugger show the ToString JSON without surrounding quotes, so an instance shows as
  /// its diagnostic JSON text.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ZCAnnouncedDevicesRequest : pb::IMessage<ZCAnnouncedDevicesRequest>, pb::IBufferMessage {
    /// <summary>
    /// The factory gives the parser a fresh, empty instance for each parse, and the parser then
    /// fills it through MergeFrom. Instances are therefore never shared between parse calls.
    /// </summary>
    private static readonly pb::MessageParser<ZCAnnouncedDevicesRequest> _parser = new pb::MessageParser<ZCAnnouncedDevicesRequest>(() => new ZCAnnouncedDevicesRequest());
    /// <summary>
    /// Stays null until a field is read or merged in; since the message declares no fields, every
    /// field met while parsing ends up here.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Callers parse incoming bytes through this shared parser, for example
    /// Parser.ParseFrom(bytes).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ZCAnnouncedDevicesRequest> Parser { get { return _parser; } }

    /// <summary>
    /// Looks up this message's descriptor in the shared file descriptor rather than storing its own
    /// copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 0 matches the first GeneratedClrTypeInfo entry in the static constructor;
      // reordering that list without changing this index would return the wrong message
      // descriptor.
      get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZigbeeControllerReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit interface implementation, so code holding only an IMessage still reaches the same
    /// static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves _unknownFields null, which makes a new instance serialize to zero bytes and hash to
    /// 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ZCAnnouncedDevicesRequest() {
    }

    /// <summary>
    /// Copy constructor used by Clone; the unknown fields are cloned so later merges into the copy
    /// do not change the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ZCAnnouncedDevicesRequest(ZCAnnouncedDevicesRequest other) : this() {
      // A null set in the source presumably stays null in the copy, keeping the empty-message
      // equality and hash results unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns a deep copy by way of the copy constructor, with no fields of its own to copy beyond
    /// the unknown set.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ZCAnnouncedDevicesRequest Clone() {
      return new ZCAnnouncedDevicesRequest(this);
    }

    /// <summary>
    /// Object overload: the as-cast turns any other type into null, which the typed overload then
    /// rejects with false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Dispatches to the typed Equals below; a non-matching type or null ends up false.
      return Equals(other as ZCAnnouncedDevicesRequest);
    }

    /// <summary>
    /// Two instances are equal when their unknown-field sets are equal, because the message has no
    /// declared fields to compare.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ZCAnnouncedDevicesRequest other) {
      // Null is never equal to an existing instance.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Identity shortcut that skips comparing the unknown-field sets.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // This two-argument call resolves to the static object.Equals, which returns true when both
      // sets are null. Two freshly built instances are therefore equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Kept consistent with Equals: only the unknown-field set contributes, so equal messages give
    /// equal hashes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starting at 1 means an instance with no unknown fields always hashes to 1.
      int hash = 1;
      // A null set is skipped, leaving the hash at 1 for an empty message.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Gives human-readable JSON for logs and the debugger; it is not meant as a stable wire
    /// format.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // The diagnostic formatter can show content such as unknown fields that plain JSON
      // formatting would leave out.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Public write entry point: WriteRawMessage routes back into InternalWriteTo below through the
    /// IBufferMessage interface.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The library handles buffering around the stream; the actual bytes come from
      // InternalWriteTo.
      output.WriteRawMessage(this);
    }
    /// <summary>
    /// Writes only the preserved unknown fields, so parsing and re-serializing keeps data this type
    /// does not declare.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // With no unknown fields nothing is written, so an empty instance encodes to zero bytes.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must equal the number of bytes InternalWriteTo produces, because callers use it to size
    /// buffers and length prefixes for nested or delimited messages.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Zero is the complete size of an instance without unknown fields, matching its empty
      // encoding.
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges another instance into this one. With no declared fields, that means combining the two
    /// unknown-field sets.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ZCAnnouncedDevicesRequest other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Returns the combined set, which may be a new object, so the result is reassigned instead
      // of being changed in place.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Public read entry point: ReadRawMessage dispatches to InternalMergeFrom below. Existing
    /// unknown fields are kept and new ones are added to them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads until the input ends, or until an end-group tag stops the loop.
      input.ReadRawMessage(this);
    }
    /// <summary>
    /// Reads tags in a loop, and with no known field numbers, every field is treated as unknown.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop normally.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type, and 4 marks an end group. For example, tag
      // 0x0C is field 1 with wire type 4, and 0x0C & 7 = 4, so parsing returns and leaves that tag
      // to the enclosing group reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // Any other tag, such as 8 (field 1, wire type 0), is read together with its value and kept,
      // so it is written back unchanged on serialization.
      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }
  }

  #endregion

}

#endregion Designer generated code
