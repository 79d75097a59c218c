/*
 * Defines a protobuf message that holds four ordered lists of notification rules: IAS zone alarms,
 * generic alarms, reporting notifications and scene sensitivities. It also defines five nested
 * message types, three of which carry an optional SmartPlateAlarmParameter as their Params. Every
 * type reads and writes the protobuf binary wire format. InternalMergeFrom loops over tags, routes
 * known tag values to fields and keeps everything else in _unknownFields. InternalWriteTo and
 * CalculateSize walk the same fields in ascending field-number order and skip scalars that hold
 * their default value. Copy constructors, Equals, GetHashCode and MergeFrom all cover the same
 * field set, including unknown fields, so a read-then-write round trip keeps data this schema does
 * not describe.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class SmartPlateNotifications : pb::IMessage<SmartPlateNotifications>, pb::IBufferMessage {
    /// <summary>
    /// One shared parser for the whole process; its factory lambda builds an empty
    /// SmartPlateNotifications, so every parse through Parser starts from empty lists and null
    /// unknown fields rather than merging into an existing instance.
    /// </summary>
    private static readonly pb::MessageParser<SmartPlateNotifications> _parser = new pb::MessageParser<SmartPlateNotifications>(() => new SmartPlateNotifications());
    /// <summary>
    /// Stays null until InternalMergeFrom meets a tag it has no case for, or a clone or merge
    /// brings unknown data in; every write, size, equality and hash path checks for null before
    /// touching it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point callers use to turn bytes or streams into a new instance, for example
    /// Parser.ParseFrom(bytes); it returns the static _parser, so no per-call allocation of the
    /// parser itself occurs.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SmartPlateNotifications> Parser { get { return _parser; } }

    /// <summary>
    /// Reads entry 0 of MessageTypes from the descriptor held by MinigatewayConfigReflection; that
    /// index must match this message's position in that file, and the nested types below resolve
    /// their own descriptors through this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.MinigatewayConfigReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit interface member so code that only holds an IMessage reaches the same static
    /// descriptor, for example the JSON formatter used by ToString.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves all four lists empty and _unknownFields null, which is the state that serializes to
    /// zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SmartPlateNotifications() {
    }

    /// <summary>
    /// Each list is cloned rather than shared, so adding or removing entries on the copy leaves the
    /// source's lists unchanged; any field added to this message must also be copied here or Clone
    /// will silently drop it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SmartPlateNotifications(SmartPlateNotifications other) : this() {
      iAS_ = other.iAS_.Clone();
      generic_ = other.generic_.Clone();
      reporting_ = other.reporting_.Clone();
      sceneSensitivity_ = other.sceneSensitivity_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Delegates to the copy constructor, so the depth of the copy is exactly what that constructor
    /// does for each field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SmartPlateNotifications Clone() {
      return new SmartPlateNotifications(this);
    }

    /// <summary>Field number for the "IAS" field.</summary>
    public const int IASFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 shifted left three bits with wire type 2 (length-delimited): 1 &lt;&lt; 3
    /// | 2 = 10. Each IASZoneAlarm is written as its own tag, length and body, and read back
    /// through IASZoneAlarm.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.IASZoneAlarm> _repeated_iAS_codec
        = pb::FieldCodec.ForMessage(10, global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.IASZoneAlarm.Parser);
    /// <summary>
    /// Readonly and created once, so the IAS getter hands out the live list; callers edit it in
    /// place with Add, Remove or Clear, and no code path can swap it for another list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.IASZoneAlarm> iAS_ = new pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.IASZoneAlarm>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.IASZoneAlarm> IAS {
      get { return iAS_; }
    }

    /// <summary>Field number for the "generic" field.</summary>
    public const int GenericFieldNumber = 2;
    /// <summary>
    /// Tag 18 = 2 &lt;&lt; 3 | 2, field 2 as length-delimited; each GenericAlarm entry is framed
    /// separately and parsed with GenericAlarm.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.GenericAlarm> _repeated_generic_codec
        = pb::FieldCodec.ForMessage(18, global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.GenericAlarm.Parser);
    /// <summary>
    /// Same ownership rule as the IAS list: the instance never changes, so references returned by
    /// Generic stay valid and reflect later merges into this message.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.GenericAlarm> generic_ = new pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.GenericAlarm>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.GenericAlarm> Generic {
      get { return generic_; }
    }

    /// <summary>Field number for the "Reporting" field.</summary>
    public const int ReportingFieldNumber = 3;
    /// <summary>
    /// Tag 26 = 3 &lt;&lt; 3 | 2 for field 3; entries are ReportingNotification messages framed one
    /// per tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.ReportingNotification> _repeated_reporting_codec
        = pb::FieldCodec.ForMessage(26, global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.ReportingNotification.Parser);
    /// <summary>
    /// Live, never-replaced list behind Reporting; MergeFrom and parsing append to it instead of
    /// replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.ReportingNotification> reporting_ = new pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.ReportingNotification>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.ReportingNotification> Reporting {
      get { return reporting_; }
    }

    /// <summary>Field number for the "SceneSensitivity" field.</summary>
    public const int SceneSensitivityFieldNumber = 4;
    /// <summary>
    /// Tag 34 = 4 &lt;&lt; 3 | 2 for field 4; entries are SceneSensitivity messages framed one per
    /// tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SceneSensitivity> _repeated_sceneSensitivity_codec
        = pb::FieldCodec.ForMessage(34, global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SceneSensitivity.Parser);
    /// <summary>
    /// Live, never-replaced list behind SceneSensitivity, filled in wire order during parsing.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SceneSensitivity> sceneSensitivity_ = new pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SceneSensitivity>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SceneSensitivity> SceneSensitivity {
      get { return sceneSensitivity_; }
    }

    /// <summary>
    /// The as cast yields null for any object of another type, and the typed overload turns null
    /// into false, so comparing with an unrelated object never throws.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SmartPlateNotifications);
    }

    /// <summary>
    /// Checks null first, then identity as a shortcut, then each list, then unknown fields; the
    /// first difference found returns false without looking further.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SmartPlateNotifications other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists compare as ordered sequences with element-wise message equality, so the same alarms
      // in a different order make two messages unequal.
      if(!iAS_.Equals(other.iAS_)) return false;
      if(!generic_.Equals(other.generic_)) return false;
      if(!reporting_.Equals(other.reporting_)) return false;
      if(!sceneSensitivity_.Equals(other.sceneSensitivity_)) return false;
      // The static object.Equals accepts null on either side, so two messages that both lack
      // unknown fields compare equal here, while one with leftover unknown data differs from one
      // without.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts from 1 and XORs in each list's hash and, when present, the unknown-field hash; it
    /// covers the same members as Equals, so equal messages always produce equal hashes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= iAS_.GetHashCode();
      hash ^= generic_.GetHashCode();
      hash ^= reporting_.GetHashCode();
      hash ^= sceneSensitivity_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Produces the JSON diagnostic form; the DebuggerDisplay attribute on the class calls this, so
    /// debugger views show the JSON text.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Hands the stream to WriteRawMessage, which reaches InternalWriteTo through the
    /// IBufferMessage interface, so all field-writing logic lives in that one method.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes lists in field-number order 1 to 4; an empty list emits nothing, and unknown fields
    /// are written after all known ones regardless of where they sat in the input bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      iAS_.WriteTo(ref output, _repeated_iAS_codec);
      generic_.WriteTo(ref output, _repeated_generic_codec);
      reporting_.WriteTo(ref output, _repeated_reporting_codec);
      sceneSensitivity_.WriteTo(ref output, _repeated_sceneSensitivity_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must match InternalWriteTo byte for byte, because the library uses this value as the length
    /// prefix when the message is nested. Example: one GenericAlarm whose only set field is Name
    /// "ab" is 1 + 1 + 2 = 4 bytes, and here it adds tag 1 + length 1 + 4 = 6 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      size += iAS_.CalculateSize(_repeated_iAS_codec);
      size += generic_.CalculateSize(_repeated_generic_codec);
      size += reporting_.CalculateSize(_repeated_reporting_codec);
      size += sceneSensitivity_.CalculateSize(_repeated_sceneSensitivity_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// A null argument is a no-op. Otherwise other's entries are appended after the existing ones,
    /// so merging the same source twice doubles every list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SmartPlateNotifications other) {
      if (other == null) {
        return;
      }
      iAS_.Add(other.iAS_);
      generic_.Add(other.generic_);
      reporting_.Add(other.reporting_);
      sceneSensitivity_.Add(other.sceneSensitivity_);
      // Unknown fields are combined rather than replaced, so data kept from both inputs survives
      // the merge.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads into the current instance without clearing it first, so calling this on a reused
    /// object adds list entries on top of what it already holds.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tag after tag until ReadTag returns 0, which marks the end of the input or of the
    /// current length-limited nested message.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type is the low three bits of a tag; 4 is end-group, which ends this message inside a
      // group and leaves the closing tag for the caller.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // The switch matches the full tag value, field number and wire type together, so a known
      // field number arriving with an unexpected wire type goes to default and is preserved as
      // unknown instead of being misread.
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each occurrence of tag 10 adds one IASZoneAlarm; occurrences spread between other
          // fields still append in the order they arrive.
          case 10: {
            iAS_.AddEntriesFrom(ref input, _repeated_iAS_codec);
            break;
          }
          case 18: {
            generic_.AddEntriesFrom(ref input, _repeated_generic_codec);
            break;
          }
          case 26: {
            reporting_.AddEntriesFrom(ref input, _repeated_reporting_codec);
            break;
          }
          case 34: {
            sceneSensitivity_.AddEntriesFrom(ref input, _repeated_sceneSensitivity_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the SmartPlateNotifications message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static partial class Types {
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public sealed partial class GenericAlarm : pb::IMessage<GenericAlarm>, pb::IBufferMessage {
        /// <summary>
        /// GenericAlarm carries Name, AlarmCode, ClusterId, MfgCode, an optional Params payload and
        /// Endpoint; its parser factory likewise creates an empty instance for each parse.
        /// </summary>
        private static readonly pb::MessageParser<GenericAlarm> _parser = new pb::MessageParser<GenericAlarm>(() => new GenericAlarm());
        /// <summary>
        /// Holds bytes for tags InternalMergeFrom does not recognise; it is null for a freshly
        /// built alarm.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<GenericAlarm> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Uses position 0 among the parent descriptor's nested types; this index must stay
          // aligned with GenericAlarm's place in the schema, or reflection and JSON output would
          // describe the wrong type.
          get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GenericAlarm() {
        }

        /// <summary>
        /// Strings and integers are assigned directly, which gives an independent copy because
        /// strings are immutable; Params is cloned when present and stays null when absent, so the
        /// copy never shares a nested message with the source.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GenericAlarm(GenericAlarm other) : this() {
          name_ = other.name_;
          alarmCode_ = other.alarmCode_;
          clusterId_ = other.clusterId_;
          mfgCode_ = other.mfgCode_;
          Params = other.params_ != null ? other.Params.Clone() : null;
          endpoint_ = other.endpoint_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GenericAlarm Clone() {
          return new GenericAlarm(this);
        }

        /// <summary>Field number for the "Name" field.</summary>
        public const int NameFieldNumber = 1;
        /// <summary>
        /// Starts as "" rather than null; the setter rejects null through CheckNotNull, which is
        /// why the Name.Length checks in writing, sizing, hashing and merging never meet a null
        /// string.
        /// </summary>
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Name {
          get { return name_; }
          set {
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "AlarmCode" field.</summary>
        public const int AlarmCodeFieldNumber = 2;
        /// <summary>
        /// A value of 0 is the default and is not written, so 0 and absent cannot be told apart
        /// after a round trip.
        /// </summary>
        private int alarmCode_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int AlarmCode {
          get { return alarmCode_; }
          set {
            alarmCode_ = value;
          }
        }

        /// <summary>Field number for the "ClusterId" field.</summary>
        public const int ClusterIdFieldNumber = 3;
        private int clusterId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int ClusterId {
          get { return clusterId_; }
          set {
            clusterId_ = value;
          }
        }

        /// <summary>Field number for the "MfgCode" field.</summary>
        public const int MfgCodeFieldNumber = 4;
        private int mfgCode_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int MfgCode {
          get { return mfgCode_; }
          set {
            mfgCode_ = value;
          }
        }

        /// <summary>Field number for the "Params" field.</summary>
        public const int ParamsFieldNumber = 5;
        /// <summary>
        /// Unlike the scalars, presence is tracked: null means absent and the setter accepts null
        /// to clear it, while any non-null instance is written even when all of its own fields are
        /// default.
        /// </summary>
        private global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter params_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter Params {
          get { return params_; }
          set {
            params_ = value;
          }
        }

        /// <summary>Field number for the "Endpoint" field.</summary>
        public const int EndpointFieldNumber = 6;
        /// <summary>
        /// Unsigned varint on the wire: values below 128 take one byte, and a value like 300 takes
        /// two.
        /// </summary>
        private uint endpoint_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public uint Endpoint {
          get { return endpoint_; }
          set {
            endpoint_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as GenericAlarm);
        }

        /// <summary>
        /// Name uses string inequality, which is ordinal; Params goes through object.Equals, so
        /// null versus null is equal, null versus set is unequal, and two set payloads defer to
        /// SmartPlateAlarmParameter.Equals.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GenericAlarm other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Name != other.Name) return false;
          if (AlarmCode != other.AlarmCode) return false;
          if (ClusterId != other.ClusterId) return false;
          if (MfgCode != other.MfgCode) return false;
          if (!object.Equals(Params, other.Params)) return false;
          if (Endpoint != other.Endpoint) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Default values are skipped; since defaults are identical across instances, skipping them
        /// keeps equal alarms hashing equally. A set Params contributes its own hash, so a change
        /// inside the payload changes this hash too.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (AlarmCode != 0) hash ^= AlarmCode.GetHashCode();
          if (ClusterId != 0) hash ^= ClusterId.GetHashCode();
          if (MfgCode != 0) hash ^= MfgCode.GetHashCode();
          if (params_ != null) hash ^= Params.GetHashCode();
          if (Endpoint != 0) hash ^= Endpoint.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Tags follow field &lt;&lt; 3 | wire type: Name 10 = 1 &lt;&lt; 3 | 2, AlarmCode 16 = 2
        /// &lt;&lt; 3 | 0, ClusterId 24, MfgCode 32, Params 42 = 5 &lt;&lt; 3 | 2, Endpoint 48 = 6
        /// &lt;&lt; 3 | 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (Name.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Name);
          }
          // WriteInt32 sign-extends negative values, so an AlarmCode of -1 takes ten bytes on the
          // wire while small positive codes take one.
          if (AlarmCode != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(AlarmCode);
          }
          if (ClusterId != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(ClusterId);
          }
          if (MfgCode != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(MfgCode);
          }
          if (params_ != null) {
            output.WriteRawTag(42);
            // WriteMessage writes Params' length first and then its body, which is why
            // CalculateSize on the nested message must be correct.
            output.WriteMessage(Params);
          }
          if (Endpoint != 0) {
            output.WriteRawTag(48);
            output.WriteUInt32(Endpoint);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// Each leading 1 is the one-byte tag, valid because every tag here is below 128. Example:
        /// Name "Door" adds 1 + 1 + 4 = 6 and AlarmCode 5 adds 1 + 1 = 2, giving 8.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (Name.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (AlarmCode != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AlarmCode);
          }
          if (ClusterId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClusterId);
          }
          if (MfgCode != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MfgCode);
          }
          if (params_ != null) {
            // ComputeMessageSize covers both the length prefix and the nested body by calling
            // Params.CalculateSize.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Params);
          }
          if (Endpoint != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Endpoint);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Scalars are overwritten only when other holds a non-default value, so a merge can never
        /// reset Name to "" or AlarmCode to 0; if other has Endpoint 0, this alarm keeps its own
        /// Endpoint.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GenericAlarm other) {
          if (other == null) {
            return;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.AlarmCode != 0) {
            AlarmCode = other.AlarmCode;
          }
          if (other.ClusterId != 0) {
            ClusterId = other.ClusterId;
          }
          if (other.MfgCode != 0) {
            MfgCode = other.MfgCode;
          }
          // Params is merged field by field into the existing payload instead of being replaced,
          // so settings only this side has survive unless other sets them.
          if (other.params_ != null) {
            if (params_ == null) {
              // A fresh empty payload is created as the merge target so this alarm never ends up
              // holding other's instance.
              Params = new global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter();
            }
            Params.MergeFrom(other.Params);
          }
          if (other.Endpoint != 0) {
            Endpoint = other.Endpoint;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Scalar cases assign the decoded value, so if a tag appears twice in the input the last
        /// value wins.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                Name = input.ReadString();
                break;
              }
              case 16: {
                AlarmCode = input.ReadInt32();
                break;
              }
              case 24: {
                ClusterId = input.ReadInt32();
                break;
              }
              case 32: {
                MfgCode = input.ReadInt32();
                break;
              }
              // An existing Params is reused, so a second occurrence of tag 42 is merged into the
              // first rather than replacing it, as the protobuf format requires for message
              // fields.
              case 42: {
                if (params_ == null) {
                  Params = new global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter();
                }
                input.ReadMessage(Params);
                break;
              }
              case 48: {
                Endpoint = input.ReadUInt32();
                break;
              }
            }
          }
        }

      }

      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public sealed partial class ReportingNotification : pb::IMessage<ReportingNotification>, pb::IBufferMessage {
        /// <summary>
        /// ReportingNotification carries Name, AttributeValue, AttributeId, ClusterId, Params,
        /// Endpoint and Comparator. ClusterId is field 4 here but field 3 in GenericAlarm, so tags
        /// are not interchangeable between the two types.
        /// </summary>
        private static readonly pb::MessageParser<ReportingNotification> _parser = new pb::MessageParser<ReportingNotification>(() => new ReportingNotification());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<ReportingNotification> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Position 1 among the parent's nested types; it must match where ReportingNotification
          // sits in the schema.
          get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ReportingNotification() {
        }

        /// <summary>
        /// Three strings and three integers are assigned directly; Params is cloned or left null,
        /// matching how GenericAlarm copies its payload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ReportingNotification(ReportingNotification other) : this() {
          name_ = other.name_;
          attributeValue_ = other.attributeValue_;
          attributeId_ = other.attributeId_;
          clusterId_ = other.clusterId_;
          Params = other.params_ != null ? other.Params.Clone() : null;
          endpoint_ = other.endpoint_;
          comparator_ = other.comparator_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ReportingNotification Clone() {
          return new ReportingNotification(this);
        }

        /// <summary>Field number for the "Name" field.</summary>
        public const int NameFieldNumber = 1;
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Name {
          get { return name_; }
          set {
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "AttributeValue" field.</summary>
        public const int AttributeValueFieldNumber = 2;
        /// <summary>
        /// AttributeValue is a string, not a number, and shares the non-null rule: "" is its
        /// default and null is rejected by the setter.
        /// </summary>
        private string attributeValue_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string AttributeValue {
          get { return attributeValue_; }
          set {
            attributeValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "AttributeId" field.</summary>
        public const int AttributeIdFieldNumber = 3;
        /// <summary>
        /// A default of 0 means AttributeId is omitted from the output bytes altogether.
        /// </summary>
        private int attributeId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int AttributeId {
          get { return attributeId_; }
          set {
            attributeId_ = value;
          }
        }

        /// <summary>Field number for the "ClusterId" field.</summary>
        public const int ClusterIdFieldNumber = 4;
        private int clusterId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int ClusterId {
          get { return clusterId_; }
          set {
            clusterId_ = value;
          }
        }

        /// <summary>Field number for the "Params" field.</summary>
        public const int ParamsFieldNumber = 5;
        /// <summary>
        /// Null means no payload; this payload is field 5, tag 42, the same slot GenericAlarm uses.
        /// </summary>
        private global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter params_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter Params {
          get { return params_; }
          set {
            params_ = value;
          }
        }

        /// <summary>Field number for the "Endpoint" field.</summary>
        public const int EndpointFieldNumber = 6;
        private uint endpoint_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public uint Endpoint {
          get { return endpoint_; }
          set {
            endpoint_ = value;
          }
        }

        /// <summary>Field number for the "Comparator" field.</summary>
        public const int ComparatorFieldNumber = 7;
        /// <summary>
        /// Comparator is field 7; "" is the default and is not written, and assigning null throws
        /// instead of storing it.
        /// </summary>
        private string comparator_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Comparator {
          get { return comparator_; }
          set {
            comparator_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as ReportingNotification);
        }

        /// <summary>
        /// Compares in field order and stops at the first difference; Params equality follows the
        /// same null rules as in GenericAlarm.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(ReportingNotification other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Name != other.Name) return false;
          if (AttributeValue != other.AttributeValue) return false;
          if (AttributeId != other.AttributeId) return false;
          if (ClusterId != other.ClusterId) return false;
          if (!object.Equals(Params, other.Params)) return false;
          if (Endpoint != other.Endpoint) return false;
          if (Comparator != other.Comparator) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Three string fields and three integers contribute only when non-default, Params when
        /// set, and unknown fields when present.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (AttributeValue.Length != 0) hash ^= AttributeValue.GetHashCode();
          if (AttributeId != 0) hash ^= AttributeId.GetHashCode();
          if (ClusterId != 0) hash ^= ClusterId.GetHashCode();
          if (params_ != null) hash ^= Params.GetHashCode();
          if (Endpoint != 0) hash ^= Endpoint.GetHashCode();
          if (Comparator.Length != 0) hash ^= Comparator.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Tags: Name 10, AttributeValue 18 = 2 &lt;&lt; 3 | 2, AttributeId 24 = 3 &lt;&lt; 3 | 0,
        /// ClusterId 32, Params 42, Endpoint 48, Comparator 58 = 7 &lt;&lt; 3 | 2; each field is
        /// written only when it differs from its default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (Name.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Name);
          }
          if (AttributeValue.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(AttributeValue);
          }
          if (AttributeId != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(AttributeId);
          }
          if (ClusterId != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(ClusterId);
          }
          if (params_ != null) {
            output.WriteRawTag(42);
            output.WriteMessage(Params);
          }
          if (Endpoint != 0) {
            output.WriteRawTag(48);
            output.WriteUInt32(Endpoint);
          }
          if (Comparator.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(Comparator);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// All tags fit in one byte, hence each leading 1. Example: AttributeValue "on" adds 1 + 1
        /// + 2 = 4 and Comparator "&gt;" adds 1 + 1 + 1 = 3, giving 7.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (Name.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (AttributeValue.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(AttributeValue);
          }
          if (AttributeId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AttributeId);
          }
          if (ClusterId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClusterId);
          }
          if (params_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Params);
          }
          if (Endpoint != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Endpoint);
          }
          if (Comparator.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Comparator);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// A non-empty string in other replaces ours, an empty one leaves ours unchanged; Params
        /// merges recursively after creating a target when needed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(ReportingNotification other) {
          if (other == null) {
            return;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.AttributeValue.Length != 0) {
            AttributeValue = other.AttributeValue;
          }
          if (other.AttributeId != 0) {
            AttributeId = other.AttributeId;
          }
          if (other.ClusterId != 0) {
            ClusterId = other.ClusterId;
          }
          if (other.params_ != null) {
            if (params_ == null) {
              Params = new global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter();
            }
            Params.MergeFrom(other.Params);
          }
          if (other.Endpoint != 0) {
            Endpoint = other.Endpoint;
          }
          if (other.Comparator.Length != 0) {
            Comparator = other.Comparator;
          }
          // Unknown fields from both sides are combined, not overwritten.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Same loop as the other readers; tag 58 is the only case here that has no counterpart in
        /// GenericAlarm.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                Name = input.ReadString();
                break;
              }
              case 18: {
                AttributeValue = input.ReadString();
                break;
              }
              case 24: {
                AttributeId = input.ReadInt32();
                break;
              }
              case 32: {
                ClusterId = input.ReadInt32();
                break;
              }
              // Repeated occurrences of field 5 accumulate into one Params instead of replacing
              // it.
              case 42: {
                if (params_ == null) {
                  Params = new global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter();
                }
                input.ReadMessage(Params);
                break;
              }
              case 48: {
                Endpoint = input.ReadUInt32();
                break;
              }
              case 58: {
                Comparator = input.ReadString();
                break;
              }
            }
          }
        }

      }

      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public sealed partial class SmartPlateAlarmParameter : pb::IMessage<SmartPlateAlarmParameter>, pb::IBufferMessage {
        /// <summary>
        /// SmartPlateAlarmParameter holds two string lists, Sender and DestAddress, followed by
        /// nine scalars from Icon to MessageCustom; GenericAlarm, ReportingNotification and
        /// IASZoneAlarm all embed it as Params.
        /// </summary>
        private static readonly pb::MessageParser<SmartPlateAlarmParameter> _parser = new pb::MessageParser<SmartPlateAlarmParameter>(() => new SmartPlateAlarmParameter());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<SmartPlateAlarmParameter> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Position 2 among the parent's nested types, and it must stay aligned with the schema.
          get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Descriptor.NestedTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public SmartPlateAlarmParameter() {
        }

        /// <summary>
        /// Both lists are cloned, so the copy's lists are separate objects; their strings are
        /// immutable, so sharing them cannot leak changes between copies.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public SmartPlateAlarmParameter(SmartPlateAlarmParameter other) : this() {
          sender_ = other.sender_.Clone();
          destAddress_ = other.destAddress_.Clone();
          icon_ = other.icon_;
          message_ = other.message_;
          pColor_ = other.pColor_;
          pBrightness_ = other.pBrightness_;
          ledEffect_ = other.ledEffect_;
          textEffect_ = other.textEffect_;
          visualizationTime_ = other.visualizationTime_;
          language_ = other.language_;
          messageCustom_ = other.messageCustom_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public SmartPlateAlarmParameter Clone() {
          return new SmartPlateAlarmParameter(this);
        }

        /// <summary>Field number for the "sender" field.</summary>
        public const int SenderFieldNumber = 1;
        /// <summary>
        /// Tag 10 = 1 &lt;&lt; 3 | 2; each Sender string is written as its own tag, length and
        /// bytes, since strings are never packed.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_sender_codec
            = pb::FieldCodec.ForString(10);
        private readonly pbc::RepeatedField<string> sender_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<string> Sender {
          get { return sender_; }
        }

        /// <summary>Field number for the "destAddress" field.</summary>
        public const int DestAddressFieldNumber = 2;
        /// <summary>
        /// Tag 18 = 2 &lt;&lt; 3 | 2 for DestAddress, again one record per string.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_destAddress_codec
            = pb::FieldCodec.ForString(18);
        private readonly pbc::RepeatedField<string> destAddress_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<string> DestAddress {
          get { return destAddress_; }
        }

        /// <summary>Field number for the "icon" field.</summary>
        public const int IconFieldNumber = 3;
        private int icon_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Icon {
          get { return icon_; }
          set {
            icon_ = value;
          }
        }

        /// <summary>Field number for the "message" field.</summary>
        public const int MessageFieldNumber = 4;
        /// <summary>
        /// Message here is an integer; SceneSensitivity has a field also named Message that is a
        /// string, so the two must not be confused when mapping between them.
        /// </summary>
        private int message_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Message {
          get { return message_; }
          set {
            message_ = value;
          }
        }

        /// <summary>Field number for the "pColor" field.</summary>
        public const int PColorFieldNumber = 5;
        /// <summary>
        /// PColor is unsigned and encoded with WriteUInt32, so values at or above 2^31 stay
        /// positive and take five bytes.
        /// </summary>
        private uint pColor_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public uint PColor {
          get { return pColor_; }
          set {
            pColor_ = value;
          }
        }

        /// <summary>Field number for the "pBrightness" field.</summary>
        public const int PBrightnessFieldNumber = 6;
        private int pBrightness_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int PBrightness {
          get { return pBrightness_; }
          set {
            pBrightness_ = value;
          }
        }

        /// <summary>Field number for the "ledEffect" field.</summary>
        public const int LedEffectFieldNumber = 7;
        private int ledEffect_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int LedEffect {
          get { return ledEffect_; }
          set {
            ledEffect_ = value;
          }
        }

        /// <summary>Field number for the "textEffect" field.</summary>
        public const int TextEffectFieldNumber = 8;
        private int textEffect_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int TextEffect {
          get { return textEffect_; }
          set {
            textEffect_ = value;
          }
        }

        /// <summary>Field number for the "visualizationTime" field.</summary>
        public const int VisualizationTimeFieldNumber = 9;
        private int visualizationTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int VisualizationTime {
          get { return visualizationTime_; }
          set {
            visualizationTime_ = value;
          }
        }

        /// <summary>Field number for the "language" field.</summary>
        public const int LanguageFieldNumber = 10;
        private int language_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Language {
          get { return language_; }
          set {
            language_ = value;
          }
        }

        /// <summary>Field number for the "MessageCustom" field.</summary>
        public const int MessageCustomFieldNumber = 11;
        /// <summary>
        /// MessageCustom is the only scalar string in this type and follows the same rule: ""
        /// default, null rejected.
        /// </summary>
        private string messageCustom_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string MessageCustom {
          get { return messageCustom_; }
          set {
            messageCustom_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as SmartPlateAlarmParameter);
        }

        /// <summary>
        /// The two lists are compared first, as ordered sequences, then the nine scalars in field
        /// order, and finally unknown fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(SmartPlateAlarmParameter other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if(!sender_.Equals(other.sender_)) return false;
          if(!destAddress_.Equals(other.destAddress_)) return false;
          if (Icon != other.Icon) return false;
          if (Message != other.Message) return false;
          if (PColor != other.PColor) return false;
          if (PBrightness != other.PBrightness) return false;
          if (LedEffect != other.LedEffect) return false;
          if (TextEffect != other.TextEffect) return false;
          if (VisualizationTime != other.VisualizationTime) return false;
          if (Language != other.Language) return false;
          if (MessageCustom != other.MessageCustom) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Both lists always enter the hash, even when empty; scalars enter only when non-default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          hash ^= sender_.GetHashCode();
          hash ^= destAddress_.GetHashCode();
          if (Icon != 0) hash ^= Icon.GetHashCode();
          if (Message != 0) hash ^= Message.GetHashCode();
          if (PColor != 0) hash ^= PColor.GetHashCode();
          if (PBrightness != 0) hash ^= PBrightness.GetHashCode();
          if (LedEffect != 0) hash ^= LedEffect.GetHashCode();
          if (TextEffect != 0) hash ^= TextEffect.GetHashCode();
          if (VisualizationTime != 0) hash ^= VisualizationTime.GetHashCode();
          if (Language != 0) hash ^= Language.GetHashCode();
          if (MessageCustom.Length != 0) hash ^= MessageCustom.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Lists go first because they are fields 1 and 2. The scalar tags continue as field
        /// &lt;&lt; 3 | type: 24, 32, 40, 48, 56, 64, 72, 80 = 10 &lt;&lt; 3, and 90 = 11 &lt;&lt;
        /// 3 | 2 for MessageCustom.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          sender_.WriteTo(ref output, _repeated_sender_codec);
          destAddress_.WriteTo(ref output, _repeated_destAddress_codec);
          if (Icon != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(Icon);
          }
          if (Message != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(Message);
          }
          if (PColor != 0) {
            output.WriteRawTag(40);
            output.WriteUInt32(PColor);
          }
          if (PBrightness != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(PBrightness);
          }
          if (LedEffect != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(LedEffect);
          }
          if (TextEffect != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(TextEffect);
          }
          if (VisualizationTime != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(VisualizationTime);
          }
          if (Language != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(Language);
          }
          if (MessageCustom.Length != 0) {
            output.WriteRawTag(90);
            output.WriteString(MessageCustom);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// List sizes come from the codecs and include one tag per entry. Example: Sender ["a",
        /// "bc"] gives (1 + 1 + 1) + (1 + 1 + 2) = 7, and Icon 3 adds 2, giving 9.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          size += sender_.CalculateSize(_repeated_sender_codec);
          size += destAddress_.CalculateSize(_repeated_destAddress_codec);
          if (Icon != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
          }
          if (Message != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Message);
          }
          if (PColor != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PColor);
          }
          if (PBrightness != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(PBrightness);
          }
          if (LedEffect != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(LedEffect);
          }
          if (TextEffect != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(TextEffect);
          }
          if (VisualizationTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(VisualizationTime);
          }
          if (Language != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Language);
          }
          if (MessageCustom.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(MessageCustom);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Sender and DestAddress are appended, so merging a payload into itself or merging the
        /// same source twice duplicates the addresses.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(SmartPlateAlarmParameter other) {
          if (other == null) {
            return;
          }
          sender_.Add(other.sender_);
          destAddress_.Add(other.destAddress_);
          if (other.Icon != 0) {
            Icon = other.Icon;
          }
          if (other.Message != 0) {
            Message = other.Message;
          }
          if (other.PColor != 0) {
            PColor = other.PColor;
          }
          if (other.PBrightness != 0) {
            PBrightness = other.PBrightness;
          }
          if (other.LedEffect != 0) {
            LedEffect = other.LedEffect;
          }
          if (other.TextEffect != 0) {
            TextEffect = other.TextEffect;
          }
          if (other.VisualizationTime != 0) {
            VisualizationTime = other.VisualizationTime;
          }
          if (other.Language != 0) {
            Language = other.Language;
          }
          if (other.MessageCustom.Length != 0) {
            MessageCustom = other.MessageCustom;
          }
          // Unknown fields are combined after all known fields have been handled.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Scalar cases keep the last value seen; list cases add one string per tag occurrence.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              // Each tag-10 record adds one sender string, in input order.
              case 10: {
                sender_.AddEntriesFrom(ref input, _repeated_sender_codec);
                break;
              }
              case 18: {
                destAddress_.AddEntriesFrom(ref input, _repeated_destAddress_codec);
                break;
              }
              case 24: {
                Icon = input.ReadInt32();
                break;
              }
              case 32: {
                Message = input.ReadInt32();
                break;
              }
              // Read as unsigned to match how PColor is written.
              case 40: {
                PColor = input.ReadUInt32();
                break;
              }
              case 48: {
                PBrightness = input.ReadInt32();
                break;
              }
              case 56: {
                LedEffect = input.ReadInt32();
                break;
              }
              case 64: {
                TextEffect = input.ReadInt32();
                break;
              }
              case 72: {
                VisualizationTime = input.ReadInt32();
                break;
              }
              case 80: {
                Language = input.ReadInt32();
                break;
              }
              // Tag 90 = 11 << 3 | 2; a later occurrence replaces an earlier MessageCustom.
              case 90: {
                MessageCustom = input.ReadString();
                break;
              }
            }
          }
        }

      }

      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public sealed partial class IASZoneAlarm : pb::IMessage<IASZoneAlarm>, pb::IBufferMessage {
        /// <summary>
        /// IASZoneAlarm holds Type, AlarmMask and an optional Params. Here Params is field 3, tag
        /// 26, not field 5 as in the two other alarm types.
        /// </summary>
        private static readonly pb::MessageParser<IASZoneAlarm> _parser = new pb::MessageParser<IASZoneAlarm>(() => new IASZoneAlarm());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<IASZoneAlarm> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Position 3 among the parent's nested types.
          get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Descriptor.NestedTypes[3]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public IASZoneAlarm() {
        }

        /// <summary>
        /// Type and AlarmMask are assigned directly, and Params is cloned when present.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public IASZoneAlarm(IASZoneAlarm other) : this() {
          type_ = other.type_;
          alarmMask_ = other.alarmMask_;
          Params = other.params_ != null ? other.Params.Clone() : null;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public IASZoneAlarm Clone() {
          return new IASZoneAlarm(this);
        }

        /// <summary>Field number for the "type" field.</summary>
        public const int TypeFieldNumber = 1;
        /// <summary>
        /// Type is a string field with "" as its default; the setter rejects null.
        /// </summary>
        private string type_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Type {
          get { return type_; }
          set {
            type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "AlarmMask" field.</summary>
        public const int AlarmMaskFieldNumber = 2;
        /// <summary>
        /// A plain int on the wire; a negative mask is sign-extended and costs ten bytes.
        /// </summary>
        private int alarmMask_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int AlarmMask {
          get { return alarmMask_; }
          set {
            alarmMask_ = value;
          }
        }

        /// <summary>Field number for the "params" field.</summary>
        public const int ParamsFieldNumber = 3;
        /// <summary>
        /// Null means absent; when set, the payload is written even if all of its own fields are
        /// default.
        /// </summary>
        private global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter params_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter Params {
          get { return params_; }
          set {
            params_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as IASZoneAlarm);
        }

        /// <summary>
        /// Type compares ordinally, AlarmMask numerically, and Params through object.Equals, which
        /// handles nulls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(IASZoneAlarm other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Type != other.Type) return false;
          if (AlarmMask != other.AlarmMask) return false;
          if (!object.Equals(Params, other.Params)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Each member contributes only when it differs from its default, so an empty alarm hashes
        /// to 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (Type.Length != 0) hash ^= Type.GetHashCode();
          if (AlarmMask != 0) hash ^= AlarmMask.GetHashCode();
          if (params_ != null) hash ^= Params.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Tags: Type 10 = 1 &lt;&lt; 3 | 2, AlarmMask 16 = 2 &lt;&lt; 3 | 0, Params 26 = 3
        /// &lt;&lt; 3 | 2, written in that order and followed by unknown fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (Type.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Type);
          }
          if (AlarmMask != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(AlarmMask);
          }
          if (params_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(Params);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// Example: Type "x" gives 1 + 1 + 1 = 3, and AlarmMask 1 gives 1 + 1 = 2, for a total of 5
        /// with no Params.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (Type.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
          }
          if (AlarmMask != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AlarmMask);
          }
          if (params_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Params);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// A non-empty Type or a non-zero mask in other overwrites ours; Params merges into an
        /// existing or newly created payload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(IASZoneAlarm other) {
          if (other == null) {
            return;
          }
          if (other.Type.Length != 0) {
            Type = other.Type;
          }
          if (other.AlarmMask != 0) {
            AlarmMask = other.AlarmMask;
          }
          if (other.params_ != null) {
            if (params_ == null) {
              Params = new global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter();
            }
            Params.MergeFrom(other.Params);
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Three known tags; everything else, including tag 42 that carries Params in the other
        /// alarm types, is kept as unknown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                Type = input.ReadString();
                break;
              }
              case 16: {
                AlarmMask = input.ReadInt32();
                break;
              }
              // Reuses an existing Params, so repeated occurrences of field 3 merge together.
              case 26: {
                if (params_ == null) {
                  Params = new global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Types.SmartPlateAlarmParameter();
                }
                input.ReadMessage(Params);
                break;
              }
            }
          }
        }

      }

      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public sealed partial class SceneSensitivity : pb::IMessage<SceneSensitivity>, pb::IBufferMessage {
        /// <summary>
        /// SceneSensitivity holds 19 fields: scene and group ids, a display set (Message through
        /// VisualizationTime), a DestAddress list, a CheckAlarm flag, a second set of
        /// Alarm-prefixed display values, and an IeeeDeviceAlarm string list.
        /// </summary>
        private static readonly pb::MessageParser<SceneSensitivity> _parser = new pb::MessageParser<SceneSensitivity>(() => new SceneSensitivity());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<SceneSensitivity> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Position 4, the last among the parent's nested types.
          get { return global::Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Config.SmartPlateNotifications.Descriptor.NestedTypes[4]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public SceneSensitivity() {
        }

        /// <summary>
        /// Sixteen scalars are assigned directly, and both string lists are cloned so the copy's
        /// lists are independent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public SceneSensitivity(SceneSensitivity other) : this() {
          zigbeeSceneId_ = other.zigbeeSceneId_;
          zigbeeGroupId_ = other.zigbeeGroupId_;
          message_ = other.message_;
          idMessage_ = other.idMessage_;
          pColor_ = other.pColor_;
          pBrightness_ = other.pBrightness_;
          ledEffect_ = other.ledEffect_;
          textEffect_ = other.textEffect_;
          visualizationTime_ = other.visualizationTime_;
          destAddress_ = other.destAddress_.Clone();
          checkAlarm_ = other.checkAlarm_;
          alarmMessage_ = other.alarmMessage_;
          alarmIdMessage_ = other.alarmIdMessage_;
          alarmPColor_ = other.alarmPColor_;
          alarmPBrightness_ = other.alarmPBrightness_;
          alarmLedEffect_ = other.alarmLedEffect_;
          alarmTextEffect_ = other.alarmTextEffect_;
          alarmVisualizationTime_ = other.alarmVisualizationTime_;
          ieeeDeviceAlarm_ = other.ieeeDeviceAlarm_.Clone();
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public SceneSensitivity Clone() {
          return new SceneSensitivity(this);
        }

        /// <summary>Field number for the "zigbeeSceneId" field.</summary>
        public const int ZigbeeSceneIdFieldNumber = 1;
        /// <summary>
        /// Field 1, tag 8 = 1 &lt;&lt; 3 | 0; 0 is the default and is omitted from the output.
        /// </summary>
        private int zigbeeSceneId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int ZigbeeSceneId {
          get { return zigbeeSceneId_; }
          set {
            zigbeeSceneId_ = value;
          }
        }

        /// <summary>Field number for the "zigbeeGroupId" field.</summary>
        public const int ZigbeeGroupIdFieldNumber = 2;
        private int zigbeeGroupId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int ZigbeeGroupId {
          get { return zigbeeGroupId_; }
          set {
            zigbeeGroupId_ = value;
          }
        }

        /// <summary>Field number for the "message" field.</summary>
        public const int MessageFieldNumber = 3;
        /// <summary>
        /// Unlike SmartPlateAlarmParameter.Message, this Message is a string; the setter rejects
        /// null.
        /// </summary>
        private string message_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Message {
          get { return message_; }
          set {
            message_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "idMessage" field.</summary>
        public const int IdMessageFieldNumber = 4;
        /// <summary>
        /// IdMessage is the integer counterpart kept alongside the string Message; both are stored
        /// and written independently.
        /// </summary>
        private int idMessage_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int IdMessage {
          get { return idMessage_; }
          set {
            idMessage_ = value;
          }
        }

        /// <summary>Field number for the "pColor" field.</summary>
        public const int PColorFieldNumber = 5;
        private uint pColor_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public uint PColor {
          get { return pColor_; }
          set {
            pColor_ = value;
          }
        }

        /// <summary>Field number for the "pBrightness" field.</summary>
        public const int PBrightnessFieldNumber = 6;
        private int pBrightness_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int PBrightness {
          get { return pBrightness_; }
          set {
            pBrightness_ = value;
          }
        }

        /// <summary>Field number for the "ledEffect" field.</summary>
        public const int LedEffectFieldNumber = 7;
        private int ledEffect_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int LedEffect {
          get { return ledEffect_; }
          set {
            ledEffect_ = value;
          }
        }

        /// <summary>Field number for the "textEffect" field.</summary>
        public const int TextEffectFieldNumber = 8;
        private int textEffect_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int TextEffect {
          get { return textEffect_; }
          set {
            textEffect_ = value;
          }
        }

        /// <summary>Field number for the "visualizationTime" field.</summary>
        public const int VisualizationTimeFieldNumber = 9;
        private int visualizationTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int VisualizationTime {
          get { return visualizationTime_; }
          set {
            visualizationTime_ = value;
          }
        }

        /// <summary>Field number for the "destAddress" field.</summary>
        public const int DestAddressFieldNumber = 10;
        /// <summary>
        /// Tag 82 = 10 &lt;&lt; 3 | 2; each destination string is one framed record.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_destAddress_codec
            = pb::FieldCodec.ForString(82);
        private readonly pbc::RepeatedField<string> destAddress_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<string> DestAddress {
          get { return destAddress_; }
        }

        /// <summary>Field number for the "checkAlarm" field.</summary>
        public const int CheckAlarmFieldNumber = 11;
        /// <summary>
        /// False is the default and is not written, so false and missing are indistinguishable
        /// after parsing.
        /// </summary>
        private bool checkAlarm_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CheckAlarm {
          get { return checkAlarm_; }
          set {
            checkAlarm_ = value;
          }
        }

        /// <summary>Field number for the "alarmMessage" field.</summary>
        public const int AlarmMessageFieldNumber = 12;
        private string alarmMessage_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string AlarmMessage {
          get { return alarmMessage_; }
          set {
            alarmMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "alarmIdMessage" field.</summary>
        public const int AlarmIdMessageFieldNumber = 13;
        private int alarmIdMessage_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int AlarmIdMessage {
          get { return alarmIdMessage_; }
          set {
            alarmIdMessage_ = value;
          }
        }

        /// <summary>Field number for the "alarmPColor" field.</summary>
        public const int AlarmPColorFieldNumber = 14;
        private uint alarmPColor_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public uint AlarmPColor {
          get { return alarmPColor_; }
          set {
            alarmPColor_ = value;
          }
        }

        /// <summary>Field number for the "alarmPBrightness" field.</summary>
        public const int AlarmPBrightnessFieldNumber = 15;
        /// <summary>
        /// Fields 1 to 15 have tags below 128 and fit in one byte; fields 16 to 19 below need
        /// two-byte tags.
        /// </summary>
        private int alarmPBrightness_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int AlarmPBrightness {
          get { return alarmPBrightness_; }
          set {
            alarmPBrightness_ = value;
          }
        }

        /// <summary>Field number for the "alarmLedEffect" field.</summary>
        public const int AlarmLedEffectFieldNumber = 16;
        private int alarmLedEffect_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int AlarmLedEffect {
          get { return alarmLedEffect_; }
          set {
            alarmLedEffect_ = value;
          }
        }

        /// <summary>Field number for the "alarmTextEffect" field.</summary>
        public const int AlarmTextEffectFieldNumber = 17;
        private int alarmTextEffect_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int AlarmTextEffect {
          get { return alarmTextEffect_; }
          set {
            alarmTextEffect_ = value;
          }
        }

        /// <summary>Field number for the "alarmVisualizationTime" field.</summary>
        public const int AlarmVisualizationTimeFieldNumber = 18;
        private int alarmVisualizationTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int AlarmVisualizationTime {
          get { return alarmVisualizationTime_; }
          set {
            alarmVisualizationTime_ = value;
          }
        }

        /// <summary>Field number for the "ieeeDeviceAlarm" field.</summary>
        public const int IeeeDeviceAlarmFieldNumber = 19;
        /// <summary>
        /// Tag 154 = 19 &lt;&lt; 3 | 2, which as a varint takes two bytes (154 then 1); the codec
        /// keeps that tag and sizes it as two bytes.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_ieeeDeviceAlarm_codec
            = pb::FieldCodec.ForString(154);
        private readonly pbc::RepeatedField<string> ieeeDeviceAlarm_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<string> IeeeDeviceAlarm {
          get { return ieeeDeviceAlarm_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as SceneSensitivity);
        }

        /// <summary>
        /// Nineteen members are compared in field order, with the two lists compared as ordered
        /// sequences; the first mismatch returns false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(SceneSensitivity other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (ZigbeeSceneId != other.ZigbeeSceneId) return false;
          if (ZigbeeGroupId != other.ZigbeeGroupId) return false;
          if (Message != other.Message) return false;
          if (IdMessage != other.IdMessage) return false;
          if (PColor != other.PColor) return false;
          if (PBrightness != other.PBrightness) return false;
          if (LedEffect != other.LedEffect) return false;
          if (TextEffect != other.TextEffect) return false;
          if (VisualizationTime != other.VisualizationTime) return false;
          if(!destAddress_.Equals(other.destAddress_)) return false;
          if (CheckAlarm != other.CheckAlarm) return false;
          if (AlarmMessage != other.AlarmMessage) return false;
          if (AlarmIdMessage != other.AlarmIdMessage) return false;
          if (AlarmPColor != other.AlarmPColor) return false;
          if (AlarmPBrightness != other.AlarmPBrightness) return false;
          if (AlarmLedEffect != other.AlarmLedEffect) return false;
          if (AlarmTextEffect != other.AlarmTextEffect) return false;
          if (AlarmVisualizationTime != other.AlarmVisualizationTime) return false;
          if(!ieeeDeviceAlarm_.Equals(other.ieeeDeviceAlarm_)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Both string lists always contribute; the bool contributes only when true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (ZigbeeSceneId != 0) hash ^= ZigbeeSceneId.GetHashCode();
          if (ZigbeeGroupId != 0) hash ^= ZigbeeGroupId.GetHashCode();
          if (Message.Length != 0) hash ^= Message.GetHashCode();
          if (IdMessage != 0) hash ^= IdMessage.GetHashCode();
          if (PColor != 0) hash ^= PColor.GetHashCode();
          if (PBrightness != 0) hash ^= PBrightness.GetHashCode();
          if (LedEffect != 0) hash ^= LedEffect.GetHashCode();
          if (TextEffect != 0) hash ^= TextEffect.GetHashCode();
          if (VisualizationTime != 0) hash ^= VisualizationTime.GetHashCode();
          hash ^= destAddress_.GetHashCode();
          if (CheckAlarm != false) hash ^= CheckAlarm.GetHashCode();
          if (AlarmMessage.Length != 0) hash ^= AlarmMessage.GetHashCode();
          if (AlarmIdMessage != 0) hash ^= AlarmIdMessage.GetHashCode();
          if (AlarmPColor != 0) hash ^= AlarmPColor.GetHashCode();
          if (AlarmPBrightness != 0) hash ^= AlarmPBrightness.GetHashCode();
          if (AlarmLedEffect != 0) hash ^= AlarmLedEffect.GetHashCode();
          if (AlarmTextEffect != 0) hash ^= AlarmTextEffect.GetHashCode();
          if (AlarmVisualizationTime != 0) hash ^= AlarmVisualizationTime.GetHashCode();
          hash ^= ieeeDeviceAlarm_.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Output follows field numbers exactly: scalars 1 to 9, the DestAddress list for field 10,
        /// fields 11 to 18, then the IeeeDeviceAlarm list, then unknown fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (ZigbeeSceneId != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(ZigbeeSceneId);
          }
          if (ZigbeeGroupId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(ZigbeeGroupId);
          }
          if (Message.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(Message);
          }
          if (IdMessage != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(IdMessage);
          }
          if (PColor != 0) {
            output.WriteRawTag(40);
            output.WriteUInt32(PColor);
          }
          if (PBrightness != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(PBrightness);
          }
          if (LedEffect != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(LedEffect);
          }
          if (TextEffect != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(TextEffect);
          }
          if (VisualizationTime != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(VisualizationTime);
          }
          destAddress_.WriteTo(ref output, _repeated_destAddress_codec);
          // Tag 88 = 11 << 3 | 0; WriteBool writes the single byte 1 for true.
          if (CheckAlarm != false) {
            output.WriteRawTag(88);
            output.WriteBool(CheckAlarm);
          }
          if (AlarmMessage.Length != 0) {
            output.WriteRawTag(98);
            output.WriteString(AlarmMessage);
          }
          if (AlarmIdMessage != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(AlarmIdMessage);
          }
          if (AlarmPColor != 0) {
            output.WriteRawTag(112);
            output.WriteUInt32(AlarmPColor);
          }
          if (AlarmPBrightness != 0) {
            output.WriteRawTag(120);
            output.WriteInt32(AlarmPBrightness);
          }
          if (AlarmLedEffect != 0) {
            // Field 16 with varint type gives 16 << 3 = 128, which needs two varint bytes: 128
            // (low bits 0 with the continuation bit set) and then 1.
            output.WriteRawTag(128, 1);
            output.WriteInt32(AlarmLedEffect);
          }
          if (AlarmTextEffect != 0) {
            // 17 << 3 = 136 is likewise written as the two bytes 136 and 1.
            output.WriteRawTag(136, 1);
            output.WriteInt32(AlarmTextEffect);
          }
          if (AlarmVisualizationTime != 0) {
            // 18 << 3 = 144 is written as the two bytes 144 and 1.
            output.WriteRawTag(144, 1);
            output.WriteInt32(AlarmVisualizationTime);
          }
          ieeeDeviceAlarm_.WriteTo(ref output, _repeated_ieeeDeviceAlarm_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// Must mirror InternalWriteTo, including the two-byte tags for fields 16 to 19 and the
        /// separate list sizes for fields 10 and 19.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (ZigbeeSceneId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ZigbeeSceneId);
          }
          if (ZigbeeGroupId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ZigbeeGroupId);
          }
          if (Message.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
          }
          if (IdMessage != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(IdMessage);
          }
          if (PColor != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PColor);
          }
          if (PBrightness != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(PBrightness);
          }
          if (LedEffect != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(LedEffect);
          }
          if (TextEffect != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(TextEffect);
          }
          if (VisualizationTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(VisualizationTime);
          }
          size += destAddress_.CalculateSize(_repeated_destAddress_codec);
          if (CheckAlarm != false) {
            // One byte of tag plus one byte of value, because a true bool always encodes as the
            // single byte 1.
            size += 1 + 1;
          }
          if (AlarmMessage.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmMessage);
          }
          if (AlarmIdMessage != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AlarmIdMessage);
          }
          if (AlarmPColor != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AlarmPColor);
          }
          if (AlarmPBrightness != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AlarmPBrightness);
          }
          if (AlarmLedEffect != 0) {
            // The 2 counts the two-byte tag. Example: AlarmLedEffect 3 adds 2 + 1 = 3 bytes.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AlarmLedEffect);
          }
          if (AlarmTextEffect != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AlarmTextEffect);
          }
          if (AlarmVisualizationTime != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AlarmVisualizationTime);
          }
          size += ieeeDeviceAlarm_.CalculateSize(_repeated_ieeeDeviceAlarm_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Scalars and strings overwrite ours only when other's value is non-default, and both
        /// lists are appended.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(SceneSensitivity other) {
          if (other == null) {
            return;
          }
          if (other.ZigbeeSceneId != 0) {
            ZigbeeSceneId = other.ZigbeeSceneId;
          }
          if (other.ZigbeeGroupId != 0) {
            ZigbeeGroupId = other.ZigbeeGroupId;
          }
          if (other.Message.Length != 0) {
            Message = other.Message;
          }
          if (other.IdMessage != 0) {
            IdMessage = other.IdMessage;
          }
          if (other.PColor != 0) {
            PColor = other.PColor;
          }
          if (other.PBrightness != 0) {
            PBrightness = other.PBrightness;
          }
          if (other.LedEffect != 0) {
            LedEffect = other.LedEffect;
          }
          if (other.TextEffect != 0) {
            TextEffect = other.TextEffect;
          }
          if (other.VisualizationTime != 0) {
            VisualizationTime = other.VisualizationTime;
          }
          destAddress_.Add(other.destAddress_);
          // Only a true value is copied, so a merge can set CheckAlarm but can never clear it.
          if (other.CheckAlarm != false) {
            CheckAlarm = other.CheckAlarm;
          }
          if (other.AlarmMessage.Length != 0) {
            AlarmMessage = other.AlarmMessage;
          }
          if (other.AlarmIdMessage != 0) {
            AlarmIdMessage = other.AlarmIdMessage;
          }
          if (other.AlarmPColor != 0) {
            AlarmPColor = other.AlarmPColor;
          }
          if (other.AlarmPBrightness != 0) {
            AlarmPBrightness = other.AlarmPBrightness;
          }
          if (other.AlarmLedEffect != 0) {
            AlarmLedEffect = other.AlarmLedEffect;
          }
          if (other.AlarmTextEffect != 0) {
            AlarmTextEffect = other.AlarmTextEffect;
          }
          if (other.AlarmVisualizationTime != 0) {
            AlarmVisualizationTime = other.AlarmVisualizationTime;
          }
          ieeeDeviceAlarm_.Add(other.ieeeDeviceAlarm_);
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Cases cover fields 1 to 19; a field number sent with the wrong wire type falls through
        /// to unknown fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                ZigbeeSceneId = input.ReadInt32();
                break;
              }
              case 16: {
                ZigbeeGroupId = input.ReadInt32();
                break;
              }
              case 26: {
                Message = input.ReadString();
                break;
              }
              case 32: {
                IdMessage = input.ReadInt32();
                break;
              }
              case 40: {
                PColor = input.ReadUInt32();
                break;
              }
              case 48: {
                PBrightness = input.ReadInt32();
                break;
              }
              case 56: {
                LedEffect = input.ReadInt32();
                break;
              }
              case 64: {
                TextEffect = input.ReadInt32();
                break;
              }
              case 72: {
                VisualizationTime = input.ReadInt32();
                break;
              }
              case 82: {
                destAddress_.AddEntriesFrom(ref input, _repeated_destAddress_codec);
                break;
              }
              case 88: {
                CheckAlarm = input.ReadBool();
                break;
              }
              case 98: {
                AlarmMessage = input.ReadString();
                break;
              }
              case 104: {
                AlarmIdMessage = input.ReadInt32();
                break;
              }
              case 112: {
                AlarmPColor = input.ReadUInt32();
                break;
              }
              case 120: {
                AlarmPBrightness = input.ReadInt32();
                break;
              }
              // ReadTag returns the decoded tag value, so the two-byte tag for field 16 arrives as
              // 128 and matches this single case.
              case 128: {
                AlarmLedEffect = input.ReadInt32();
                break;
              }
              case 136: {
                AlarmTextEffect = input.ReadInt32();
                break;
              }
              case 144: {
                AlarmVisualizationTime = input.ReadInt32();
                break;
              }
              // Tag 154 is field 19 as a string; each occurrence adds one entry to
              // IeeeDeviceAlarm.
              case 154: {
                ieeeDeviceAlarm_.AddEntriesFrom(ref input, _repeated_ieeeDeviceAlarm_codec);
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }
}

#endregion Designer generated code
