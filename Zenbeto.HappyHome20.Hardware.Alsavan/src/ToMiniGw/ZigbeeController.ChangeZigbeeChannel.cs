/*
 * Defines two protobuf messages for a Zigbee channel change. The request carries one unsigned
 * channel number and the response one unsigned result, each as field 1 encoded as a varint. In
 * both classes, WriteTo hands the message to Google.Protobuf, which calls back into
 * InternalWriteTo, and MergeFrom(CodedInputStream) ends in InternalMergeFrom the same way. A value
 * of 0 is the default, so it is never written, never hashed and never copied over by a merge.
 * Fields the reader does not recognize are kept in _unknownFields and written back out, compared
 * and hashed along with the known field. Each Descriptor finds its message by position in
 * ZigbeeControllerReflection's file descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ZCChangeZigbeeChannelRequest : pb::IMessage<ZCChangeZigbeeChannelRequest>, pb::IBufferMessage {
    /// <summary>
    /// One parser instance is shared by all callers; its factory supplies an empty message that
    /// parsing then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ZCChangeZigbeeChannelRequest> _parser = new pb::MessageParser<ZCChangeZigbeeChannelRequest>(() => new ZCChangeZigbeeChannelRequest());
    /// <summary>
    /// Stays null until parsing meets a tag this class does not handle, or a merge brings such
    /// fields in; writing, sizing and hashing skip it while it is null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ZCChangeZigbeeChannelRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 10 selects the eleventh message type in declaration order, so it must stay in step
      // with the order of messages in that file descriptor.
      get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZigbeeControllerReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZCChangeZigbeeChannelRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZCChangeZigbeeChannelRequest(ZCChangeZigbeeChannelRequest other) : this() {
      // Chains to the parameterless constructor so OnConstruction also runs for copies; the uint
      // is a value type, so later changes to the source do not reach the copy.
      numZigbeeChannel_ = other.numZigbeeChannel_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZCChangeZigbeeChannelRequest Clone() {
      return new ZCChangeZigbeeChannelRequest(this);
    }

    /// <summary>Field number for the "numZigbeeChannel" field.</summary>
    public const int NumZigbeeChannelFieldNumber = 1;
    /// <summary>
    /// Backing field; because zero is never written, a reader cannot tell an explicit zero from an
    /// absent field.
    /// </summary>
    private uint numZigbeeChannel_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NumZigbeeChannel {
      get { return numZigbeeChannel_; }
      set {
        numZigbeeChannel_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns an object of any other type into null, and the typed overload answers
      // null with false.
      return Equals(other as ZCChangeZigbeeChannelRequest);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ZCChangeZigbeeChannelRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (NumZigbeeChannel != other.NumZigbeeChannel) return false;
      // The static object.Equals treats two null unknown-field sets as equal, so two plain
      // messages with the same channel compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Starts from 1 and XORs in only non-default parts: for channel 15, uint.GetHashCode gives
      // 15 and the hash becomes 1 ^ 15 = 14, while channel 0 leaves it at 1.
      if (NumZigbeeChannel != 0) hash ^= NumZigbeeChannel.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage wraps the stream in a write context and calls back into InternalWriteTo
      // below.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (NumZigbeeChannel != 0) {
        // Tag 8 is field number 1 shifted left by 3 (1 << 3 = 8) with wire type 0, varint;
        // skipping zero keeps a default message at zero bytes.
        output.WriteRawTag(8);
        // The varint bytes follow the tag: channel 15 is written as 0x08 0x0F, and 200 as 0x08
        // 0xC8 0x01 because it needs a second seven-bit group.
        output.WriteUInt32(NumZigbeeChannel);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known field, so bytes read earlier are passed on
        // even though this class does not interpret them.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (NumZigbeeChannel != 0) {
        // Must agree with InternalWriteTo: one tag byte plus the varint length, so 15 costs 1 + 1
        // = 2 bytes and 200 costs 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NumZigbeeChannel);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ZCChangeZigbeeChannelRequest other) {
      if (other == null) {
        return;
      }
      // A zero in the source counts as unset, so merging can never clear a channel already set
      // here.
      if (other.NumZigbeeChannel != 0) {
        NumZigbeeChannel = other.NumZigbeeChannel;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are its wire type; 4 marks the end of a group, and returning
      // leaves it to the parser of the enclosing group.
      if((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag other than 8 is kept rather than rejected, including field 1 with another
            // wire type, such as tag 13 (fixed32), which therefore never reaches NumZigbeeChannel.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, each read overwrites the previous one, so the
            // last value wins.
            NumZigbeeChannel = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ZCChangeZigbeeChannelResponse : pb::IMessage<ZCChangeZigbeeChannelResponse>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser for responses, built the same way as the request's.
    /// </summary>
    private static readonly pb::MessageParser<ZCChangeZigbeeChannelResponse> _parser = new pb::MessageParser<ZCChangeZigbeeChannelResponse>(() => new ZCChangeZigbeeChannelResponse());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ZCChangeZigbeeChannelResponse> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 11 is the message directly after the request in that file descriptor's message list.
      get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw.ZigbeeControllerReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZCChangeZigbeeChannelResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZCChangeZigbeeChannelResponse(ZCChangeZigbeeChannelResponse other) : this() {
      // Copies Result by value and the unknown fields through UnknownFieldSet.Clone, as the
      // request's copy constructor does.
      result_ = other.result_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZCChangeZigbeeChannelResponse Clone() {
      return new ZCChangeZigbeeChannelResponse(this);
    }

    /// <summary>Field number for the "result" field.</summary>
    public const int ResultFieldNumber = 1;
    private uint result_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Result {
      get { return result_; }
      set {
        result_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ZCChangeZigbeeChannelResponse);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ZCChangeZigbeeChannelResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Result != other.Result) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Same scheme as the request: a result of 0 leaves the hash at 1, while 3 gives 1 ^ 3 = 2.
      if (Result != 0) hash ^= Result.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Result != 0) {
        // Result is also field 1 as a varint, so it uses the same tag 8 as the request.
        output.WriteRawTag(8);
        output.WriteUInt32(Result);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Result != 0) {
        // A result of 0 adds nothing, so a response with no unknown fields measures 0 bytes; a
        // result of 1 measures 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Result);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ZCChangeZigbeeChannelResponse other) {
      if (other == null) {
        return;
      }
      // Zero in the source is not merged, so a reply of 0 cannot overwrite an earlier nonzero
      // Result.
      if (other.Result != 0) {
        Result = other.Result;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognized tags are stored rather than rejected, exactly as in the request parser.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Reads field 1 as a uint; when the field repeats, the last value read wins.
            Result = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
