/*
 * Models the devices on a smart plate gang, the shift functions a device can fire, and the channel
 * details shown in lists. PlateSibling holds one device's channel, position, gang role, shape and
 * icons, plus a FunctionShift map keyed by slot number. FunctionShift pairs a shift function with
 * a translated gateway command and the channel ids it targets. SysGWSmartHomeGenericChannelInfo
 * carries a channel's name, IEEE and id, and formats them for display.
 */
using System.Collections.Generic;

using Zenbeto.HappyHome20;
using Zenbeto.HappyHome20.ObjModel;

namespace sysComponents {
    public class PlateSibling {
        private string _channelID;
        private int _index;
        private GangRole _role;
        private SmartPlateDeviceShape _shape;
        private SmartPlateStandardIconEnum? _icon;
        private SmartPlateStandardIconEnum? _shiftIcon;
        /// <summary>
        /// Keyed by slot number; the full constructor fills slots 0 and 1 only, and any other keys
        /// come from callers.
        /// </summary>
        private Dictionary<int, FunctionShift> _functionShift;

        /// <summary>
        /// Both other constructors chain here through this(), so the dictionary exists before the
        /// five-argument constructor adds its presets.
        /// </summary>
        public PlateSibling() {
            _functionShift = new Dictionary<int, FunctionShift>();
        }

        /// <summary>
        /// This form sets no channel id, so it stays null. The role is UNDEFINED and no function
        /// shifts are preset.
        /// </summary>
        public PlateSibling(int devInd, SmartPlateDeviceShape devShape, SmartPlateStandardIconEnum? devIcon) : this() {
            _index = devInd;
            _shape = devShape;
            _icon = devIcon;
            _role = GangRole.UNDEFINED;
        }

        public PlateSibling(string chId, int devInd, GangRole devRole, SmartPlateDeviceShape devShape, SmartPlateStandardIconEnum? devIcon) : this() {
            _channelID = chId;
            _index = devInd;
            _role = devRole;
            _shape = devShape;
            _icon = devIcon;
            // Only a VERTICAL role gets preset shifts. A VERTICAL BRICK or PAMPELONNE gets {0:
            // SHIFT_UP, 1: SHIFT_DOWN}, and a VERTICAL TROPEZ or ACROPOLIS gets {0: SHIFT_UP}. Any
            // other shape or role leaves the map empty. Each preset starts with a null command and
            // no target channels, so those are filled later through the command setter and
            // AddChannel.
            if (devRole == GangRole.VERTICAL) {
                switch (devShape) {
                    case SmartPlateDeviceShape.TROPEZ:
                    case SmartPlateDeviceShape.ACROPOLIS:
                        _functionShift.Add(0, new FunctionShift(ShiftFunction.SHIFT_UP, null));
                        break;
                    case SmartPlateDeviceShape.BRICK:
                    case SmartPlateDeviceShape.PAMPELONNE:
                        _functionShift.Add(0, new FunctionShift(ShiftFunction.SHIFT_UP, null));
                        _functionShift.Add(1, new FunctionShift(ShiftFunction.SHIFT_DOWN, null));
                        break;
                    default:
                        break;
                }
            }
        }

        public string channelID {
            get { return _channelID; }
            set { _channelID = value; }
        }

        public int index {
            get { return _index; }
            set { _index = value; }
        }

        public GangRole role {
            get { return _role; }
            set { _role = value; }
        }

        public SmartPlateDeviceShape shape {
            get { return _shape; }
            set { _shape = value; }
        }

        public SmartPlateStandardIconEnum? icon {
            get { return _icon; }
            set { _icon = value; }
        }

        public SmartPlateStandardIconEnum? shiftIcon {
            get { return _shiftIcon; }
            set { _shiftIcon = value; }
        }

        /// <summary>
        /// The setter replaces the whole dictionary, including any presets added by the
        /// constructor.
        /// </summary>
        public Dictionary<int, FunctionShift> functionShift {
            get { return _functionShift; }
            set { _functionShift = value; }
        }
    }

    public class FunctionShift {
        private Zenbeto.HappyHome20.ObjModel.ShiftFunction _shiftType;
        private GWCommandTranslated _command;
        private List<string> _targetChannels;

        public FunctionShift() {
            targetChannels = new List<string>();
        }

        public FunctionShift(ShiftFunction shFunc, GWCommandTranslated shCommand) {
            _shiftType = shFunc;
            _command = shCommand;
            _targetChannels = new List<string>();
        }

        /// <summary>
        /// Appends to the list created in either constructor; duplicates are kept in the order
        /// added.
        /// </summary>
        public void AddChannel(string channelId) {
            _targetChannels.Add(channelId);
        }

        public ShiftFunction shiftType {
            get { return _shiftType; }
            set { _shiftType = value; }
        }

        public GWCommandTranslated command {
            get { return _command; }
            set { _command = value; }
        }

        public List<string> targetChannels {
            get { return _targetChannels; }
            set { _targetChannels = value; }
        }
    }

    public class SysGWSmartHomeGenericChannelInfo {
        public string Name { get; set; }
        public string IEEE { get; set;}
        public string Id { get; set; }

        /// <summary>
        /// With IEEE null or empty only Name is returned; otherwise the IEEE is appended in
        /// parentheses, e.g. Name "Lamp", IEEE "0011" gives "Lamp (0011)".
        /// </summary>
        public override string ToString() {
            if (!string.IsNullOrEmpty(this.IEEE))
                return this.Name + " (" + this.IEEE + ")";
            return this.Name;
        }
    }
}
