#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config {

  /// <summary>Holder for reflection information generated from RPC_Common/MinigatewayConfig.proto</summary>
  public static class MinigatewayConfigReflection {
    #region Descriptor
    /// <summary>
    /// Holds the file descriptor. It is assigned only inside the static constructor, and afterwards
    /// the same instance is returned on every read, so all message descriptors taken from it share
    /// one object graph.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The first read of this property starts the static constructor, which also pulls in the two
    /// dependency descriptors. Every later read costs only a field load. If the constructor threw,
    /// each access raises TypeInitializationException instead of returning null.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Runs once and thread-safely under the CLR type-initialization rules, so two threads reading
    /// Descriptor at the same moment never build two descriptors. Any exception thrown here,
    /// whether from Base64 decoding, from FromGeneratedCode or from a dependency's own initializer,
    /// leaves the class permanently unusable for the rest of the process.
    /// </summary>
    static MinigatewayConfigReflection() {
      // Each chunk is only part of one continuous Base64 text, and string.Concat joins them back
      // together before decoding. Chunk boundaries therefore carry no meaning, and only the full
      // joined string has to be valid Base64, with padding allowed only at its very end. Editing
      // any single chunk changes the decoded bytes and almost surely breaks parsing of the
      // descriptor, which surfaces as a FormatException or a descriptor error wrapped in
      // TypeInitializationException.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJSUENfQ29tbW9uL01pbmlnYXRld2F5Q29uZmlnLnByb3RvEihnZXdpc3Mu",
            "ZmVuaWNldmlydHVhbGdhdGV3YXkucHJvdG8uY29uZmlnGh9SUENfQ29tbW9u",
            "L0NvbW1vbk1lc3NhZ2VzLnByb3RvGiFSUENfQ2xpZW50L1ppZ2JlZVBlcmlw",
            "aGVyYWwucHJvdG8izA0KF1NtYXJ0UGxhdGVOb3RpZmljYXRpb25zElsKA0lB",
            "UxgBIAMoCzJOLmdld2lzcy5mZW5pY2V2aXJ0dWFsZ2F0ZXdheS5wcm90by5j",
            "b25maWcuU21hcnRQbGF0ZU5vdGlmaWNhdGlvbnMuSUFTWm9uZUFsYXJtEl8K",
            "B2dlbmVyaWMYAiADKAsyTi5nZXdpc3MuZmVuaWNldmlydHVhbGdhdGV3YXku",
            "cHJvdG8uY29uZmlnLlNtYXJ0UGxhdGVOb3RpZmljYXRpb25zLkdlbmVyaWNB",
            "bGFybRJqCglyZXBvcnRpbmcYAyADKAsyVy5nZXdpc3MuZmVuaWNldmlydHVh",
            "bGdhdGV3YXkucHJvdG8uY29uZmlnLlNtYXJ0UGxhdGVOb3RpZmljYXRpb25z",
            "LlJlcG9ydGluZ05vdGlmaWNhdGlvbhJsChBzY2VuZVNlbnNpdGl2aXR5GAQg",
            "AygLMlIuZ2V3aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3RvLmNvbmZp",
            "Zy5TbWFydFBsYXRlTm90aWZpY2F0aW9ucy5TY2VuZVNlbnNpdGl2aXR5GtEB",
            "CgxHZW5lcmljQWxhcm0SDAoEbmFtZRgBIAEoCRIRCglhbGFybUNvZGUYAiAB",
            "KAUSEQoJY2x1c3RlcklkGAMgASgFEg8KB21mZ0NvZGUYBCABKAUSagoGcGFy",
            "YW1zGAUgASgLMlouZ2V3aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3Rv",
            "LmNvbmZpZy5TbWFydFBsYXRlTm90aWZpY2F0aW9ucy5TbWFydFBsYXRlQWxh",
            "cm1QYXJhbWV0ZXISEAoIZW5kcG9pbnQYBiABKA0a9wEKFVJlcG9ydGluZ05v",
            "dGlmaWNhdGlvbhIMCgRuYW1lGAEgASgJEhYKDmF0dHJpYnV0ZVZhbHVlGAIg",
            "ASgJEhMKC2F0dHJpYnV0ZUlkGAMgASgFEhEKCWNsdXN0ZXJJZBgEIAEoBRJq",
            "CgZwYXJhbXMYBSABKAsyWi5nZXdpc3MuZmVuaWNldmlydHVhbGdhdGV3YXku",
            "cHJvdG8uY29uZmlnLlNtYXJ0UGxhdGVOb3RpZmljYXRpb25zLlNtYXJ0UGxh",
            "dGVBbGFybVBhcmFtZXRlchIQCghlbmRwb2ludBgGIAEoDRISCgpjb21wYXJh",
            "dG9yGAcgASgJGu4BChhTbWFydFBsYXRlQWxhcm1QYXJhbWV0ZXISDgoGc2Vu",
            "ZGVyGAEgAygJEhMKC2Rlc3RBZGRyZXNzGAIgAygJEgwKBGljb24YAyABKAUS",
            "DwoHbWVzc2FnZRgEIAEoBRIOCgZwQ29sb3IYBSABKA0SEwoLcEJyaWdodG5l",
            "c3MYBiABKAUSEQoJbGVkRWZmZWN0GAcgASgFEhIKCnRleHRFZmZlY3QYCCAB",
            "KAUSGQoRdmlzdWFsaXphdGlvblRpbWUYCSABKAUSEAoIbGFuZ3VhZ2UYCiAB",
            "KAUSFQoNbWVzc2FnZUN1c3RvbRgLIAEoCRqbAQoMSUFTWm9uZUFsYXJtEgwK",
            "BHR5cGUYASABKAkSEQoJYWxhcm1NYXNrGAIgASgFEmoKBnBhcmFtcxgDIAEo",
            "CzJaLmdld2lzcy5mZW5pY2V2aXJ0dWFsZ2F0ZXdheS5wcm90by5jb25maWcu",
            "U21hcnRQbGF0ZU5vdGlmaWNhdGlvbnMuU21hcnRQbGF0ZUFsYXJtUGFyYW1l",
            "dGVyGrsDChBTY2VuZVNlbnNpdGl2aXR5EhUKDXppZ2JlZVNjZW5lSWQYASAB",
            "KAUSFQoNemlnYmVlR3JvdXBJZBgCIAEoBRIPCgdtZXNzYWdlGAMgASgJEhEK",
            "CWlkTWVzc2FnZRgEIAEoBRIOCgZwQ29sb3IYBSABKA0SEwoLcEJyaWdodG5l",
            "c3MYBiABKAUSEQoJbGVkRWZmZWN0GAcgASgFEhIKCnRleHRFZmZlY3QYCCAB",
            "KAUSGQoRdmlzdWFsaXphdGlvblRpbWUYCSABKAUSEwoLZGVzdEFkZHJlc3MY",
            "CiADKAkSEgoKY2hlY2tBbGFybRgLIAEoCBIUCgxhbGFybU1lc3NhZ2UYDCAB",
            "KAkSFgoOYWxhcm1JZE1lc3NhZ2UYDSABKAUSEwoLYWxhcm1QQ29sb3IYDiAB",
            "KA0SGAoQYWxhcm1QQnJpZ2h0bmVzcxgPIAEoBRIWCg5hbGFybUxlZEVmZmVj",
            "dBgQIAEoBRIXCg9hbGFybVRleHRFZmZlY3QYESABKAUSHgoWYWxhcm1WaXN1",
            "YWxpemF0aW9uVGltZRgSIAEoBRIXCg9pZWVlRGV2aWNlQWxhcm0YEyADKAki",
            "7wkKEU1pbmlHYXRld2F5Q29uZmlnEhcKD2Zpcm13YXJlVmVyc2lvbhgBIAEo",
            "CRJ0Chd6aWdiZWVOZXR3b3JrUGFyYW1ldGVycxgCIAEoCzJTLmdld2lzcy5m",
            "ZW5pY2V2aXJ0dWFsZ2F0ZXdheS5wcm90by5jb25maWcuTWluaUdhdGV3YXlD",
            "b25maWcuWmlnYmVlTmV0d29ya1BhcmFtZXRlcnMSYgoOd2lmaVBhcmFtZXRl",
            "cnMYAyABKAsySi5nZXdpc3MuZmVuaWNldmlydHVhbGdhdGV3YXkucHJvdG8u",
            "Y29uZmlnLk1pbmlHYXRld2F5Q29uZmlnLldpZmlQYXJhbWV0ZXJzEmQKD2Ns",
            "b3VkUGFyYW1ldGVycxgEIAEoCzJLLmdld2lzcy5mZW5pY2V2aXJ0dWFsZ2F0",
            "ZXdheS5wcm90by5jb25maWcuTWluaUdhdGV3YXlDb25maWcuQ2xvdWRQYXJh",
            "bWV0ZXJzEl4KDVJHQk5pZ2h0U3RhdGUYBSABKAsyRy5nZXdpc3MuZmVuaWNl",
            "dmlydHVhbGdhdGV3YXkucHJvdG8uY29uZmlnLk1pbmlHYXRld2F5Q29uZmln",
            "LlJHQkxlZFN0YXRlEnIKF2dyZWVuUG93ZXJTZW5zaXRpdml0aWVzGAYgAygL",
            "MlEuZ2V3aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3RvLmNvbmZpZy5N",
            "aW5pR2F0ZXdheUNvbmZpZy5HcmVlblBvd2VyU2Vuc2l0aXZpdHkSdwoZZ3Jl",
            "ZW5Qb3dlclRyaWdnZXJlZFNjZW5lcxgHIAMoCzJULmdld2lzcy5mZW5pY2V2",
            "aXJ0dWFsZ2F0ZXdheS5wcm90by5jb25maWcuTWluaUdhdGV3YXlDb25maWcu",
            "R3JlZW5Qb3dlclRyaWdnZXJlZFNjZW5lEnIKFmRlc2lyZWRGaXJtd2FyZVZl",
            "cnNpb24YCCABKAsyUi5nZXdpc3MuZmVuaWNldmlydHVhbGdhdGV3YXkucHJv",
            "dG8uY29uZmlnLk1pbmlHYXRld2F5Q29uZmlnLkRlc2lyZWRGaXJtd2FyZVZl",
            "cnNpb24aSAoXWmlnYmVlTmV0d29ya1BhcmFtZXRlcnMSDwoHY2hhbm5lbBgB",
            "IAEoBRINCgVwb3dlchgCIAEoBRINCgVwYW5JZBgDIAEoBRodCg5XaWZpUGFy",
            "YW1ldGVycxILCgNzaWQYASABKAkaHgoPQ2xvdWRQYXJhbWV0ZXJzEgsKA3Vy",
            "bBgBIAEoCRowCgtSR0JMZWRTdGF0ZRINCgVjb2xvchgBIAEoBRISCgpicmln",
            "aHRuZXNzGAIgASgFGiYKFUdyZWVuUG93ZXJTZW5zaXRpdml0eRINCgVzcmNJ",
            "ZBgBIAEoCRpUChhHcmVlblBvd2VyVHJpZ2dlcmVkU2NlbmUSDQoFc3JjSWQY",
            "ASABKAkSEgoKc3RhdHVzTWFzaxgCIAEoBRIVCg16aWdiZWVTY2VuZUlkGAMg",
            "ASgFGoYBChZEZXNpcmVkRmlybXdhcmVWZXJzaW9uEhYKDmZpcm1hcmVWZXJz",
            "aW9uGAEgASgJEgsKA3VybBgCIAEoCRIaChJPVEFGaXJtd2FyZVZlcnNpb24Y",
            "AyABKAUSEwoLaW1hZ2VUeXBlSWQYBCABKAUSFgoObWFudWZhY3R1cmVySWQY",
            "BSABKAUiHwoLTWluaUd3U2V0dXASEAoIdGltZXpvbmUYASABKAki1AEKFFVk",
            "cExvZ1JlcXVlc3RNZXNzYWdlEhEKCWlwQWRkcmVzcxgBIAEoCRISCgpkZWJ1",
            "Z0xldmVsGAIgASgNEmIKCmNvbXBvbmVudHMYAyADKAsyTi5nZXdpc3MuZmVu",
            "aWNldmlydHVhbGdhdGV3YXkucHJvdG8uY29uZmlnLlVkcExvZ1JlcXVlc3RN",
            "ZXNzYWdlLkNvbXBvbmVudHNFbnRyeRoxCg9Db21wb25lbnRzRW50cnkSCwoD",
            "a2V5GAEgASgJEg0KBXZhbHVlGAIgASgNOgI4ASLlAQoOR2VuZXJpY01lc3Nh",
            "Z2USDwoHY29tbWFuZBgBIAEoDRJcCgpwYXJhbWV0ZXJzGAIgAygLMkguZ2V3",
            "aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3RvLmNvbmZpZy5HZW5lcmlj",
            "TWVzc2FnZS5QYXJhbWV0ZXJzRW50cnkaZAoPUGFyYW1ldGVyc0VudHJ5EgsK",
            "A2tleRgBIAEoCRJACgV2YWx1ZRgCIAEoCzIxLmdld2lzcy5mZW5pY2V2aXJ0",
            "dWFsZ2F0ZXdheS5wcm90by5jb21tb24uVmFyaWFudDoCOAEipwIKJ0dFR3Jl",
            "ZW5Qb3dlckNvbW1hbmRDb25maWd1cmF0aW9uUmVxdWVzdBJwCgNjZmcYASAD",
            "KAsyYy5nZXdpc3MuZmVuaWNldmlydHVhbGdhdGV3YXkucHJvdG8uY29uZmln",
            "LkdFR3JlZW5Qb3dlckNvbW1hbmRDb25maWd1cmF0aW9uUmVxdWVzdC5HcmVl",
            "blBvd2VyQ29tbWFuZBqJAQoRR3JlZW5Qb3dlckNvbW1hbmQSDQoFc3JjSWQY",
            "ASABKAkSEgoKc3RhdHVzTWFzaxgCIAEoBRJRCgdjb21tYW5kGAMgASgLMkAu",
            "Z2V3aXNzLmZlbmljZXZpcnR1YWxnYXRld2F5LnByb3RvLnRvbWluaWd3LlpC",
            "U2VuZENvbW1hbmRSZXF1ZXN0IjoKKEdFR3JlZW5Qb3dlckNvbW1hbmRDb25m",
            "aWd1cmF0aW9uUmVzcG9uc2USDgoGcmVzdWx0GAEgASgNIoYDChFTY2FuQ2hh",
            "bm5lbFJlc3VsdBJnCgtuZXR3b3JrTGlzdBgBIAMoCzJSLmdld2lzcy5mZW5p",
            "Y2V2aXJ0dWFsZ2F0ZXdheS5wcm90by5jb25maWcuU2NhbkNoYW5uZWxSZXN1",
            "bHQuU2NhbkNoYW5uZWxJbmZvTmV0d29yaxJnCgtjaGFubmVsTGlzdBgCIAMo",
            "CzJSLmdld2lzcy5mZW5pY2V2aXJ0dWFsZ2F0ZXdheS5wcm90by5jb25maWcu",
            "U2NhbkNoYW5uZWxSZXN1bHQuU2NhbkNoYW5uZWxJbmZvQ2hhbm5lbBIRCgl0",
            "aW1lc3RhbXAYAyABKAQaUwoWU2NhbkNoYW5uZWxJbmZvTmV0d29yaxINCgVw",
            "YW5JZBgBIAEoDRIPCgdjaGFubmVsGAIgASgNEgsKA2xxaRgDIAEoDRIMCgRy",
            "c3NpGAQgASgNGjcKFlNjYW5DaGFubmVsSW5mb0NoYW5uZWwSDwoHY2hhbm5l",
            "bBgBIAEoDRIMCgRyc3NpGAIgASgNQjmqAjZHZXdpc3MuSGFwcHlIb21lMjAu",
            "SGFyZHdhcmUuRmVuaWNlVmlydHVhbC5Qcm90by5Db25maWdiBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes, resolves type references against the dependency array
      // and attaches the CLR info tree. Reading the two dependency Descriptor properties here runs
      // their static constructors first. The root info passes null for file-level enum types and
      // extensions, then lists eight top-level message entries. Each entry is matched to the
      // parsed messages by position, and so are its property names and nested entries. For
      // example, MiniGatewayConfig lists eight property names in field order, ending with
      // DesiredFirmwareVersion, and seven nested entries from ZigbeeNetworkParameters to
      // DesiredFirmwareVersion. Every message entry passes null for oneof names, nested enums and
      // extensions. UdpLogRequestMessage and GenericMessage each carry a single null nested slot,
      // which marks a nested message that has no CLR class of its own while keeping its position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Common.CommonMessagesReflection.Descriptor, global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZigbeePeripheralReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null,
            new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Parser, new[]{ "IAS", "Generic", "Reporting", "SceneSensitivity" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.GenericAlarm), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.GenericAlarm.Parser, new[]{ "Name", "AlarmCode", "ClusterId", "MfgCode", "Params", "Endpoint" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.ReportingNotification), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.ReportingNotification.Parser, new[]{ "Name", "AttributeValue", "AttributeId", "ClusterId", "Params", "Endpoint", "Comparator" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter.Parser, new[]{ "Sender", "DestAddress", "Icon", "Message", "PColor", "PBrightness", "LedEffect", "TextEffect", "VisualizationTime", "Language", "MessageCustom" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.IASZoneAlarm), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.IASZoneAlarm.Parser, new[]{ "Type", "AlarmMask", "Params" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SceneSensitivity), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SceneSensitivity.Parser, new[]{ "ZigbeeSceneId", "ZigbeeGroupId", "Message", "IdMessage", "PColor", "PBrightness", "LedEffect", "TextEffect", "VisualizationTime", "DestAddress", "CheckAlarm", "AlarmMessage", "AlarmIdMessage", "AlarmPColor", "AlarmPBrightness", "AlarmLedEffect", "AlarmTextEffect", "AlarmVisualizationTime", "IeeeDeviceAlarm" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Parser, new[]{ "FirmwareVersion", "ZigbeeNetworkParameters", "WifiParameters", "CloudParameters", "RGBNightState", "GreenPowerSensitivities", "GreenPowerTriggeredScenes", "DesiredFirmwareVersion" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.ZigbeeNetworkParameters), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.ZigbeeNetworkParameters.Parser, new[]{ "Channel", "Power", "PanId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.WifiParameters), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.WifiParameters.Parser, new[]{ "Sid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.CloudParameters), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.CloudParameters.Parser, new[]{ "Url" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.RGBLedState), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.RGBLedState.Parser, new[]{ "Color", "Brightness" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.GreenPowerSensitivity), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.GreenPowerSensitivity.Parser, new[]{ "SrcId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.GreenPowerTriggeredScene), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.GreenPowerTriggeredScene.Parser, new[]{ "SrcId", "StatusMask", "ZigbeeSceneId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.DesiredFirmwareVersion), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGatewayConfig.Types.DesiredFirmwareVersion.Parser, new[]{ "FirmareVersion", "Url", "OTAFirmwareVersion", "ImageTypeId", "ManufacturerId" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGwSetup), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MiniGwSetup.Parser, new[]{ "Timezone" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.UdpLogRequestMessage), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.UdpLogRequestMessage.Parser, new[]{ "IpAddress", "DebugLevel", "Components" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.GenericMessage), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.GenericMessage.Parser, new[]{ "Command", "Parameters" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.GEGreenPowerCommandConfigurationRequest), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.GEGreenPowerCommandConfigurationRequest.Parser, new[]{ "Cfg" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.GEGreenPowerCommandConfigurationRequest.Types.GreenPowerCommand), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.GEGreenPowerCommandConfigurationRequest.Types.GreenPowerCommand.Parser, new[]{ "SrcId", "StatusMask", "Command" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.GEGreenPowerCommandConfigurationResponse), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.GEGreenPowerCommandConfigurationResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Parser, new[]{ "NetworkList", "ChannelList", "Timestamp" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoNetwork), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoNetwork.Parser, new[]{ "PanId", "Channel", "Lqi", "Rssi" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoChannel), global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoChannel.Parser, new[]{ "Channel", "Rssi" }, null, null, null, null)})
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
