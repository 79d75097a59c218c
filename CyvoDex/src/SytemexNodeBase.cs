/*
 * Turns a raw node frame into typed fields and builds outgoing command requests for a single node.
 * The frame constructor strips a three-byte prefix, reads fixed big-endian offsets into public
 * fields and collects trailing four-byte aliases. It then keeps the parent so its session id can
 * be fetched later. The device classes expose properties whose getters return those parsed values
 * and whose setters only stage values, keyed by MP or FP1 to FP3, in
 * FunctionalParameterValueArray. GetSendCommandRequest packs that dictionary with Parent's session
 * id and NodeId, so setters must run before it; GetStopCommandRequest swaps the dictionary for one
 * holding just a stop value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CyvoDex.Constants;
using CyvoDex.Frames;

namespace CyvoDex
{
    /// <summary>
    /// Fields parsed from a node frame. Positions are 16-bit raw values in which 51200 is the full
    /// range.
    /// </summary>
    public class SytemexNodeBase
    {
        /// <summary>
        /// Read from offset 1 of the trimmed frame. Both request builders send it as the only entry
        /// of IndexArray, so it selects which node a command goes to.
        /// </summary>
        public byte NodeId;

        /// <summary>
        /// Big-endian from offsets 2 and 3; bytes 0x01 0x2C give 300.
        /// </summary>
        public UInt16 order;

        /// <summary>
        /// Single byte at offset 4, stored as read.
        /// </summary>
        public byte placement;

        /// <summary>
        /// Decoded as UTF-8 from the 64 bytes at offsets 5 to 68, with only trailing NUL bytes
        /// removed. "Hall" padded with 60 zero bytes gives "Hall", but a NUL inside the text stays
        /// in the string.
        /// </summary>
        public String name;

        /// <summary>
        /// Byte at offset 69 cast to the enum; a byte with no matching member is kept as its number
        /// rather than rejected.
        /// </summary>
        public Velocity velocity;

        /// <summary>
        /// Two bytes at offsets 70 and 71, high byte first; 0x00 0x40 gives 64 before the enum
        /// cast.
        /// </summary>
        public NodeTypeWithSubtype node_type;

        /// <summary>
        /// Offsets 72 and 73 hold this and product_type, one raw byte each.
        /// </summary>
        public byte product_group;

        public byte product_type;

        /// <summary>
        /// Byte at offset 74 cast to the enum.
        /// </summary>
        public NodeVariation node_variation;

        /// <summary>
        /// Offsets 75 and 76 hold this and build_number as raw bytes, with no conversion.
        /// </summary>
        public byte power_mode;

        public byte build_number;

        /// <summary>
        /// Eight bytes from offsets 77 to 84, copied into a new array by SubArray.
        /// </summary>
        public byte[] serial_number;

        /// <summary>
        /// Byte at offset 85 cast to the enum.
        /// </summary>
        public OperatingState state;

        /// <summary>
        /// Reported position from offsets 86 and 87, high byte first. The percentage and byte views
        /// below are recomputed from it on each read.
        /// </summary>
        public UInt16 current_position;
        /// <summary>
        /// Rounded to two places: 12345 gives 1 - 0.24111 = 0.75889, shown as 75.89.
        /// </summary>
        public double current_position_percentage
        {
            // 0 gives 100 and 51200 gives 0 percent, so the scale is inverted; 25600 gives 50. Raw
            // values above 51200 give a negative result.
            get => Math.Round(((1.0 - ((((double)current_position) / 51200.0)))*100.0),2);
            
        }

        /// <summary>
        /// Math.Round uses banker's rounding, so 15360 gives exactly 76.5 and rounds to the even
        /// 76, not 77. The setter writes current_position directly and stages nothing in
        /// FunctionalParameterValueArray, so it changes what the getters report but not what a
        /// command sends.
        /// </summary>
        public byte CurrentPositionByte
        {
            // Maps 0..51200 to 0..255: 25600 gives 128 after rounding.
            get => (byte)Math.Round(((double)current_position)/51200.0 * 255.0);
            // 200.7843137254902 is 51200/255, so 255 gives 51200 and 128 gives 25700; a byte round
            // trip may not return the exact raw value.
            set => current_position = (UInt16)Math.Round(((double)value)*200.7843137254902);
        }

        /// <summary>
        /// Reported target from offsets 88 and 89. The main getters of the device classes, such as
        /// TargetPosition, LightIntensity and AirDemand, return this value rather than
        /// current_position.
        /// </summary>
        public UInt16 target;

        /// <summary>
        /// Functional position 1 from offsets 90 and 91. The device classes read it back as speed,
        /// slat orientation, upper curtain position, dimming gradient or energy gradient, depending
        /// on type.
        /// </summary>
        public UInt16 current_position_fp1;

        /// <summary>
        /// Same mapping as CurrentPositionByte, applied to FP1: 12800 gives 63.75, which rounds to
        /// 64, and setting 64 stores 12850, not 12800.
        /// </summary>
        public byte CurrentPositionFP1Byte
        {
            get => (byte)Math.Round(((double)current_position_fp1) / 51200.0 * 255.0);
            // Writes the parsed field only; the FP1 entry in the command dictionary is left
            // untouched.
            set => current_position_fp1 = (UInt16)Math.Round(((double)value) * 200.7843137254902);
        }

        /// <summary>
        /// Big-endian from offsets 92 and 93.
        /// </summary>
        public UInt16 current_position_fp2;

        public byte CurrentPositionFP2Byte
        {
            get => (byte)Math.Round(((double)current_position_fp2) / 51200.0 * 255.0);
            set => current_position_fp2 = (UInt16)Math.Round(((double)value) * 200.7843137254902);
        }

        /// <summary>
        /// Big-endian from offsets 94 and 95.
        /// </summary>
        public UInt16 current_position_fp3;

        public byte CurrentPositionFP3Byte
        {
            get => (byte)Math.Round(((double)current_position_fp3) / 51200.0 * 255.0);
            set => current_position_fp3 = (UInt16)Math.Round(((double)value) * 200.7843137254902);
        }

        /// <summary>
        /// Big-endian from offsets 96 and 97.
        /// </summary>
        public UInt16 current_position_fp4;

        public byte CurrentPositionFP4Byte
        {
            get => (byte)Math.Round(((double)current_position_fp4) / 51200.0 * 255.0);
            set => current_position_fp4 = (UInt16)Math.Round(((double)value) * 200.7843137254902);
        }

       

        /// <summary>
        /// Offsets 98 and 99, high byte first, kept raw with no unit conversion.
        /// </summary>
        public UInt16 remaining_time;

        /// <summary>
        /// Only the formatted text of the four-byte time at offsets 100 to 103 is kept. The raw
        /// seconds are not stored, so comparing times means parsing this string back.
        /// </summary>
        public String timestamp_formatted;

        /// <summary>
        /// Staging area for the next command, keyed by parameter. The frame constructor creates it
        /// empty, the typed setters add or overwrite entries, and GetSendCommandRequest sends it as
        /// is. Nothing here clears it, so a staged value goes out with every later send until it is
        /// overwritten or a stop request replaces the dictionary.
        /// </summary>
        public Dictionary<NodeParameter, UInt16> FunctionalParameterValueArray;

        /// <summary>
        /// Filled in frame order from 4-byte slots starting at offset 104; it stays empty when the
        /// trimmed frame is 108 bytes or shorter.
        /// </summary>
        public List<Alias> Aliases;

        /// <summary>
        /// Source of the session id for both request builders. The frame constructor assigns it
        /// last, and the parameterless constructor leaves it null.
        /// </summary>
        public SysCyvoDex Parent { get; set; }

        /// <summary>
        /// How many settable properties the type exposes; subclasses with four raise it.
        /// </summary>
        public short PropertyCount = 2;

        /// <summary>
        /// Offset 0 of the trimmed data is never read; parsing starts at offset 1. Fields are read
        /// by fixed index, so the layout must match exactly, and a longer frame only adds alias
        /// slots.
        /// </summary>
        public SytemexNodeBase(SysCyvoDex parent, byte[] ArrivedDataDirty)
        {
            // Drops the first three bytes, so every offset below is relative to that; frames
            // shorter than 104 bytes after this throw.
            byte[] ArrivedData = new byte[ArrivedDataDirty.Length - 3];
            // Copies every byte after the prefix; a raw frame of 107 bytes yields the 104 bytes
            // the fixed fields need.
            Array.Copy(ArrivedDataDirty, 3, ArrivedData, 0, ArrivedData.Length);
            // Apart from the stop request, this is the only place the dictionary is created;
            // without it the typed setters would hit a null reference.
            FunctionalParameterValueArray = new Dictionary<NodeParameter, ushort>();
            NodeId = ArrivedData[1];
            // Casting the shifted high byte to Int16 can go negative, but the cast back to UInt16
            // still yields the big-endian value.
            order = (UInt16)((Int16)(ArrivedData[2] << 8) + ArrivedData[3]);
            placement = ArrivedData[4];
            name = Encoding.UTF8.GetString(ArrivedData, 5, 64).TrimEnd('\0');
            velocity = (Velocity)ArrivedData[69];
            // Both bytes are combined as a ushort before the enum cast; 0x01 0x02 gives 256 + 2 =
            // 258.
            node_type = (NodeTypeWithSubtype)(ushort)((ushort)(ArrivedData[70] << 8) + ArrivedData[71]);
            product_group = ArrivedData[72];
            product_type = ArrivedData[73];
            node_variation = (NodeVariation)ArrivedData[74];
            power_mode = ArrivedData[75];
            build_number = ArrivedData[76];
            serial_number = SubArray(ArrivedData, 77, 8);
            state = (OperatingState)ArrivedData[85];
            // Each 16-bit field up to offset 99 follows the same pattern of high byte shifted by
            // eight plus low byte; 0xC8 0x00 gives 51200, the full range.
            current_position = (UInt16)((ushort)(ArrivedData[86] << 8) + ArrivedData[87]);
            target = (UInt16)((ushort)(ArrivedData[88] << 8) + ArrivedData[89]);
            current_position_fp1 = (UInt16)((ushort)(ArrivedData[90] << 8) + ArrivedData[91]);
            current_position_fp2 = (UInt16)((ushort)(ArrivedData[92] << 8) + ArrivedData[93]);
            current_position_fp3 = (UInt16)((ushort)(ArrivedData[94] << 8) + ArrivedData[95]);
            current_position_fp4 = (UInt16)((ushort)(ArrivedData[96] << 8) + ArrivedData[97]);
            remaining_time = (UInt16)((ushort)(ArrivedData[98] << 8) + ArrivedData[99]);
            // Big-endian seconds since 1970-01-01, shown with no time zone conversion; 86400 gives
            // "1970-01-02 00:00:00".
            UInt32 TempTime = ((UInt32)ArrivedData[100] << 24) + ((UInt32)ArrivedData[101] << 16) + ((UInt32)ArrivedData[102] << 8) + ArrivedData[103];
            // The epoch DateTime has unspecified kind, so the formatted text carries no zone
            // marker. The largest four-byte value still falls within DateTime's range, so
            // AddSeconds does not throw here.
            timestamp_formatted = new DateTime(1970, 1, 1).AddSeconds(TempTime).ToString("yyyy-MM-dd HH:mm:ss");
            // Created even when no alias slot fits, so callers can iterate it without a null
            // check.
            Aliases = new List<Alias>();
            // Each alias takes 4 bytes from offset 104; the loop stops while 4 bytes remain, so
            // the final 4-byte slot is never read.
            for (int i = 104; i < ArrivedData.Length - 4; i += 4)
            {
                // With a 112-byte trimmed frame only i = 104 passes, since 108 < 108 fails. One
                // alias is built from offsets 104 to 107, and the slot at 108 to 111 is skipped.
                Aliases.Add(new Alias(SubArray(ArrivedData, i, 4)));
            }
            // Set last, because parsing does not use the parent.
            this.Parent = parent;
        }

        /// <summary>
        /// Leaves every field at its default, so Parent and FunctionalParameterValueArray are null.
        /// Both must be assigned before the typed setters or the request builders are used.
        /// </summary>
        public SytemexNodeBase()
        {
        }

        /// <summary>
        /// Copies lenght bytes starting at startindex into a new array. Array.Copy throws when that
        /// range runs past the end of Ain, as with a frame too short for its serial number.
        /// </summary>
        static public byte[] SubArray(byte[] Ain, int startindex, int lenght)
        {
            byte[] ret = new byte[lenght];
            Array.Copy(Ain, startindex, ret, 0, lenght);
            return ret;
        }

        /// <summary>
        /// Sends whatever was put into FunctionalParameterValueArray by the typed setters to this
        /// node only; Parent must be set.
        /// </summary>
        public byte[] GetSendCommandRequest()
        {
            SendCommandToNodeRequest request = new SendCommandToNodeRequest();
            // Reads the session id from Parent at call time, so a null Parent throws here.
            request.SessionID = Parent.GetSessionID();
            request.CommandOriginator = Originator.USER;
            request.PriorityLevel = Priority.USER_LEVEL_2;
            // Hands over the node's own dictionary, which includes whatever the setters staged
            // since construction or the last stop request.
            request.FunctionalParameterValueArray = FunctionalParameterValueArray;
            request.IndexArrayCount = 0;
            // Addresses this node alone by giving its id as the only index.
            request.IndexArray = new byte[] { NodeId };
            // With no priority lock requested, the lock fields and the lock time are all zero.
            request.PriorityLevelLock = LockPriorityLevel.NO;
            request.PL_0_3 = 0;
            request.PL_4_7 = 0;
            request.LockTime = 0;
            return request.GetRequets();
        }

        /// <summary>
        /// Builds the same request as GetSendCommandRequest, with the same originator, priority and
        /// lock settings; only the parameters differ.
        /// </summary>
        public byte[] GetStopCommandRequest()
        {
            SendCommandToNodeRequest request = new SendCommandToNodeRequest();
            request.SessionID = Parent.GetSessionID();
            request.CommandOriginator = Originator.USER;
            request.PriorityLevel = Priority.USER_LEVEL_2;
            // Replaces the node's parameter dictionary with a fresh one holding only the stop
            // value, so any targets set earlier are lost and clones stop sharing it.
            FunctionalParameterValueArray = new Dictionary<NodeParameter, UInt16>();
            // Only MP is present, so no FP value goes out with the stop.
            FunctionalParameterValueArray.Add(NodeParameter.MP, 0XD200);
            request.FunctionalParameterValueArray = FunctionalParameterValueArray;
            request.IndexArrayCount = 0;
            request.IndexArray = new byte[] { NodeId };
            request.PriorityLevelLock = LockPriorityLevel.NO;
            request.PL_0_3 = 0;
            request.PL_4_7 = 0;
            request.LockTime = 0;
            return request.GetRequets();
        }


        /// <summary>
        /// Node types handled as motorised actuators; lights, switches and locks are not listed.
        /// </summary>
        public static List<NodeTypeWithSubtype> MotorTypes = new List<NodeTypeWithSubtype>{
                NodeTypeWithSubtype.NO_TYPE,
		        NodeTypeWithSubtype.INTERIOR_VENETIAN_BLIND,
		        NodeTypeWithSubtype.ROLLER_SHUTTER,
		        NodeTypeWithSubtype.ADJUSTABLE_SLUTS_ROLLING_SHUTTER,
		        NodeTypeWithSubtype.ADJUSTABLE_SLUTS_ROLLING_SHUTTER_WITH_PROJECTION,
		        NodeTypeWithSubtype.VERTICAL_EXTERIOR_AWNING,
		        NodeTypeWithSubtype.WINDOW_OPENER,
		        NodeTypeWithSubtype.WINDOW_OPENER_WITH_RAIN_SENSOR,
		        NodeTypeWithSubtype.GARAGE_DOOR_OPENER,
		        NodeTypeWithSubtype.LINAR_ANGULAR_POSITION_OF_GARAGE_DOOR,
		        NodeTypeWithSubtype.GATE_OPENER,
		        NodeTypeWithSubtype.GATE_OPENER_ANGULAR_POSITION,
		        NodeTypeWithSubtype.VERTICAL_INTERIOR_BLINDS,
		        NodeTypeWithSubtype.DUAL_ROLLER_SHUTTER,
		        NodeTypeWithSubtype.HORIZONTAL_AWNING,
		        NodeTypeWithSubtype.HORIZONTAL_AWNING2,
		        NodeTypeWithSubtype.EXTERIOR_VENETIAN_BLIND,
		        NodeTypeWithSubtype.LOUVER_BLIND,
		        NodeTypeWithSubtype.CURTAIN_TRACK,
		        NodeTypeWithSubtype.VENTILATION_POINT,
		        NodeTypeWithSubtype.VENTILATION_POINT_AIR_INLET,
		        NodeTypeWithSubtype.VENTILATION_POINT_AIR_TRANSFER,
		        NodeTypeWithSubtype.VENTILATION_POINT_AIR_OUTLET,
		     	NodeTypeWithSubtype.EXTERIOR_HEATING,

                NodeTypeWithSubtype.SWINGING_SHUTTERS,
		        NodeTypeWithSubtype.SWINGING_SHUTTER_WITH_INDEPENDENT_LEAVES,
		        NodeTypeWithSubtype.BLADE_OPENER 


        };
    }

    /// <summary>
    /// A node with a main target position and a speed in FP1. Getters return the last reported
    /// state, while setters only queue values for the next command, so a set is not visible through
    /// the get.
    /// </summary>
    public class BasePositionSpeedNode : SytemexNode
    {
        /// <summary>
        /// Adds no parsing; every field comes from the frame constructor of the base type.
        /// </summary>
        public BasePositionSpeedNode(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }
        /// <summary>
        /// The main position goes out as MP. The getter returns target from offsets 88 and 89, not
        /// the current position.
        /// </summary>
        public UInt16 TargetPosition
        {
            get => target;
            set
            {
                // The setter overwrites an existing key because Dictionary.Add would throw on a
                // second set.
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.MP))
                {
                    FunctionalParameterValueArray[NodeParameter.MP] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.MP, value);
                }
            }
        }

        /// <summary>
        /// Speed is staged in FP1 and read back from current_position_fp1, which the node reports
        /// at offsets 90 and 91.
        /// </summary>
        public UInt16 PositionChangingSpeed
        {
            get => current_position_fp1;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP1))
                {
                    FunctionalParameterValueArray[NodeParameter.FP1] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP1, value);
                }
            }
        }
    }

    /// <summary>
    /// Here FP1 is slat orientation, FP2 orientation speed and FP3 position speed, which differs
    /// from BasePositionSpeedNode.
    /// </summary>
    public class InteriorVenetianBlind : SytemexNode
    {
        /// <summary>
        /// Derives directly from SytemexNode, so it is not a BasePositionSpeedNode, and its speed
        /// lives in FP3 rather than FP1.
        /// </summary>
        public InteriorVenetianBlind(SysCyvoDex parent, byte[] ArrivedData) : base(parent, ArrivedData)
        {
            // Raised to 4 to match its four settable properties.
            PropertyCount = 4;
        }
        /// <summary>
        /// Stages MP the same way as BasePositionSpeedNode.TargetPosition.
        /// </summary>
        public UInt16 TargetPosition
        {
            get => target;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.MP))
                {
                    FunctionalParameterValueArray[NodeParameter.MP] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.MP, value);
                }
            }
        }

        /// <summary>
        /// Getters read the reported FP values, not the queued ones.
        /// </summary>
        public UInt16 OrientationOfSlats
        {
            get => current_position_fp1;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP1))
                {
                    FunctionalParameterValueArray[NodeParameter.FP1] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP1, value);
                }
            }
        }

        /// <summary>
        /// Staged in FP2 and read back from current_position_fp2.
        /// </summary>
        public UInt16 OrientationSpeed
        {
            get => current_position_fp2;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP2))
                {
                    FunctionalParameterValueArray[NodeParameter.FP2] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP2, value);
                }
            }
        }

        /// <summary>
        /// Shares its name with BasePositionSpeedNode.PositionChangingSpeed, but writes FP3 rather
        /// than FP1 and reads current_position_fp3.
        /// </summary>
        public UInt16 PositionChangingSpeed
        {
            get => current_position_fp3;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP3))
                {
                    FunctionalParameterValueArray[NodeParameter.FP3] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP3, value);
                }
            }
        }
    }
    /// <summary>
    /// Adds nothing to BasePositionSpeedNode; the MP position and FP1 speed are inherited.
    /// </summary>
    public class RollerShutter : BasePositionSpeedNode
    {
        public RollerShutter(SysCyvoDex parent, byte[] ArrivedData) : base(parent, ArrivedData)
        {
        }
    }
    /// <summary>
    /// Adds slat parameters in FP2 and FP3 alongside the inherited MP and FP1.
    /// </summary>
    public class RollerShutterWithAdjustableSlats : RollerShutter
    {
        /// <summary>
        /// Inherits the MP position and FP1 speed through RollerShutter.
        /// </summary>
        public RollerShutterWithAdjustableSlats(SysCyvoDex parent, byte[] ArrivedData) : base(parent, ArrivedData)
        {
        }

        /// <summary>
        /// Staged in FP2, so it does not clash with the inherited speed in FP1.
        /// </summary>
        public UInt16 SlatChanginOrientationSpeed
        {
            get => current_position_fp2;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP2))
                {
                    FunctionalParameterValueArray[NodeParameter.FP2] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP2, value);
                }
            }
        }

        /// <summary>
        /// Staged in FP3; the getter returns current_position_fp3.
        /// </summary>
        public UInt16 TargetSlatOrientation
        {
            get => current_position_fp3;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP3))
                {
                    FunctionalParameterValueArray[NodeParameter.FP3] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP3, value);
                }
            }
        }
    }

    /// <summary>
    /// Derives from RollerShutter, not the slat variant, so it exposes only MP and FP1.
    /// </summary>
    public class RollerShutterWithProjection : RollerShutter
    {
        public RollerShutterWithProjection(SysCyvoDex parent, byte[] ArrivedData) : base(parent, ArrivedData)
        {
        }
    }

    /// <summary>
    /// Same layout as BasePositionSpeedNode: MP is the position and FP1 the speed.
    /// </summary>
    public class BaseAwning : SytemexNode
    {
        /// <summary>
        /// Declares its own MP and FP1 properties instead of deriving from BasePositionSpeedNode,
        /// so an awning does not pass a BasePositionSpeedNode type check.
        /// </summary>
        public BaseAwning(SysCyvoDex parent, byte[] ArrivedData) : base(parent, ArrivedData)
        {
        }
        public UInt16 TargetPosition
        {
            get => target;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.MP))
                {
                    FunctionalParameterValueArray[NodeParameter.MP] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.MP, value);
                }
            }
        }

        /// <summary>
        /// Speed staged in FP1 and read back from current_position_fp1.
        /// </summary>
        public UInt16 AwningChangingSpeed
        {
            get => current_position_fp1;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP1))
                {
                    FunctionalParameterValueArray[NodeParameter.FP1] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP1, value);
                }
            }
        }
    }

    /// <summary>
    /// Inherits the awning's MP position and FP1 speed unchanged.
    /// </summary>
    public class VerticalExteriorAwning : BaseAwning
    {
        public VerticalExteriorAwning(SysCyvoDex parent, byte[] ArrivedData) : base(parent, ArrivedData)
        {
        }
    }

    /// <summary>
    /// Inherits the awning's MP position and FP1 speed unchanged.
    /// </summary>
    public class HorizontalAwning : BaseAwning
    {
        public HorizontalAwning(SysCyvoDex parent, byte[] ArrivedData) : base(parent, ArrivedData)
        {
        }
    }
    /// <summary>
    /// The MP position and FP1 speed come from BasePositionSpeedNode.
    /// </summary>
    public class WindowsOpener : BasePositionSpeedNode
    {
        public WindowsOpener(SysCyvoDex parent, byte[] ArrivedData) : base(parent, ArrivedData)
        {
        }
    }

    /// <summary>
    /// No rain-sensor field is parsed or exposed, so it behaves as WindowsOpener.
    /// </summary>
    public class WindowsOpenerWithRainSensor : WindowsOpener
    {
        public WindowsOpenerWithRainSensor(SysCyvoDex parent, byte[] ArrivedData) : base(parent, ArrivedData)
        {
        }
    }
    /// <summary>
    /// Inherits the MP position and FP1 speed.
    /// </summary>
    public class GarageDoorOpener : BasePositionSpeedNode
    {
        public GarageDoorOpener(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }
    }
    /// <summary>
    /// Adds a dimming gradient in FP1 to on/off intensity in MP.
    /// </summary>
    public class Light : LightOnOff
    {
        /// <summary>
        /// Because it derives from LightOnOff, a dimmable light also passes a LightOnOff type check
        /// and inherits LightIntensity in MP.
        /// </summary>
        public Light(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }

        /// <summary>
        /// Staged in FP1; the getter reads current_position_fp1.
        /// </summary>
        public UInt16 LightIntensityGradient
        {
            get => current_position_fp1;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP1))
                {
                    FunctionalParameterValueArray[NodeParameter.FP1] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP1, value);
                }
            }
        }
    }
    public class LightOnOff : SytemexNode
    {
        /// <summary>
        /// Exposes MP only.
        /// </summary>
        public LightOnOff(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }
        /// <summary>
        /// Reads the reported target, not current_position.
        /// </summary>
        public UInt16 LightIntensity
        {
            get => target;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.MP))
                {
                    FunctionalParameterValueArray[NodeParameter.MP] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.MP, value);
                }
            }
        }
    }
    /// <summary>
    /// Inherits the MP position and FP1 speed.
    /// </summary>
    public class GateOpener : BasePositionSpeedNode
    {
        public GateOpener(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }
    }

    /// <summary>
    /// Has no staging setter, so a command to it must fill FunctionalParameterValueArray directly
    /// or use GetStopCommandRequest.
    /// </summary>
    public class Lock : SytemexNode
    {
        public Lock(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }

        /// <summary>
        /// True only when current_position is exactly 51200; the setter discards the value, so
        /// locking needs a command instead.
        /// </summary>
        public Boolean Locked
        {
            // 51199, or any other value, gives false, including raw values above the full range.
            get => current_position == 51200 ? true : false;
            set { ; }
        }
    }

    /// <summary>
    /// The switch state is staged through the inherited LightIntensity in MP.
    /// </summary>
    public class OnOffSwitch : LightOnOff
    {
        public OnOffSwitch(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }
    }

    /// <summary>
    /// Uses the same read-only Locked check as Lock.
    /// </summary>
    public class DoorLock : Lock
    {
        public DoorLock(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }
    }
    /// <summary>
    /// Uses the same read-only Locked check as Lock.
    /// </summary>
    public class WindowLock : Lock
    {
        public WindowLock(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }
    }
    /// <summary>
    /// Inherits the MP position and FP1 speed.
    /// </summary>
    public class VerticalInteriorBlinds : BasePositionSpeedNode
    {
        public VerticalInteriorBlinds(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }
    }
    /// <summary>
    /// MP moves both curtains, FP1 the upper and FP2 the lower, and FP3 sets their shared speed.
    /// </summary>
    public class DualRollerShutter : SytemexNode
    {
        /// <summary>
        /// Not a BasePositionSpeedNode: speed sits in FP3, while FP1 and FP2 hold the two curtain
        /// positions.
        /// </summary>
        public DualRollerShutter(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
            // Raised to 4 for its four settable properties.
            PropertyCount = 4;
        }
        /// <summary>
        /// Staged in MP and read back from target.
        /// </summary>
        public UInt16 TargetPositionOfTwoCurtains
        {
            get => target;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.MP))
                {
                    FunctionalParameterValueArray[NodeParameter.MP] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.MP, value);
                }
            }
        }

        /// <summary>
        /// Staged in FP1 and read back from current_position_fp1.
        /// </summary>
        public UInt16 TargetPositionUpperCurtain
        {
            get => current_position_fp1;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP1))
                {
                    FunctionalParameterValueArray[NodeParameter.FP1] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP1, value);
                }
            }
        }

        /// <summary>
        /// Staged in FP2 and read back from current_position_fp2.
        /// </summary>
        public UInt16 TargetPositionLowerCurtain
        {
            get => current_position_fp2;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP2))
                {
                    FunctionalParameterValueArray[NodeParameter.FP2] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP2, value);
                }
            }
        }

        /// <summary>
        /// Staged in FP3 and read back from current_position_fp3.
        /// </summary>
        public UInt16 ChangingSpeedForTwoCurtains
        {
            get => current_position_fp3;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP3))
                {
                    FunctionalParameterValueArray[NodeParameter.FP3] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP3, value);
                }
            }
        }
    }
    /// <summary>
    /// Mirrors RollerShutterWithAdjustableSlats: slat speed in FP2 and orientation in FP3.
    /// </summary>
    public class ExteriorVenetianBlind : BasePositionSpeedNode
    {
        /// <summary>
        /// Inherits the MP position and FP1 speed from BasePositionSpeedNode.
        /// </summary>
        public ExteriorVenetianBlind(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }
        /// <summary>
        /// Staged in FP2 and read back from current_position_fp2.
        /// </summary>
        public UInt16 SlatChanginOrientationSpeed
        {
            get => current_position_fp2;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP2))
                {
                    FunctionalParameterValueArray[NodeParameter.FP2] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP2, value);
                }
            }
        }

        /// <summary>
        /// Staged in FP3 and read back from current_position_fp3.
        /// </summary>
        public UInt16 TargetSlatOrientation
        {
            get => current_position_fp3;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP3))
                {
                    FunctionalParameterValueArray[NodeParameter.FP3] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP3, value);
                }
            }
        }

    }

    /// <summary>
    /// Hanger orientation in FP3 and its speed in FP2 come on top of the base position and speed.
    /// </summary>
    public class LouverBlind : BasePositionSpeedNode
    {
        /// <summary>
        /// Inherits the MP position and FP1 speed, which with the two properties below gives four.
        /// </summary>
        public LouverBlind(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
            // Set to 4 for the inherited position and speed plus the two hanger properties.
            PropertyCount = 4;
        }
        public UInt16 HangersChanginOrientationSpeed
        {
            get => current_position_fp2;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP2))
                {
                    FunctionalParameterValueArray[NodeParameter.FP2] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP2, value);
                }
            }
        }

        public UInt16 TargetHangersOrientation
        {
            get => current_position_fp3;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP3))
                {
                    FunctionalParameterValueArray[NodeParameter.FP3] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP3, value);
                }
            }
        }

    }

    /// <summary>
    /// Inherits the MP position and FP1 speed.
    /// </summary>
    public class CurtainTrack : BasePositionSpeedNode
    {
        public CurtainTrack(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {

        }
    }
    /// <summary>
    /// Exposes a single MP value rather than a position and a speed.
    /// </summary>
    public class VentilationPoint : SytemexNode
    {
        public VentilationPoint(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {

        }
        /// <summary>
        /// The demand is sent in MP; the getter reads the reported target.
        /// </summary>
        public UInt16 AirDemand
        {
            get => target;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.MP))
                {
                    FunctionalParameterValueArray[NodeParameter.MP] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.MP, value);
                }
            }
        }
    }

    /// <summary>
    /// Adds nothing to VentilationPoint; only the type tells the kinds apart.
    /// </summary>
    public class AirInlet : VentilationPoint
    {
        public AirInlet(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {

        }
    }
    /// <summary>
    /// Adds nothing to VentilationPoint; only the type tells the kinds apart.
    /// </summary>
    public class AirOutlet : VentilationPoint
    {
        public AirOutlet(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {

        }
    }

    /// <summary>
    /// Adds nothing to VentilationPoint; only the type tells the kinds apart.
    /// </summary>
    public class AirTransfer : VentilationPoint
    {
        public AirTransfer(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {

        }
    }
    /// <summary>
    /// Derives directly from SytemexNode and declares its own MP and FP1 properties.
    /// </summary>
    public class ExteriorHeating : SytemexNode
    {
        public ExteriorHeating(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {

        }

        /// <summary>
        /// MP carries energy demand and FP1 its gradient.
        /// </summary>
        public UInt16 EnergyDemand
        {
            get => target;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.MP))
                {
                    FunctionalParameterValueArray[NodeParameter.MP] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.MP, value);
                }
            }
        }

        /// <summary>
        /// Staged in FP1 and read back from current_position_fp1.
        /// </summary>
        public UInt16 EnergyGradient
        {
            get => current_position_fp1;
            set
            {
                if (FunctionalParameterValueArray.ContainsKey(NodeParameter.FP1))
                {
                    FunctionalParameterValueArray[NodeParameter.FP1] = value;
                }
                else
                {
                    FunctionalParameterValueArray.Add(NodeParameter.FP1, value);
                }
            }
        }
    }
}
