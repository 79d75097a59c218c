/*
 * Edits a smart plate's driver configuration, which keeps one entry per gang slot in parallel
 * arrays: member address, default icon, size and role, and a per-slot device configuration. The
 * add methods check for free slots with EnsureAvailableGangs, then write every slot a device
 * covers through AddPlateSiblingToDriver; RemoveChannel clears them again starting from the head
 * slot. Shift functions live on primary devices in a dictionary keyed by the shift function's
 * integer value, and each holds a command and a list of targets. ConfigureShiftFunction builds a
 * target from the device model and then sets the shift icon, which requires at least one target.
 * All state sits in the wrapped Driver.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using GW_Translator.ModelDescriptors;
using GW_Models.Shared;
using Zenbeto.HappyHome20.ObjModel.Channels;
using GW_Models;
using Zenbeto.Common.Utils;

namespace Zenbeto.HappyHome20.ObjModel
{
    /// <summary>
    /// HubId is fixed at construction; every other property reads or writes the wrapped Driver, so
    /// changes show up in the Driver object passed in.
    /// </summary>
    public class SmartPlateSettings
    {
        private string _hubId;
        public string HubId { get => _hubId; }
        public string Id { get => Driver.DriverChannel.Id; }

        public SmartPlateDriverConfiguration Driver { get; }

        /// <summary>
        /// Rebuilt with ToArray on each read, so it is null when PlateDevices is null and assigning
        /// into the returned array stores nothing; changes must go through the element objects.
        /// </summary>
        public SmartPlateDeviceConfiguration[] DevicesConfiguration
        {
            get => Driver.PlateDevices?.ToArray();

        }

        public List<ExtendedParameterElement> LedParameters { get => Driver.LedBrightnessProperties; set => Driver.LedBrightnessProperties = value; }
        public DateTime NightStartingTime { get => Driver.NightStartingTime; set => Driver.NightStartingTime = value; }

        public DateTime NightEndingTime { get => Driver.NightEndingTime; set => Driver.NightEndingTime = value; }

        public ExtendedParameterElement Language { get => Driver.Language; set => Driver.Language = value; }
        /// <summary>
        /// Returns the driver's own array, so writing into it changes the stored member addresses.
        /// </summary>
        public string[] PlateMembersIEEE { get => Driver.GangXDev; }
        public DisplayInformationWhenStandby DisplayStandby { get => Driver.StandbyDisplayConfiguration; }
        public FunctionChannel TemperatureChannel { get => Driver.TemperatureChannel; }

        public int PlateGangs { get => Driver.PlateGangs; }

        public string Name { get => Driver.Name; }

        public SmartPlateSettings(SmartPlateDriverConfiguration driver, string hubId)
        {
            Driver = driver;
            _hubId = hubId;
        }

        public (bool, string) IsValid()
        {
            return this.Driver.IsValid();
        }

        /// <summary>
        /// Returns the stored dictionary itself, keyed by the integer value of ShiftFunction.
        /// </summary>
        public Dictionary<int, Shift> GetDeviceConfiguredShift(int index)
        {
            return DevicesConfiguration[index].ShiftFunctions;
        }

        public List<ShiftFunction> GetAvailableShift(int index)
        {
            SmartPlateDeviceConfiguration targetDevice = DevicesConfiguration[index];
            // The trailing slots of a multi-slot primary also carry the PRIMARY role, so they pass
            // this check as well.
            if (targetDevice == null || targetDevice.GangSizeRole.Role != GangRole.PRIMARY)
            {
                throw new ArgumentException("The selected device is not configured or it is not a primary");
            }
            return targetDevice.Device.GetAvailableShifts();
        }

        public void AddPrimaryChannel(FunctionChannel channel, int index)
        {
            var toAdd = channel as ZigbeeGenericChannel;
            GangRole channelPlateRole = toAdd.GetSmartPlateChannelRole();
            if (channelPlateRole != GangRole.PRIMARY)
            {
                throw new ArgumentException($"Provided a not primary channel. Role: {channelPlateRole}");
            }
            HADevice device = channel.ContainingDevice.Obj;
            GW_Translator.ModelDescriptors.Model deviceModel = GWModels.getModel(device.ModelName);

            // The slot count comes from the model looked up by model name; e.g. a two-gang model
            // added at index 2 takes slots 2 and 3.
            int primaryGangsShape = (int)deviceModel.NumberOfGangs;
            this.EnsureAvailableGangs(index, primaryGangsShape);
            // Uses the enum member named by the first model icon's State0Icon; Enum.Parse throws
            // if that name is null or not a member.
            SmartPlateStandardIconEnum plateIcon = (SmartPlateStandardIconEnum)Enum.Parse(typeof(SmartPlateStandardIconEnum), deviceModel.SmartPlateIcons?[0].State0Icon);
            AddPlateSiblingToDriver(device, index, GangRole.PRIMARY, plateIcon, primaryGangsShape, toAdd.Endpoint, toAdd.Id, toAdd.Description);
        }

        public void AddAuxChannel(FunctionChannel channel, int index, SmartPlateDeviceShape auxChannelShape, SmartPlateStandardIconEnum icon)
        {
            var shapeSize = auxChannelShape.GetSizeFromShape();
            // Slot space is checked before the role here, unlike in AddPrimaryChannel, so an
            // occupied slot is reported even for a non-aux channel.
            this.EnsureAvailableGangs(index, shapeSize);
            GangRole channelPlateRole = (channel as ZigbeeGenericChannel).GetSmartPlateChannelRole();
            if (channelPlateRole != GangRole.AUX1 && channelPlateRole != GangRole.AUX2)
            {
                throw new ArgumentException($"Provided a not aux channel. Role: {channelPlateRole}");
            }
            var toAdd = channel.ContainingDevice.Obj;
            AddPlateSiblingToDriver(toAdd, index, channelPlateRole, icon, shapeSize, channelId: channel.Id, channelDescription: channel.Description); 
        }

        public void ConfigureShiftFunction(int index, string targetChannelId, string command, ShiftFunction shiftFunction, SmartPlateStandardIconEnum icon)
        {
            // This integer is both the ShiftFunctions key and the endpoint passed to
            // DeviceEndpointModule.
            int shiftFunctionInt = (int)shiftFunction;
            if (index < 0 || index >= DevicesConfiguration.Length)
            {
                throw new ArgumentOutOfRangeException($"index is out of range [{0},{DevicesConfiguration.Length}]");
            }
            var device = DevicesConfiguration[index];
            var model = device.Device.DeviceModel();
            if (device.GangSizeRole.Role != GangRole.PRIMARY || model.NumberofButton == 0)
            {
                throw new ArgumentException("The specified device is not primary");
            }

            GW_Translator.ModelDescriptors.Module currentTargetDeviceModule = device.Device.DeviceEndpointModule(shiftFunctionInt);
            if (currentTargetDeviceModule == null)
            {
                throw new System.EntryPointNotFoundException("Unknown device model " + device.Device.ModelName);
            }

            // Takes the first module parameter where some actuation-mode value list has a first
            // element whose text contains command; this is a substring match, not an exact one.
            var commandParameter = currentTargetDeviceModule.Parameters.FirstOrDefault(p => p.ValuesPerActuationMode != null && p.ValuesPerActuationMode.Values.Any(v => v.First().ToString().Contains(command)));
            if (commandParameter == null)
            {
                throw new ArgumentException("Given command " + command + " is not available for given shit function " + targetChannelId);
            }

            // The target takes the parameter's first actuation mode, or null if it has none;
            // SceneID stays null.
            ShiftTarget target = new ShiftTarget()
            {
                ActuationMode = commandParameter.ActuationModes.FirstOrDefault(),
                TargetFunctionChannelId = targetChannelId,
            };

            // An existing entry is reused, and a null one is replaced by a fresh Shift that is
            // written back below.
            if (device.ShiftFunctions.TryGetValue(shiftFunctionInt, out Shift currentShift))
            {
                if (currentShift == null)
                {
                    currentShift = new Shift();
                }

                // An older target for the same channel is removed first, so each channel appears
                // at most once; that removal may clear Command when it empties the list, which is
                // why Command is set again below.
                var targetToRemove = currentShift.Targets.FirstOrDefault(t => t.TargetFunctionChannelId != null && t.TargetFunctionChannelId == target.TargetFunctionChannelId);

                if (targetToRemove != null)
                {
                    this.RemoveShiftTarget(index, targetToRemove, shiftFunction);
                }

                // Contains uses ShiftTarget value equality, which keeps equal targets with a null
                // channel id from being added twice.
                if (!currentShift.Targets.Contains(target))
                {
                    currentShift.Targets.Add(target);
                }

                currentShift.Command = command;
                device.ShiftFunctions[shiftFunctionInt] = currentShift;
            }
            else
            {
                device.ShiftFunctions.Add(shiftFunctionInt, new Shift() { Targets = new List<ShiftTarget>() { target }, Command = command });
            }
            // Runs last because SetShiftIcon throws unless some shift has a target, and that now
            // holds.
            SetShiftIcon(index, icon);
        }

        public void AddTraditionalDevice(int index, SmartPlateDeviceShape shape, SmartPlateStandardIconEnum icon)
        {
            var shapeSize = shape.GetSizeFromShape();
            this.EnsureAvailableGangs(index, shapeSize);
            AddPlateSiblingToDriver(null, index, GangRole.NO_SMART, icon, shapeSize);
        }

        /// <summary>
        /// Writes every slot from index to index+size-1. The head slot gets GangSizeRole(size,
        /// role) and each later slot gets size 0 with the same role; e.g. size 2 at index 1 gives
        /// slot 1 (2, role) and slot 2 (0, role).
        /// </summary>
        private void AddPlateSiblingToDriver(HADevice device, int index, GangRole role, SmartPlateStandardIconEnum icon, int size, int primaryEndpoint = -1, string channelId = "", string channelDescription = "")
        {
            for (int gangIndex = index; gangIndex < index + size; gangIndex++)
            {
                GangSizeRole sizeRole = new GangSizeRole(gangIndex > index ? 0 : size, role);
                // Traditional devices have no address; only the default icon and size/role are
                // stored, and PlateDevices is left untouched.
                if (role == GangRole.NO_SMART)
                {
                    Driver.GangXDev[gangIndex] = null;
                    Driver.GangXDefIcon[gangIndex] = icon;
                    Driver.GangXSizeRole[gangIndex] = sizeRole;
                }
                else
                {
                    ZigbeeHADevice zbDevice = device as ZigbeeHADevice;
                    var driverDeviceIeee = Driver.DriverDevice.Address.IEEE;
                    // GangXDev gets the member's own IEEE address, or SELF_IEEE_REFERENCE when the
                    // member is the driver device itself.
                    var apiIeee = zbDevice.Address.IEEE != driverDeviceIeee ? zbDevice.Address.IEEE : SmartPlateConstants.SELF_IEEE_REFERENCE;
                    // The slot configuration gets the driver's address instead; e.g. with driver A
                    // and member B, GangXDev stores B and the configuration stores A, and both
                    // become SELF_IEEE_REFERENCE when the member is A.
                    var uiIeee = driverDeviceIeee == zbDevice.Address.IEEE ? SmartPlateConstants.SELF_IEEE_REFERENCE : driverDeviceIeee;
                    SmartPlateDeviceConfiguration plateDevice = new SmartPlateDeviceConfiguration(device, uiIeee, sizeRole, true);
                    // Each slot gets its own configuration object, and with the PRIMARY role the
                    // model name goes to every slot, not just the head.
                    plateDevice.SetDeviceIcon(icon, sizeRole.Role == GangRole.PRIMARY ? zbDevice.ModelName : null);
                    plateDevice.ChannelId = channelId;
                    plateDevice.ChannelDescription = channelDescription;
                    Driver.GangXDev[gangIndex] = apiIeee;
                    Driver.GangXDefIcon[gangIndex] = null;
                    Driver.GangXSizeRole[gangIndex] = sizeRole;
                    Driver.PlateDevices[gangIndex] = plateDevice;
                }
            }
        }

        private void EnsureAvailableGangs(int index, int size)
        {
            // Throws when slot index is taken, or when size is above 1 and slot index+1 is past
            // the end or taken; e.g. with six slots, a size-2 device at index 5 fails because slot
            // 6 does not exist.
            if (Driver.GangXSizeRole[index] != null || (size > 1 && (index + 1 >= Driver.GangXSizeRole.Length || Driver.GangXSizeRole[(index + 1)] != null)))
            {
                string message = $"Fail to add device. {index} position is occupied ";
                if (size > 1)
                {
                    message = $"Fail to add device. {index} or {index + 1} positions are occupied ";
                }
                throw new AddDeviceException(message);
            }
        }

        public void RemoveChannel(int index)
        {
            // Clears as many slots as the Size stored at index, so it must be called on a head
            // slot; on a trailing slot (Size 0) nothing is cleared, and on an empty slot role is
            // null and the loop header throws.
            GangSizeRole role = Driver.GangXSizeRole[index];
            for (int gangIndex = index; gangIndex < index + role.Size; gangIndex++)
            {
                Driver.GangXDev[gangIndex] = null;
                Driver.GangXDefIcon[gangIndex] = null;
                Driver.GangXSizeRole[gangIndex] = null;
                Driver.PlateDevices[gangIndex] = null;
            }
        }

        public void RemoveShiftConfiguration(int index, ShiftFunction shiftFunction)
        {
            if (Driver.GangXSizeRole[index].Role != GangRole.PRIMARY)
            {
                throw new ArgumentException("A non-primary device was specified");
            }
            var primaryChannel = DevicesConfiguration[index];
            // Keeps the Shift entry but empties it; the dictionary indexer throws
            // KeyNotFoundException if this function was never configured.
            primaryChannel.ShiftFunctions[(int)shiftFunction].Targets.Clear();
            primaryChannel.ShiftFunctions[(int)shiftFunction].Command = null;
        }

        public void RemoveShiftTarget(int index, ShiftTarget targetToRemove, ShiftFunction shiftFunction)
        {
            if (Driver.GangXSizeRole[index].Role != GangRole.PRIMARY)
            {
                throw new ArgumentException("A non-primary device was specified");
            }
            var primaryChannel = DevicesConfiguration[index];
            // List.Remove drops the first target that is equal by value; once none remain, the
            // command is cleared so an empty shift carries no command.
            primaryChannel.ShiftFunctions[(int)shiftFunction].Targets.Remove(targetToRemove);
            if (primaryChannel.ShiftFunctions[(int)shiftFunction].Targets.Count == 0)
            {
                primaryChannel.ShiftFunctions[(int)shiftFunction].Command = null;
            }
        }

        public void RemoveShiftTarget(int index, string targetChannelId, ShiftFunction shiftFunction)
        {
            // When no target has this channel id, null is passed on and no target is removed.
            var targetToRemove = this.DevicesConfiguration[index].ShiftFunctions[(int)shiftFunction].Targets.FirstOrDefault(t => t.TargetFunctionChannelId == targetChannelId);
            this.RemoveShiftTarget(index, targetToRemove, shiftFunction);
        }

        public void SetStandbyDisplay(DisplayInformationWhenStandby displayConfig, FunctionChannel temperatureSensorChannel = null)
        {
            // Cleared first so that any non-temperature mode drops an earlier sensor; if the check
            // below throws, the sensor is already cleared while the display mode keeps its old
            // value.
            Driver.TemperatureChannel = null;//Resetting temp channel
            if (displayConfig == DisplayInformationWhenStandby.TEMPERATURE_C || displayConfig == DisplayInformationWhenStandby.TEMPERATURE_F)
            {
                if (temperatureSensorChannel == null)
                {
                    throw new ArgumentException("Cannot apply TEMPERATURE_C or TEMPERATURE_F without specifing a temperature sensor channel");
                }
                Driver.TemperatureChannel = temperatureSensorChannel;
            }
            Driver.StandbyDisplayConfiguration = displayConfig;
        }

        public void CompleteDeviceList()
        {
            // Fills each empty slot with a one-slot traditional device and a blank icon. Trailing
            // slots of wider devices hold a size-0 role and are skipped, so afterwards no slot is
            // null.
            for (var index = 0; index < Driver.GangXSizeRole.Length; index++)
            {
                if (Driver.GangXSizeRole[index] == null)
                {
                    this.AddTraditionalDevice(index, SmartPlateDeviceShape.oneModuleOneButton, SmartPlateStandardIconEnum.E_ICON_NONE_0);
                }

            }
        }

        public void SetShiftIcon(int index, SmartPlateStandardIconEnum icon)
        {
            var deviceConfiguredShift = this.DevicesConfiguration[index];

            // Requires at least one shift function with a target; the icon is then set on the
            // stored configuration object.
            if (!deviceConfiguredShift.ShiftFunctions.Keys.Any(s => deviceConfiguredShift.ShiftFunctions[s].Targets.Any()))
            {
                throw new ArgumentException("The specified device has not configured shift function");
            }

            DevicesConfiguration[index].SetShiftIcon(icon);
        }

        public void SetMainChannelIcon(int index, SmartPlateStandardIconEnum icon)
        {
            // Passes no model name, whereas AddPlateSiblingToDriver passes one for primary slots.
            DevicesConfiguration[index].SetDeviceIcon(icon, null);
        }

        public void SetDefIcon(int index, SmartPlateStandardIconEnum icon)
        {
            // Only traditional slots use GangXDefIcon; smart slots keep it null.
            if (Driver.GangXSizeRole[index].Role != GangRole.NO_SMART)
            {
                throw new ArgumentException($"Cannot edit current channel icon {index}. It is not a NO_SMART");
            }
            Driver.GangXDefIcon[index] = icon;
        }

        public override bool Equals(object obj)
        {
            // DevicesConfiguration compares element-wise; a new array is built on each access,
            // so GetHashCode below leaves it out.
            return obj is SmartPlateSettings settings &&
                   EqualityComparer<SmartPlateDriverConfiguration>.Default.Equals(Driver, settings.Driver) &&
                   DevicesConfiguration.SequenceEqual(settings.DevicesConfiguration) &&
                   PlateGangs == settings.PlateGangs &&
                   DisplayStandby == settings.DisplayStandby;
        }

        /// <summary>
        /// Objects that are equal under Equals share Driver, PlateGangs and DisplayStandby, so they
        /// hash alike; the arithmetic wraps on overflow in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -191708396;
            hashCode = hashCode * -1521134295 + EqualityComparer<SmartPlateDriverConfiguration>.Default.GetHashCode(Driver);
            hashCode = hashCode * -1521134295 + PlateGangs.GetHashCode();
            hashCode = hashCode * -1521134295 + DisplayStandby.GetHashCode();
            return hashCode;
        }
    }

    /// <summary>
    /// Targets starts as an empty list so callers can add without a null check; the removal methods
    /// set Command to null once no targets remain.
    /// </summary>
    public class Shift
    {
        public List<ShiftTarget> Targets { get; set; } = new List<ShiftTarget>();
        public string Command { get; set; }
    }

    public class ShiftTarget
    {
        public string TargetFunctionChannelId { get; set; }
        public string ActuationMode { get; set; }
        public string SceneID { get; set; }

        /// <summary>
        /// Value equality over all three ids; List.Contains and List.Remove on Shift.Targets rely
        /// on it.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ShiftTarget target &&
                   TargetFunctionChannelId == target.TargetFunctionChannelId &&
                   ActuationMode == target.ActuationMode &&
                   SceneID == target.SceneID;
        }

        /// <summary>
        /// Hashes the same three fields as Equals; EqualityComparer gives null strings a fixed
        /// hash, so null ids are accepted.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -2113910356;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TargetFunctionChannelId);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ActuationMode);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SceneID);
            return hashCode;
        }
    }
}
