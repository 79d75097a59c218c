/*
 * Defines protobuf message classes for a scan result. ScanChannelResult holds two repeated lists
 * of nested messages: ScanChannelInfoNetwork entries (PanId, Channel, Lqi, Rssi) and
 * ScanChannelInfoChannel entries (Channel, Rssi). It also holds a 64-bit Timestamp. Each class
 * writes itself through CalculateSize and InternalWriteTo and reads through InternalMergeFrom,
 * which dispatches on the wire tag and keeps any unrecognised field so that it is written back
 * out. The outer message parses each list entry by handing its length-delimited record to the
 * nested type's static Parser. Scalars equal to zero are neither written nor hashed, MergeFrom
 * treats zero as unset, and repeated lists are appended to rather than replaced.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config {

  #region Messages
  /// <summary>
  ///Ritorna la lista del primo risultato network e channel di una scansione, con relativi parametri (rssi, lqi)
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ScanChannelResult : pb::IMessage<ScanChannelResult>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory makes an empty instance that parsing then fills, so every parsed
    /// message starts from zero scalars and empty lists.
    /// </summary>
    private static readonly pb::MessageParser<ScanChannelResult> _parser = new pb::MessageParser<ScanChannelResult>(() => new ScanChannelResult());
    /// <summary>
    /// Holds fields read with tags this class does not match. It stays null until such a field
    /// arrives, which is why each direct use below checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ScanChannelResult> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 selects the eighth message type declared in the MinigatewayConfigReflection file
      // descriptor, so this position has to match the declaration order there.
      get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MinigatewayConfigReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ScanChannelResult() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ScanChannelResult(ScanChannelResult other) : this() {
      networkList_ = other.networkList_.Clone();
      channelList_ = other.channelList_.Clone();
      timestamp_ = other.timestamp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ScanChannelResult Clone() {
      // Returns a separate instance built by the copy constructor, so changes to the clone's
      // Timestamp or list contents do not reach this message.
      return new ScanChannelResult(this);
    }

    /// <summary>Field number for the "network_list" field.</summary>
    public const int NetworkListFieldNumber = 1;
    /// <summary>
    /// Codec for network_list entries. Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), so
    /// each entry travels as its own length-delimited record and is read back with
    /// ScanChannelInfoNetwork.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoNetwork> _repeated_networkList_codec
        = pb::FieldCodec.ForMessage(10, global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoNetwork.Parser);
    /// <summary>
    /// Readonly and initialised here, so NetworkList is never null. Callers change its contents
    /// with Add, Remove or Clear instead of assigning a new list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoNetwork> networkList_ = new pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoNetwork>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoNetwork> NetworkList {
      get { return networkList_; }
    }

    /// <summary>Field number for the "channel_list" field.</summary>
    public const int ChannelListFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (2 &lt;&lt; 3 | 2), one length-delimited record per
    /// ScanChannelInfoChannel entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoChannel> _repeated_channelList_codec
        = pb::FieldCodec.ForMessage(18, global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoChannel.Parser);
    /// <summary>
    /// Like networkList_, this list exists from construction and has no setter, so ChannelList is
    /// never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoChannel> channelList_ = new pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoChannel>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Types.ScanChannelInfoChannel> ChannelList {
      get { return channelList_; }
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 3;
    /// <summary>
    /// Zero doubles as unset: the write, size, hash and merge paths below all skip a Timestamp of
    /// 0.
    /// </summary>
    private ulong timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ulong Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast yields null for any object that is not a ScanChannelResult, and the typed
      // overload then returns false.
      return Equals(other as ScanChannelResult);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ScanChannelResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is equal to itself without comparing fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the count and then each element in order, so the same
      // entries in a different order make the messages unequal.
      if(!networkList_.Equals(other.networkList_)) return false;
      if(!channelList_.Equals(other.channelList_)) return false;
      if (Timestamp != other.Timestamp) return false;
      // Unknown fields take part in equality, so two messages with identical known fields still
      // differ if only one carried an unrecognised field.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each part. A zero Timestamp is skipped, matching its absence on
      // the wire, so a parsed message and a fresh one with the same lists hash alike.
      int hash = 1;
      hash ^= networkList_.GetHashCode();
      hash ^= channelList_.GetHashCode();
      if (Timestamp != 0UL) hash ^= Timestamp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // JSON text for diagnostics. The DebuggerDisplay attribute on the class shows this same
      // string in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Goes through the stream's write context, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes in field-number order: every network entry, then every channel entry, then
      // Timestamp, then unknown fields last. An empty list writes nothing at all.
      networkList_.WriteTo(ref output, _repeated_networkList_codec);
      channelList_.WriteTo(ref output, _repeated_channelList_codec);
      if (Timestamp != 0UL) {
        // Tag 24 is field 3 with wire type 0 (3 << 3 | 0), a varint. A Timestamp of 0 is left out
        // entirely, and readers decode the absence as 0.
        output.WriteRawTag(24);
        output.WriteUInt64(Timestamp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must agree byte for byte with InternalWriteTo, because callers size buffers and length
      // prefixes from this value; a field added to one method has to be added to the other.
      int size = 0;
      // Includes, for each entry, the tag byte, the length prefix and the entry's own
      // CalculateSize.
      size += networkList_.CalculateSize(_repeated_networkList_codec);
      size += channelList_.CalculateSize(_repeated_channelList_codec);
      if (Timestamp != 0UL) {
        // One byte for tag 24 plus the varint length. For a Timestamp of 300, ComputeUInt64Size
        // gives 2, since 300 needs 9 bits at 7 bits per byte, so 3 bytes are added.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Timestamp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ScanChannelResult other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Lists are appended to, not replaced: merging a source with 2 network entries into a
      // message holding 3 leaves 5.
      networkList_.Add(other.networkList_);
      channelList_.Add(other.channelList_);
      // Only a non-zero Timestamp overwrites, so a merge can never reset Timestamp to 0.
      if (other.Timestamp != 0UL) {
        Timestamp = other.Timestamp;
      }
      // Combines the unknown fields of both messages, so neither side's unrecognised data is
      // dropped.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reading from a stream drives InternalMergeFrom, so parsed scalars overwrite current values
      // and parsed list entries extend the current lists.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the current
      // length-limited message.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type. Type 4 closes a group, so parsing stops
      // here and control returns to the reader that opened it.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not matched below ends up here, including a known field number with an
            // unexpected wire type such as tag 8 for field 1. InternalWriteTo later writes it back
            // out unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 adds one parsed entry, so entries spread across the input
            // accumulate in arrival order.
            networkList_.AddEntriesFrom(ref input, _repeated_networkList_codec);
            break;
          }
          case 18: {
            channelList_.AddEntriesFrom(ref input, _repeated_channelList_codec);
            break;
          }
          case 24: {
            // A later occurrence of field 3 replaces an earlier one, so the last value read wins.
            Timestamp = input.ReadUInt64();
            break;
          }
        }
      }
    }
    #region Nested types
    /// <summary>Container for nested types declared in the ScanChannelResult message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static class Types {
      /// <summary>
      /// Message for one NetworkList entry with four unsigned 32-bit scalars: PanId, Channel, Lqi
      /// and Rssi, as fields 1 to 4. It follows the same write, size, merge and parse pattern as
      /// the outer message, every field being a varint and zero meaning unset.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class ScanChannelInfoNetwork : pb::IMessage<ScanChannelInfoNetwork>, pb::IBufferMessage {
        /// <summary>
        /// Used by the outer message's network_list codec to build each entry from its
        /// length-delimited record.
        /// </summary>
        private static readonly pb::MessageParser<ScanChannelInfoNetwork> _parser = new pb::MessageParser<ScanChannelInfoNetwork>(() => new ScanChannelInfoNetwork());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<ScanChannelInfoNetwork> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // NestedTypes[0] is the first message nested in ScanChannelResult's descriptor. The
          // index has to match the declaration order there, and ScanChannelInfoChannel uses index
          // 1.
          get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ScanChannelInfoNetwork() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ScanChannelInfoNetwork(ScanChannelInfoNetwork other) : this() {
          // All four fields are value types, so plain assignment gives an independent copy; only
          // the unknown-field set needs cloning.
          panId_ = other.panId_;
          channel_ = other.channel_;
          lqi_ = other.lqi_;
          rssi_ = other.rssi_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ScanChannelInfoNetwork Clone() {
          return new ScanChannelInfoNetwork(this);
        }

        /// <summary>Field number for the "pan_id" field.</summary>
        public const int PanIdFieldNumber = 1;
        /// <summary>
        /// As with each scalar in this class, 0 here means unset: it is neither written, hashed nor
        /// merged.
        /// </summary>
        private uint panId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint PanId {
          get { return panId_; }
          set {
            panId_ = value;
          }
        }

        /// <summary>Field number for the "channel" field.</summary>
        public const int ChannelFieldNumber = 2;
        private uint channel_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint Channel {
          get { return channel_; }
          set {
            channel_ = value;
          }
        }

        /// <summary>Field number for the "lqi" field.</summary>
        public const int LqiFieldNumber = 3;
        private uint lqi_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint Lqi {
          get { return lqi_; }
          set {
            lqi_ = value;
          }
        }

        /// <summary>Field number for the "rssi" field.</summary>
        public const int RssiFieldNumber = 4;
        private uint rssi_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint Rssi {
          get { return rssi_; }
          set {
            rssi_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as ScanChannelInfoNetwork);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ScanChannelInfoNetwork other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compares fields in field-number order and returns at the first difference.
          if (PanId != other.PanId) return false;
          if (Channel != other.Channel) return false;
          if (Lqi != other.Lqi) return false;
          if (Rssi != other.Rssi) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Zero fields contribute nothing, so an entry with all four fields 0 and no unknown
          // fields hashes to 1.
          if (PanId != 0) hash ^= PanId.GetHashCode();
          if (Channel != 0) hash ^= Channel.GetHashCode();
          if (Lqi != 0) hash ^= Lqi.GetHashCode();
          if (Rssi != 0) hash ^= Rssi.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Tags 8, 16, 24 and 32 are fields 1 to 4 with wire type 0 (field << 3), and each value
          // is written as an unsigned varint.
          if (PanId != 0) {
            output.WriteRawTag(8);
            output.WriteUInt32(PanId);
          }
          if (Channel != 0) {
            output.WriteRawTag(16);
            output.WriteUInt32(Channel);
          }
          if (Lqi != 0) {
            output.WriteRawTag(24);
            output.WriteUInt32(Lqi);
          }
          if (Rssi != 0) {
            output.WriteRawTag(32);
            output.WriteUInt32(Rssi);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (PanId != 0) {
            // Tag byte plus varint length. A value of 11 fits in one varint byte and adds 2; a
            // value of 65535 needs 16 bits, hence 3 varint bytes, and adds 4.
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PanId);
          }
          if (Channel != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Channel);
          }
          if (Lqi != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Lqi);
          }
          if (Rssi != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Rssi);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(ScanChannelInfoNetwork other) {
          if (other == null) {
            return;
          }
          // Non-zero source fields overwrite and zero source fields leave current values
          // untouched. Merging {Channel 15, Rssi 0} into {Channel 11, Rssi 40} gives {Channel 15,
          // Rssi 40}.
          if (other.PanId != 0) {
            PanId = other.PanId;
          }
          if (other.Channel != 0) {
            Channel = other.Channel;
          }
          if (other.Lqi != 0) {
            Lqi = other.Lqi;
          }
          if (other.Rssi != 0) {
            Rssi = other.Rssi;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          // A group-end tag stops this entry's parse.
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                // Unmatched tags, and known field numbers arriving with another wire type, are
                // kept so that they round-trip through InternalWriteTo.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // If a field appears more than once in the record, the last value read is kept.
                PanId = input.ReadUInt32();
                break;
              }
              case 16: {
                Channel = input.ReadUInt32();
                break;
              }
              case 24: {
                Lqi = input.ReadUInt32();
                break;
              }
              case 32: {
                Rssi = input.ReadUInt32();
                break;
              }
            }
          }
        }
      }

      /// <summary>
      /// Message for one ChannelList entry with Channel as field 1 and Rssi as field 2. These field
      /// numbers differ from the same-named fields of ScanChannelInfoNetwork, so tag 8 here means
      /// Channel, not PanId.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class ScanChannelInfoChannel : pb::IMessage<ScanChannelInfoChannel>, pb::IBufferMessage {
        /// <summary>
        /// Used by the outer message's channel_list codec to build each entry from its
        /// length-delimited record.
        /// </summary>
        private static readonly pb::MessageParser<ScanChannelInfoChannel> _parser = new pb::MessageParser<ScanChannelInfoChannel>(() => new ScanChannelInfoChannel());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<ScanChannelInfoChannel> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 1 selects the second message nested in ScanChannelResult's descriptor, matching
          // the declaration order there.
          get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.ScanChannelResult.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ScanChannelInfoChannel() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ScanChannelInfoChannel(ScanChannelInfoChannel other) : this() {
          // Both fields are value types and copy by assignment; only the unknown-field set is
          // cloned.
          channel_ = other.channel_;
          rssi_ = other.rssi_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ScanChannelInfoChannel Clone() {
          return new ScanChannelInfoChannel(this);
        }

        /// <summary>Field number for the "channel" field.</summary>
        public const int ChannelFieldNumber = 1;
        private uint channel_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint Channel {
          get { return channel_; }
          set {
            channel_ = value;
          }
        }

        /// <summary>Field number for the "rssi" field.</summary>
        public const int RssiFieldNumber = 2;
        private uint rssi_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint Rssi {
          get { return rssi_; }
          set {
            rssi_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as ScanChannelInfoChannel);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ScanChannelInfoChannel other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Fields are compared in field-number order, then unknown fields, so an extra
          // unrecognised field makes otherwise equal entries differ.
          if (Channel != other.Channel) return false;
          if (Rssi != other.Rssi) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // An entry with both fields 0 and no unknown fields hashes to 1, the same as a fresh
          // instance.
          if (Channel != 0) hash ^= Channel.GetHashCode();
          if (Rssi != 0) hash ^= Rssi.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Tag 8 is field 1 (Channel) and tag 16 is field 2 (Rssi), both varints. When both are 0
          // and there are no unknown fields this writes no bytes, and the outer list still records
          // the entry as tag 18 followed by length 0.
          if (Channel != 0) {
            output.WriteRawTag(8);
            output.WriteUInt32(Channel);
          }
          if (Rssi != 0) {
            output.WriteRawTag(16);
            output.WriteUInt32(Rssi);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          // Tag byte plus varint length for each non-zero field; for example, Channel 20 with Rssi
          // 200 gives 2 + 3 = 5 bytes, since 200 needs 8 bits and so two varint bytes.
          if (Channel != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Channel);
          }
          if (Rssi != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Rssi);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(ScanChannelInfoChannel other) {
          if (other == null) {
            return;
          }
          // Only non-zero source values overwrite, so merging can never clear Channel or Rssi back
          // to 0.
          if (other.Channel != 0) {
            Channel = other.Channel;
          }
          if (other.Rssi != 0) {
            Rssi = other.Rssi;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          // A group-end tag stops this entry's parse.
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                // Unmatched tags, including tag 24 or 32 that belong to the network entry's
                // layout, are kept as unknown fields rather than rejected.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // A repeated Channel field in the same record overwrites the earlier value.
                Channel = input.ReadUInt32();
                break;
              }
              case 16: {
                Rssi = input.ReadUInt32();
                break;
              }
            }
          }
        }
      }
    }
    #endregion
  }
  #endregion

}

#endregion Designer generated code
