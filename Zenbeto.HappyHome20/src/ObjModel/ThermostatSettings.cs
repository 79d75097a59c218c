/*
 * Plain data holders for thermostat configuration, with no logic of their own. ThermostatSettings
 * groups parameter lists for basic, advanced, set point limit and humidity settings with the heat
 * and cool control algorithms, the heat/cool mode, the actuator channel and two humidity alarm
 * flags. ControlAlgorithm pairs an algorithm type with a parameter list for each algorithm kind,
 * and AuxiliarySensorConfiguration holds the auxiliary sensor's function, weight and alarm
 * thresholds with their hystereses.
 */
using GW_Models.Shared;
using Zenbeto.HappyHome20.ObjModel.Channels;
using System.Collections.Generic;

namespace Zenbeto.HappyHome20.ObjModel {
    public class ThermostatSettings {

        public List<ExtendedParameterElement> basicParameters { get; set; }
        public List<ExtendedParameterElement> advancedParameters { get; set; } 

        public List<ExtendedParameterElement> MaxMinSetPointsLimitsParameters { get; set;}
        public ControlAlgorithm HeatControlAlgorithm { get; set; }
        public ControlAlgorithm CoolControlAlgorithm { get; set; }
        public ExtendedParameterElement ThermostatHeatCoolMode { get; set; }
        /// <summary>
        /// Holds the channel object, while actuatorId is a separate string that nothing here keeps
        /// in step with it.
        /// </summary>
        public ZigbeeGenericChannel  actuator { get; set; }

        public string actuatorId { get; set; }
        public bool TooLowHumidityAlarmOn { get; set; }
        public bool TooHighHumidityAlarmOn { get; set; }
        public List<ExtendedParameterElement> HumidificationParameters { get; set; }
        public List<ExtendedParameterElement> DeumidificationParameters { get; set; }
        public AuxiliarySensorConfiguration AuxiliarySensorConfiguration { get; set; }
    }

    public class ControlAlgorithm {
        /// <summary>
        /// Both algorithm parameter lists can be set at once; nothing here ties the chosen type to
        /// one of them.
        /// </summary>
        public ExtendedParameterElement alghoritmType { get; set; }
        public List<ExtendedParameterElement> TwoPointsOnOffAlgorithmParams {get;set;}
        public List<ExtendedParameterElement> PiPwmAlgorithmParams { get; set; }
    }

    public class AuxiliarySensorConfiguration {
        public ExtendedParameterElement AuxiliarySensorFunction { get; set; }

        public ExtendedParameterElement TemperatureSensorWeight { get; set; }

        public ExtendedParameterElement DewPointTemperatureThresholdAlarm { get; set; }
        public ExtendedParameterElement FloorTemperatureThresholdAlarm { get; set; }
        public ExtendedParameterElement FloorTemperatureThresholdAlarmHysteresis { get; set; }
        public ExtendedParameterElement DewPointTemperatureThresholdAlarmHysteresis { get; set; }
    }
}
