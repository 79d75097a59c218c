/*
 * Holds the configuration of one smart plate gang on a Zigbee device: its driver channel, parent
 * plate reference, gang role, icon arrays and shift functions keyed by int. The role-aware
 * constructor reads the device and, unless in create mode, reads icons, the parent plate and shift
 * targets back from the channels' current writes through InitSettingsFromChannels, FillTargets and
 * GetConfiguredShift. RestoreDefaultSettings goes the other way and writes parameter defaults into
 * the same channels, then resets the shift functions. Equals and GetHashCode compare
 * configurations by driver channel, parent plate and icon contents.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Text.Json.Serialization;
using GW_Models;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using Zenbeto.Common.Utils;
using GW_Translator.ModelDescriptors;

namespace Zenbeto.HappyHome20.ObjModel {
    public class SmartPlateDeviceConfiguration {

        public FunctionChannel SmartPlateChannel { get; set; }

        public ZigbeeHADevice Device { get; set; }

        public string ParentPlate { get; set; }

        public GangSizeRole GangSizeRole { get; set; }

        /// <summary>
        /// Reads through Device, so Device must be set; the parameterless constructor leaves it
        /// null.
        /// </summary>
        public string DeviceIEEE { get => Device.Address.IEEE; }

        /// <summary>
        /// True only when the plate names itself as parent and holds the primary role; a null
        /// GangSizeRole gives false through the null-conditional access.
        /// </summary>
        [JsonIgnore]
        public bool IsDriver => ParentPlate == SmartPlateConstants.SELF_IEEE_REFERENCE && GangSizeRole?.Role == GangRole.PRIMARY;

        public SmartPlateDeviceShape Shape { get; set; }

        /// <summary>
        /// Keys are ints: InitShiftFunctions uses each available shift cast to int, while
        /// FillTargets uses the shift endpoint number.
        /// </summary>
        public Dictionary<int , Shift> ShiftFunctions{ get; set; }

        /// <summary>
        /// Stays null until InitSettingsFromChannels, RestoreDefaultSettings or SetDeviceIcon
        /// assigns it, which is why Equals and IconsHashCode accept null here.
        /// </summary>
        public SmartPlateStandardIconEnum?[]  ChannelIcons { get; set; }

        public string ChannelId { get; set; }

        public string ChannelDescription { get; set; }
        /// <summary>
        /// Starts as DEFAULT_ICONS_PARAMETERS_LENGTH entries of E_ICON_NONE_0, so it is never null
        /// after construction; reading or restoring channels resizes it to the icon parameter
        /// count.
        /// </summary>
        public SmartPlateStandardIconEnum?[] ShiftChannelIcon { get; set; } = Enumerable
            .Repeat<SmartPlateStandardIconEnum?>(SmartPlateStandardIconEnum.E_ICON_NONE_0, SmartPlateConstants.DEFAULT_ICONS_PARAMETERS_LENGTH)
            .ToArray();

        public SmartPlateDeviceConfiguration() { }

        /// <summary>
        /// GangSizeRole is assigned before InitSettingsFromChannels because both the default
        /// endpoint list and the role checks there read it; with createMode the channels are not
        /// read and the given parent plate is kept as is.
        /// </summary>
        public SmartPlateDeviceConfiguration(HADevice device, string parentPlate, GangSizeRole gangSizeRole, bool createMode = false) {
            Device = device as ZigbeeHADevice;
            SmartPlateChannel = Device.GetSmartPlateDriverChannel();
            GangSizeRole = gangSizeRole;

            // Runs before reading channels so FillTargets can then replace the empty Shift entries
            // with configured ones.
            InitShiftFunctions(device);
            if (!createMode) {
                InitSettingsFromChannels(parentPlate);
            }
            else {
                ParentPlate = parentPlate;
            }
        }

        /// <summary>
        /// Gives every shift the device reports an empty Shift, replacing any previous dictionary.
        /// </summary>
        private void InitShiftFunctions(HADevice device) {
            var shifts = (device as ZigbeeHADevice).GetAvailableShifts();
            ShiftFunctions = shifts.ToDictionary(v => (int)v, v => new Shift());
        } // InitShiftFunctions()

        /// <summary>
        /// Leaves GangSizeRole null and reads no channel settings, so IsDriver is false for objects
        /// built here.
        /// </summary>
        public SmartPlateDeviceConfiguration(HADevice device, string parentPlate) {
            InitShiftFunctions(device);
            Device = device as ZigbeeHADevice;
            SmartPlateChannel = Device.GetSmartPlateDriverChannel();
            ParentPlate = parentPlate;
        } // SmartPlateDeviceConfiguration()

        /// <summary>
        /// For each default endpoint that has a generic channel, reads the written values of its
        /// icon cluster parameters into ShiftChannelIcon for shift endpoints or ChannelIcons
        /// otherwise. Each array is sized to the parameter count, and only int values are stored.
        /// Example: three icon parameters where only the second has an int write of 5 give
        /// ChannelIcons [null, 5, null].
        /// </summary>
        public void InitSettingsFromChannels(string parentPlateFallback) {
            foreach (var endpoint in HubExtensions.GetDefaultEndpoints(GangSizeRole, Device)) {
                var channel = Device.Channels.Select(cRef => cRef.Obj).OfType<ZigbeeGenericChannel>().Where(c => c.Endpoint == endpoint).FirstOrDefault();
                if(channel != null) {
                    var parameter = Device.DeviceEndpointModule(endpoint).Parameters.Where(p => p.ClusterId == SmartPlateConstants.SMARTPLATE_ICONS_CLUSTER_ID).ToArray();
                    // Both shift endpoints fill the same ShiftChannelIcon array, so whichever is
                    // enumerated last replaces the other's icons.
                    if(endpoint == SmartPlateConstants.SHIFT1_CHANNEL_ENDPOINT || endpoint == SmartPlateConstants.SHIFT2_CHANNEL_ENDPOINT) {
                        ShiftChannelIcon = Enumerable
                        .Repeat<SmartPlateStandardIconEnum?>(SmartPlateStandardIconEnum.E_ICON_NONE_0, parameter.Length)
                        .ToArray();
                    }
                    else {
                        ChannelIcons = new SmartPlateStandardIconEnum?[parameter.Length];
                    }
                    for (int i = 0; i < parameter.Length; i++) {
                        var s = parameter[i].ExtractWriteSetting(channel);
                        if (s != null) {
                            if (s.Value is int) {
                                var icon = (int)s.Value;
                                if (endpoint == SmartPlateConstants.SHIFT1_CHANNEL_ENDPOINT || endpoint == SmartPlateConstants.SHIFT2_CHANNEL_ENDPOINT) {
                                    ShiftChannelIcon[i] = (SmartPlateStandardIconEnum)icon; 
                                }
                                else {
                                    ChannelIcons[i] = (SmartPlateStandardIconEnum)icon;
                                }
                                    
                            }
                        }
                    }
                }
            }


            // Finds the "smartPlate" model module that has an instance on SMARTPLATE_ENDPOINT,
            // takes its parent plate attribute and extracts that attribute's current write from
            // the driver channel.
            Setting mainChannelSetting = GW_Models.GWModels.getModel("smartPlate").Modules
                .Where(m => m.Instances.Where(i => i.Endpoint == SmartPlateConstants.SMARTPLATE_ENDPOINT).Count() > 0)
                .FirstOrDefault().Parameters
                .Where(p => p.ClusterId == SmartPlateConstants.SMARTPLATE_MAIN_CLUSTER_ID && p.AttributeId == SmartPlateConstants.PARENT_PLATE_ATTRIBUTE_ID)
                .FirstOrDefault().ExtractWriteSetting(SmartPlateChannel as ZigbeeGenericChannel);

            // A string value is stored as the hex text of its bytes; anything else, including no
            // write, falls back to the caller's value.
            if (mainChannelSetting != null && mainChannelSetting.Value is string mainChannelValue) {
                ParentPlate = mainChannelValue.Bytes().ToHexString();
            }
            else {
                ParentPlate = parentPlateFallback;
            }

            // Only the primary gang loads shift targets. SHIFT2 is always tried and SHIFT1 only
            // when the model has more than one button, so a one-button model fills SHIFT2 alone.
            if(GangSizeRole.Role == GangRole.PRIMARY) {
                var buttons = Device.DeviceModel().NumberofButton;

                FillTargets(SmartPlateConstants.SHIFT2_CHANNEL_ENDPOINT);

                if (buttons > 1) {
                    FillTargets(SmartPlateConstants.SHIFT1_CHANNEL_ENDPOINT);
                }
            }
        } // InitSettingsFromChannels()

        /// <summary>
        /// Does nothing when the endpoint has no channel or the channel has no targets, so the
        /// empty Shift from InitShiftFunctions stays in place; otherwise it replaces or adds the
        /// entry for this endpoint.
        /// </summary>
        private void FillTargets(int endpoint) {
            var shiftChannel = Device.GetEndpointChannel(endpoint);
            if(shiftChannel == null) {
                return;
            }

            // `shiftFunctions` can be uninitialized
            if (ShiftFunctions == null) {
                ShiftFunctions = new Dictionary<int, Shift>();
            }

            if (shiftChannel.Targets.Any()) {
                if (ShiftFunctions.ContainsKey(endpoint)) {
                    ShiftFunctions[endpoint] = GetConfiguredShift(shiftChannel, endpoint);
                    return;
                }

                ShiftFunctions.Add(endpoint, GetConfiguredShift(shiftChannel, endpoint));
            }
        }

        /// <summary>
        /// Builds one ShiftTarget per target that has an actuator. The target's actuation mode
        /// selects the module parameter, and that parameter's current write is an index into
        /// ValuesPerActuationMode. Command is reassigned for each target, so the last target
        /// decides it.
        /// </summary>
        private Shift GetConfiguredShift(FunctionChannel channel, int endpoint) {
            var deviceModule = Device.DeviceEndpointModule(endpoint);

            Shift retShift = new Shift();
            var response = channel.Targets
                .Where(c => c.Actuator != null)
                .Select(t => {
                    var activationMode_param = GetShiftParameterByActuationMode(deviceModule, t.ActuationMode);
                    // The write value is parsed through its string form. Example: a value of 2
                    // selects the third entry of ValuesPerActuationMode.Values, and the first
                    // element of that entry becomes the command text.
                    int index = int.Parse(activationMode_param.ExtractWriteSetting(channel as ZigbeeGenericChannel).Value.ToString());
                    var shiftTarget = new ShiftTarget();
                   retShift.Command = activationMode_param.ValuesPerActuationMode.Values.ToList()[index].First().ToString();
                    if (t.Actuator == null) {
                        shiftTarget.SceneID = t.Settings.FirstOrDefault((Setting s) => s.Name == "SCENE_ID").Value.ToString();
                        shiftTarget.ActuationMode = ActuationModes.Scene.ToString();
                    }
                    else {
                        shiftTarget.TargetFunctionChannelId = t.Actuator.Obj.Id;
                        shiftTarget.ActuationMode = t.ActuationMode.ToString();
                    }
                    return shiftTarget;
                })
                .ToList();

            retShift.Targets = response;
            return retShift;
        }


        /// <summary>
        /// Returns the first parameter whose ActuationModes list contains the mode's name, or null
        /// when none does.
        /// </summary>
        private ParameterElement GetShiftParameterByActuationMode(Module deviceModule, ActuationModes actuationMode) {
            return deviceModule.Parameters.FirstOrDefault(p => {
                return p.ActuationModes != null && p.ActuationModes.Contains(actuationMode.ToString());
            });
        }


        /// <summary>
        /// Restores icon parameter defaults on every default endpoint channel and rebuilds the icon
        /// arrays at the parameter counts, with shift icons set to E_ICON_NONE_0 and channel icons
        /// left null. The ParentPlate property itself is not changed here.
        /// </summary>
        public void RestoreDefaultSettings() {
            foreach (var endpoint in HubExtensions.GetDefaultEndpoints(GangSizeRole, Device)) {
                var channel = Device.Channels.Select(cRef => cRef.Obj).OfType<ZigbeeGenericChannel>().Where(c => c.Endpoint == endpoint).FirstOrDefault();
                if (channel != null) {
                    var parameter = Device.DeviceEndpointModule(endpoint).Parameters.Where(p => p.ClusterId == SmartPlateConstants.SMARTPLATE_ICONS_CLUSTER_ID).ToArray();
                    if (endpoint == SmartPlateConstants.SHIFT1_CHANNEL_ENDPOINT || endpoint == SmartPlateConstants.SHIFT2_CHANNEL_ENDPOINT) {
                        ShiftChannelIcon = Enumerable
                        .Repeat<SmartPlateStandardIconEnum?>(SmartPlateStandardIconEnum.E_ICON_NONE_0, parameter.Length)
                        .ToArray();
                    }
                    else {
                        ChannelIcons = new SmartPlateStandardIconEnum?[parameter.Length];
                    }
                    for (int i = 0; i < parameter.Length; i++) {
                        parameter[i].RestoreDefault(channel);
                    }
                    // Runs once per endpoint that has a channel, and each call discards any shift
                    // targets loaded earlier.
                    InitShiftFunctions(Device);
                }
            }
            // Auxiliary gangs also drop the aux module entry from the device's global settings.
            if (GangSizeRole.Role == GangRole.AUX1 || GangSizeRole.Role == GangRole.AUX2) {
                 Device.GlobalSettings.RemoveAll(s => s.Name == SmartPlateConstants.AUX_MODULE_SETTING);
            }

            // Only the primary gang restores the parent plate attribute on the driver channel,
            // mirroring the lookup in InitSettingsFromChannels.
            if (GangSizeRole.Role == GangRole.PRIMARY) {
                GW_Models.GWModels.getModel("smartPlate").Modules
                    .Where(m => m.Instances.Where(i => i.Endpoint == SmartPlateConstants.SMARTPLATE_ENDPOINT).Count() > 0)
                    .FirstOrDefault().Parameters
                    .Where(p => p.ClusterId == SmartPlateConstants.SMARTPLATE_MAIN_CLUSTER_ID && p.AttributeId == SmartPlateConstants.PARENT_PLATE_ATTRIBUTE_ID)
                    .FirstOrDefault().RestoreDefault(SmartPlateChannel as ZigbeeGenericChannel);
            }
        }

        /// <summary>
        /// Replaces the whole channel icon array with the set FindIconSet returns for the icon and
        /// optional model name; SetShiftIcon does the same for shift icons with no model name.
        /// </summary>
        public void SetDeviceIcon(SmartPlateStandardIconEnum icon , string modelName = null) {
            ChannelIcons = HubExtensions.FindIconSet(icon , modelName);
        }

        public void SetShiftIcon(SmartPlateStandardIconEnum icon) {
            ShiftChannelIcon = HubExtensions.FindIconSet(icon, null);
        }

        public override bool Equals(object obj) {
            SmartPlateDeviceConfiguration deviceConfiguration = null;
            if (obj is SmartPlateDeviceConfiguration) {
                deviceConfiguration = (SmartPlateDeviceConfiguration)obj;
                // Write comparison only checks that every write here has a match there, so the
                // other side may hold extra writes. ChannelIcons may be null on either side.
                return EqualityComparer<FunctionChannel>.Default.Equals(SmartPlateChannel, deviceConfiguration.SmartPlateChannel)
                    && (SmartPlateChannel as ZigbeeGenericChannel).Writes.All(w => (deviceConfiguration.SmartPlateChannel as ZigbeeGenericChannel).Writes.Any(w1 => w1.Name == w.Name && w1.Value.Equals(w.Value)))
                    && ParentPlate == deviceConfiguration.ParentPlate
                    && EqualityComparer<GangSizeRole>.Default.Equals(GangSizeRole, deviceConfiguration.GangSizeRole)
                    && (ChannelIcons == deviceConfiguration.ChannelIcons
                        || (ChannelIcons != null && deviceConfiguration.ChannelIcons != null && ChannelIcons.SequenceEqual(deviceConfiguration.ChannelIcons)))
                    && ShiftChannelIcon.SequenceEqual(deviceConfiguration.ShiftChannelIcon);
            }
            return false;
        }

        /// <summary>
        /// The hash covers the icon arrays by their contents, as Equals compares them.
        /// GangSizeRole and the channel writes are left out of the hash.
        /// </summary>
        public override int GetHashCode() {
            // Each field folds in as hash × -1521134295 + field hash, so the order of the steps
            // changes the result.
            int hashCode = -2131690616;
            hashCode = hashCode * -1521134295 + EqualityComparer<FunctionChannel>.Default.GetHashCode(SmartPlateChannel);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ParentPlate);
            hashCode = hashCode * -1521134295 + IconsHashCode(ChannelIcons);
            hashCode = hashCode * -1521134295 + IconsHashCode(ShiftChannelIcon);
            return hashCode;
        }

        /// <summary>
        /// Order-sensitive content hash: null arrays give 0, and a null entry contributes 0.
        /// Example: [null] gives 17 × 31 + 0 = 527.
        /// </summary>
        private static int IconsHashCode(SmartPlateStandardIconEnum?[] icons) {
            if (icons == null) {
                return 0;
            }
            int hash = 17;
            foreach (var icon in icons) {
                hash = hash * 31 + icon.GetHashCode();
            }
            return hash;
        }
    } // SmartPlateDeviceConfiguration{}
} // namespace
