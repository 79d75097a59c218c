/*
 * Loads, edits and saves the settings of the channel selected in the tree view, and builds the
 * command controls for that channel. A fetch starts with PrepareGetParams, stores a placeholder
 * bag in the shared parameters dictionary, runs the matching Get*Parameter call on a worker
 * thread, and back on the UI thread stores the result and shows it through SetParameters.
 * ApplyParameters reads the edited PropertyBag from the property grid. It picks a Save* method by
 * selected_channel_type, and each one copies the grid values into the bag's Tag object, serializes
 * it to JSON and sends it through HubInstance.GWSmartHome.ServerRequest. After any save the
 * configuration is reloaded. GetCommands asks the server for supervision commands and fills
 * flpCommands with one control per command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

using Zenbeto.HappyHome20.ObjModel;
using commComponents;
using GW_Translator.ModelDescriptors;
using FunctionChannel = Zenbeto.HappyHome20.ObjModel.FunctionChannel;
using GW_Models.Shared;
using static sysComponents.SysGWSmartHomeUtility;


namespace sysComponents
{
    public partial class GWSmartHomeViewer : Form
    {
        #region set / fetch parameters
        /// <summary>
        /// Shows the fetched bag for a finished fetch and clears the loading mark on the node that
        /// started it, whether or not that node is still selected.
        /// </summary>
        private void SetParameters(TreeNode selected_property)
        {
            // Any exception raised here is ignored, so a later step may not run if an earlier one
            // throws.
            try
            {
                // The save buttons are enabled again even if the fetch failed; PrepareGetParams
                // disabled them when the fetch began.
                btnParametersUpdate.Enabled = true;
                btnPropertiesSave.Enabled = true;

                // The user may select another node while the fetch is awaited, so the grid and
                // spinner are only updated if the node that started the fetch is still the
                // selected one; otherwise the other node's view is left alone.
                if(tvChannels.SelectedNode == selected_property)
                {
                    if (selected_property.Tag is FunctionChannel)
                    {
                        FunctionChannel c = (FunctionChannel)selected_property.Tag;

                        // The bag comes from the parameters dictionary, not from the fetch result
                        // directly. After a failed fetch it is still the empty placeholder stored
                        // at the start, so the grid shows an empty bag rather than stale values.
                        if (parameters.Any(p => p.Key == c.Id))
                        {
                            PropertyBag pb = parameters[c.Id];
                            pgProperties.SelectedObject = pb;
                            UpdatePropertyVisibility();
                        }
                    }

                    pictureBoxLoading.Visible = false;
                }

                // Resets the state image that PrepareGetParams set to 1, removing the per-node
                // loading mark even when the node is no longer selected.
                selected_property.StateImageIndex = -1;
                
            }
            catch
            {
                // do nothing 
            }
        }

        /// <summary>
        /// Stores a bag under the channel id, replacing any earlier entry. A null bag is not
        /// stored: the previous entry (normally the placeholder) stays, and only the fetch error
        /// label is shown.
        /// </summary>
        private void FetchParameters(string selected_id, PropertyBag pb)
        {
            if (pb != null)
                parameters[selected_id] = pb;
            else
                labelFetchError.Visible = true;
        }

        /// <summary>
        /// Puts the form into its loading state before a fetch: clears the grid, hides an old
        /// error, disables saving so a half-loaded bag cannot be sent, and marks the selected node
        /// with state image 1.
        /// </summary>
        private void PrepareGetParams()
        {
            // Setting SelectedObjects to null empties the property grid, so values of the
            // previously shown channel are not left on screen during the fetch.
            pgProperties.SelectedObjects = null;
            labelFetchError.Visible = false;
            btnParametersUpdate.Enabled = false;
            btnPropertiesSave.Enabled = false;

            // Assumes a node is selected; the RunWorker methods read selected_channel, which is
            // tied to that selection.
            tvChannels.SelectedNode.StateImageIndex = 1;
            pictureBoxLoading.Visible = true;
            // force Repaint() for the treeview beacuse otherwise it won't repaint the node
            tvChannels.Refresh();
        }

        #region GET generic param
        /// <summary>
        /// The four RunWorker methods differ only in which Get*Parameter call they make. Each
        /// captures the id and the node before the await, so a selection change during the request
        /// cannot redirect where the result is stored or shown.
        /// </summary>
        private async Task RunWorkerGenericParameters()
        {
            PrepareGetParams();
            String id = selected_channel.Id;

            // Puts an empty placeholder bag in the dictionary first, so SetParameters always finds
            // an entry for this id, even if the request fails.
            FetchParameters(id, new PropertyBag(true));

            TreeNode selected_property = tvChannels.SelectedNode;

            // The server request runs on a thread-pool thread to keep the form responsive. When
            // awaited from the UI thread, the code after the await resumes on the UI thread, which
            // SetParameters needs because it touches controls.
            var result = await Task.Run(() => 
            { 
                return GetGenericParameter(id);
            });

            // The result may be null on failure; FetchParameters then keeps the placeholder and
            // shows the error label.
            FetchParameters(id, result);
            SetParameters(selected_property);
        }
        #endregion

        #region GET Thermo param
        /// <summary>
        /// Same flow as RunWorkerGenericParameters, using the thermostat request.
        /// </summary>
        private async Task RunWorkerThermoParameters()
        {
            PrepareGetParams();
            String id = selected_channel.Id;
            FetchParameters(id, new PropertyBag(true));

            TreeNode selected_property = tvChannels.SelectedNode;

            // The thermostat request runs off the UI thread; the code after the await uses the id
            // captured above, not the current selection.
            var result = await Task.Run(() =>
            {
                return GetThermoParameter(id);
            });

            FetchParameters(id, result);
            SetParameters(selected_property);
        }
        #endregion

        #region GET Meter param
        /// <summary>
        /// Same flow as RunWorkerGenericParameters, using the meter request.
        /// </summary>
        private async Task RunWorkerMeterParameters()
        {
            PrepareGetParams();
            String id = selected_channel.Id;
            FetchParameters(id, new PropertyBag(true));

            TreeNode selected_property = tvChannels.SelectedNode;

            var result = await Task.Run(() =>
            {
                return GetMeterParameter(id);
            });

            FetchParameters(id, result);
            SetParameters(selected_property);
        }
        #endregion

        #region GET Sensor param 
        /// <summary>
        /// Same flow as RunWorkerGenericParameters, using the sensor request.
        /// </summary>
        private async Task RunWorkerSensorParameters()
        {
            PrepareGetParams();
            string id = selected_channel.Id;
            FetchParameters(id, new PropertyBag(true));

            TreeNode selected_parameter = tvChannels.SelectedNode;


            var result = await Task.Run(() =>
            {
                return GetSensorParameter(id);
            });

            FetchParameters(id, result);
            SetParameters(selected_parameter);
        }
        #endregion


        #endregion

        #region apply parameters

        /// <summary>
        /// Exceptions end up in the catch below, which restores the cursor and shows the message,
        /// and are not passed on.
        /// </summary>
        private void ApplyParameters()
        {
            PropertyBag pb;
            try
            {
                // The grid's selected object must be a PropertyBag filled by one of the fetches;
                // its Tag holds the settings object that the matching Save method casts.
                pb = (PropertyBag)pgProperties.SelectedObject;
                // The save and the reload run on the UI thread, since the Save* methods and
                // ReloadConfiguration touch the form's controls and show dialogs.
                {
                    SetWaitingCursor();
                    // With no containing device nothing is sent, but the configuration is still
                    // reloaded below.
                    if (selected_channel.ContainingDevice != null)
                    {
                        // The channel type chosen when the channel was selected decides the save
                        // path; any type not listed here, including plain channels, goes through
                        // the generic key/value save.
                        switch (selected_channel_type)
                        {

                            case SelectedType.Thermostat:
                                SaveThermostat(pb);
                                break;
                            case SelectedType.Meter:
                                SaveMeter(pb);
                                break;
                            case SelectedType.Sensor:
                                SaveSensor(pb);
                                break;
                            default:
                                SaveGeneric(pb);
                                break;
                        }
                    }
                    // Runs after every save path, including one where the Save method stopped
                    // after a server error or a declined confirmation.
                    ReloadConfiguration(true, false, false, null, true);
                    
                    SetDefaultCursor();
                }
            }
            catch(Exception e)
            {
                // The cursor is restored here too, because an exception skips the SetDefaultCursor
                // call in the try block.
                SetDefaultCursor();
                ShowServerError(this, e.Message);
            }
        }

        /// <summary>
        /// Rebuilds every thermostat parameter group from scratch, replacing the lists in the Tag
        /// object with the elements edited in the grid. Each property is looked up by its fixed
        /// name and all of them are assumed present, unlike SaveMeter, which checks for -1. A
        /// lookup failure ends up in ApplyParameters' catch.
        /// </summary>
        private void SaveThermostat(PropertyBag pb)
        {
            ThermostatSettings thermoObj = (ThermostatSettings)pb.Tag;
            thermoObj.basicParameters = new List<ExtendedParameterElement>();
            // tab basic
            ExtendedParameterElement uom = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("UnitOfMeasurement")].Tag;
            thermoObj.basicParameters.Add(uom);
            ExtendedParameterElement dbv = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("DisplayBrightnessValue")].Tag;
            thermoObj.basicParameters.Add(dbv);

            // tab advanced
            thermoObj.advancedParameters = new List<ExtendedParameterElement>();
            ExtendedParameterElement cso = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("ControlSequenceOfOperation")].Tag;
            thermoObj.advancedParameters.Add(cso);
            ExtendedParameterElement ltc = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("LocalTemperatureCalibration")].Tag;
            thermoObj.advancedParameters.Add(ltc);
            ExtendedParameterElement kl = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("KeypadLockout")].Tag;
            thermoObj.advancedParameters.Add(kl);

            // tab max min setpoints limits
            thermoObj.MaxMinSetPointsLimitsParameters = new List<ExtendedParameterElement>();
            ExtendedParameterElement minheat = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("MinHeatSetpointLimit")].Tag;
            thermoObj.MaxMinSetPointsLimitsParameters.Add(minheat);
            ExtendedParameterElement maxheat = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("MaxHeatSetpointLimit")].Tag;
            thermoObj.MaxMinSetPointsLimitsParameters.Add(maxheat);
            ExtendedParameterElement mincool = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("MinCoolSetpointLimit")].Tag;
            thermoObj.MaxMinSetPointsLimitsParameters.Add(mincool);
            ExtendedParameterElement maxcool = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("MaxCoolSetpointLimit")].Tag;
            thermoObj.MaxMinSetPointsLimitsParameters.Add(maxcool);


            // tab heat control algorithm
            thermoObj.HeatControlAlgorithm = new ControlAlgorithm();
            // The algorithm type and the parameters of both algorithms are saved together, so the
            // settings of the algorithm that is not selected are sent as well.
            ExtendedParameterElement heatAlgoType = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("HeatControlAlgorithm")].Tag;
            thermoObj.HeatControlAlgorithm.alghoritmType = heatAlgoType;

            thermoObj.HeatControlAlgorithm.TwoPointsOnOffAlgorithmParams = new List<ExtendedParameterElement>();
            ExtendedParameterElement hysteresis = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("HeatTwoPointsOnOffRegulationDifferential")].Tag;
            thermoObj.HeatControlAlgorithm.TwoPointsOnOffAlgorithmParams.Add(hysteresis);

            thermoObj.HeatControlAlgorithm.PiPwmAlgorithmParams = new List<ExtendedParameterElement>();
            ExtendedParameterElement propBand = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("HeatPIPWMProportionalBand")].Tag;
            thermoObj.HeatControlAlgorithm.PiPwmAlgorithmParams.Add(propBand);
            ExtendedParameterElement integrationTime = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("HeatPIPWMIntegrationtime")].Tag;
            thermoObj.HeatControlAlgorithm.PiPwmAlgorithmParams.Add(integrationTime);
            ExtendedParameterElement cycleTime = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("HeatPIPWMCycleTime")].Tag;
            thermoObj.HeatControlAlgorithm.PiPwmAlgorithmParams.Add(cycleTime);

            // tab cool control algorithm
            thermoObj.CoolControlAlgorithm = new ControlAlgorithm();
            ExtendedParameterElement coolAlgoType = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("CoolControlAlgorithm")].Tag;
            thermoObj.CoolControlAlgorithm.alghoritmType = coolAlgoType;

            thermoObj.CoolControlAlgorithm.TwoPointsOnOffAlgorithmParams = new List<ExtendedParameterElement>();
            ExtendedParameterElement hysteresisCool = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("CoolTwoPointsOnOffRegulationDifferential")].Tag;
            thermoObj.CoolControlAlgorithm.TwoPointsOnOffAlgorithmParams.Add(hysteresisCool);

            thermoObj.CoolControlAlgorithm.PiPwmAlgorithmParams = new List<ExtendedParameterElement>();
            ExtendedParameterElement propBandCool = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("CoolPIPWMProportionalBand")].Tag;
            thermoObj.CoolControlAlgorithm.PiPwmAlgorithmParams.Add(propBandCool);
            ExtendedParameterElement integrationTimeCool = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("CoolPIPWMIntegrationtime")].Tag;
            thermoObj.CoolControlAlgorithm.PiPwmAlgorithmParams.Add(integrationTimeCool);
            ExtendedParameterElement cycleTimeCool = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("CoolPIPWMCycleTime")].Tag;
            thermoObj.CoolControlAlgorithm.PiPwmAlgorithmParams.Add(cycleTimeCool);

            ExtendedParameterElement heatingCoolingMode = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("ThermostatHeatCoolMode")].Tag;
            thermoObj.ThermostatHeatCoolMode = heatingCoolingMode;

            // The humidity alarm flags are ValuesParameter entries whose Key holds the chosen
            // value; it must be a boxed bool or the cast throws.
            ValuesParameter lowHumidity = (ValuesParameter)pb.Properties[pb.Properties.IndexOf("TooLowHumidityAlarmOn")].Tag;
            thermoObj.TooLowHumidityAlarmOn = (bool)lowHumidity.Key;

            ValuesParameter highHumidity = (ValuesParameter)pb.Properties[pb.Properties.IndexOf("TooHighHumidityAlarmOn")].Tag;
            thermoObj.TooHighHumidityAlarmOn = (bool)highHumidity.Key;

            // Tab Humidification Control algorithm 
            thermoObj.HumidificationParameters = new List<ExtendedParameterElement>();
            ExtendedParameterElement humidificationThresholdValue = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("HumidificationThresholdValue")].Tag;
            thermoObj.HumidificationParameters.Add(humidificationThresholdValue);
            ExtendedParameterElement humidificationThresholdHysteresis = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("HumidificationThresholdHysteresis")].Tag;
            thermoObj.HumidificationParameters.Add(humidificationThresholdHysteresis);

            // Tab Deumidification Control algorithm
            thermoObj.DeumidificationParameters = new List<ExtendedParameterElement>();
            ExtendedParameterElement dehumidificationThresholdValue = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("DehumidificationThresholdValue")].Tag;
            thermoObj.DeumidificationParameters.Add(dehumidificationThresholdValue);
            ExtendedParameterElement dehumidificationThresholdHysteresis = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("DehumidificationThresholdHysteresis")].Tag;
            thermoObj.DeumidificationParameters.Add(dehumidificationThresholdHysteresis);


            // Auxiliary sensor configuration 
            thermoObj.AuxiliarySensorConfiguration = new AuxiliarySensorConfiguration();
            ExtendedParameterElement auxSensorFunction = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("AuxiliarySensorFunction")].Tag;
            thermoObj.AuxiliarySensorConfiguration.AuxiliarySensorFunction = auxSensorFunction;
            ExtendedParameterElement temperatureSensorWeight = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("TemperatureSensorWeight")].Tag;
            thermoObj.AuxiliarySensorConfiguration.TemperatureSensorWeight = temperatureSensorWeight;
            ExtendedParameterElement dewPointTemperatureThresholdAlarm = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("DewPointTemperatureThresholdAlarm")].Tag;
            thermoObj.AuxiliarySensorConfiguration.DewPointTemperatureThresholdAlarm = dewPointTemperatureThresholdAlarm;
            ExtendedParameterElement floorTemperatureThresholdAlarm = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("FloorTemperatureThresholdAlarm")].Tag;
            thermoObj.AuxiliarySensorConfiguration.FloorTemperatureThresholdAlarm = floorTemperatureThresholdAlarm;
            ExtendedParameterElement floorTemperatureThresholdAlarmHysteresis = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("FloorTemperatureThresholdAlarmHysteresis")].Tag;
            thermoObj.AuxiliarySensorConfiguration.FloorTemperatureThresholdAlarmHysteresis = floorTemperatureThresholdAlarmHysteresis;
            ExtendedParameterElement dewPointTemperatureThresholdAlarmHysteresis = (ExtendedParameterElement)pb.Properties[pb.Properties.IndexOf("DewPointTemperatureThresholdAlarmHysteresis")].Tag;
            thermoObj.AuxiliarySensorConfiguration.DewPointTemperatureThresholdAlarmHysteresis = dewPointTemperatureThresholdAlarmHysteresis;


            // The whole settings object, including any fields not touched above, is serialized as
            // it came from the fetch.
            string serializedThermo = JsonConvert.SerializeObject(thermoObj);
            // The device id is the second '_'-separated part of the channel id; for an id such as
            // "ch_42_1" it is "42". An id without '_' makes the index fail.
            string deviceId = selected_channel.Id.Split('_')[1];
            string errorMsg = "";

            // invio comando di salvataggio configurazione al server
            if (!HubInstance.GWSmartHome.ServerRequest.WriteThermoConfiguration(HubInstance.hubIdentifier,
                                                                                deviceId,
                                                                                serializedThermo,
                                                                                ref errorMsg))
            {
                ShowServerError(this, errorMsg);
                return;
            }
        }

        /// <summary>
        /// Copies each meter property only when the bag contains it, so missing entries keep the
        /// values fetched from the server.
        /// </summary>
        private void SaveMeter(PropertyBag pb)
        {
            LoadcontrollerSettings meterObj = (LoadcontrollerSettings)pb.Tag;
            int threshold = pb.Properties.IndexOf("ThresholdEnabled");
            if (threshold != -1)
            {
                ExtendedParameterElement PropThreshold = (ExtendedParameterElement)pb.Properties[threshold].Tag;
                meterObj.ThresholdEnabled = PropThreshold;
            }

            int thresholdVal = pb.Properties.IndexOf("ThresholdValue");
            if (thresholdVal != -1)
            {
                ExtendedParameterElement PropThresholdValue = (ExtendedParameterElement)pb.Properties[thresholdVal].Tag;
                meterObj.ThresholdValue = PropThresholdValue;
            }

            int hysteresis = pb.Properties.IndexOf("Hysteresis");
            if (hysteresis != -1)
            {
                ExtendedParameterElement PropHysteresis = (ExtendedParameterElement)pb.Properties[hysteresis].Tag;
                meterObj.Hysteresis = PropHysteresis;
            }

            int maxPeriodOverThreshold = pb.Properties.IndexOf("MaximumPeriodOverThreshold");
            if (maxPeriodOverThreshold != -1)
            {
                ExtendedParameterElement PropMaximumPeriodOverThreshold = (ExtendedParameterElement)pb.Properties[maxPeriodOverThreshold].Tag;
                meterObj.MaximumPeriodOverThreshold = PropMaximumPeriodOverThreshold;
            }

            int loadSwitchOffRule = pb.Properties.IndexOf("LoadsSwitchOffRule");
            if (loadSwitchOffRule != -1)
            {
                ExtendedParameterElement PropLoadsSwitchOffRule = (ExtendedParameterElement)pb.Properties[loadSwitchOffRule].Tag;
                meterObj.LoadsSwitchOffRule = PropLoadsSwitchOffRule;
            }

            int loadsSwitchOnRule = pb.Properties.IndexOf("LoadsSwitchOnRule");
            if (loadsSwitchOnRule != -1)
            {
                ExtendedParameterElement PropLoadsSwitchOnRule = (ExtendedParameterElement)pb.Properties[loadsSwitchOnRule].Tag;
                meterObj.LoadsSwitchOnRule = PropLoadsSwitchOnRule;
            }

            int manualSwitchOffPriority = pb.Properties.IndexOf("ManualSwitchOffPriority");
            if (manualSwitchOffPriority != -1)
            {
                ExtendedParameterElement PropManualSwitchOffPriority = (ExtendedParameterElement)pb.Properties[manualSwitchOffPriority].Tag;
                meterObj.ManualSwitchOffPriority = PropManualSwitchOffPriority;
            }

            int loadcontrollerMonitoredChannels = pb.Properties.IndexOf("loadcontrollerMonitoredChannels");
            if (loadcontrollerMonitoredChannels != -1)
            {
                // The monitored channels list is rebuilt from the grid's wrapper items, replacing
                // the fetched array; the items' order as given by their index becomes the
                // priority.
                ListWrapper<LoadcontrollerMonitoredChannelWrapper> wrapper = (ListWrapper<LoadcontrollerMonitoredChannelWrapper>)pb.Properties[loadcontrollerMonitoredChannels].Tag;
                var channels = new List<LoadcontrollerMonitoredChannel>();
                foreach (LoadcontrollerMonitoredChannelWrapper item in wrapper.Items)
                {
                    // Each entry gets a Priority element and a LoadNominalConsumption element,
                    // each created here with a fixed id and a localized description.
                    var channel = new LoadcontrollerMonitoredChannel
                    {
                        Priority = new ExtendedParameterElement
                        {
                            ActualValue = item.index + 1,
                            ParameterElement = new GW_Translator.ModelDescriptors.ParameterElement
                            {
                                Id = "Priority",
                                Description = Resources.LoadcontrollerMonitoredChannelWrapper.Priority
                            }
                        },
                        LoadNominalConsumption = new ExtendedParameterElement
                        {
                            ActualValue = item.LoadNominalConsumption,
                            ParameterElement = new GW_Translator.ModelDescriptors.ParameterElement
                            {
                                Id = "LoadNominalConsumption",
                                Description = Resources.LoadcontrollerMonitoredChannelWrapper.LoadNominalConsumptionDescription
                            }
                        },
                        ChannelId = item.ChannelId,
                    };
                    channels.Add(channel);
                }
                meterObj.loadcontrollerMonitoredChannels = channels.ToArray();
            }

            int ActualEnableRelay = pb.Properties.IndexOf("LocalRelayEnabled");
            if (ActualEnableRelay != -1)
            {
                ValuesParameter actualLocalRelayEnabled = (ValuesParameter)pb.Properties[ActualEnableRelay].Tag;
                // The relay flag's Key must be a boxed bool for this cast.
                meterObj.LocalRelayEnabled = (bool)actualLocalRelayEnabled.Key;
            }

            string serializedMeter = JsonConvert.SerializeObject(meterObj);
            // Same id rule as for the thermostat: for "ch_42_1" the device id is "42".
            string deviceId = selected_channel.Id.Split('_')[1];
            string errorMsg = "";

            // invio comando di salvataggio configurazione al server
            if (!HubInstance.GWSmartHome.ServerRequest.WriteMeterConfiguration(HubInstance.hubIdentifier,
                                                           deviceId,
                                                           serializedMeter,
                                                           ref errorMsg))
            {
                ShowServerError(this, errorMsg);
                return;
            }
        }

        /// <summary>
        /// Returns true only when the user presses Yes on the localized warning.
        /// </summary>
        private bool BatteryWakeConfirm()
        {
            if (MessageBox.Show(this, Resources.SysGWSmartHomeCustomLanguages.wakeSensors, Resources.SysGWSmartHomeCustomLanguages.wakeSensorsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the user presses Yes; no caller of it appears in this code.
        /// </summary>
        private bool ResetConfirm()
        {
            if (MessageBox.Show(this, Resources.SysGWSmartHomeCustomLanguages.confirmReset, Resources.SysGWSmartHomeCustomLanguages.confirmResetCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The confirmation dialog is shown from ApplyParameters. If the
        /// user declines, nothing is sent, but the configuration is still reloaded afterwards.
        /// </summary>
        private void SaveSensor(PropertyBag pb)
        {
            // The Tag is the SensorSettings object from the fetch; its Id is used below to find
            // the device in the gateway's channel list.
            SensorSettings sensorObj  = (SensorSettings)pb.Tag;
            // Assumes a channel with the sensor's Id exists; FirstOrDefault returns null
            // otherwise, and reading ContainingDevice from null throws.
            HADevice containingDevice = HubInstance.GatewayHub.Channels.FirstOrDefault(f => f.Id == sensorObj.Id)
                                                                       .ContainingDevice.Get(HubInstance.GatewayHub);

            // Battery devices need a confirmation first; declining returns before anything is
            // sent.
            if (isBatterySensor(containingDevice.ModelName))
            {
                if (!BatteryWakeConfirm())
                    return;
            }

            // One configuration means a flat property list with no per-configuration categories,
            // so the properties are matched by their plain names.
            if (sensorObj.SensorConfigurations.Count == 1)
            { // 1 Variation
                // behaviour 1 variation
                int behwhentrue = pb.Properties.IndexOf("BehaviourWhenTrue");
                if (behwhentrue != -1)
                {
                    ValuesParameter actualValue = (ValuesParameter)pb.Properties[behwhentrue].Tag;
                    // The key is turned to text and parsed as an int before the enum cast, so a
                    // boxed int or a numeric string both work; a non-numeric key throws
                    // FormatException.
                    sensorObj.SensorConfigurations[0].BehaviourWhenTrue = (SensorTargetBehaviourEnum)int.Parse(actualValue.Key.ToString());
                }
                int behwhenfalse = pb.Properties.IndexOf("BehaviourWhenFalse");
                if (behwhenfalse != -1)
                {
                    ValuesParameter actualValue = (ValuesParameter)pb.Properties[behwhenfalse].Tag;
                    sensorObj.SensorConfigurations[0].BehaviourWhenFalse = (SensorTargetBehaviourEnum)int.Parse(actualValue.Key.ToString());
                }

                // Only the first LinkedChannels property is used; the loop stops once it finds
                // one.
                foreach (PropertySpec prop in pb.Properties)
                {
                    if (prop.Tag is LinkedChannels)
                    {
                        LinkedChannels linkedchannel = (LinkedChannels)prop.Tag;
                        sensorObj.SensorConfigurations[0].LinkedChannelIds = linkedchannel.linkedChannels;
                        break;
                    }

                }
            }
            else
            { // Multiple Configurations
                // With several configurations, each property names its configuration through its
                // Category and its parameter through its Name. Properties with no category are
                // skipped.
                foreach (PropertySpec prop in pb.Properties)
                {
                    if (prop.Category != null)
                    { // behavioural case
                        // The configuration number is the text after the first '-' in the
                        // category, 1-based. For a category "Configuration - 2" the number is 2
                        // and the index is 1. A category without '-' or a number too large throws.
                        var configIndex = (Convert.ToInt32(prop.Category.Split('-')[1].Trim()) - 1);
                        // The parameter id is the part of the name before '|'; for "Threshold|2"
                        // it is "Threshold", so the same parameter can appear once per
                        // configuration with different names.
                        var propId = prop.Name.Split('|')[0];
                        SensorConfiguration config = sensorObj.SensorConfigurations[configIndex];
                        if (prop.Tag is LinkedChannels)
                        {
                            LinkedChannels linkedchannel = (LinkedChannels)prop.Tag;
                            config.LinkedChannelIds = linkedchannel.linkedChannels;
                        }
                        else if (sensorObj.SensorConfigurations[configIndex].SensorParameters.Any(p => p.ParameterElement.Id == propId))
                        {
                            var param = sensorObj.SensorConfigurations[configIndex].SensorParameters.FirstOrDefault(p => p.ParameterElement.Id == propId);
                            param.ActualValue = ((ExtendedParameterElement)prop.Tag).ActualValue;
                            param.ParameterElement = ((ExtendedParameterElement)prop.Tag).ParameterElement;
                        }
                    }
                }
            }
            
            // Unlike the thermostat and meter saves, no device id is passed; the serialized object
            // carries the sensor's Id.
            string serializedSensor = JsonConvert.SerializeObject(sensorObj);
            string errorMsg = "";

            // invio comando di salvataggio configurazione al server
            if (!HubInstance.GWSmartHome.ServerRequest.WriteSensorConfiguration(HubInstance.hubIdentifier,
                                                                                serializedSensor,
                                                                                ref errorMsg))
            {
                ShowServerError(this, errorMsg);
                return;
            }
        }

        /// <summary>
        /// Sends the bag as a flat map from parameter id to edited value. Every property's Tag must
        /// be an ExtendedParameterElement.
        /// </summary>
        private void SaveGeneric(PropertyBag pb)
        {
            // creo dizionario theParam
            Dictionary<string, object> theParams = new Dictionary<string, object>();
            foreach (PropertySpec prop in pb.Properties)
            {
                ExtendedParameterElement pe = (ExtendedParameterElement)prop.Tag;
                // Dictionary.Add throws on a second property with the same parameter id, and the
                // exception reaches ApplyParameters' catch.
                theParams.Add(pe.ParameterElement.Id, pe.ActualValue);
            }

            // serialize theParam
            string serializedParams = JsonConvert.SerializeObject(theParams);

            // invio comando di salvataggio configurazione al server
            string errorMsg = "";
            // The full channel id is sent here, not the '_'-split device id used by the thermostat
            // and meter saves.
            if (!HubInstance.GWSmartHome.ServerRequest.SetParameters(HubInstance.hubIdentifier,
                                                                   selected_channel.Id, 
                                                                   serializedParams,
                                                                   ref errorMsg))
            {
                ShowServerError(this, errorMsg);
                return;
            }
        }

        #endregion

        #region check type
        /// <summary>
        /// The model-name lists used by these checks come from SysGWSmartHomeUtility through the
        /// static using.
        /// </summary>
        private bool isThermostat(string thermoName)
        {
            return THERMO_DEVICES.Contains(thermoName);
        }

        private bool isMeter(string meterName)
        {
            return METER_DEVICES.Contains(meterName);
        }

        /// <summary>
        /// Counts a model as a sensor if it is a battery or a hardwired sensor.
        /// </summary>
        private bool isSensor(string sensorName)
        {
            return BATTERY_SENSORS.Contains(sensorName) || HARDWIRED_SENSORS.Contains(sensorName);
        }

        /// <summary>
        /// This uses a different pair of lists from isSensor: battery sensors plus other battery
        /// devices, so a battery device that is not a sensor still answers true here.
        /// </summary>
        private bool isBatterySensor(string sensorName)
        {
            return BATTERY_SENSORS.Contains(sensorName) || OTHER_BATTERY_DEVICES.Contains(sensorName);
        }


        /// <summary>
        /// Every model has parameters except the one listed here; matching is exact and
        /// case-sensitive.
        /// </summary>
        private bool hasParameters(string modelName)
        {
            return !new List<string>(){ 
                "GWA1526_SmartPlug"
            }.Contains(modelName);
        }
        #endregion
        /// <summary>
        /// Rebuilds the command panel from the server's current command list; on any failure the
        /// panel stays empty, because it is cleared before the null check.
        /// </summary>
        private void GetCommands()
        {
            List<SupervisionCommand> commands = GetSupervisionCommands();

            flpCommands.Controls.Clear();

            if (commands != null)
            {
                foreach (var command in commands)
                {
                    // The Control field picks the widget: "Toggle" gives a toggle control, "Label"
                    // gives nothing, and any other value gives the slider-style command control.
                    switch (command.Control)
                    {
                        case "Toggle":
                            GWSmartHomeToggleCommand toggle = new GWSmartHomeToggleCommand(command.Command);
                            // The command is stored in Tag so the click handlers can read which
                            // command was pressed.
                            toggle.Tag = command;
                            toggle.onButtonClicked += ToggleButtonClicked;
                            flpCommands.Controls.Add(toggle);
                            break;
                        case "Label":
                            break;
                        default:
                            GWSmartHomeCommand sc = new GWSmartHomeCommand(command.Command);
                            sc.Tag = command;
                            sc.onButtonClicked += SliderButtonClicked;
                            flpCommands.Controls.Add(sc);
                            break;

                    }
                }
            }
            // Stretches every control to the panel's inner width. For a panel 300 wide with left
            // and right margins of 3 each, and a control right margin of 3, the width is 300 - 6 -
            // 3 = 291; the height is kept.
            foreach(Control c in flpCommands.Controls)
            {
                c.Size = new Size(flpCommands.Width - (flpCommands.Margin.Left + flpCommands.Margin.Right) - c.Margin.Right, c.Height);
            }
        }

        /// <summary>
        /// Returns null when no channel is selected, when the request fails, or when the server
        /// returns an empty payload; otherwise it returns the parsed commands.
        /// </summary>
        private List<SupervisionCommand> GetSupervisionCommands()
        {
            List<SupervisionCommand> commands = null;
            if (selected_channel != null)
            {
                String errorMsg = "";
                // On success the ref string holds the JSON command list, not an error; only on
                // failure is it shown as an error message.
                if (!HubInstance.GWSmartHome.ServerRequest.GetCommands(HubInstance.hubIdentifier, selected_channel.Id, ref errorMsg))
                {
                    ShowServerError(this, errorMsg);
                    return null;
                }
                else if (!String.IsNullOrEmpty(errorMsg))
                {
                    // Entries with a null Command are dropped, so an empty list can come back even
                    // when the payload is not empty.
                    commands = JsonConvert.DeserializeObject<List<SupervisionCommand>>(errorMsg)
                        .Where(c => c.Command != null) // Temp check:: rimuove i sfandard replay dei plugin che non è gestito nel V1
                        .ToList();
                }
            }
            return commands;
        }
    }
}
