/*
 * Lists three scan-channel actions for protobuf messages. Start is 0, the proto3 default, so a
 * message with the action left unset reads as Start. JSON output shows the OriginalName text.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Enums
namespace Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw {

  public enum ScanChannelAction {
    [pbr::OriginalName("ScanChannelAction_Start")] Start = 0,
    [pbr::OriginalName("ScanChannelAction_Stop")] Stop = 1,
    [pbr::OriginalName("ScanChannelAction_Get")] Get = 2,
  }

  #endregion

}

#endregion Designer generated code
