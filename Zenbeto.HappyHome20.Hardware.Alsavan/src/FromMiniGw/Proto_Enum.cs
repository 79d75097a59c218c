/*
 * Defines two protobuf enums for over-the-air update results: one gives the reason a run failed
 * and one gives its progress state. Each member's OriginalName attribute holds its name in the
 * proto schema, which protobuf reflection and JSON formatting use. The integer value is what is
 * serialized on the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Enums
namespace Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.FromMiniGw {

  /// <summary>
  /// fail reason
  /// </summary>
  public enum OTAFailReason {
    /// <summary>
    /// Not fail
    /// </summary>
    [pbr::OriginalName("OTAFailReason_NONE")] None = 0,
    /// <summary>
    /// ZIGB - zigbee
    /// </summary>
    [pbr::OriginalName("OTAFailReason_ZB_DEVICE_UNKNOWN")] ZbDeviceUnknown = 1,
    /// <summary>
    /// Values 1 to 8 are the Zigbee reasons. Because the number is what is serialized, existing
    /// numbers must keep their meaning, and any new reason needs a fresh number.
    /// </summary>
    [pbr::OriginalName("OTAFailReason_ZB_DEVICE_UNREACHABLE")] ZbDeviceUnreachable = 2,
    [pbr::OriginalName("OTAFailReason_ZB_INTERNAL_ERROR")] ZbInternalError = 3,
    [pbr::OriginalName("OTAFailReason_ZB_CONNECTION_ERROR")] ZbConnectionError = 4,
    [pbr::OriginalName("OTAFailReason_ZB_IMAGE_CORRUPTED")] ZbImageCorrupted = 5,
    [pbr::OriginalName("OTAFailReason_ZB_IMAGE_INCOMPLETE")] ZbImageIncomplete = 6,
    [pbr::OriginalName("OTAFailReason_ZB_DEVICE_INSTALLATION_FAIL")] ZbDeviceInstallationFail = 7,
    [pbr::OriginalName("OTAFailReason_ZB_STOP_REQUESTED")] ZbStopRequested = 8,
    /// <summary>
    /// ESP - esp
    /// </summary>
    [pbr::OriginalName("OTAFailReason_ESP_INTERNAL_ERROR")] EspInternalError = 9,
    /// <summary>
    /// Values 9 to 14 continue the same numbering for the ESP side. The two groups therefore share
    /// one number space and are told apart by range.
    /// </summary>
    [pbr::OriginalName("OTAFailReason_ESP_NO_IMAGE_HEADER")] EspNoImageHeader = 10,
    [pbr::OriginalName("OTAFailReason_ESP_IMAGE_HEADER_CHECK_FAILED")] EspImageHeaderCheckFailed = 11,
    [pbr::OriginalName("OTAFailReason_ESP_IMAGE_INCOMPLETE")] EspImageIncomplete = 12,
    [pbr::OriginalName("OTAFailReason_ESP_IMAGE_CORRUPTED")] EspImageCorrupted = 13,
    [pbr::OriginalName("OTAFailReason_ESP_INSTALLATION_FAILED")] EspInstallationFailed = 14,
  }

  /// <summary>
  /// ota stato di progressione
  /// </summary>
  public enum OTAStatusProgress {
    /// <summary>
    /// Downloading has value 0, which is the proto3 default. A message whose status is never set
    /// therefore reads as Downloading.
    /// </summary>
    [pbr::OriginalName("OTAStatusProgress_DOWNLOADING")] Downloading = 0,
    [pbr::OriginalName("OTAStatusProgress_CHECKING")] Checking = 1,
    [pbr::OriginalName("OTAStatusProgress_START")] Start = 2,
    [pbr::OriginalName("OTAStatusProgress_ONGOING")] Ongoing = 3,
    [pbr::OriginalName("OTAStatusProgress_FAIL")] Fail = 4,
    [pbr::OriginalName("OTAStatusProgress_SUCCESS")] Success = 5,
  }

  #endregion

}

#endregion Designer generated code
