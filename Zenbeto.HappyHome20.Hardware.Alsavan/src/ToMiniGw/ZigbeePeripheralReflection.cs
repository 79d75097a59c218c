/*
 * Builds the Google.Protobuf file descriptor for the Zigbee peripheral messages once and exposes
 * it through Descriptor. These messages cover join, leave, ZDO generic, send-command, IEEE address
 * request and command batch requests and responses. The static constructor decodes an embedded
 * base64 descriptor and hands it to FileDescriptor.FromGeneratedCode along with each message's CLR
 * type, parser and property names. Descriptor.MessageTypes follows the order of messages inside
 * the encoded data, and the type list passed here has to match that order. No other file
 * descriptor is imported, so building it depends on nothing else being loaded first.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw {

  /// <summary>
  /// Holder for reflection information generated from RPC_Client/ZigbeePeripheral.proto
  /// </summary>
  public static partial class ZigbeePeripheralReflection {

    #region Descriptor
    /// <summary>File descriptor for RPC_Client/ZigbeePeripheral.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Under C# rules, reading this property runs the static constructor first, so callers always
      // get the finished descriptor. If that constructor throws, the access fails with a
      // TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and not changed afterwards, so all readers share one
    /// descriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs a static constructor at most once per type and makes other threads wait
    /// until it finishes. Concurrent first readers therefore get the single descriptor built here
    /// instead of each building their own.
    /// </summary>
    static ZigbeePeripheralReflection() {
      // string.Concat joins the pieces into one string first; Convert.FromBase64String throws
      // FormatException if the joined text is not valid base64, which would make type
      // initialization fail.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFSUENfQ2xpZW50L1ppZ2JlZVBlcmlwaGVyYWwucHJvdG8SKmdld2lzcy5m",
            "ZW5pY2V2aXJ0dWFsZ2F0ZXdheS5wcm90by50b21pbmlndyI2Cg1aQkpvaW5S",
            "ZXF1ZXN0Eg4KBnJlam9pbhgBIAEoCBIVCg1pc0Nvb3JkaW5hdG9yGAIgASgI",
            "IiAKDlpCSm9pblJlc3BvbnNlEg4KBnJlc3VsdBgBIAEoDSJ8ChRaQlpET19H",
            "ZW5lcmljUmVxdWVzdBIUCgxzaG9ydEFkZHJlc3MYASABKA0SEQoJY2x1c3Rl",
            "cklkGAIgASgNEg8KB29wdGlvbnMYAyABKA0SDwoHcGF5bG9hZBgEIAEoDBIM",
            "CgRJRUVFGAUgASgMEgsKA3JpZBgGIAEoBSJJChVaQlpET19HZW5lcmljUmVz",
            "cG9uc2USDgoGc3RhdHVzGAEgASgNEgsKA2xxaRgCIAEoDRITCgtyYXdSZXNw",
            "b25zZRgDIAEoDCIQCg5aQkxlYXZlUmVxdWVzdCIhCg9aQkxlYXZlUmVzcG9u",
            "c2USDgoGcmVzdWx0GAEgASgIIqACChRaQlNlbmRDb21tYW5kUmVxdWVzdBIU",
            "CgxzaG9ydEFkZHJlc3MYASABKA0SEAoIZW5kcG9pbnQYAiABKA0SEQoJcHJv",
            "ZmlsZUlkGAMgASgNEhEKCWNsdXN0ZXJJZBgEIAEoDRIRCgljb21tYW5kSWQY",
            "BSABKA0SEgoKcGFyYW1ldGVycxgGIAEoDBIPCgdtZmdDb2RlGAcgASgNEhYK",
            "DnNlcnZlclRvQ2xpZW50GAggASgIEh4KFmRpc2FibGVEZWZhdWx0UmVzcG9u",
            "c2UYCSABKAgSFgoOaXNHcm91cEFkZHJlc3MYCiABKAgSFwoPaXNHbG9iYWxD",
            "b21tYW5kGAsgASgIEgwKBElFRUUYDCABKAwSCwoDcmlkGA0gASgFIjgKFVpC",
            "U2VuZENvbW1hbmRSZXNwb25zZRIOCgZyZXN1bHQYASABKAgSDwoHcGF5bG9h",
            "ZBgCIAEoDCJuChpaQlpEUF9JRUVFX2FkZHJfcmVxUmVxdWVzdBITCgtkZXN0",
            "QWRkcmVzcxgBIAEoDRISCgpOV0tBZGRyZXNzGAIgASgNEhMKC3JlcXVlc3RU",
            "eXBlGAMgASgNEhIKCnN0YXJ0SW5kZXgYBCABKA0iLQobWkJaRFBfSUVFRV9h",
            "ZGRyX3JlcVJlc3BvbnNlEg4KBnJlc3VsdBgBIAEoDCLkAgoMQ29tbWFuZEJh",
            "dGNoEhUKDXJlc3BvbnNlVG9waWMYASABKAkSDQoFY2xlYXIYAiABKAgSDAoE",
            "cGluZxgDIAEoCBJWCgpvcGVyYXRpb25zGAQgAygLMkIuZ2V3aXNzLmZlbmlj",
            "ZXZpcnR1YWxnYXRld2F5LnByb3RvLnRvbWluaWd3LkNvbW1hbmRCYXRjaC5P",
            "cGVyYXRpb24SCwoDYmlkGAYgASgFGroBCglPcGVyYXRpb24STwoDemRvGAEg",
            "ASgLMkAuZ2V3aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3RvLnRvbWlu",
            "aWd3LlpCWkRPX0dlbmVyaWNSZXF1ZXN0SAASTwoDemNsGAIgASgLMkAuZ2V3",
            "aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3RvLnRvbWluaWd3LlpCU2Vu",
            "ZENvbW1hbmRSZXF1ZXN0SABCCwoJb3BlcmF0aW9uImMKGENvbW1hbmRCYXRj",
            "aFdyaXRlUmVxdWVzdBJHCgViYXRjaBgBIAEoCzI4Lmdld2lzcy5mZW5pY2V2",
            "aXJ0dWFsZ2F0ZXdheS5wcm90by50b21pbmlndy5Db21tYW5kQmF0Y2giJwoZ",
            "Q29tbWFuZEJhdGNoV3JpdGVSZXNwb25zZRIKCgJpZBgBIAEoBEI7qgI4R2V3",
            "aXNzLkhhcHB5SG9tZTIwLkhhcmR3YXJlLkZlbmljZVZpcnR1YWwuUHJvdG8u",
            "VG9NaW5pR3diBnByb3RvMw=="));
      // The empty array means the descriptor imports no other files, and the outer
      // GeneratedClrTypeInfo lists no enums or extensions, only thirteen top-level message
      // entries. Each entry pairs a message with its C# type, parser and property names in field
      // order; ZBLeaveRequest passes null there because it has no fields. CommandBatch carries one
      // nested type, Operation, whose properties Zdo and Zcl belong to the oneof named Operation.
      // These entries must be listed in the same order as the messages in the encoded descriptor,
      // or types and fields would be paired wrongly.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBJoinRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBJoinRequest.Parser, new[]{ "Rejoin", "IsCoordinator" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBJoinResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBJoinResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBZDO_GenericRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBZDO_GenericRequest.Parser, new[]{ "ShortAddress", "ClusterId", "Options", "Payload", "IEEE", "Rid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBZDO_GenericResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBZDO_GenericResponse.Parser, new[]{ "Status", "Lqi", "RawResponse" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBLeaveRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBLeaveRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBLeaveResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBLeaveResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBSendCommandRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBSendCommandRequest.Parser, new[]{ "ShortAddress", "Endpoint", "ProfileId", "ClusterId", "CommandId", "Parameters", "MfgCode", "ServerToClient", "DisableDefaultResponse", "IsGroupAddress", "IsGlobalCommand", "IEEE", "Rid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBSendCommandResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBSendCommandResponse.Parser, new[]{ "Result", "Payload" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBZDP_IEEE_addr_reqRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBZDP_IEEE_addr_reqRequest.Parser, new[]{ "DestAddress", "NWKAddress", "RequestType", "StartIndex" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBZDP_IEEE_addr_reqResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZBZDP_IEEE_addr_reqResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.CommandBatch), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.CommandBatch.Parser, new[]{ "ResponseTopic", "Clear", "Ping", "Operations", "Bid" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.CommandBatch.Types.Operation), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.CommandBatch.Types.Operation.Parser, new[]{ "Zdo", "Zcl" }, new[]{ "Operation" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.CommandBatchWriteRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.CommandBatchWriteRequest.Parser, new[]{ "Batch" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.CommandBatchWriteResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.CommandBatchWriteResponse.Parser, new[]{ "Id" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
