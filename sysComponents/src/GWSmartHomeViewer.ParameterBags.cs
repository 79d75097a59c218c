/*
 * Builds the property-grid bags that let the user view and edit device parameters fetched from the
 * hub server, for generic virtual devices, thermostats, meters and sensors. Each Get...Parameter
 * method creates a PropertyBag and hooks bag_GetValue and bag_SetValue to it. It then asks
 * HubInstance's server request for a JSON payload about selected_channel, deserializes it, adds
 * one PropertySpec per parameter and keeps the deserialized object in the bag's Tag. When the grid
 * reads a property, bag_GetValue maps the stored ActualValue onto a drop-down entry using
 * AreEquivalent and Normalize. When the user edits, bag_SetValue writes the choice back to
 * ActualValue or to the spec's Tag, rejecting numbers that are off the step grid or outside the
 * limits, and then calls UpdatePropertyVisibility.
 */
using commComponents;
using commComponents.Resources;
using Zenbeto.HappyHome20.ObjModel;
using GW_Models;
using GW_Models.Shared;
using GW_Translator.ModelDescriptors;
using FunctionChannel = Zenbeto.HappyHome20.ObjModel.FunctionChannel;
using Newtonsoft.Json;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace sysComponents
{
    public partial class GWSmartHomeViewer : Form
    {
        #region GENERICS - Virtual Devices
        /// <summary>
        /// Raised by every bag built here when the grid reads a property. If the spec has no Tag,
        /// e.Value is left untouched. For ExtendedParameterElement tags with a list of allowed
        /// values it returns the matching entry, and for boolean tags without a list it builds a
        /// true/false entry. Otherwise it passes on the raw ActualValue or the Tag itself.
        /// </summary>
        private void bag_GetValue(object sender, PropertySpecEventArgs e)
        {
            if (e.Property.Tag != null)
            {
                // The check is on the exact type, so a Tag of any other type, derived ones
                // included, falls to the else branch and is returned as it is.
                if (e.Property.Tag.GetType() == typeof(ExtendedParameterElement))
                {
                    var extendedParameter = (ExtendedParameterElement)e.Property.Tag;

                    // A list of allowed values means the grid shows a drop-down. The first entry
                    // whose key is equivalent to ActualValue is returned, and if none matches,
                    // e.Value stays as it was.
                    if (extendedParameter.ParameterElement.Values != null && extendedParameter.ParameterElement.Values.Count > 0)
                    {

                        foreach (var par in extendedParameter.ParameterElement.Values)
                        {
                            // Boolean-typed entries are created with the third argument true, the
                            // same form GetBooleanValues and GetBooleanValue use; other types pass
                            // false. The two branches only swap the argument order, and
                            // AreEquivalent is symmetric, so both match the same entries.
                            if (extendedParameter.ParameterElement.Type == "BOOLEAN/0x10")
                            {
                                if (AreEquivalent(extendedParameter.ActualValue, par.Key))
                                {
                                    e.Value = new ValuesParameter(par.Key, par.Value, true);
                                    return;
                                }
                            }
                            else
                            {
                                if (AreEquivalent(par.Key, extendedParameter.ActualValue))
                                {
                                    e.Value = new ValuesParameter(par.Key, par.Value, false);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no list, a boolean ActualValue becomes a localized true/false
                        // entry, so the grid shows it like the GetBooleanValues drop-down.
                        // ActualValue must hold a bool here for the cast to succeed.
                        if (extendedParameter.ParameterElement.Type == "BOOLEAN/0x10")
                        {
                            string yes = strings.t_true;
                            string no = strings.t_false;
                            if ((bool)extendedParameter.ActualValue)
                                e.Value = new ValuesParameter(true, yes, true);
                            else
                                e.Value = new ValuesParameter(false, no, true);
                        }
                        else
                            e.Value = extendedParameter.ActualValue;
                    }
                }
                else
                {
                    // Specs built with their value directly in Tag, such as the sensor behaviour
                    // entries and linked channels, are read straight from it. bag_SetValue stores
                    // edits back into the same Tag.
                    e.Value = e.Property.Tag;
                }
            }
        }
        /// <summary>
        /// Compares two values after Normalize, ignoring case, so a bool, an enum, a number and
        /// their string forms can match. For example, true and "1" both become "1", an enum member
        /// whose number is 2 matches the int 2 or the string "2", and int 1 matches double 1.0. Two
        /// nulls count as equal, and a single null as unequal.
        /// </summary>
        private bool AreEquivalent(object a, object b)
        {
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

            string sa = Normalize(a);
            string sb = Normalize(b);

            return String.Equals(sa, sb, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Reduces a value to a comparison string. The order of checks matters because bool and
        /// enums are also IConvertible and would otherwise format as "True" or as the member name.
        /// </summary>
        private string Normalize(object value)
        {
            // Boolean → "1"/"0"
            if (value is bool b)
                return b ? "1" : "0";

            // Enum → valore numerico
            if (value is Enum)
                return Convert.ToInt64(value).ToString();

            // Stringa → trim + lowercase
            if (value is string s)
            {
                // Surrounding spaces and case are dropped, so " TRUE " becomes "1" and " Auto "
                // becomes "auto".
                s = s.Trim().ToLowerInvariant();

                // Se la stringa rappresenta un booleano
                if (s == "true") return "1";
                if (s == "false") return "0";

                // Any other string is compared after trimming only, without being parsed as a
                // number, so "01" or "1.0" do not match the number 1.
                return s;
            }

            // Tipi numerici → culture invariant
            if (value is IConvertible)
                return Convert.ToString(value, CultureInfo.InvariantCulture);

            // Fallback
            return value.ToString();
        }

        /// <summary>
        /// Raised when the user commits an edit. It does nothing unless the selected tree node has
        /// a Tag and the new value is not null.
        /// </summary>
        private void bag_SetValue(object sender, PropertySpecEventArgs e)
        {
            if (tvChannels.SelectedNode.Tag != null && e.Value != null)
            {
                if (e.Property.Tag.GetType() == typeof(ExtendedParameterElement))
                {
                    var extendedParameter = (ExtendedParameterElement)e.Property.Tag;

                    // Drop-down parameters receive a ValuesParameter from the grid, and the casts
                    // below need the editor to return that type.
                    if (extendedParameter.ParameterElement.Values != null && extendedParameter.ParameterElement.Values.Count > 0)
                    {
                        if (extendedParameter.ParameterElement.Type == "BOOLEAN/0x10")
                        {
                            var val = (ValuesParameter)e.Value;
                            // For booleans the stored key is the one from ParameterElement.Values
                            // that is equivalent to the chosen key. ActualValue therefore keeps
                            // the key as written in the list rather than the selected object's
                            // key.
                            extendedParameter.ActualValue = extendedParameter.ParameterElement.Values
                                            .FirstOrDefault(p => AreEquivalent(p.Key, val.Key)).Key;
                        }
                        else
                        {
                            var val = (ValuesParameter)e.Value;
                            // Other drop-downs store the selected key directly.
                            extendedParameter.ActualValue = val.Key;
                        }
                    }
                    else
                    {
                        if (extendedParameter.ParameterElement.Type == "BOOLEAN/0x10")
                        {
                            var val = (ValuesParameter)e.Value;
                            // A boolean without a value list is edited through the true/false
                            // entries, so the bool key itself is stored.
                            extendedParameter.ActualValue = val.Key;
                        }
                        else
                        {
                            // Free numeric values go through two checks: first the step grid
                            // anchored at MinValue, then the Min/Max range, and 65535 skips both.
                            // A rejected value is replaced in e.Value by the current ActualValue
                            // and an error box is shown, so the grid shows the old value again.
                            var receiveValue = Convert.ToDouble(e.Value);
                            // This step applies when the parameter declares none. With min 0, 20.5
                            // passes, while 20.50005 gives a ratio of 20500.05, which is 0.05
                            // steps off and is rejected.
                            double step = 0.001;
                            if (extendedParameter.ParameterElement.Step.HasValue)
                            {
                                step = extendedParameter.ParameterElement.Step.Value;
                            }
                            // Example: MinValue 5, step 0.5 and input 6.2 give ratio (6.2 - 5) /
                            // 0.5 = 2.4, which is 0.4 steps off, so the input is rejected. An
                            // input of 6.5 gives ratio 3 and moves on to the range check. MinValue
                            // must be set for this branch, and it is converted to int, so the grid
                            // is anchored at its integer part.
                            if (receiveValue != 65535 && !CheckStep(receiveValue, (int)extendedParameter.ParameterElement.MinValue.Value, step))
                            {
                                e.Value = extendedParameter.ActualValue;
                                MessageBox.Show(this, SysGWSmartHomeCustomLanguages.valueOutOfStep + "\r\n" + SysGWSmartHomeCustomLanguages.stepWarning + string.Format(" {0}", step),
                                              SysGWSmartHomeCustomLanguages.valueOutOfStepCaption, MessageBoxButtons.OK,
                                              MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                            else if ((receiveValue >= extendedParameter.ParameterElement.MinValue && receiveValue <= extendedParameter.ParameterElement.MaxValue) || receiveValue == 65535)
                            {
                                // Only a value that passed both checks reaches ActualValue, and it
                                // is stored as a double whatever the original type.
                                extendedParameter.ActualValue = receiveValue;
                            }
                            else
                            {
                                // An out-of-range value, such as 40 with Min 5 and Max 30, leaves
                                // ActualValue unchanged, and the message reports both limits.
                                e.Value = extendedParameter.ActualValue;
                                MessageBox.Show(this, SysGWSmartHomeCustomLanguages.valueOutOfLimits + string.Format("\r\nMin: {0} - Max: {1}", extendedParameter.ParameterElement.MinValue, extendedParameter.ParameterElement.MaxValue),
                                              SysGWSmartHomeCustomLanguages.valueOutOfLimitsCaption, MessageBoxButtons.OK,
                                              MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                }
                else
                {
                    // Non-extended specs keep their value in Tag, which bag_GetValue returns
                    // unchanged on the next read.
                    e.Property.Tag = e.Value;
                }
            }
            // Runs after every commit, including ignored or rejected ones, so the grid's property
            // visibility is refreshed each time.
            UpdatePropertyVisibility();
        }
        /// <summary>
        /// Tells whether value lies on the grid min, min + step, min + 2*step and so on. The
        /// allowed drift, threshold, is measured in steps rather than value units, so with step 0.5
        /// the default of 0.01 allows 0.005 either side. A step of zero or less never passes, so
        /// such a parameter accepts only 65535.
        /// </summary>
        private bool CheckStep(double value, int min, double step, double threshold = 0.01)
        {
            if (step <= 0)
                return false;

            double ratio = (value - (double)min) / step;
            // Distance from the nearest whole number of steps. The rounding mode does not change
            // it, because a halfway ratio is 0.5 away in either direction.
            double diff = Math.Abs(ratio - Math.Round(ratio));

            return diff <= threshold;
        }
        /// <summary>
        /// Builds the bag for a generic device from a JSON object that maps parameter keys to
        /// ExtendedParameterElement. A failed request drops the id from parameters and returns
        /// null, an empty payload gives an empty bag with no Tag, and any exception gives null.
        /// </summary>
        private PropertyBag GetGenericParameter(string id)
        {
            PropertyBag pb = new PropertyBag(false);
            try
            {
                pb.GetValue += new PropertySpecEventHandler(bag_GetValue);
                pb.SetValue += new PropertySpecEventHandler(bag_SetValue);

                string parsedPayload = string.Empty;
                // The server fills parsedPayload through the ref argument.
                if (!HubInstance.GWSmartHome.ServerRequest.GetParameters(HubInstance.hubIdentifier, id, ref parsedPayload))
                {
                    parameters.Remove(id);
                    return null;
                }
                if (!string.IsNullOrEmpty(parsedPayload))
                {
                    // The model is found from the selected channel's device, so that per-model
                    // custom descriptions can replace the ones the server sends.
                    var myModel = GWModels.getModel(selected_channel.ContainingDevice.Get(HubInstance.GatewayHub).ModelName);
                    Dictionary<string, ExtendedParameterElement> receiveExtendedData = JsonConvert.DeserializeObject<Dictionary<string, ExtendedParameterElement>>(parsedPayload);

                    foreach (var extendedParameter in receiveExtendedData)
                    {
                        // A description is replaced only when both the model name and this
                        // parameter key are present in CUSTOM_DESCRIPTION.
                        if (SysGWSmartHomeUtility.CUSTOM_DESCRIPTION.ContainsKey(myModel.ModelName) && SysGWSmartHomeUtility.CUSTOM_DESCRIPTION[myModel.ModelName].ContainsKey(extendedParameter.Key))
                            extendedParameter.Value.ParameterElement.Description = SysGWSmartHomeUtility.CUSTOM_DESCRIPTION[myModel.ModelName][extendedParameter.Key];
                        PropertySpec propertySpec = AddExtendedParameter(extendedParameter.Value);
                        AddToBag(ref pb, propertySpec);
                    }
                    // The whole deserialized dictionary is kept in the bag's Tag, so every
                    // received parameter stays reachable from the bag, not only through the specs.
                    pb.Tag = receiveExtendedData;
                }
            }
            catch
            {
                // Any failure, including a deserialization error or a model that is not found,
                // yields null rather than a partly filled bag.
                pb = null;
            }
            return pb;
        }
        #endregion

        #region THERMOSTATS
        /// <summary>
        /// Fetches a thermostat configuration and adds its parameters in a fixed order: basic,
        /// advanced, setpoint limits, heat then cool algorithm, heat/cool mode, humidity alarms and
        /// parameters, and auxiliary sensor settings. Unlike the generic bag, an empty response
        /// returns null. A response that deserializes to null returns a bag with no properties and
        /// a null Tag.
        /// </summary>
        private PropertyBag GetThermoParameter(string id)
        {
            try
            {
                PropertyBag pb = new PropertyBag(false);
                pb.GetValue += new PropertySpecEventHandler(bag_GetValue);
                pb.SetValue += new PropertySpecEventHandler(bag_SetValue);

                // The configuration key is the second '_'-separated part of the channel id, so
                // "abc_7_x" gives "7". An id without '_' throws, and the catch then returns null.
                string payloadThermoConfiguration = selected_channel.Id.Split('_')[1];
                string thermostat_settings = string.Empty;
                if (!HubInstance.GWSmartHome.ServerRequest.GetThermoConfiguration(HubInstance.hubIdentifier, payloadThermoConfiguration, ref thermostat_settings))
                {
                    // A failed request also removes the id from parameters, as in
                    // GetGenericParameter.
                    parameters.Remove(id);
                    return null;
                }
                if (!string.IsNullOrEmpty(thermostat_settings))
                {
                    ThermostatSettings receiveThermoSettings = JsonConvert.DeserializeObject<ThermostatSettings>(thermostat_settings);
                    // Tag is set before the null check, so it holds the settings object, or null,
                    // in both cases.
                    pb.Tag = receiveThermoSettings;
                    if (receiveThermoSettings != null)
                    {
                        //BASIC PARAMETERS
                        foreach (var extendedParameter in receiveThermoSettings.basicParameters)
                        {
                            PropertySpec propertySpec = AddExtendedParameter(extendedParameter);
                            AddToBag(ref pb, propertySpec);
                        }
                        //ADVANCED PARAMETERS
                        foreach (var extendedParameter in receiveThermoSettings.advancedParameters)
                        {
                            PropertySpec propertySpec = AddExtendedParameter(extendedParameter);
                            AddToBag(ref pb, propertySpec);
                        }
                        foreach (var extendedParameter in receiveThermoSettings.MaxMinSetPointsLimitsParameters)
                        {
                            PropertySpec propertySpec = AddExtendedParameter(extendedParameter);
                            AddToBag(ref pb, propertySpec);
                        }

                        //ALGORITHMS
                        ControlAlgorithm heatControlAlgorithm = receiveThermoSettings.HeatControlAlgorithm;
                        // The algorithm type is added before its parameter lists. Both the
                        // two-point on/off list and the PI/PWM list are added whichever type is
                        // selected.
                        PropertySpec propertySpecHeatControlAlgorithmType = AddExtendedParameter(heatControlAlgorithm.alghoritmType);
                        AddToBag(ref pb, propertySpecHeatControlAlgorithmType);
                        foreach (var extendedParameter in heatControlAlgorithm.TwoPointsOnOffAlgorithmParams)
                        {
                            PropertySpec propertySpec = AddExtendedParameter(extendedParameter);
                            AddToBag(ref pb, propertySpec);
                        }
                        foreach (var extendedParameter in heatControlAlgorithm.PiPwmAlgorithmParams)
                        {
                            PropertySpec propertySpec = AddExtendedParameter(extendedParameter);
                            AddToBag(ref pb, propertySpec);
                        }

                        ControlAlgorithm coolControlAlgorithm = receiveThermoSettings.CoolControlAlgorithm;
                        // The cool algorithm follows the same layout as the heat one.
                        PropertySpec propertySpecCoolControlAlgorithmType = AddExtendedParameter(coolControlAlgorithm.alghoritmType);
                        AddToBag(ref pb, propertySpecCoolControlAlgorithmType);
                        foreach (var extendedParameter in coolControlAlgorithm.TwoPointsOnOffAlgorithmParams)
                        {
                            PropertySpec propertySpec = AddExtendedParameter(extendedParameter);
                            AddToBag(ref pb, propertySpec);
                        }
                        foreach (var extendedParameter in coolControlAlgorithm.PiPwmAlgorithmParams)
                        {
                            PropertySpec propertySpec = AddExtendedParameter(extendedParameter);
                            AddToBag(ref pb, propertySpec);
                        }

                        //THERMOSTAT ADVANCED PARAMETERS
                        PropertySpec propertySpecThermostatHeatCoolMode = AddExtendedParameter(receiveThermoSettings.ThermostatHeatCoolMode);
                        AddToBag(ref pb, propertySpecThermostatHeatCoolMode);

                        // These two alarms arrive as plain bools. GetBooleanValue wraps each one
                        // so that it corresponds to one of the GetBooleanValues entries offered by
                        // the drop-down editor.
                        var tooLowHumidityAlarmOn = GetBooleanValue(receiveThermoSettings.TooLowHumidityAlarmOn);
                        var tooLowHumidityAlarmOnParameter = AddCustomParameter(tooLowHumidityAlarmOn, "TooLowHumidityAlarmOn", SysGWSmartHomeCustomLanguages.TooLowHumidiyAlarmOn_section, 
                            SysGWSmartHomeCustomLanguages.TooLowHumidiyAlarmOn_name, SysGWSmartHomeCustomLanguages.TooLowHumidiyAlarmOn_description, GetBooleanValues(), typeof(DropDownUITypeEditor), typeof(ValuesTypeConverter));

                        AddToBag(ref pb, tooLowHumidityAlarmOnParameter);

                        var tooHighHumidityAlarmOn = GetBooleanValue(receiveThermoSettings.TooHighHumidityAlarmOn);
                        var tooHighHumidityAlarmOnParameter = AddCustomParameter(tooHighHumidityAlarmOn, "TooHighHumidityAlarmOn", SysGWSmartHomeCustomLanguages.TooHighHumidityAlarmOn_section,
                            SysGWSmartHomeCustomLanguages.TooHighHumidityAlarmOn_name, SysGWSmartHomeCustomLanguages.TooHighHumidityAlarmOn_description, GetBooleanValues(), typeof(DropDownUITypeEditor), typeof(ValuesTypeConverter));
                        
                        AddToBag(ref pb, tooHighHumidityAlarmOnParameter);

                        foreach (var extendedParameter in receiveThermoSettings.HumidificationParameters)
                        {
                            PropertySpec propertySpec = AddExtendedParameter(extendedParameter);
                            AddToBag(ref pb, propertySpec);
                        }
                        foreach (var extendedParameter in receiveThermoSettings.DeumidificationParameters)
                        {
                            PropertySpec propertySpec = AddExtendedParameter(extendedParameter);
                            AddToBag(ref pb, propertySpec);
                        }

                        //AUXILIARY SENSOR
                        AuxiliarySensorConfiguration auxiliarySensorConfiguration = receiveThermoSettings.AuxiliarySensorConfiguration;

                        // Each auxiliary sensor setting is a single ExtendedParameterElement and
                        // is added on its own.
                        ExtendedParameterElement auxiliarySensorFunction = auxiliarySensorConfiguration.AuxiliarySensorFunction;
                        PropertySpec auxiliarySensorFunctionParameter = AddExtendedParameter(auxiliarySensorFunction);
                        AddToBag(ref pb, auxiliarySensorFunctionParameter);

                        ExtendedParameterElement temperatureSensorWeight = auxiliarySensorConfiguration.TemperatureSensorWeight;
                        PropertySpec temperatureSensorWeightParameter = AddExtendedParameter(temperatureSensorWeight);
                        AddToBag(ref pb, temperatureSensorWeightParameter);

                        ExtendedParameterElement dewPointTemperatureThresholdAlarm = auxiliarySensorConfiguration.DewPointTemperatureThresholdAlarm;
                        PropertySpec dewPointTemperatureThresholdAlarmParameter = AddExtendedParameter(dewPointTemperatureThresholdAlarm);
                        AddToBag(ref pb, dewPointTemperatureThresholdAlarmParameter);

                        ExtendedParameterElement floorTemperatureThresholdAlarm = auxiliarySensorConfiguration.FloorTemperatureThresholdAlarm;
                        PropertySpec floorTemperatureThresholdAlarmParameter = AddExtendedParameter(floorTemperatureThresholdAlarm);
                        AddToBag(ref pb, floorTemperatureThresholdAlarmParameter);

                        ExtendedParameterElement floorTemperatureThresholdAlarmHysteresis = auxiliarySensorConfiguration.FloorTemperatureThresholdAlarmHysteresis;
                        PropertySpec floorTemperatureThresholdAlarmHysteresisParameter = AddExtendedParameter(floorTemperatureThresholdAlarmHysteresis);
                        AddToBag(ref pb, floorTemperatureThresholdAlarmHysteresisParameter);

                        ExtendedParameterElement dewPointTemperatureThresholdAlarmHysteresis = auxiliarySensorConfiguration.DewPointTemperatureThresholdAlarmHysteresis;
                        PropertySpec dewPointTemperatureThresholdAlarmHysteresisParameter = AddExtendedParameter(dewPointTemperatureThresholdAlarmHysteresis);
                        AddToBag(ref pb, dewPointTemperatureThresholdAlarmHysteresisParameter);
                    }
                    // The bag is returned even when the settings were null; only an empty response
                    // string reaches the final return null.
                    return pb;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        #endregion

        #region METER
        /// <summary>
        /// Fetches a load-controller configuration and builds its bag: threshold settings,
        /// switch-on and switch-off rules, the monitored channel list and the local relay flag.
        /// Request, error and empty-payload handling follow GetThermoParameter, including use of
        /// the second '_' part of the channel id as the request key.
        /// </summary>
        private PropertyBag GetMeterParameter(string id)
        {
            try
            {

                PropertyBag pb = new PropertyBag(false);
                pb.GetValue += new PropertySpecEventHandler(bag_GetValue);
                pb.SetValue += new PropertySpecEventHandler(bag_SetValue);

                string payloadMeterController = selected_channel.Id.Split('_')[1];
                string meter_settings = string.Empty;
                if (!HubInstance.GWSmartHome.ServerRequest.GetMeterConfiguration(HubInstance.hubIdentifier, payloadMeterController, ref meter_settings))
                {
                    parameters.Remove(id);
                    return null;
                }
                if (!string.IsNullOrEmpty(meter_settings))
                {
                    LoadcontrollerSettings receiveMeterSettings = JsonConvert.DeserializeObject<LoadcontrollerSettings>(meter_settings);
                    pb.Tag = receiveMeterSettings;
                    if (receiveMeterSettings != null)
                    {
                        PropertySpec thresholdEnabled = AddExtendedParameter(receiveMeterSettings.ThresholdEnabled);
                        AddToBag(ref pb, thresholdEnabled);
                        PropertySpec thresholdValue = AddExtendedParameter(receiveMeterSettings.ThresholdValue);
                        AddToBag(ref pb, thresholdValue);
                        PropertySpec hysteresis = AddExtendedParameter(receiveMeterSettings.Hysteresis);
                        AddToBag(ref pb, hysteresis);
                        PropertySpec thresholdValueTimeLimit = AddExtendedParameter(receiveMeterSettings.MaximumPeriodOverThreshold);
                        AddToBag(ref pb, thresholdValueTimeLimit);

                        PropertySpec loadsSwitchOnRule = AddExtendedParameter(receiveMeterSettings.LoadsSwitchOnRule);
                        AddToBag(ref pb, loadsSwitchOnRule);
                        PropertySpec loadsSwitchOffRule = AddExtendedParameter(receiveMeterSettings.LoadsSwitchOffRule);
                        AddToBag(ref pb, loadsSwitchOffRule);
                        PropertySpec manualSwitchOffPriority = AddExtendedParameter(receiveMeterSettings.ManualSwitchOffPriority);
                        AddToBag(ref pb, manualSwitchOffPriority);

                        LoadcontrollerMonitoredChannelWrapper wrapper = new LoadcontrollerMonitoredChannelWrapper();
                        wrapper.parent = HubInstance;
                        // Channels are keyed by zero-based priority, so the SortedDictionary
                        // yields them in priority order: priority 1 becomes index 0 and priority 3
                        // becomes index 2.
                        SortedDictionary<int, LoadcontrollerMonitoredChannelWrapper> items = new SortedDictionary<int, LoadcontrollerMonitoredChannelWrapper>();
                        // A null or empty array leaves the list empty, and the property is still
                        // added.
                        if (receiveMeterSettings.loadcontrollerMonitoredChannels != null && receiveMeterSettings.loadcontrollerMonitoredChannels.Length > 0)
                        {
                            foreach (var boundedChannel in receiveMeterSettings.loadcontrollerMonitoredChannels)
                            {
                                LoadcontrollerMonitoredChannelWrapper item = new LoadcontrollerMonitoredChannelWrapper();
                                // Priority arrives in ActualValue, is converted to int and then
                                // shifted to zero-based.
                                int index = Convert.ToInt32(boundedChannel.Priority.ActualValue) - 1;
                                item.name = boundedChannel.Channel.Description;
                                item.index = index;
                                item.ChannelId = boundedChannel.ChannelId;
                                item.LoadNominalConsumption = Convert.ToDouble(boundedChannel.LoadNominalConsumption.ActualValue);
                                item.parent = HubInstance;
                                // When two channels share a priority, only the later one in the
                                // array is kept.
                                if (items.ContainsKey(index))
                                    items[index] = item;
                                else
                                    items.Add(index, item);
                            }
                        }
                        // Values come out sorted by index, so priorities 3, 1, 2 give the channels
                        // in the order 1, 2, 3.
                        List<LoadcontrollerMonitoredChannelWrapper> boundedChannelIds = items.Values.ToList();
                        PropertySpec monitorChannel = AddMonitoredChannelProperty(boundedChannelIds, typeof(LoadcontrollerMonitoredChannelUITypeEditor));
                        // The spec itself also carries HubInstance as Parent, besides the parent
                        // set on each item.
                        monitorChannel.Parent = HubInstance;
                        AddToBag(ref pb, monitorChannel);

                        // The local relay flag is handled like the thermostat humidity alarms: a
                        // bool wrapped for a true/false drop-down.
                        var localRelayEnabled = GetBooleanValue(receiveMeterSettings.LocalRelayEnabled);
                        var localRelayEnabledParameter = AddCustomParameter(localRelayEnabled, "LocalRelayEnabled", 
                            SysGWSmartHomeCustomLanguages.LocalRelayEnabled_section, SysGWSmartHomeCustomLanguages.LocalRelayEnabled_name, 
                            SysGWSmartHomeCustomLanguages.LocalRelayEnabled_description, GetBooleanValues(), typeof(DropDownUITypeEditor), typeof(ValuesTypeConverter));
                        AddToBag(ref pb, localRelayEnabledParameter);
                    }
                    return pb;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        #endregion

        #region BooleanValuesUITYpeEditor
        /// <summary>
        /// Returns the two entries for a boolean drop-down, false first and then true, with
        /// localized labels. The third argument true matches the entries bag_GetValue builds for
        /// BOOLEAN/0x10 parameters.
        /// </summary>
        public List<ValuesParameter> GetBooleanValues()
        {
            string yes = strings.t_true;
            string no = strings.t_false;
            return new List<ValuesParameter>() { new ValuesParameter(false, no, true), new ValuesParameter(true, yes, true) };
        }
        /// <summary>
        /// Returns a new entry with the same key and label as the GetBooleanValues entry for the
        /// given bool.
        /// </summary>
        public ValuesParameter GetBooleanValue(bool enabled)
        {
            string yes = strings.t_true;
            string no = strings.t_false;
            if (!enabled) return new ValuesParameter(false, no, true);
            return new ValuesParameter(true, yes, true);
        }
        #endregion

        #region SENSORS
        /// <summary>
        /// Returns one entry per id from the server. An id with no matching channel, or a null
        /// GatewayHub, adds a null entry. If the request fails, getOnOffChannelIds returns null and
        /// an empty list is returned.
        /// </summary>
        public List<FunctionChannel> getOnOffChannels()
        {
            List<string> onOffChannelsIds = getOnOffChannelIds() ?? new List<string>();
            List<FunctionChannel> onOffChannels = new List<FunctionChannel>();
            foreach(var channel in onOffChannelsIds)
                onOffChannels.Add(HubInstance.GatewayHub?.Channels.FirstOrDefault(c => c.Id == channel));
            return onOffChannels;
        }

        /// <summary>
        /// Asks the server for the ids of on/off channels. On failure the text returned in
        /// json_channels is shown as a server error and null is returned, which callers must
        /// handle.
        /// </summary>
        public List<string> getOnOffChannelIds()
        {
            string json_channels = string.Empty;
            if (!HubInstance.GWSmartHome.ServerRequest.GetOnOffChannels(HubInstance.hubIdentifier, ref json_channels))
            {
                SysGWSmartHomeUtility.ShowServerError(this, json_channels);
                return null;
            }
            return JsonConvert.DeserializeObject<List<string>>(json_channels);
        }

        /// <summary>
        /// Resolves the ids the server lists as possible targets for a sensor into hub channels.
        /// Unlike getOnOffChannelIds, a failure shows the error and returns an empty list. An id
        /// with no matching channel, or a null GatewayHub, adds a null entry.
        /// </summary>
        private List<FunctionChannel> getSensorCandidateTargetChannels(string sourceChannel)
        {
            string json_channels = string.Empty;
            if (!HubInstance.GWSmartHome.ServerRequest.GetSensorCandidateTarget(HubInstance.hubIdentifier, sourceChannel, ref json_channels))
            {
                SysGWSmartHomeUtility.ShowServerError(this, json_channels);
                return new List<FunctionChannel>();
            }
            var lrspCandidates = JsonConvert.DeserializeObject<List<string>>(json_channels);
            List<FunctionChannel> res = new List<FunctionChannel>();
            foreach (var channel in lrspCandidates)
                res.Add(HubInstance.GatewayHub?.Channels.FirstOrDefault(c => c.Id == channel));
            return res;
        }

        /// <summary>
        /// Builds the sensor bag from one settings object that holds one or more sensor
        /// configurations; each configuration adds its own parameters and a linked-channel
        /// property. Unlike the thermostat and meter bags, it sends the full channel id. A failed
        /// request shows the server error instead of removing the id from parameters.
        /// </summary>
        private PropertyBag GetSensorParameter(string id)
        {
            try
            {

                PropertyBag pb = new PropertyBag(false);
                pb.GetValue += new PropertySpecEventHandler(bag_GetValue);
                pb.SetValue += new PropertySpecEventHandler(bag_SetValue);

                string payloadLRSPconfiguration = selected_channel.Id;
                string lrsp_settings = string.Empty;
                if (!HubInstance.GWSmartHome.ServerRequest.GetSensorConfiguration(HubInstance.hubIdentifier, payloadLRSPconfiguration, ref lrsp_settings))
                {
                    SysGWSmartHomeUtility.ShowServerError(this, lrsp_settings);
                    return null;
                }
                if (!string.IsNullOrEmpty(lrsp_settings))
                {
                    var settings = new JsonSerializerSettings();
                    // The SensorConfigurationConverter is registered for this deserialization call
                    // only.
                    settings.Converters.Add(new SensorConfigurationConverter());
                    SensorSettings lrspConfigResponse = JsonConvert.DeserializeObject<SensorSettings>(lrsp_settings, settings);
                    pb.Tag = lrspConfigResponse;
                    if (lrspConfigResponse != null)
                    {

                        for (int i = 0; i < lrspConfigResponse.SensorConfigurations.Count; i++)
                        {
                            SensorConfiguration configuration = lrspConfigResponse.SensorConfigurations[i];
                            // With one configuration, groupIndex is -1 and its specs use the
                            // default sections and names. With several, configuration i is shown
                            // as number i + 1, so the second appears as "- 2".
                            int groupIndex = i;
                            if (lrspConfigResponse.SensorConfigurations.Count == 1)
                                groupIndex = -1;

                            // Infrared sensors expose the two behaviour choices instead of their
                            // SensorParameters.
                            if (configuration.Type == SensorTypeEnum.Infrared)
                            {
                                // Builds one drop-down entry per SensorTargetBehaviourEnum member,
                                // keyed by its int value and labelled with its name. ToDictionary
                                // throws if two members share a value.
                                var items = Enum.GetValues(typeof(SensorTargetBehaviourEnum)).Cast<SensorTargetBehaviourEnum>().ToDictionary(e => (int)e, e => e.ToString());

                                List<ValuesParameter> vals = new List<ValuesParameter>();
                                foreach (KeyValuePair<int, string> pair in items)
                                {
                                    ValuesParameter value = new ValuesParameter(pair.Key, pair.Value, false);
                                    vals.Add(value);
                                }
                                // The current choice is stored in the spec's Tag, so bag_GetValue
                                // returns it directly and bag_SetValue replaces it there; the
                                // configuration object is not updated by these methods.
                                ValuesParameter behaviourWhenTrueValue = new ValuesParameter((int)configuration.BehaviourWhenTrue, configuration.BehaviourWhenTrue.ToString(), false);
                                // Both behaviour specs offer the same choices, each with its own
                                // array from ToArray.
                                PropertySpec behaviourWhenTrue = new PropertySpec("BehaviourWhenTrue", typeof(Array), SysGWSmartHomeCustomLanguages.BehaviourWhenTrue_section, SysGWSmartHomeCustomLanguages.BehaviourWhenTrue_name, SysGWSmartHomeCustomLanguages.BehaviourWhenTrue_description, 0, vals.ToArray(), typeof(DropDownUITypeEditor), typeof(ValuesTypeConverter));
                                behaviourWhenTrue.Tag = behaviourWhenTrueValue;
                                AddToBag(ref pb, behaviourWhenTrue);
                                ValuesParameter behaviourWhenFalseValue = new ValuesParameter((int)configuration.BehaviourWhenFalse, configuration.BehaviourWhenFalse.ToString(), false);
                                PropertySpec behaviourWhenFalse = new PropertySpec("BehaviourWhenFalse", typeof(Array), SysGWSmartHomeCustomLanguages.BehaviourWhenFalse_section, SysGWSmartHomeCustomLanguages.BehaviourWhenFalse_name, SysGWSmartHomeCustomLanguages.BehaviourWhenFalse_description, 0, vals.ToArray(), typeof(DropDownUITypeEditor), typeof(ValuesTypeConverter));
                                behaviourWhenFalse.Tag = behaviourWhenFalseValue;
                                AddToBag(ref pb, behaviourWhenFalse);
                            }
                            else
                            {
                                foreach (var item in configuration.SensorParameters)
                                {
                                    PropertySpec propertySpec = AddExtendedParameter(item, groupIndex);
                                    AddToBag(ref pb, propertySpec);
                                }
                            }
                            LinkedChannels linkedChannels = new LinkedChannels();
                            linkedChannels.parent = HubInstance;
                            // Candidate targets are looked up by the sensor's Id, so every
                            // configuration gets the same candidate list. linkedChannels holds the
                            // ids that are currently linked.
                            linkedChannels.candidateChannels = getSensorCandidateTargetChannels(lrspConfigResponse.Id);
                            linkedChannels.linkedChannels = configuration.LinkedChannelIds;

                            PropertySpec linkedChannelProperty = AddLinkedChannelProperty(linkedChannels, typeof(LinkedChannelUITypeEditor), groupIndex);
                            AddToBag(ref pb, linkedChannelProperty);
                        }
                    }
                    // A response that deserializes to null still returns the bag, empty and with a
                    // null Tag.
                    return pb;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Creates the spec edited by the given editor type, with the LinkedChannels object in Tag
        /// so that bag_GetValue hands it to the grid. A groupIndex of -1 gives the default section
        /// and the name "linkedChannels". A groupIndex of 1 gives the section
        /// "&lt;configuration&gt; - 2" and the name "linkedChannels|2", which keeps names distinct
        /// across configurations.
        /// </summary>
        private PropertySpec AddLinkedChannelProperty(LinkedChannels channels, Type editorType, int groupIndex = -1)
        {
            string section = SysGWSmartHomeCustomLanguages.linkedChannels_section;
            string name = "linkedChannels";
            if (groupIndex != -1)
            {
                section = SysGWSmartHomeCustomLanguages.configuration + " - " + (groupIndex + 1).ToString();
                name = name + "|" + (groupIndex + 1).ToString();
            }
            PropertySpec propertySpec = new PropertySpec(name, typeof(LinkedChannels), section, SysGWSmartHomeCustomLanguages.linkedChannels_name,
                SysGWSmartHomeCustomLanguages.linkedChannels_description, null, null, editorType)
            { Tag = channels };
            return propertySpec;
        }
    }
}
