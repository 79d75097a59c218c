/*
 * Names the properties and commands exchanged with devices and holds the tables that convert
 * between raw data and those names. UpstreamProperties turns a dictionary of raw readings into a
 * property value, and each reading is looked up by a fixed key string such as "0000/0006.0000".
 * DownstreamProperties maps a property value back into its raw form. UpstreamCommands splits an
 * incoming payload into an object array, and DownstreamCommands builds an outgoing payload from
 * parameters and channel settings. Every table is keyed by the string constants declared above it.
 * ZoneStatusMap, ZoneStatusLegacy and AlarmMap map raw codes to ActuationModes names or alarm
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zenbeto.HappyHome20.ObjModel
{
	public class Calculations
	{
		/// <summary>
		/// DimTo and StepPercent append these after their level bytes, low byte first, so those
		/// payloads end with 50 and then 0.
		/// </summary>
		public const byte TRANSITION_TIME_LOW = 50;
		public const byte TRANSITION_TIME_HIGH = 0;

		#region Diccionarios

		#region Monitorables

		public const string PropertyWarmupLatency = "WarmupLatency";

		#endregion

		#region Propiedades

		/// <summary>
		/// These string values are the keys of the conversion tables below, so changing a value
		/// changes the key that lookups must use.
		/// </summary>
		public const string PropertyOnOff = "OnOff";
		public const string ComandOn = "On";
		public const string ComandOff = "Off";

		public const string DimmingValue = "DimmingValue";
		public const string Position = "Position";
		public const string LamellaePosition = "LamellaePosition";
		public const string IsMoving = "IsMoving";
		public const string MovingDirection = "MovingDirection";

		public const string Temperature = "Temperature";

		public const string ConsumedPower = "ConsumedPower";
		public const string RMSCurrent = "RMSCurrent";
		public const string RMSVoltage = "RMSVoltage";
		public const string ReactivePower = "ReactivePower";
		public const string ApparentPower = "ApparentPower";
		public const string ACFrequency = "ACFrequency";
		public const string ConsumedEnergy = "ConsumedEnergy";
		public const string ProducedEnergy = "ProducedEnergy";
		public const string NetPower = "NetPower";

		public const string Value = "Value";
		public const string Generic = "Generic";

		public const string ZoneState = "ZoneState";
		public const string ZoneType = "ZoneType";
		public const string ZoneStatus = "ZoneStatus";
		public const string LQI = "LQI";
		public const string RSSI = "RSSI";
		public const string PresenceTrigger = "PresenceTrigger";
		public const string PowerFactor = "PowerFactor";	

		public const string WarmupDuration = "WarmupDuration";

		#endregion

		#region Comandos

		/// <summary>
		/// Toggle de estado de salida
		/// </summary>
		public const string ComandToggle = "Toggle";

		/// <summary>
		/// Atenuación
		/// </summary>
		public const string CommandDimTo = "DimTo";


		/// <summary>
		/// Temperatura local
		/// </summary>
		public const string PropertyLocalTemperature = "LocalTemperature";

		/// <summary>
		/// Modo de control de los termostatos
		/// </summary>
		public const string PropertySystemMode = "SystemMode";

		/// <summary>
		/// Purpora de control requerida por el termostato
		/// </summary>
		public const string PropertyThermostatRunningState = "ThermostatRunningState";

		/// <summary>
		/// Algoritmo de control en modo calefacción
		/// </summary>
		public const string PropertyThermostatControlAlgorithmHeat = "ThermostatControlAlgorithmHeat";

		/// <summary>
		/// Algoritmo de control en modo refrigeración
		/// </summary>
		public const string PropertyThermostatControlAlgorithmCool = "ThermostatControlAlgorithmCool";

		/// <summary>
		/// Estado de la ventana
		/// </summary>
		public const string PropertyThermostatWindowContactStatus = "ThermostatWindowContactStatus";

		/// <summary>
		/// Modalidad de funcionamiento del termostato
		/// </summary>
		public const string PropertyThermostatHeatCoolMode = "ThermostatHeatCoolMode";

		/// <summary>
		/// Humedad
		/// </summary>
		public const string PropertyHumidity = "Humidity";

		/// <summary>
		/// Temperatura remota
		/// </summary>
		public const string PropertyRemoteTemperature = "RemoteTemperature";

		/// <summary>
		/// Temperatura deseada refrigeración modo temporizado
		/// </summary>
		public const string PropertyOccupiedCoolingSetpoint = "OccupiedCoolingSetpoint";

		/// <summary>
		/// Temperatura deseada calefacción modo temporizado
		/// </summary>
		public const string PropertyOccupiedHeatingSetpoint = "OccupiedHeatingSetpoint";

		/// <summary>
		/// Sobreescritura de setpoint
		/// </summary>
		public const string PropertyTemporaryForcedSetpoint = "TemporaryForcedSetpoint";

		/// <summary>
		/// Duración de Sobreescritura de setpoint en minutos
		/// </summary>
		public const string PropertyTemporaryForcedSetpointDuration = "TemporaryForcedSetpointDuration";

		/// <summary>
		/// Control remoto del termostato
		/// </summary>
		public const string PropertyRemoteControlMode = "RemoteControlMode";

		/// <summary>
		/// Setpoint de control remoto del termostato para calefacción
		/// </summary>
		public const string PropertyRemoteControlOccupiedHeatSetpoint = "RemoteControlOccupiedHeatSetpoint";

		/// <summary>
		/// Setpoint de control remoto del termostato para climatización
		/// </summary>
		public const string PropertyRemoteControlOccupiedCoolSetpoint = "RemoteControlOccupiedCoolSetpoint";


		
		#endregion

		public const string CommandStepPercent = "StepPercent";

		#region Upstream commands

		public const string UpstreamCommandCustomAlarm = "CustomAlarmCommand";
		public const string UpstreamCommandAlarm = "AlarmCommand";
		public const string UpstreamCommandAlarmDeactivated = "AlarmDeactivatedCommand";
		public const string UpstreamCommandZoneStatusChangeNotification = "ZoneStatusChangeNotification";
		public const string UpstreamCommandGpPairingSearch = "GpPairing";
		public const string UpstreamCommandGpPressed = "GpPressed";
		public const string UpstreamCommandGPCommissioningNotification = "MiniGW-GpPairing";
		public const string UpstreamCommandExecuteScene = "ExecuteScene";

		#endregion

		#region Downstream commands
		public const string CommandShutterUp = "Up";
		public const string CommandShutterDown = "Down";
		public const string CommandShutterGoToLiftPosition = "GoToLiftPosition";
		public const string CommandShutterGoToTiltPosition = "GoToTiltPosition";
		public const string CommandShutterStop = "StopMovement";
		public const string CommandLamellaeStepUp = "LamellaeStepUp";
		public const string CommandLamellaeStepDown = "LamellaeStepDown";
		/// <summary>
		/// Has the same string as CommandShutterStop, so both constants name the same command key.
		/// </summary>
		public const string CommandVenetianStopMovement = "StopMovement";
		/// <summary>
		/// Has the same string as UpstreamCommandExecuteScene, but the two do not clash because
		/// upstream and downstream commands live in separate dictionaries.
		/// </summary>
		public const string CommandExecuteScene = "ExecuteScene";
		public const string CommandDisplayText = "DisplayText";

		#endregion

		#region Timing
		public const string PropertyTimingDuration = "TimingDuration";

		#endregion

		public const string SmartplateFirmwareVersion = "SmartplateFirmwareVersion";

		#region Heatppump
		public const string PropertySetpoint = "PropertySetpoint";
		#endregion

		public const string ScopeThermoICE = "ThermoICE";
		public const string BatteryLevel = "BatteryLevel";
		public const string BatteryPercentage = "BatteryPercentage";
		public const string BatteryAlarmState = "BatteryAlarmState";
		public const string LightIntensity = "LightIntensity";

		#region Monitorables

		public static readonly IEnumerable<string> Monitorables = new string[]
		{
			PropertyWarmupLatency,
			WarmupDuration
		};

		#endregion

		#region Virtuals

		public static readonly IEnumerable<string> Virtuals = new string[]
		{
			LQI
		};

		#endregion

		/// <summary>
		/// Maps a status byte to an ActuationModes member name. 0x00 yields an empty string, and
		/// both 0x03 and 0x09 yield BatteryAlarm. Reading an unlisted byte through the indexer
		/// throws KeyNotFoundException, while TryGetValue returns false instead.
		/// </summary>
		public static readonly IDictionary<byte, string> ZoneStatusMap = new Dictionary<byte, string>
		{
			{ 
				0x00, string.Empty
			},
			{ 
				0x03,
				ActuationModes.BatteryAlarm.ToString()
			},
			{ 
				0x06,
				ActuationModes.TroubleAlarm.ToString()
			},
			{
				0x07,
				ActuationModes.ACAlarm.ToString()
			},
			{ 
				0x08,
				ActuationModes.TestAlarm.ToString()
			},
			{ 
				0x09,
				ActuationModes.BatteryAlarm.ToString()
			}
		};

		/// <summary>
		/// Has the same shape as ZoneStatusMap for a different set of codes. The entries are not in
		/// numeric order, which has no effect on a dictionary.
		/// </summary>
		public static readonly IDictionary<byte, string> ZoneStatusLegacy = new Dictionary<byte, string>
		{
			{
				0x00, string.Empty
			},
			{
				0x0C,
				ActuationModes.PresenceTriggerLegacy.ToString()
			},
			{
				0x0D,
				ActuationModes.ContactSwitch.ToString()
			},
			{
				0x0A,
				ActuationModes.FloodAlarm.ToString()
			},
		};

		/// <summary>
		/// Every entry uses endpoint 0x09, and each of the ten alarm names appears exactly twice,
		/// once with state true and once with state false. For most names the pair differs only in
		/// clusterIdentifier: 0x0000 with true and 0x1994 with false. ConnectivityAlarm's pair
		/// differs in targetNodeIndex instead. FloorTemperatureAlarmGW10800 and
		/// WetFloorAlarmGW10800 share attribute 0xFD80 and are told apart only by node index, so a
		/// lookup must compare several fields. Because this is a list, there is no key uniqueness
		/// and finding an entry needs a search.
		/// </summary>
		public static readonly List<(byte endpoint, byte targetNodeIndex, UInt16 clusterIdentifier, UInt16 attributeIdentifier, string props, bool state)> AlarmMap = new List<(byte endpoint, byte targetNodeIndex, UInt16 clusterIdentifier, UInt16 attributeIdentifier, string props, bool state)>
		{
			(0x09, 0x01, 0x1994, 0x0405, "HighHumidityAlarm", false),
			(0x09, 0x00, 0x1994, 0x0405, "LowHumidityAlarm", false),
			(0x09, 0x01, 0x0000, 0x0405, "HighHumidityAlarm", true),
			(0x09, 0x00, 0x0000, 0x0405, "LowHumidityAlarm", true),
			(0x09, 0x01, 0x0000, 0xFFFF, "ConnectivityAlarm", true),
			(0x09, 0x00, 0x0000, 0xFFFF, "ConnectivityAlarm", false),
			(0x09, 0x00, 0x0000, 0x0000, "LoadNotPresent", true),
			(0x09, 0x00, 0x1994, 0x0000, "LoadNotPresent", false),
			(0x09, 0x03, 0x0000, 0x0B04, "Overload", true),
			(0x09, 0x03, 0x0000, 0x0702, "PowerFailure", true),
			(0x09, 0x03, 0x1994, 0x0702, "PowerFailure", false),
			(0x09, 0x03, 0x1994, 0x0B04, "Overload", false),
			(0x09, 0x00, 0x0000, 0xFD76, "PowerThresholdAlarms", true),
			(0x09, 0x00, 0x1994, 0xFD76, "PowerThresholdAlarms", false),
			(0x09, 0x00, 0x0000, 0xFD78, "LoadSwitchOff", true),
			(0x09, 0x00, 0x1994, 0xFD78, "LoadSwitchOff", false),
			(0x09, 0x01, 0x1994, 0xFD80, "FloorTemperatureAlarmGW10800", false),
			(0x09, 0x01, 0x0000, 0xFD80, "FloorTemperatureAlarmGW10800", true),
			(0x09, 0x03, 0x1994, 0xFD80, "WetFloorAlarmGW10800", false),
			(0x09, 0x03, 0x0000, 0xFD80, "WetFloorAlarmGW10800", true)
		};

		/// <summary>
		/// Each lambda reads its readings by fixed key strings and converts them to a property
		/// value. A missing key throws KeyNotFoundException, and a reading that cannot be converted
		/// or is out of range makes the Convert call throw.
		/// </summary>
		public static IDictionary<string, Func<Dictionary<string, object>, object>> UpstreamProperties = new Dictionary<string, Func<Dictionary<string, object>, object>>
		{
			[PropertyOnOff] = (preqs) =>
			{
				// Convert.ToBoolean treats any nonzero number as true.
				return Convert.ToBoolean(preqs["0000/0006.0000"]);
			},

			[DimmingValue] = (preqs) => {
				// The ternary mixes int and double, so the result is always a double. 255 gives
				// 1.0, 254 also gives 1.0, 127 gives about 0.5 and 0 gives 0.0.
				return Convert.ToByte(preqs["0000/0008.0000"]) == Byte.MaxValue ? 1 : (Convert.ToByte(preqs["0000/0008.0000"]) / 254.0);
			},

			[Position] = (preqs) => {
				// Inverts a 0–100 reading into a 0–1 fraction: 0 gives 1.0, 25 gives 0.75 and 100
				// gives 0.0. Readings above 100 give negative results. GoToLiftPosition applies
				// the reverse mapping.
				return 1 - Convert.ToByte(preqs["0000/0102.0008"]) / 100.0;
			},

			[LamellaePosition] = (preqs) =>
			{
				// Uses the same inversion as Position on a different reading key. GoToTiltPosition
				// applies the reverse mapping.
				return 1 - Convert.ToByte(preqs["0000/0102.0009"]) / 100.0;
			},

			[IsMoving] = (preqs) =>
			{
				// True for raw 0 and 1, and false for 2 and above.
				return Convert.ToByte(preqs["1994/0102.0100"]) < 2;
			},

			[MovingDirection] = (preqs) =>
			{
				return Convert.ToByte(preqs["1994/0102.0110"]);
			},

			[Temperature] = (preqs) => {
				// Signed hundredths become a double: 2150 gives 21.5 and -500 gives -5.0. The
				// other temperature and setpoint entries below use the same scaling.
				return Convert.ToInt16(preqs["0000/0402.0000"]) / 100.0;
			},

			[PropertyHumidity] = (preqs) => 
			{
				// Returned as the raw Int16 with no division, unlike the temperature readings.
				return Convert.ToInt16(preqs["0000/0405.0000"]);
			},

			[LightIntensity] = (preqs) => 
			{
				// Computes 10^((raw − 1) / 10000): raw 1 gives 1, 10001 gives 10 and 20001 gives
				// 100.
				return Math.Pow(10, ((Convert.ToDouble(preqs["0000/0400.0000"]) - 1) / 10000));
			},

			[ConsumedPower] = (preqs) => {
				return Convert.ToInt16(preqs[$"0000/0B04.050B"]);
			},

			[ConsumedEnergy] = (preqs) => {
				// Multiplying by 1000 and then dividing by 1000 leaves the reading's value
				// unchanged, now as a float with float precision. For example, 12345 gives 12345f.
				return 1000 * (float) Convert.ToUInt64(preqs["0000/0702.0000"]) / 1000;
			},

			[ProducedEnergy] = (preqs) => {
				return 1000 * (float) Convert.ToUInt64(preqs["0000/0702.0001"]) / 1000;
			},

			[NetPower] = (preqs) => {
				return Convert.ToInt32(preqs[$"0000/0B04.0304"]);
			},

			[Generic] = (preqs) => {
				// A boolean reading converted to 1.0 or 0.0.
				return Convert.ToDouble(Convert.ToBoolean(preqs["0000/000F.0055"]));
			},

			[ZoneState] = (preqs) =>
			{
				return Convert.ToByte(preqs["0000/0500.0000"]);
			},

			[ZoneStatus] = (preqs) => {
				return Convert.ToUInt16(preqs["0000/0500.0002"]);
			},

			[ZoneType] = (preqs) =>
			{
				return Convert.ToUInt16(preqs["0000/0500.0001"]);
			},

			[SmartplateFirmwareVersion] = (preqs) =>
			{
				// Convert.ToString returns an empty string for a null reading.
				return Convert.ToString(preqs[$"1994/FD7A.01FF"]);
			},

			[LQI] = (preqs) =>
			{
				// LQI and RSSI are read from keys with the 2000 prefix. LQI is also listed in
				// Virtuals.
				return Convert.ToByte(preqs["2000/0000.0000"]);
			},

			[RSSI] = (preqs) =>
			{
				return Convert.ToUInt16(preqs["2000/0001.0000"]);
			},

			[PresenceTrigger] = (preqs) =>
			{
				// Only bit 0 counts: 0x03 gives true and 0x02 gives false.
				return (Convert.ToByte(preqs["0000/0406.0000"]) & 0x01) != 0;
			},

			[PowerFactor] = (preqs) =>
			{
				// This is a direct unboxing cast, not a Convert call, so the stored value must
				// already be a boxed sbyte or an InvalidCastException is thrown. For example, -85
				// gives -0.85.
				return ((sbyte)preqs["0000/0B04.0510"]) / 100.0;
			},

			[PropertyLocalTemperature] = (preqs) => {
				return Convert.ToInt16(preqs["0000/0201.0000"]) / 100.0;
			},
			[PropertyRemoteTemperature] = (preqs) => {
				return Convert.ToInt16(preqs["1994/FD80.0004"]) / 100.0;
			},

			[PropertyOccupiedHeatingSetpoint] = (preqs) => {
				return Convert.ToInt16(preqs["0000/0201.0012"]) / 100.0;
			},
			[PropertyOccupiedCoolingSetpoint] = (preqs) => {
				return Convert.ToInt16(preqs["0000/0201.0011"]) / 100.0;
			},
			[PropertyOccupiedHeatingSetpoint] = (preqs) => {
				return Convert.ToInt16(preqs["0000/0201.0012"]) / 100.0;
			},
			[PropertyTemporaryForcedSetpoint] = (preqs) => {
				return Convert.ToInt16(preqs["1994/0201.0800"]) / 100.0;
			},
			[PropertyTemporaryForcedSetpointDuration] = (preqs) => {
				// Returned as the raw Int16 without division.
				return Convert.ToInt16(preqs["1994/0201.0801"]);
			},

			[PropertyRemoteControlMode] = (preqs) => {
				return Convert.ToBoolean(preqs["1994/0201.0900"]);
			},

			[PropertyRemoteControlOccupiedHeatSetpoint] = (preqs) => {
				return Convert.ToInt16(preqs["1994/0201.0901"]) / 100.0;
			},
			[PropertyRemoteControlOccupiedCoolSetpoint] = (preqs) => {
				return Convert.ToInt16(preqs["1994/0201.0902"]) / 100.0;
			},
		};

		/// <summary>
		/// Maps property values to their raw form. The setpoint entries reverse the division by
		/// 100.0 done by the matching UpstreamProperties entries.
		/// </summary>
		public static IDictionary<string, Func<object, object>> DownstreamProperties = new Dictionary<string, Func<object, object>>
		{
			[PropertyRemoteControlOccupiedHeatSetpoint] = (value) => {
				// Multiplies by 100 and rounds to an Int16, so 21.5 gives 2150. Inputs above
				// 327.67 or below -327.68 overflow and Convert.ToInt16 throws.
				return Convert.ToInt16(Convert.ToDouble(value) * 100);
			},
			[PropertyRemoteControlOccupiedCoolSetpoint] = (value) => {
				return Convert.ToInt16(Convert.ToDouble(value) * 100);
			},
			[PropertyRemoteControlMode] = (value) => {
				return Convert.ToBoolean(value);
			},
			[PropertySystemMode] = (value) => {
				// Passed through unchanged, so the caller must supply the raw form.
				return value;
			}
		};

		/// <summary>
		/// Each decoder splits an incoming payload into an object array. First() throws on a
		/// payload that is too short, while Skip and Take quietly yield fewer bytes.
		/// </summary>
		public static IDictionary<string, Func<byte[], object[]>> UpstreamCommands = 
			new Dictionary<string, Func<byte[], object[]>>
		{
			[UpstreamCommandAlarm] = (payload) =>
			{
				// Byte 0 is the value and bytes 1–2 form a little-endian 16-bit number, so [0x05,
				// 0x34, 0x12] gives { 5, 0x1234 }. A payload shorter than three bytes makes
				// First() throw InvalidOperationException.
				byte value = payload.First();
				UInt16 enpoint = payload.Skip(1).First();
				enpoint += (UInt16) (payload.Skip(2).First() << 8);
				return new object[] { value, enpoint };
			},
			[UpstreamCommandGpPairingSearch] = (payload) =>
			{
				// Bytes 3–6 are reversed and printed as uppercase hex, so 78 56 34 12 gives
				// "12345678". A shorter payload gives a shorter string rather than throwing.
				string deviceID = string.Join(string.Empty, payload.Skip(3).Take(4).Reverse().Select(b => $"{b:X2}"));
				return new object[] { deviceID };
			},
			[UpstreamCommandGpPressed] = (payload) => {
					// Builds the same kind of hex id from bytes 2–5.
					string deviceID = string.Join(string.Empty, payload.Skip(2).Take(4).Reverse().Select(b => $"{b:X2}"));
					string action = "A0";
					// Indexing bytes 10 and 12 throws IndexOutOfRangeException on a payload
					// shorter than 13 bytes.
					bool isLongPress = payload[10] == 0x69;
					// Byte values not listed keep the initial "A0", so 0x01 and any unknown code
					// give the same action.
					switch (payload[12])
					{
						case 0x01:
							action = "A0";
							break;
						case 0x02:
							action = "A1";
							break;
						case 0x04:
							action = "B0";
							break;
						case 0x08:
							action = "B1";
							break;
					}

					return new object[] { deviceID, action, isLongPress };
				},
			[UpstreamCommandGPCommissioningNotification] = (payload) =>
			{
				// A nonzero first byte returns null, so callers must allow a null result. An empty
				// payload passes this check because FirstOrDefault gives 0, and it then yields an
				// empty device id.
				if(payload.FirstOrDefault() != 0x00) { return null; }
				string deviceID = string.Join(string.Empty, payload.Skip(2).Take(4).Reverse().Select(b => $"{b:X2}"));
				return new object[] { deviceID };
			},
			[UpstreamCommandAlarmDeactivated] = (payload) =>
			{
				// Uses the same three-byte layout and decoding as AlarmCommand.
				byte value = payload.First();
				UInt16 enpoint = payload.Skip(1).First();
				enpoint += (UInt16)(payload.Skip(2).First() << 8);
				return new object[] { value, enpoint };
			},
			[UpstreamCommandCustomAlarm] = (payload) =>
			{
				// Uses the same three-byte layout and decoding as AlarmCommand.
				byte value = payload.First();
				UInt16 enpoint = payload.Skip(1).First();
				enpoint += (UInt16)(payload.Skip(2).First() << 8);
				return new object[] { value, enpoint };
			},
			[UpstreamCommandZoneStatusChangeNotification] = (payload) => {
				// A little-endian 16-bit value returned as an int, so [0x21, 0x00] gives 33.
				return new object[] { payload.First() + (payload.Skip(1).First() << 8) };
			},
			[UpstreamCommandExecuteScene] = (payload) => {
				// Only the third byte is returned, and it must exist or First() throws.
				return new object[] { payload.Skip(2).First() };
			}

		};

		/// <summary>
		/// Each encoder builds an outgoing payload from the call parameters. Only ExecuteScene
		/// reads the second argument, the channel settings dictionary.
		/// </summary>
		public static IDictionary<string, Func<object[], IDictionary<string, object>, byte[]>> DownstreamCommands =
			new Dictionary<string, Func<object[], IDictionary<string, object>, byte[]>>
			{
				[CommandDimTo] = (pars, _) =>
				{
					// Caps the level at 1.0 and scales it to 0–254, so 0.5 gives 127. The two
					// transition bytes follow.
					var bulbValue = Math.Min(Convert.ToDouble(pars[0]), 1.0);
					return new byte[] { (byte)(bulbValue * 254), TRANSITION_TIME_LOW, TRANSITION_TIME_HIGH };
				},
				[CommandStepPercent] = (pars, _) =>
				{
					// Byte 0 is 0x01 for a zero or negative step and 0x00 for a positive one. Byte
					// 1 is |step|·254/100 in integer math, capped at 254. For example, -50 gives
					// [1, 127, 50, 0], 30 gives [0, 76, 50, 0], and 200 caps at 254.
					return new byte[] { (byte)(Convert.ToInt32(pars[0]) <= 0 ? 0x01 : 0x00), (byte)Math.Min(254, Math.Abs(Convert.ToInt32(pars[0])) * 254 / 100), TRANSITION_TIME_LOW, TRANSITION_TIME_HIGH };
				},
				[CommandShutterGoToLiftPosition] = (pars, _) =>
				{
					// Clamps the input to 0–1 and inverts it to a 0–100 byte, reversing the
					// Position reading. For example, 0.25 gives 75, 1.2 gives 0 and -0.1 gives
					// 100.
					return new byte[] { (byte)(100d - (Convert.ToDouble(pars[0]) >= 1 ? 100.0 : Convert.ToDouble(pars[0]) <= 0 ? 0.0 : Convert.ToDouble(pars[0]) * 100)) };
				},
				[CommandShutterGoToTiltPosition] = (pars, _) =>
				{
					// Uses the same clamp and inversion as the lift command, reversing
					// LamellaePosition.
					return new byte[] { (byte)(100d - (Convert.ToDouble(pars[0]) >= 1 ? 100.0 : Convert.ToDouble(pars[0]) <= 0 ? 0.0 : Convert.ToDouble(pars[0]) * 100)) };
				},
				[CommandExecuteScene] = (pars, channelPars) =>
				{
					// Ignores pars. channelPars must contain "sceneId" or the lookup throws
					// KeyNotFoundException, and its value must fit in a byte.
					return new byte[] { 0x00, 0x01, Convert.ToByte(channelPars["sceneId"]) };
				},
				[CommandDisplayText] = (pars, _) =>
				{
					// pars needs eight entries: the text, three HSV components, a number capped at
					// 255, a LedEffect name or number, a TextEffect name or number, and a final
					// integer capped at 255.
					var text = Encoding.UTF8.GetBytes((string)pars[0]).ToArray();
					var rgb = ColorUtils.HSVtoRGB(new HSV(Convert.ToDouble(pars[1]), Convert.ToDouble(pars[2]), Convert.ToDouble(pars[3])));
					// The payload is a length byte, the UTF-8 text, a zero byte, blue, green, red,
					// pars[4], the two enum bytes and pars[7]. For example, "Hi" yields 11 bytes.
					// Text longer than 255 UTF-8 bytes makes Convert.ToByte throw on the length
					// byte.
					return new byte[0]
						.Append(Convert.ToByte(text.Length))
						.Concat(text)
						.Append((byte)0)
						.Append(rgb.B)
						.Append(rgb.G)
						.Append(rgb.R)
						.Append(Convert.ToByte(Math.Min(255.0, Convert.ToDouble(pars[4]))))
						.Append(Convert.ToByte(Enum.Parse(typeof(LedEffect), pars[5].ToString())))
						.Append(Convert.ToByte(Enum.Parse(typeof(TextEffect), pars[6].ToString())))
						.Append(Convert.ToByte(Math.Min(255, Convert.ToInt32(pars[7])))).ToArray();
				}
			};
	}

	#endregion
}
