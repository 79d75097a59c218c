/*
 * Models a smartplate driver's whole configuration: per-gang arrays sized by the gang count, the
 * LED brightness parameters, the night window, the language and the standby display. The
 * constructor allocates the arrays. It then either reads live values through the hub's driver
 * channel (InitDriver) or fills model defaults (InitDefaultParameters), in which case the gang
 * arrays stay empty. InitDriver resolves each smart gang to a hub device and channel and records
 * them in PlateDevices. IsValid cross-checks the four gang arrays position by position, and Equals
 * compares them element by element.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.Json;
using Zenbeto.Common.Utils;
using Zenbeto.HappyHome20.ObjModel.Channels;
using GW_Models;
using GW_Models.Shared;
using GW_Translator.ModelDescriptors;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class SmartPlateDriverConfiguration
    {
        public ZigbeeHADevice DriverDevice {get; set;}
        public FunctionChannel DriverChannel { get; set;}
        /// <summary>
        /// Filled by InitDriver or InitDefaultParameters. Both append, so each extra call adds
        /// another full set of entries.
        /// </summary>
        public List<ExtendedParameterElement> LedBrightnessProperties { get; set; } =
            new List<ExtendedParameterElement>();


        public SmartPlateDriverConfiguration() { }

        /// <summary>
        /// The four gang arrays all get length plateGangs and start with null entries. DriverDevice
        /// is null when device is not a ZigbeeHADevice. A blank spName leaves Name at the
        /// smartPlate model's DefaultName.
        /// </summary>
        public SmartPlateDriverConfiguration(HADevice device,int plateGangs, GWHub gWHub ,string spName , bool createMode = false)
        {
            GangXSizeRole = new GangSizeRole[plateGangs];
            GangXDefIcon = new SmartPlateStandardIconEnum?[plateGangs];
            GangXDev = new string[plateGangs];
            PlateDevices = new SmartPlateDeviceConfiguration[plateGangs];
            DriverDevice = device as ZigbeeHADevice;
            PlateGangs = plateGangs;
            if (!string.IsNullOrWhiteSpace(spName))
            {
                Name = spName;
            }
            if (Name is null)
            {
                Name = GWModels.getModel("smartPlate").DefaultName;
            }
            // createMode skips any reading from the hub, so gwHub is not used in that case.
            if (!createMode) { 
                InitDriver(gWHub);
            }
            else
            {
                InitDefaultParameters();
            }
           
        }

        public int PlateGangs { get; set; }
        public string Name { get; set; }
        public DisplayInformationWhenStandby StandbyDisplayConfiguration { get; set; }

        public FunctionChannel TemperatureChannel { get; set; }

        public DateTime NightStartingTime {get; set;}
        public DateTime NightEndingTime {get; set; }
        public ExtendedParameterElement Language { get; set; }
        /// <summary>
        /// These GroupName values match the parameter groups InitDriver reads, with one parameter
        /// per gang in each group.
        /// </summary>
        [GroupName("GangSizeRole")]
        public GangSizeRole[] GangXSizeRole { get; set; }

        [GroupName("GangDefIcon")]
        public SmartPlateStandardIconEnum?[] GangXDefIcon { get; set; }

        [GroupName("GangDev")]
        //this is the IEEE addr IF the gang is connected to a smart O main device
        public string[] GangXDev { get; set; }

        //this is the configuration of elements connected to smartplate IF they are smart device
        public SmartPlateDeviceConfiguration[] PlateDevices { get; set; }

        public void InitDriver(GWHub gwHub)
        {
            // Picks the smartPlate model module that has an instance on SMARTPLATE_ENDPOINT; every
            // parameter below is read from it.
            var smartPlateMainModule = GWModels.getModel("smartPlate").Modules.Where(m => m.Instances.Count(lp => lp.Endpoint == SmartPlateConstants.SMARTPLATE_ENDPOINT) > 0).FirstOrDefault();
            var gangSizeRoleParameters = smartPlateMainModule.Parameters.Where(p => p.GroupName == "GangSizeRole").ToArray();
            var gangsdefIconParameters = smartPlateMainModule.Parameters.Where(p => p.GroupName == "GangDefIcon").ToArray();
            var gangsdevParameters = smartPlateMainModule.Parameters.Where(p => p.GroupName == "GangDev").ToArray();
            // Ten LED parameters are collected by id; their order follows the module's parameter
            // list, not the order in this expression.
            var ledDriverBrightnessParameters = smartPlateMainModule.Parameters.Where(p => p.Id == "LEDPBrightnessManagement" || p.Id == "LEDPColorWhenIdle" || p.Id == "LEDPBrightnessDayWhenActive" ||
           p.Id == "LEDPBrightnessDayWhenStandby" || p.Id == "LEDMatrixBrightnessDayWhenActive" || p.Id == "LEDMatrixBrightnessDayWhenStandby" || p.Id == "LEDPBrightnessNightWhenActive" ||
             p.Id == "LEDPBrightnessNightWhenStandby" || p.Id == "LEDMatrixBrightnessNightWhenActive" || p.Id == "LEDMatrixBrightnessNightWhenStandby").ToArray();
            // Because of the as cast, DriverChannel becomes null if the returned channel is not a
            // ZigbeeGenericChannel.
            var  driverChannel = HubExtensions.GetSmartPlateDriverChannel(DriverDevice) as ZigbeeGenericChannel;
            this.DriverChannel = driverChannel;
            foreach (var item in ledDriverBrightnessParameters)
            {
                var setting = item.ExtractWriteSetting(driverChannel);
                // A plate value counts when it is an int, a long, or a string that parses as a
                // long. ActualValue keeps it in its original type, so a numeric string stays a
                // string.
                if (setting is not null &&
                    (setting.Value is int || setting.Value is long || long.TryParse(setting.Value as string, out var res))
                    )  
                {
                    LedBrightnessProperties.Add(new ExtendedParameterElement
                    {
                        ParameterElement = item,
                        ActualValue = setting.Value
                    });
                }
                else
                {
                    // Otherwise the model default is used, whether it was loaded as a JsonElement
                    // or as a boxed int.
                    int defaultValue = item.Default is JsonElement jsonDefult ? jsonDefult.GetInt32() : (int)item.Default;
                    LedBrightnessProperties.Add(new ExtendedParameterElement
                    {
                        ParameterElement = item,
                        ActualValue = defaultValue
                    });
                }
                


            }
            var nightStartParameter = smartPlateMainModule.Parameters.Where(p => p.Id == "NightStartingTime").FirstOrDefault();
            if (nightStartParameter is not null)
            {
                var  nightStartSettingParam = nightStartParameter.ExtractWriteSetting(driverChannel);
                if (nightStartSettingParam is not null )
                {
                    // Only an Int32 setting is converted; any other value leaves NightStartingTime
                    // at DateTime's default, and the night end follows the same rule.
                    if( nightStartSettingParam.Value is Int32 nightt)
                        NightStartingTime = nightt.ToDateTime();
                }
            }
            var nightEndParameter = smartPlateMainModule.Parameters.Where(p => p.Id == "NightEndingTime").FirstOrDefault();
            if (nightEndParameter is not null)
            {
                var nightEndSettingParam = nightEndParameter.ExtractWriteSetting(driverChannel);
                if (nightEndSettingParam is not null)
                {
                    if (nightEndSettingParam.Value is Int32 nightt)
                        NightEndingTime = nightt.ToDateTime();
                }
            }
            var languageParameter = smartPlateMainModule.Parameters.Where(p => p.Id == "DefLanguage").FirstOrDefault();
            // Language starts from the model default and is overwritten below when the plate holds
            // an Int32. languageParameter is dereferenced here before the null check that follows.
            Language = new ExtendedParameterElement
            {
                ParameterElement = languageParameter,
                ActualValue = languageParameter.Default
            };
            if (languageParameter is not null)
            {
                var languageSetting = languageParameter.ExtractWriteSetting(driverChannel);
                if (languageSetting is not null)
                {
                    if (languageSetting.Value is Int32 languageValue)
                        Language.ActualValue = languageValue;
                } 
            }
            // Each gang reads entry i of the three gang parameter groups, so each group must hold
            // at least PlateGangs parameters, in gang order.
            for (int i = 0; i < PlateGangs; i++)
            {
                var valueFromPlate = gangSizeRoleParameters[i].ExtractWriteSetting(driverChannel);
                if (valueFromPlate is not null && valueFromPlate.Value is Int32 byteValue) {
                    // Only the low byte of the stored value is decoded. An undefined role makes
                    // the GangSizeRole constructor throw, which ends InitDriver.
                    GangXSizeRole[i] = new GangSizeRole((byte)byteValue);
                }
                valueFromPlate = gangsdefIconParameters[i].ExtractWriteSetting(driverChannel);
                if (valueFromPlate is not null && valueFromPlate.Value is Int32 iconValue)
                {
                    GangXDefIcon[i] = (SmartPlateStandardIconEnum)iconValue;
                }
                valueFromPlate = gangsdevParameters[i].ExtractWriteSetting(driverChannel);
                if (valueFromPlate is not null)
                {

                    // The stored string is re-encoded with Bytes().ToHexString(). A result equal
                    // to EMPTY_ADDRESS means no device and is kept as null.
                    var resultingIEEE = ((string)valueFromPlate.Value).Bytes().ToHexString();
                    GangXDev[i] = resultingIEEE == SmartPlateConstants.EMPTY_ADDRESS ? null : resultingIEEE;

                }
                // For a gang wired to the driver itself (GangXDev is SELF_IEEE_REFERENCE), the
                // lookup uses the driver's own IEEE and the self reference is passed on. For any
                // other gang, the lookup uses the gang's IEEE and the driver's IEEE is passed on.
                var actualGangIEEE = GangXDev[i] != SmartPlateConstants.SELF_IEEE_REFERENCE ? DriverDevice.Address.IEEE : SmartPlateConstants.SELF_IEEE_REFERENCE;
                var currentGangIEEE = (GangXDev[i] != SmartPlateConstants.SELF_IEEE_REFERENCE ? GangXDev[i] : DriverDevice.Address.IEEE);
                // A gang with no device (null GangXDev) skips this block, which leaves
                // PlateDevices[i] null as IsValid expects.
                if (currentGangIEEE is not null && currentGangIEEE != SmartPlateConstants.EMPTY_ADDRESS)
                {
                    var currentDevice = gwHub.Devices.OfType<ZigbeeHADevice>().Where(d => d.Address.IEEE == currentGangIEEE).FirstOrDefault();
                    var currentChannel = gwHub.Channels
                                              .OfType<ZigbeeGenericChannel>()
                                              .Where(d =>
                                              {
                                                  // The role picks the endpoint on the matched device:
                                                  // PRIMARY is 1, AUX1 is 20 and AUX2 is 30. A
                                                  // NO_SMART role matches no channel.
                                                  if (((ZigbeeHADevice)d.ContainingDevice.Obj).Address.IEEE == currentGangIEEE)
                                                  {
                                                      return (GangXSizeRole[i].Role == GangRole.PRIMARY && d.Endpoint == 1) ||
                                                            (GangXSizeRole[i].Role == GangRole.AUX1 && d.Endpoint == 20) ||
                                                             (GangXSizeRole[i].Role == GangRole.AUX2 && d.Endpoint == 30);
                                                  }
                                                  else return false;
                                              }).FirstOrDefault();
                    // A missing device aborts the whole read with an exception that names the
                    // IEEE.
                    if (currentDevice == null) { throw new Exception("READ_SMARTPLATE_CONFIG: device IEEE " + currentGangIEEE + " not found"); }
                    var currentDeviceConfig = new SmartPlateDeviceConfiguration(currentDevice, actualGangIEEE, GangXSizeRole[i]);
                    PlateDevices[i] = currentDeviceConfig;
                    PlateDevices[i].ChannelId = currentChannel.Id;
                    PlateDevices[i].ChannelDescription = currentChannel.Description;
                    // Primary gangs take their shape from the device's model. Auxiliary gangs
                    // parse it by enum name from the device's AUX_MODULE_SETTING global setting.
                    if (currentDeviceConfig.GangSizeRole.Role == GangRole.PRIMARY)
                    {
                        var model = GWModels.getModel(currentDeviceConfig.Device.ModelName);
                        PlateDevices[i].Shape = model.GetShape();

                    }
                     if (GangXSizeRole[i].Role == GangRole.AUX1
                        || GangXSizeRole[i].Role == GangRole.AUX2)
                    {
                        var shape = currentDevice.GlobalSettings.Where(s => s.Name == SmartPlateConstants.AUX_MODULE_SETTING).FirstOrDefault().Value;
                        PlateDevices[i].Shape = (SmartPlateDeviceShape)Enum.Parse(typeof(SmartPlateDeviceShape), (string)shape);
                    }
                }
            }
            // Unlike the other parameters, the standby display parameter is found by cluster and
            // attribute id rather than by Id.
            var standbyDisplayParameter = smartPlateMainModule.Parameters.Where(p => p.ClusterId == SmartPlateConstants.SMARTPLATE_MAIN_CLUSTER_ID &&
            p.AttributeId == SmartPlateConstants.STANDBY_DISPLAY_INFO_ATTRIBUTE_ID).FirstOrDefault();
            if (standbyDisplayParameter is not null)
            {
                var displayValue = standbyDisplayParameter.ExtractWriteSetting(driverChannel);
                if (displayValue is not null)
                {
                    if (displayValue.Value is Int32 displayInt)
                    {
                        StandbyDisplayConfiguration = (DisplayInformationWhenStandby)displayInt;
                        // In the two temperature modes, TemperatureChannel is looked up on the hub
                        // by DriverChannel's id and ActuationModes.Temperature; any other mode
                        // clears it.
                        if(StandbyDisplayConfiguration == DisplayInformationWhenStandby.TEMPERATURE_C ||
                           StandbyDisplayConfiguration == DisplayInformationWhenStandby.TEMPERATURE_F
                            )
                        {
                            this.TemperatureChannel = gwHub.GetConfiguredBindingSourceByAM(DriverChannel.Id,ActuationModes.Temperature);
                        }
                        else
                        {
                            this.TemperatureChannel = null;
                        }
                    }
                }
            }

        }

        public void InitDefaultParameters()
        {
            // Uses the same module and LED ids as InitDriver, but every entry takes the model
            // default and no value is read from a device.
            var defaultModuleParameters = GWModels.getModel("smartPlate").Modules.Where(m => m.Instances.Count(i => i.Endpoint == SmartPlateConstants.SMARTPLATE_ENDPOINT) > 0).FirstOrDefault();
          
            var ledDriverBrightnessParameters = defaultModuleParameters.Parameters.Where(p => p.Id == "LEDPBrightnessManagement" || p.Id == "LEDPColorWhenIdle" || p.Id == "LEDPBrightnessDayWhenActive" ||
           p.Id == "LEDPBrightnessDayWhenStandby" || p.Id == "LEDMatrixBrightnessDayWhenActive" || p.Id == "LEDMatrixBrightnessDayWhenStandby" || p.Id == "LEDPBrightnessNightWhenActive" ||
             p.Id == "LEDPBrightnessNightWhenStandby" || p.Id == "LEDMatrixBrightnessNightWhenActive" || p.Id == "LEDMatrixBrightnessNightWhenStandby").ToArray();
            foreach (var item in ledDriverBrightnessParameters)
            {
                int defaultValue = item.Default is JsonElement jsonDefult ? jsonDefult.GetInt32() : (int)item.Default;
                LedBrightnessProperties.Add(new ExtendedParameterElement
                {
                    ParameterElement = item,
                    ActualValue = defaultValue
                });
            }
            // Only the LED parameters and the language are set. The gang arrays keep the null
            // entries from the constructor, so IsValid fails until GangXSizeRole is filled.
            var languageParameter = defaultModuleParameters.Parameters.Where(p => p.Id == "DefLanguage").FirstOrDefault();
            Language = new ExtendedParameterElement
            {
                ParameterElement = languageParameter,
                ActualValue = languageParameter.Default
            };

        }


     

        /// <summary>
        /// Returns (false, reason) for the first failed rule, checked in this order: no gang roles
        /// set, a role count that differs from PlateGangs, the device/config pairing, the role
        /// rule, then the icon rule. On success it returns true with the icon check's name.
        /// </summary>
        public (bool, string) IsValid()
        {
            // Counts the non-null role entries of any role, not just PRIMARY ones.
            var primaryCount = GangXSizeRole.Where(g => g is not null).Count();
            if (primaryCount == 0)
                return (false, "GangXSizeRole.Length is empty");
            if (primaryCount != PlateGangs)
                return (false, "GangXSizeRole.Length != PlateGangs");

            bool gangDevPlateDevices = true, gangDevGangRole = true, gangDevGangDefIcon = true;
            // Loops over GangXDev's length and indexes the other arrays with the same i, so all
            // four must be at least that long, as the constructor makes them.
            for (int i = 0; i < GangXDev.Length; i++)
            {
                var gangIEEE = GangXDev[i];
                var deviceConfig = PlateDevices[i];
                // A gang has either neither an IEEE nor a device config, or both. A
                // self-referencing gang needs ParentPlate to be the self reference, and any other
                // gang needs DeviceIEEE to equal the gang's IEEE.
                gangDevPlateDevices = gangDevPlateDevices && ((gangIEEE == null && deviceConfig == null) || ((gangIEEE != null && deviceConfig != null)
                                        && ((gangIEEE == SmartPlateConstants.SELF_IEEE_REFERENCE && deviceConfig.ParentPlate == SmartPlateConstants.SELF_IEEE_REFERENCE)
                                             || (gangIEEE != SmartPlateConstants.SELF_IEEE_REFERENCE && deviceConfig.DeviceIEEE == gangIEEE))));
                var gangRole = GangXSizeRole[i];
                // A gang without an IEEE must be NO_SMART, and a gang with an IEEE must have a
                // role other than NO_SMART; a null role fails both.
                gangDevGangRole = gangDevGangRole && ((gangIEEE == null && gangRole != null && gangRole.Role == GangRole.NO_SMART) || (gangIEEE != null && gangRole is not null
                                && gangRole.Role != GangRole.NO_SMART));
                var gangDefIcon = GangXDefIcon[i];
                // Smart gangs must have no icon or E_ICON_NONE_0, while NO_SMART gangs must have
                // some icon. For example, these two gangs pass all three checks: gang 0
                // self-referenced, PRIMARY, with a matching config and no icon; gang 1 with a null
                // IEEE, NO_SMART, and an icon.
                var isDefIconValid = gangRole.Role != GangRole.NO_SMART ? !gangDefIcon.HasValue || gangDefIcon == SmartPlateStandardIconEnum.E_ICON_NONE_0
                                        : gangDefIcon.HasValue;
                gangDevGangDefIcon = gangDevGangDefIcon && isDefIconValid;

            }
            if (!gangDevPlateDevices)
                return (gangDevPlateDevices, nameof(gangDevPlateDevices));
            if (!gangDevGangRole)
                return (gangDevGangRole, nameof(gangDevGangRole));
            return (gangDevGangDefIcon, nameof(gangDevGangDefIcon));
        }

        #region Override - Equals and GetHashCode

        public override bool Equals(object obj)
        {
            var s = obj as SmartPlateDriverConfiguration;

            // The gang arrays are compared element by element, so GangXSizeRole entries use
            // GangSizeRole's value equality.
            return s != null &&
                   base.Equals(obj) &&
                   StandbyDisplayConfiguration == s.StandbyDisplayConfiguration &&
                   GangXSizeRole.SequenceEqual(s.GangXSizeRole) &&
                   GangXDefIcon.SequenceEqual(s.GangXDefIcon) &&
                   GangXDev.SequenceEqual(s.GangXDev) &&
                   PlateDevices.SequenceEqual(s.PlateDevices);
        }

        public override int GetHashCode()
        {
            var hashCode = 1881563352;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<DisplayInformationWhenStandby>.Default.GetHashCode(StandbyDisplayConfiguration);
            hashCode = hashCode * -1521134295 + EqualityComparer<GangSizeRole[]>.Default.GetHashCode(GangXSizeRole);
            hashCode = hashCode * -1521134295 + EqualityComparer<SmartPlateStandardIconEnum?[]>.Default.GetHashCode(GangXDefIcon);
            hashCode = hashCode * -1521134295 + EqualityComparer<string[]>.Default.GetHashCode(GangXDev);
            return hashCode;
        }

        #endregion
    }
}
