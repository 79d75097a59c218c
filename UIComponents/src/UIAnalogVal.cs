/*
 * Backs an analog value element of a page editor, which shows a number as plain text, a straight
 * bar, a circle or a slider, fed from one of several buses. init reads every setting from the
 * element's XML node, resolves gateway, controller, hub and site references by their stored
 * indexes through searchObjByType, and then works out which property-grid entries are visible.
 * Most property setters update the field, the matching attribute on my_node and the display object
 * identified by _guid, so the XML node stays the persisted state. generateCommunicationObj runs
 * later on the output element: it re-resolves the references for the current source and writes the
 * value_comm_obj and value_send_comm_obj indexes. ContainsOldCommand and MigrateOldCommands
 * rewrite commands stored under codes 1011 and 1013.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using commComponents;
using commComponents.ModColorDialog;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents;
using Newtonsoft.Json;
using UndoMethods;

namespace UIComponents
{
	/// <summary>
	/// Analog value control. Its state lives both in private fields and in attributes of my_node,
	/// and which bus-specific properties are browsable depends on _source and _use_pop_up.
	/// </summary>
	[UIComponentPriority(0, 30)]
	public class UIAnalogVal : UIflashObj
	{
		/// <summary>
		/// Current value. The v_value setter keeps it inside [_minval, _maxval]. It is not written
		/// to the XML node; init recomputes it from the range.
		/// </summary>
		private double _val;
		/// <summary>
		/// Range bounds and coefficient. These initializers are overwritten by init, which resets
		/// them to 100, 0 and 1 before parsing the attributes.
		/// </summary>
		private double _maxval = 100;
		private double _minval = 0;
		/// <summary>
		/// Stored as the "coeff" attribute with '.' as the decimal separator, whatever the current
		/// culture.
		/// </summary>
		private double _coeff = 1;
		/// <summary>
		/// Slider step, stored as "step_for_slider" with '.' as the decimal separator and shown in
		/// the editor only while the pop-up is enabled.
		/// </summary>
		private double _step_slider = 1;
		/// <summary>
		/// Digits after the decimal point. init defaults to 1 when the attribute is absent, while
		/// AdditionalInitToXmlElem writes "0" for a new element, and v_decimal turns negative input
		/// into 0.
		/// </summary>
		private int _decimal;
		/// <summary>
		/// Whether the value is displayed with its sign; stored as "sign" with "1" or "0".
		/// </summary>
		private bool _sign;
		/// <summary>
		/// Circle drawing settings, read from the circle-* attributes. Thickness and track
		/// thickness are clamped to 100 by their setters, and the end angle must lie within 360
		/// degrees after the start angle.
		/// </summary>
		private int _circle_thickness;
		private int _circle_start_angle;
		private int _circle_end_angle;
		private MyColor _circle_track_color;
		private int _circle_track_thickness;
		private bool _circle_origin;
		/// <summary>
		/// Line-cap flag. It is forced off whenever the arc spans exactly 360 degrees.
		/// </summary>
		private bool _circle_linecap;
		/// <summary>
		/// When false, the use_pop_up setter drops the KNX send group, and generateCommunicationObj
		/// emits no KNX, Modbus or BACnet send binding.
		/// </summary>
		private bool _use_pop_up;                       //Abilita/Disabilita il pop up
		/// <summary>
		/// Unit text appended to the value, stored as "uom"; empty when the attribute is missing.
		/// </summary>
		private string _measure_unit;
		/// <summary>
		/// Size and kind of the KNX datapoint. generateCommunicationObj maps it to a
		/// CommunicationObject function type for both the read group and the send group.
		/// </summary>
		private UIAnalogValEIBType _value_type;
		/// <summary>
		/// KNX group that feeds the displayed value; only its first address is bound.
		/// </summary>
		private KnxReadGroup _value_group;
		/// <summary>
		/// KNX group used to send a new value; it only takes part while _use_pop_up is true.
		/// </summary>
		private KnxWriteGroup _value_send_group;
		/// <summary>
		/// Picks the default sizes applied by gr_type and the set of properties updateGrType shows.
		/// </summary>
		protected UIAnalogValGraphicType _grtype;       //Tipo di grafica da visualizzare
		/// <summary>
		/// Selects the branch taken by generateCommunicationObj and the BusType-tagged properties
		/// that setProperties makes browsable.
		/// </summary>
		private UIAnalogSource _source;
		/// <summary>
		/// Index of the chosen Modbus gateway; -1 means none. init matches it against the index of
		/// each gateway found.
		/// </summary>
		private int _modbusGW_index;
		private int _value_index;                       //Indice del _data della _gateway da utilizzare per la visualizzazione del valore
		private int _value_send_index;                  //Indice del _data della _gateway da utilizzare per l'invio del valore
		/// <summary>
		/// Modbus gateway and its data points, resolved from the gateway's data by _value_index and
		/// _value_send_index.
		/// </summary>
		private SysGatewayModbus _gateway;
		private SysGatewayModbusDataPoint _value_DP;
		private SysGatewayModbusDataPoint _value_send_DP;
		/// <summary>
		/// System command used as the send target for SYS_OBJ, and for ZWave when not sending to a
		/// Z-Wave instance. The command getter resolves it again from id and code on each read.
		/// </summary>
		private string _command_id;
		/// <summary>
		/// Command code. -1 means none; 1011 and 1013 are the codes handled by the migration
		/// methods.
		/// </summary>
		private int _command_code;
		/// <summary>
		/// Command parameters. For the migration methods these are "|"-separated, for example
		/// "12|5".
		/// </summary>
		private string _cmd_params;
		/// <summary>
		/// Id and type of the system status that feeds the value. init reads them only when the
		/// source is SYS_OBJ.
		/// </summary>
		private string _status_from_sys_id;
		private int _status_from_sys_type_id;
		/// <summary>
		/// Colour thresholds parsed from the AnalogLevels child of the node. Missing attributes
		/// give threshold 0 and white.
		/// </summary>
		private List<UIAnalogLevel> _levels;
		// aggiunti i riferimenti per il sistema
		private int _zwaveGW_index;
		/// <summary>
		/// Z-Wave controller, the node and command instance read for the value, and a second node
		/// and instance used for sending.
		/// </summary>
		private SysZWaveController _zwaveCtrl;
		private SysZWaveController.SysZWaveNode _zwave_node;
		private SysZWaveController.SysZWaveCommandInstance _zwave_instance;
		/// <summary>
		/// When true, and the pop-up is on, the send binding comes from _zwave_instance_send
		/// instead of the command's parent.
		/// </summary>
		private bool _send_to_zwave;
		private SysZWaveController.SysZWaveNode _zwave_node_send;
		private SysZWaveController.SysZWaveCommandInstance _zwave_instance_send;
		// fine
		// proprietà per gateway Bacnet
		private int _bacnetGW_index;
		private SysGatewayBACNet _bacnetGW;
		/// <summary>
		/// BACnet element value. It supplies the read binding, and also the send binding when its
		/// type is Both and the pop-up is enabled.
		/// </summary>
		private SysGatewayBACNetElementValue _bacnet_value;
		private int _bacnet_value_index;                  //Indice di _bacnetGW.values da utilizzare per la visualizzazione e l'invio del valore

		// Proprietà per il gateway SmartHome
		private SysGWSmartHomeHub _GWSmartHomeHub;
		private int _GWSmartHomeHub_index;
		private SysGWSmartHomeAnalog _GWSmartHomeHub_analog;
		private int _GWSmartHome_analog_index;

		// Proprietà per il gateway Zigbee
		private SysZigbeeGateway _zigbeeGateway;
		private int _zigbeeGateway_index;
		private ZigbeeAnalog _zigbee_analog;
		private int _zigbee_analog_index;

		// Proprietà per il multisite
		private ElrivexMultiSite _site;
		private int _site_index;
		private UIAnalogValMultiSite _site_val;
		private string _site_val_guid;

		/// <summary>
		/// Re-entrancy guard for v_max and v_min. While one of them pushes the other bound to
		/// match, this flag stops the inner setter from recursing back and from re-clamping the
		/// value.
		/// </summary>
		private bool rangeUpdating;
		/// <summary>
		/// Whether the name and the value are drawn inside the graphic; stored as "showName" and
		/// "showValue" with "1" or "0".
		/// </summary>
		private bool _showGraphicNameInView;
		private bool _showGraphicValueInView;
		/// <summary>
		/// Alignment of the value text, stored as "value_alignment".
		/// </summary>
		private UIScrittaAlignment _currentAnalogValueAlignment;
		private bool _showSliderButton;
		private int _sliderButtonSize;
		private int _sliderButtonOpacity;
		/// <summary>
		/// Exclusive bounds for SliderButtonSize, so the setter accepts 10 through 110.
		/// </summary>
		private readonly int _minimumSliderButtonSize = 9;
		private readonly int _maximumSliderButtonSize = 111;
		/// <summary>
		/// Slider colour defaults, kept unless init finds a non-empty attribute for them.
		/// </summary>
		private MyColor _sliderButtonsColor = new MyColor("152,152,152");
		private MyColor _sliderGripColor = new MyColor("209, 209, 209");
		private MyColor _sliderButtonsBackgroundColor = new MyColor("255,255,255");
		private SliderCursorShape _sliderCursorShape;
		/// <summary>
		/// Track height of the slider. The TrackHeight setter refuses values above the object
		/// height.
		/// </summary>
		private int _trackHeight;
		private bool _showRuler;
		/// <summary>
		/// Ruler defaults. The mark counts are written to XML as "major" and "minor".
		/// </summary>
		private MyColor _rulerColor = new MyColor("190,50,180");
		private uint _rulerMarkMajorFrequency = 3;
		private uint _rulerMarkMinorFrequency = 8;

		/// <summary>
		/// Registers UIAnalogValTrendLine as the trend-line type for this element.
		/// </summary>
		public UIAnalogVal() : base() {
			TypeForTrendLine = typeof(UIAnalogValTrendLine);
		}

		/// <summary>
		/// Loads the whole state from XmlCfg. The order matters: the graphic states are reset
		/// before base.init, the range is parsed before v_value is set, references are resolved by
		/// index after their index attributes are read, and visibility is computed last, once
		/// _source and _grtype are known.
		/// </summary>
		public override void init(XmlNode XmlCfg, int page, int funct) {
			// Leaves a single "IMAGE" graphic state, which is index 0 for UpdateImagesInInterface.
			_graphicStates.Clear();
			_graphicStates.Add(new UIGraphicState("IMAGE", false, ""));
			base.init(XmlCfg, page, funct);

			// Rebuilt on every init. Only children named "AnalogLevel" count, and int.Parse throws
			// on a threshold that is not an integer.
			_levels = new List<UIAnalogLevel>();
			XmlNode analogLevels = XmlCfg["AnalogLevels"];
			if (analogLevels != null) {
				foreach (XmlNode analogLevel in analogLevels.ChildNodes) {
					if (analogLevel.Name == "AnalogLevel") {
						UIAnalogLevel level = new UIAnalogLevel();
						if(analogLevel.Attributes["threshold"] != null) level.threshold = int.Parse(analogLevel.Attributes["threshold"].Value);
						else level.threshold = 0;
						if(analogLevel.Attributes["color"] != null) level.color = new MyColor(analogLevel.Attributes["color"].Value);
						else level.color = new MyColor(255, 255, 255);
						_levels.Add(level);
					}
				}
			}

			// The integer is cast to the enum without a range check; without the attribute the
			// source is KNX.
			if (XmlCfg.Attributes["src_type"] != null) _source = (UIAnalogSource)int.Parse(XmlCfg.Attributes["src_type"].Value);
			else _source = UIAnalogSource.KNX;

			_rotation = 0;
			// On a parse failure int.TryParse writes 0, which is the same as the default.
			if (XmlCfg.Attributes["rotation"] != null) int.TryParse(XmlCfg.Attributes["rotation"].Value, out _rotation);

			// Without gr_type the graphic is straight.
			if (XmlCfg.Attributes["gr_type"] != null) _grtype = (UIAnalogValGraphicType)int.Parse(XmlCfg.Attributes["gr_type"].Value);
			else _grtype = UIAnalogValGraphicType.straight;

			// Only the exact text "1" turns the flag on; any other value, or no attribute, leaves
			// it off.
			XmlAttribute currentAttribute = XmlCfg.Attributes["showName"];
			if (currentAttribute != null)
				_showGraphicNameInView = currentAttribute.Value == "1";
			else _showGraphicNameInView=false;
			currentAttribute = XmlCfg.Attributes["showValue"];
			if (currentAttribute != null)
				_showGraphicValueInView = currentAttribute.Value == "1";
			else _showGraphicValueInView = false;

			// The XML always uses '.', which is swapped for the culture's separator before
			// parsing, so "12.5" reads as 12.5 under a comma culture as well. If parsing fails,
			// TryParse leaves 0 and not the default.
			_maxval = 100;
			if (XmlCfg.Attributes["maxvalue"] != null) double.TryParse(XmlCfg.Attributes["maxvalue"].Value.ToString().Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), out _maxval);
			_minval = 0;
			if (XmlCfg.Attributes["minvalue"] != null) double.TryParse(XmlCfg.Attributes["minvalue"].Value.ToString().Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), out _minval);
			_coeff = 1;
			if (XmlCfg.Attributes["coeff"] != null) double.TryParse(XmlCfg.Attributes["coeff"].Value.ToString().Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), out _coeff);

			_use_pop_up = false;
			// bool.TryParse accepts "True" or "False" in any case, which is what the use_pop_up
			// setter writes; anything else leaves false.
			if (XmlCfg.Attributes["use_pop_up"] != null) bool.TryParse(XmlCfg.Attributes["use_pop_up"].Value.ToString(), out _use_pop_up);

			_step_slider = 1;
			if (XmlCfg.Attributes["step_for_slider"] != null) double.TryParse(XmlCfg.Attributes["step_for_slider"].Value.ToString().Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), out _step_slider);

			// int.Parse throws on a non-integer font size; the default is 30.
			if (XmlCfg.Attributes["font-size"] != null) _font_size = int.Parse(XmlCfg.Attributes["font-size"].Value);
			else _font_size = 30;

			_measure_unit = "";
			if (XmlCfg.Attributes["uom"] != null) _measure_unit = XmlCfg.Attributes["uom"].Value.ToString();

			// Text colour defaults to white.
			if (XmlCfg.Attributes["color"] != null) _text_color = new MyColor(XmlCfg.Attributes["color"].Value);
			else _text_color = new MyColor(255, 255, 255);

			// For the plain value graphic, an element without value_alignment takes its value
			// alignment from the older text_alignment. Going through the property setter also
			// writes value_alignment and pushes it to the display, so the next load takes the
			// other branch.
			if (_grtype == UIAnalogValGraphicType.value)
			{
				if (XmlCfg.Attributes["value_alignment"] == null)
				{
					if (XmlCfg.Attributes["text_alignment"] != null)
					{
						_text_alignment = (UIScrittaAlignment)int.Parse(XmlCfg.Attributes["text_alignment"].Value);
						CurrentAnalogValueAlignment = _text_alignment;
					}
				}
				else
						_currentAnalogValueAlignment = (UIScrittaAlignment)int.Parse(XmlCfg.Attributes["value_alignment"].Value);
			}
			else
			{
				// The other graphic types read both alignments independently, and each keeps its
				// current value when its attribute is missing.
				if (XmlCfg.Attributes["value_alignment"] != null)
					_currentAnalogValueAlignment = (UIScrittaAlignment)int.Parse(XmlCfg.Attributes["value_alignment"].Value);
				if (XmlCfg.Attributes["text_alignment"] != null)
					_text_alignment = (UIScrittaAlignment)int.Parse(XmlCfg.Attributes["text_alignment"].Value);
			}
			
			// Decimals default to 1; a bad number becomes 0 through TryParse.
			_decimal = 1;
			if (XmlCfg.Attributes["decimal"] != null) int.TryParse(XmlCfg.Attributes["decimal"].Value, out _decimal);

			_sign = false;
			if (XmlCfg.Attributes["sign"] != null) _sign = XmlCfg.Attributes["sign"].Value.ToString() == "1";

			// Circle defaults: thickness 20, arc 0 to 360, white track of thickness 2.
			if (XmlCfg.Attributes["circle-thickness"] != null) _circle_thickness = int.Parse(XmlCfg.Attributes["circle-thickness"].Value);
			else _circle_thickness = 20;

			if (XmlCfg.Attributes["circle-startangle"] != null) _circle_start_angle = int.Parse(XmlCfg.Attributes["circle-startangle"].Value);
			else _circle_start_angle = 0;

			if (XmlCfg.Attributes["circle-endangle"] != null) _circle_end_angle = int.Parse(XmlCfg.Attributes["circle-endangle"].Value);
			else _circle_end_angle = 360;

			if (XmlCfg.Attributes["circle-trackcolor"] != null) _circle_track_color = new MyColor(XmlCfg.Attributes["circle-trackcolor"].Value);
			else _circle_track_color = new MyColor(255, 255, 255);

			if (XmlCfg.Attributes["circle-trackthickness"] != null) _circle_track_thickness = int.Parse(XmlCfg.Attributes["circle-trackthickness"].Value);
			else _circle_track_thickness = 2;

			// The origin and line-cap flags are on only for "1".
			_circle_origin = false;
			if (XmlCfg.Attributes["circle-origin0"] != null) _circle_origin = XmlCfg.Attributes["circle-origin0"].Value.ToString() == "1";

			_circle_linecap = false;
			if (XmlCfg.Attributes["circle-linecap"] != null) _circle_linecap = XmlCfg.Attributes["circle-linecap"].Value.ToString() == "1";

			// The KNX type defaults to twobyte.
			if (XmlCfg.Attributes["value_type"] != null) _value_type = (UIAnalogValEIBType)int.Parse(XmlCfg.Attributes["value_type"].Value);
			else _value_type = UIAnalogValEIBType.twobyte;

			currentAttribute = XmlCfg.Attributes["showBtn"];
			// True only when the attribute exists and its value is exactly "1".
			_showSliderButton = currentAttribute is { Value: "1" };

			currentAttribute = XmlCfg.Attributes["sizeBtn"];
			// Falls back to 50 when the attribute is missing or not an integer, overriding the 0
			// that TryParse leaves on failure.
			if (currentAttribute == null || !int.TryParse(currentAttribute.Value, out _sliderButtonSize))	_sliderButtonSize = 50;
			
			currentAttribute = XmlCfg.Attributes["btn_colour"];
			// The colour is replaced only for a non-empty value; otherwise the field initializer
			// stays.
			if (currentAttribute is { Value: not null and not "" })
				_sliderButtonsColor = new MyColor(currentAttribute.Value);

			currentAttribute = XmlCfg.Attributes["btn_bg_colour"];
			if (currentAttribute is { Value: not null and not "" }) 
				_sliderButtonsBackgroundColor = new MyColor(currentAttribute.Value);
			
			currentAttribute = XmlCfg.Attributes["grip_colour"];
			if (currentAttribute is { Value: not null and not "" })
				_sliderGripColor = new MyColor(currentAttribute.Value);
			
			currentAttribute = XmlCfg.Attributes["grip_type"];
			// A missing or non-integer grip_type leaves the cursor shape as it was.
			if (currentAttribute != null && int.TryParse(currentAttribute.Value, out var value))
			{
				_sliderCursorShape = (SliderCursorShape)value;
			}
			
			currentAttribute = XmlCfg.Attributes["track_height"];
			// Without the attribute the track is as tall as the object; a value that is not an
			// integer leaves the field unchanged.
			if (currentAttribute == null) _trackHeight = obj_size.Height;
			else
			{
				if (int.TryParse(currentAttribute.Value, out var trackHeight))
				{
					_trackHeight = trackHeight;
				}
			}
			
			currentAttribute = XmlCfg.Attributes["s_rul"];
			if (currentAttribute != null) _showRuler = currentAttribute.Value == "1";
			
			currentAttribute = XmlCfg.Attributes["r_color"];
			if (currentAttribute != null) _rulerColor = new MyColor(currentAttribute.Value);
			
			// uint.TryParse writes 0 on failure, so a malformed or negative count becomes 0 and
			// not the default.
			currentAttribute = XmlCfg.Attributes["major"];
			if (currentAttribute != null) uint.TryParse(currentAttribute.Value, out _rulerMarkMajorFrequency);
			
			currentAttribute = XmlCfg.Attributes["minor"];
			if (currentAttribute != null) uint.TryParse(currentAttribute.Value, out _rulerMarkMinorFrequency);

			// The attribute is spelled "bnt_opacity" here and in the SliderButtonOpacity setter,
			// so both sides agree.
			currentAttribute = XmlCfg.Attributes["bnt_opacity"];
			if (currentAttribute != null)
				int.TryParse(currentAttribute.Value ?? null, out _sliderButtonOpacity);
			
			
			// The KNX read and send groups are rebuilt from their ETS_* attributes.
			currentAttribute = XmlCfg.Attributes["ETS_value_group"];
			_value_group = GetKnxReadGroup(true, currentAttribute);

			currentAttribute = XmlCfg.Attributes["ETS_value_send_group"];
			_value_send_group = GetKnxWriteGroup(true, currentAttribute);

			// Se ho solo il limite inferiore, porto il valore al limite inferiore
			if (_maxval == _minval) v_value = _maxval;
			else v_value = ((_maxval - _minval) / 2) + _minval;

			// retrocompatibilità
			if (XmlCfg.Attributes["use_modbus"] != null) {
				if (bool.Parse(XmlCfg.Attributes["use_modbus"].Value)) {
					_source = UIAnalogSource.MODBUS;
					((XmlElement)XmlCfg).SetAttribute("src_type", ((int)_source).ToString());
				}
				XmlCfg.Attributes.RemoveNamedItem("use_modbus");
			}

			// modbus
			if (XmlCfg.Attributes["modbusGW_index"] != null) _modbusGW_index = int.Parse(XmlCfg.Attributes["modbusGW_index"].Value);
			else _modbusGW_index = -1;
			// Takes the first Modbus gateway whose index equals the stored one; if none matches,
			// _gateway keeps its previous value.
			var gateways = searchObjByType(typeof(SysGatewayModbus), true);
			if (gateways != null) {
				foreach (SysGatewayModbus gw in gateways) {
					if (gw.index == _modbusGW_index) {
						_gateway = gw;
						break;
					}
				}
			}

			// Missing indexes become -1, which normally finds no entry in the gateway data.
			if (XmlCfg.Attributes["value_index"] != null) _value_index = int.Parse(XmlCfg.Attributes["value_index"].Value);
			else _value_index = -1;
			if (XmlCfg.Attributes["value_send_index"] != null) _value_send_index = int.Parse(XmlCfg.Attributes["value_send_index"].Value);
			else _value_send_index = -1;

			// A missing key leaves the data point null through TryGetValue.
			if (_gateway != null) {
				_gateway.data.TryGetValue(_value_index, out _value_DP);
				_gateway.data.TryGetValue(_value_send_index, out _value_send_DP);
			}

			// sysobj
			if (XmlCfg.Attributes["command_id"] != null) _command_id = XmlCfg.Attributes["command_id"].Value;
			else _command_id = "";
			// int.Parse throws on a malformed code; a missing code becomes -1.
			if (XmlCfg.Attributes["command_code"] != null) _command_code = int.Parse(XmlCfg.Attributes["command_code"].Value);
			else _command_code = -1;
			if (XmlCfg.Attributes["cmd_params"] != null) _cmd_params = XmlCfg.Attributes["cmd_params"].Value;
			else _cmd_params = "";

			// The status reference is read only for the SYS_OBJ source; other sources leave the
			// status fields as they were.
			if (_source == UIAnalogSource.SYS_OBJ) {
				if (XmlCfg.Attributes["status_from_sys_id"] != null) _status_from_sys_id = XmlCfg.Attributes["status_from_sys_id"].Value;
				if (XmlCfg.Attributes["status_from_sys_type_id"] != null) _status_from_sys_type_id = int.Parse(XmlCfg.Attributes["status_from_sys_type_id"].Value);
				else _status_from_sys_type_id = -1;
			}

			// ZWave
			if (XmlCfg.Attributes["ZWaveGW_index"] != null) _zwaveGW_index = int.Parse(XmlCfg.Attributes["ZWaveGW_index"].Value);
			else _zwaveGW_index = -1;
			// Cleared so that a controller or node from an earlier init does not survive when the
			// stored index now matches nothing.
			_zwaveCtrl = null;
			_zwave_node = null;


			var zwaveCtrls = searchObjByType(typeof(SysZWaveController), true);
			if (zwaveCtrls != null) {
				foreach (SysZWaveController zc in zwaveCtrls) {
					if (zc.index == _zwaveGW_index) {
						_zwaveCtrl = zc;
						break;
					}
				}
			}

			if (_zwaveCtrl != null) {
				int nodeID;
				byte commandID;
				byte endPointID;
				XmlAttribute currentAttribute1 = XmlCfg.Attributes["zwave_node_id"];
				// The node is looked up only when zwave_node_id parses as an int. The -1 written
				// by the zwave_node setter finds no node, so _zwave_node stays null.
				if (currentAttribute1 != null && int.TryParse(currentAttribute1.Value, out nodeID)) _zwaveCtrl.nodes.TryGetValue(nodeID, out _zwave_node);

				if (_zwave_node != null)
				{
					currentAttribute1 = XmlCfg.Attributes["zwave_cmd_id"];
					// Both the command id and the endpoint must parse as bytes. The "-1" written
					// when an instance is cleared does not parse as a byte, so no instance is
					// resolved.
					if (currentAttribute1 != null && byte.TryParse(currentAttribute1.Value, out commandID))
					{
						currentAttribute1 = XmlCfg.Attributes["zwave_cmd_endpoint"];
						if (currentAttribute1 != null && byte.TryParse(currentAttribute1.Value, out endPointID)) _zwave_instance = _zwave_node.getCommandInstance(commandID, endPointID);
					}
				}

				// The send side mirrors the read side, using the *_send_* attributes.
				_send_to_zwave = false;
				currentAttribute1 = XmlCfg.Attributes["send_to_zwave"];
				if (currentAttribute1 != null) _send_to_zwave = currentAttribute1.Value == "1";

				currentAttribute1 = XmlCfg.Attributes["zwave_node_send_id"];
				if (currentAttribute1 != null && int.TryParse(currentAttribute1.Value, out nodeID)) _zwaveCtrl.nodes.TryGetValue(nodeID, out _zwave_node_send);

				if (_zwave_node_send != null)
				{
					currentAttribute1 = XmlCfg.Attributes["zwave_cmd_send_id"];
					if (currentAttribute1 != null && byte.TryParse(currentAttribute1.Value, out commandID))
					{
						currentAttribute1 = XmlCfg.Attributes["zwave_cmd_send_endpoint"];
						if (currentAttribute1 != null && byte.TryParse(currentAttribute1.Value, out endPointID)) _zwave_instance_send = _zwave_node_send.getCommandInstance(commandID, endPointID);
					}
				}
			}

			// Bacnet
			if (XmlCfg.Attributes["bacnetGW_index"] != null) _bacnetGW_index = int.Parse(XmlCfg.Attributes["bacnetGW_index"].Value);
			else _bacnetGW_index = -1;
			var bacnetGWs = searchObjByType(typeof(SysGatewayBACNet), true);
			if (bacnetGWs != null)
			{
				foreach (SysGatewayBACNet gw in bacnetGWs)
				{
					if (gw.index == _bacnetGW_index)
					{
						_bacnetGW = gw;
						break;
					}
				}
			}

			// The value is looked up only when an index was stored and the gateway was found.
			_bacnet_value_index = -1;
			if (XmlCfg.Attributes["bacnet_value_index"] != null) int.TryParse(XmlCfg.Attributes["bacnet_value_index"].Value, out _bacnet_value_index);
			if (_bacnet_value_index != -1 && _bacnetGW != null)
				_bacnetGW.values.TryGetValue(_bacnet_value_index, out _bacnet_value);

			// SmartHome
			if (XmlCfg.Attributes["GWSmartHome_index"] != null) _GWSmartHomeHub_index = int.Parse(XmlCfg.Attributes["GWSmartHome_index"].Value);
			else _GWSmartHomeHub_index = -1;
			// Hubs sit inside SmartHome gateways, so the search runs over each gateway's hubs. The
			// break leaves only the hub loop, and the remaining gateways are still scanned.
			var GWSmartHomes = searchObjByType(typeof(SysGWSmartHome), true);
			if (GWSmartHomes != null)
			{
				foreach (object obj in GWSmartHomes)
				{
					SysGWSmartHome gw = (SysGWSmartHome)obj;
					if (gw != null)
					{
						foreach (SysGWSmartHomeHub hub in gw.hubs.Values)
						{
							if (hub.index == _GWSmartHomeHub_index)
							{
								_GWSmartHomeHub = hub;
								break;
							}
						}
					}
				}
			}

			_GWSmartHome_analog_index = -1;
			if (XmlCfg.Attributes["GWSmartHome_analog_index"] != null) int.TryParse(XmlCfg.Attributes["GWSmartHome_analog_index"].Value, out _GWSmartHome_analog_index);
			// The analog point is resolved only when both an index and a hub are available.
			if (_GWSmartHome_analog_index != -1 && _GWSmartHomeHub != null)
				_GWSmartHomeHub.analog.TryGetValue(_GWSmartHome_analog_index, out _GWSmartHomeHub_analog);

			//Zigbee
			if (XmlCfg.Attributes["Zigbee_index"] != null) _zigbeeGateway_index = int.Parse(XmlCfg.Attributes["Zigbee_index"].Value);
			else _zigbeeGateway_index = -1;
			// Same lookup as for the other gateways, here matched on the Zigbee index.
			var zigbeeGateways = searchObjByType(typeof(SysZigbeeGateway), true);
			if (zigbeeGateways != null)
			{
				foreach (SysZigbeeGateway gw in zigbeeGateways)
				{
					if (gw.index == _zigbeeGateway_index)
					{
						_zigbeeGateway = gw;
						break;
					}
				}
			}

			_zigbee_analog_index = -1;
			if (XmlCfg.Attributes["Zigbee_analog_index"] != null) int.TryParse(XmlCfg.Attributes["Zigbee_analog_index"].Value, out _zigbee_analog_index);
			if (_zigbee_analog_index != -1 && _zigbeeGateway != null)
					_zigbeeGateway.analogs.TryGetValue(_zigbee_analog_index, out _zigbee_analog);

			// multisite
			if (XmlCfg.Attributes["site"] != null)
				_site_index = int.Parse(XmlCfg.Attributes["site"].Value);
			else
				_site_index = -1;

			// Finds the main multisite object and takes the site with the stored index.
			SysElrivexMultiSite main_multi_site = ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);
			if (main_multi_site != null)
			{
				foreach (ElrivexMultiSite site in main_multi_site.sites)
				{
					if (site.index == _site_index)
					{
						_site = site;
						break;
					}
				}
			}

			// The guid is kept even when the site no longer holds that object; _site_val then
			// stays unset.
			if (_site != null && XmlCfg.Attributes["site_val"] != null)
			{
				_site_val_guid = XmlCfg.Attributes["site_val"].Value;
				if (_site.multisiteObjByGuid.ContainsKey(_site_val_guid))
					_site_val = (UIAnalogValMultiSite)_site.multisiteObjByGuid[_site_val_guid];
			}

			// Visibility is computed only now, because setProperties depends on _source and
			// _use_pop_up, and updateGrType depends on _grtype and the show flags.
			setProperties();
			updateGrType(GetType().IsDefined(typeof(IsAWidget)), isLandscape);
			CleanSavedProperties();
		}

		/// <summary>
		/// Writes the defaults for a newly created element: range 0 to 100, coefficient 1, no
		/// decimals, font size 30, white text, and the numeric gr_type, value_type and
		/// text_alignment codes that init reads back.
		/// </summary>
		public override bool AdditionalInitToXmlElem(ref XmlElement elem) {
			base.AdditionalInitToXmlElem(ref elem);
			elem.SetAttribute("gr_type", "0");
			elem.SetAttribute("maxvalue", "100");
			elem.SetAttribute("minvalue", "0");
			elem.SetAttribute("coeff", "1");
			elem.SetAttribute("decimal", "0");
			elem.SetAttribute("font-size", "30");
			elem.SetAttribute("value_type", "1");
			elem.SetAttribute("color", (new MyColor(255, 255, 255)).ToString());
			elem.SetAttribute("text_alignment", "2");
			return true;
		}

		/// <summary>
		/// Realigns both KNX groups through the base overload and casts the results back; the
		/// setters then rewrite the ETS_* attributes.
		/// </summary>
		public override void AlignParameters() {
			value_group = (KnxReadGroup)AlignParameters(value_group);
			value_send_group = (KnxWriteGroup)AlignParameters(value_send_group);
		}

		/// <summary>
		/// Realigns the groups after the base ungroup so they follow the new grouping.
		/// </summary>
		public override void Ungroup() {
			base.Ungroup();
			AlignParameters();
		}

		/// <summary>
		/// Passes the group instance on to both KNX groups as well.
		/// </summary>
		public override void SetGroup(ref Object ownGroupInstance) {
			base.SetGroup(ref ownGroupInstance);
			if (_value_group != null) _value_group.SetGroup(ref ownGroupInstance);
			if (_value_send_group != null) _value_send_group.SetGroup(ref ownGroupInstance);
		}

		public override bool SupportLabelFromEts() {
			return true;
		}
		public override bool SupportTextFromLabel() {
			return true;
		}
		/// <summary>
		/// The label is taken from the read group only.
		/// </summary>
		public override void SetLabelFromETS() {
			SetLabelFromETS(_value_group);
		}

		/// <summary>
		/// Writes into the output element the indexes of the communication objects for the current
		/// source: value_comm_obj for reading and value_send_comm_obj for sending. It returns false
		/// only in the KNX branch, when a configured group produces no object. The other branches
		/// skip missing references silently and return true.
		/// </summary>
		public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {
			XmlElement el = (XmlElement)oggetto;
			XmlDocument doc = oggetto.OwnerDocument;
			CommunicationObject comm = null;
			
			switch (_source) {
				case UIAnalogSource.KNX:
					// Only groups[0] is used. Each _value_type maps to one function type, for
					// example twobyte to display2bytes and metervalue to value14byte.
					if (_value_group != null && _value_group.groups.Count > 0) {

						switch (_value_type) {
							case UIAnalogValEIBType.twobyte:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.display2bytes, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.fourbyte:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.display4bytes, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.onebyte:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.onebytesigned:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1bytesigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.fourbyteintsigned:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value4bytesigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.fourbyteintunsigned:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value4byteunsigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.twobyteintsigned:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value2bytesigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.twobyteintunsigned:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value2byteunsigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.longint:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.display8bytes, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.metervalue:
								comm = KnxGroupIntoCommObjExt(this, _value_group.groups[0].RawAddress, _value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value14byte, comm_objects, ets_coll, null, false);
								break;
						}
						// A type without a case leaves comm null, and the method stops with false.
						if (comm != null) el.SetAttribute("value_comm_obj", comm._index.ToString());
						else return false;
					}

					// Reset so that the read object cannot be taken for the send binding.
					comm = null;

					// dalla versione 0.5.2.11367 è stata introdotta la possibilità di abilitare/disabilitare il pop up e quindi il value_send_group
					if (_use_pop_up && _value_send_group != null && _value_send_group.groups.Count > 0) {
						// With internal_use the twobyte, fourbyte and longint types get
						// send2bytes, send4bytes and send8bytes; otherwise, and for the remaining
						// types, the function type is the same as for the read group.
						switch (_value_type) {
							case UIAnalogValEIBType.twobyte:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.send2bytes, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.display2bytes, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.fourbyte:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.send4bytes, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.display4bytes, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.onebyte:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.onebytesigned:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1bytesigned, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1bytesigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.fourbyteintsigned:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value4bytesigned, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value4bytesigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.fourbyteintunsigned:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value4byteunsigned, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value4byteunsigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.twobyteintsigned:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value2bytesigned, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value2bytesigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.twobyteintunsigned:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value2byteunsigned, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value2byteunsigned, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.longint:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.send8bytes, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.display8bytes, comm_objects, ets_coll, null, false);
								break;
							case UIAnalogValEIBType.metervalue:
								if (_value_send_group.internal_use) comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value14byte, comm_objects, ets_coll, null, false);
								else comm = KnxGroupIntoCommObjExt(this, _value_send_group.groups[0].RawAddress, _value_send_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value14byte, comm_objects, ets_coll, null, false);
								break;
						}
						if (comm != null) el.SetAttribute("value_send_comm_obj", comm._index.ToString());
						else return false;
					}
					break;

				case UIAnalogSource.MODBUS:
					// The data points are fetched from the gateway again at this point. The read
					// point gets display2bytes whatever _value_type says, and the send point is
					// bound only with the pop-up enabled.
					if (_gateway != null) {
						if (_value_index != -1) {
							_gateway.data.TryGetValue(_value_index, out _value_DP);
							if (_value_DP != null && _value_DP._ui_comm_obj != null) {
								_value_DP._function = CommunicationObject.ObjFunctionType.display2bytes;
								el.SetAttribute("value_comm_obj", _value_DP._ui_comm_obj._index.ToString());
							}
						}
						if (_value_send_index != -1) {
							_gateway.data.TryGetValue(_value_send_index, out _value_send_DP);
							if (_use_pop_up && _value_send_DP != null && _value_send_DP._ui_comm_obj != null) {
								el.SetAttribute("value_send_comm_obj", _value_send_DP._ui_comm_obj._index.ToString());
							}
						}
					}
					break;

				case UIAnalogSource.SYS_OBJ:
					// The command's parent is read by reflection: its public field
					// "_main_comm_object" becomes the send binding, and a parent without that
					// field adds nothing.
					GenericCommandDesc c = command;
					if (c != null && c.parent != null) {
						FieldInfo f = c.parent.GetType().GetField("_main_comm_object");
						if (f != null) {
							CommunicationObject obj = (CommunicationObject)f.GetValue(c.parent);
							if (obj != null) el.SetAttribute("value_send_comm_obj", obj._index.ToString());
						}
					}

					GenericStatusDesc s = status_from_sys;
					if (s != null && s.parent != null) {
						// The status parent's public method generateCommunicationObjForStatus is
						// called with the status comm object and both collections, and the object
						// it returns becomes the read binding.
						MethodInfo f = s.parent.GetType().GetMethod("generateCommunicationObjForStatus");
						if (f != null) {
							CommunicationObject obj = (CommunicationObject)f.Invoke(s.parent, new object[] { s.comm_obj, comm_objects, ets_coll });
							if (obj != null) el.SetAttribute("value_comm_obj", obj._index.ToString());
						}
					}
					break;

				case UIAnalogSource.ZWave:
					if (_zwave_instance != null && _zwave_node != null && _zwaveCtrl != null)
					{
						// Node and instance are fetched again from the controller by id and
						// endpoint, so the binding points to the controller's current objects.
						// used_in_ui marks the instance as used.
						_zwaveCtrl.nodes.TryGetValue(_zwave_node.NodeID, out _zwave_node);
						if (_zwave_node != null)
						{

							_zwave_instance = _zwave_node.getCommandInstance(_zwave_instance._CommandInstanceId, _zwave_instance._EndPointId);

							if (_zwave_instance != null && _zwave_instance._main_comm_object != null)
							{
								_zwave_instance.used_in_ui = true;
								el.SetAttribute("value_comm_obj", _zwave_instance._main_comm_object._index.ToString());
							}
						}
					}
					// Sending uses the Z-Wave send instance when send_to_zwave is set, and
					// otherwise the command's parent field, as in the SYS_OBJ branch.
					if (_send_to_zwave)
					{
						if (_zwave_instance_send != null && _zwave_node_send != null && _zwaveCtrl != null)
						{
							_zwaveCtrl.nodes.TryGetValue(_zwave_node_send.NodeID, out _zwave_node_send);
							if (_zwave_node_send != null)
							{
								_zwave_instance_send = _zwave_node_send.getCommandInstance(_zwave_instance_send._CommandInstanceId, _zwave_instance_send._EndPointId);
								if (_zwave_instance_send != null && _zwave_instance_send._main_comm_object != null)
								{
									_zwave_instance_send.used_in_ui = true;
									el.SetAttribute("value_send_comm_obj", _zwave_instance_send._main_comm_object._index.ToString());
								}
							}
						}
					}
					else
					{
						var cmdParent = command?.parent;
						if (cmdParent != null)
						{
							var f = cmdParent.GetType().GetField("_main_comm_object");
							if (f != null)
							{
								CommunicationObject obj = (CommunicationObject)f.GetValue(cmdParent);
								if (obj != null) el.SetAttribute("value_send_comm_obj", obj._index.ToString());
							}
						}
					}
					break;
				case UIAnalogSource.Bacnet:
					// One BACnet object serves both directions. It becomes the send binding too
					// when the value type is Both and the pop-up is on.
					if (_bacnetGW != null && _bacnet_value_index != -1) {
						if (_bacnetGW.values.TryGetValue(_bacnet_value_index, out _bacnet_value))
                        {
							if (_bacnet_value != null && _bacnet_value._ui_comm_obj != null)
							{
								el.SetAttribute("value_comm_obj", _bacnet_value._ui_comm_obj._index.ToString());
								if (_bacnet_value.value_type == SysGatewayBACNetElementValue.SysGatewayBACNetElementValueType.Both && this.use_pop_up)
									el.SetAttribute("value_send_comm_obj", _bacnet_value._ui_comm_obj._index.ToString());
							}
						}
					}
					break;
                case UIAnalogSource.ZenbetoSH:
                    // Only a read binding is written for this source; the hub is found again by
                    // index before the analog lookup.
                    if (_GWSmartHome_analog_index != -1 && _GWSmartHomeHub_index != -1)
                    {
                        var GWSmartHomes = searchObjByType(typeof(SysGWSmartHome), true);
                        if (GWSmartHomes != null)
                        {
                            foreach (object obj in GWSmartHomes)
                            {
                                SysGWSmartHome gw = (SysGWSmartHome)obj;
                                foreach (SysGWSmartHomeHub hub in gw.hubs.Values)
                                {
                                    if (hub.index == _GWSmartHomeHub_index)
                                    {
                                        _GWSmartHomeHub = hub;
                                        break;
                                    }
                                }
                            }
                        }
                        _GWSmartHomeHub?.analog?.TryGetValue(_GWSmartHome_analog_index, out _GWSmartHomeHub_analog);
                        if (_GWSmartHomeHub_analog != null && _GWSmartHomeHub_analog._ui_comm_obj != null)
                            el.SetAttribute("value_comm_obj", _GWSmartHomeHub_analog._ui_comm_obj._index.ToString());
                    }
                    break;

                case UIAnalogSource.SUBPROJECT:
					// The site is resolved again by index and its object again by guid. The
					// object's own use_pop_up then overrides this element's flag.
					if (_site_index != -1)
					{
						SysElrivexMultiSite main_multi_site = ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);
						if (main_multi_site != null)
						{
							foreach (ElrivexMultiSite site in main_multi_site.sites)
							{
								if (site.index == _site_index)
								{
									_site = site;
									break;
								}
							}
						}
					}

					if (!string.IsNullOrEmpty(_site_val_guid) && _site != null)
					{
						_site.multisiteObjByGuid.TryGetValue(_site_val_guid, out var site_val);
						_site_val = (UIAnalogValMultiSite)site_val;
						if (_site_val != null)
						{
							this._use_pop_up = _site_val.use_pop_up;
							if (_site_val.value_comm_obj != -1)
							{
								// The read object is translated from the sub-site to the main
								// project, and the send object from the main project to the
								// sub-site.
								comm = _site.getCommObjFromSubToMain(_site_val.value_comm_obj, comm_objects);
								el.SetAttribute("value_comm_obj", comm._index.ToString());
							}
							if (_site_val.use_pop_up && _site_val.value_send_comm_obj != -1)
							{
								comm = _site.getCommObjFromMainToSub(_site_val.value_send_comm_obj, comm_objects);
								el.SetAttribute("value_send_comm_obj", comm._index.ToString());
							}
						}
					}

					break;
				case UIAnalogSource.Zigbee:
                    if (_zigbee_analog_index != -1 && _zigbeeGateway_index != -1)
                    {
						// The gateway is re-matched by index, and only a read binding comes from
						// the analog point's comm object.
						foreach (SysZigbeeGateway gw in searchObjByType(typeof(SysZigbeeGateway), true))
						{
							if (gw.index == _zigbeeGateway_index)
							{
								_zigbeeGateway = gw;
								break;
							}
						}

						if (_zigbeeGateway != null)
						{
							if (_zigbeeGateway.analogs.TryGetValue(_zigbee_analog_index, out _zigbee_analog))
							{
								if (_zigbee_analog != null && _zigbee_analog._ui_comm_obj != null)
									el.SetAttribute("value_comm_obj", _zigbee_analog._ui_comm_obj._index.ToString());
							}
						}
					}
                    break;
			}
			return true;
		}

		/// <summary>
		/// The send group counts only while the pop-up is enabled, the same condition under which
		/// generateCommunicationObj binds it.
		/// </summary>
		public override bool HasKNXGroup(string knxGroup) {
			if (_value_group != null && _value_group.hasKNXGroup(knxGroup))
				return true;

			if (_use_pop_up && _value_send_group != null && _value_send_group.hasKNXGroup(knxGroup))
				return true;

			return false;
		}

		/// <summary>
		/// Sets the size without going through obj_size. The undo entry stores the old size and,
		/// when undone, restores it through the obj_size property. The background then grows if
		/// needed.
		/// </summary>
		public override void SetSizeFromInside(Size new_value, bool undoEnabled = true) {
			if (undoEnabled) {
				var old = _obj_size;
				UndoRedoManager.Instance().Push(new UndoRedoOperation<Size>(obj_size => { this.obj_size = obj_size; }), old, "Change Size");
			}
			_obj_size = new_value;
			((XmlElement)my_node).SetAttribute("obj_width", new_value.Width.ToString());
			((XmlElement)my_node).SetAttribute("obj_height", new_value.Height.ToString());
			// The background follows the object when the object is larger in either dimension, for
			// example object 200x30 over background 150x30 gives a 200x30 background.
			if (_obj_size.Width > _bg_size.Width || _obj_size.Height > _bg_size.Height)
				bg_size = _obj_size;
		}

		protected override void UpdateImagesInInterface()
		{
			// Sends the image of the single graphic state created in init.
			set_qt_obj_property( _guid, "imgSource", _graphicStates[0].imgRef);
		}

		/// <summary>
		/// Left empty so the base sizing logic does not run for this element.
		/// </summary>
		public override void UpdateObjSize()	{ }
		
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		[Browsable(true)]
		[PropertyOrder(25)]
		public UIAnalogValGraphicType gr_type {
			get { return this._grtype; }
			set {
				if (value != _grtype) {
					_grtype = value;
					string strVal = ((int)value).ToString();
					((XmlElement)my_node).SetAttribute("gr_type", strVal);
					set_qt_obj_property(_guid, "analog_type", strVal);
					switch (value) {
						case UIAnalogValGraphicType.value:
							// Plain value graphic: 75x30.
							obj_size = new Size(75, 30);
							bg_size = new Size(75, 30);
							setBgVisibleInternal(false);
							break;
						case UIAnalogValGraphicType.straight:
							// obj_size is set before TrackHeight because the TrackHeight setter
							// rejects heights above the object height.
							obj_size = new Size(150, 30);
							TrackHeight = obj_size.Height;
							bg_size = new Size(150, 30);
							setBgVisibleInternal(false);
							break;
						case UIAnalogValGraphicType.circle:
							obj_size = new Size(150, 150);
							bg_size = new Size(150, 150);
							setBgVisibleInternal(false);
							break;
						case UIAnalogValGraphicType.slider:
							// The slider changes sizes only in landscape, where it also forces the
							// pop-up and the buttons on. The internal setters skip the visibility
							// refresh, which updateGrType does at the end.
							if (isLandscape)
							{
								setUsePopUpInternal(true);
								setShowSliderButtonInternal(true);
								SliderButtonSize = 50;
								// Object size first, so the track height of 50 passes the height
								// check.
								obj_size = new(300, 50);
								TrackHeight = 50;
							}
							break;
					}
					// Reassigning the value sends it to the display again under the new graphic
					// type.
					v_value = _val;
					updateGrType(GetType().IsDefined(typeof(IsAWidget)), isLandscape);
				}
			}
		}
		
		[PropertyOrder(100)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		[Browsable(true)]
		public override UISceneTextPosition text_position
		{
			get => base.text_position;
			set
			{
				base.text_position = value;
			}
		}
		
		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(30)]
		public bool use_pop_up {
			get { return this._use_pop_up; }
			set {
				this._use_pop_up = value;
				if(!value) value_send_group = null;
				((XmlElement)my_node).SetAttribute("use_pop_up", value.ToString());
				set_qt_obj_property(_guid, "usePopup", value ? "1" : "0");
				setProperties();
			}
		}

		[Browsable(true)]
		[PropertyOrder(31)]
		[BusType(UIAnalogSource.SYS_OBJ)]
		public double step_slider {
			get { return this._step_slider; }
			set {
				_step_slider = value;
				// Written with '.' as the separator, so the XML stays the same across cultures.
				string strVal = value.ToString().Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, ".");
				((XmlElement)my_node).SetAttribute("step_for_slider", strVal);
				set_qt_obj_property(_guid, "stepForSlider", strVal);
			}
		}

		[Browsable(true)]
		[PropertyOrder(32)]
		public double v_max {
			get { return this._maxval; }
			set {
				if (value <= _minval && !rangeUpdating) {
					// The value is first pushed to the old maximum, then the field alone is set to
					// the new bound so that v_min sees the final target.
					v_value = _maxval;
					_val = value;
					rangeUpdating = true;
					v_min = value;
					rangeUpdating = false;
				}

				_maxval = value;
				string strVal = value.ToString().Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, ".");
				((XmlElement)my_node).SetAttribute("maxvalue", strVal);
				set_qt_obj_property(_guid, "maxValue", strVal);
				if (!rangeUpdating) {
					if (value > _val) v_value = _val;
					else v_value = value;
				}
			}
		}
		
		[Browsable(true)]
		[PropertyOrder(33)]
		public double v_min {
			get { return this._minval; }
			set {
				if (value >= _maxval && !rangeUpdating) {
					v_value = _minval;
					_val = value;
					rangeUpdating = true;
					v_max = value;
					rangeUpdating = false;
				}

				_minval = value;
				string strVal = value.ToString().Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, ".");
				((XmlElement)my_node).SetAttribute("minvalue", strVal);
				set_qt_obj_property(_guid, "minValue", strVal);
				if (!rangeUpdating) {
					if (value < _val) v_value = _val;
					else v_value = value;
				}
			}
		}

		[Browsable(true)]
		[PropertyOrder(34)]
		[IgnoreSetUndo]
		public double v_value {
			get { return this._val; }
			set {
				if (value > _maxval) value = _maxval;
				if (value < _minval) value = _minval;

				_val = value;
				set_qt_obj_property(_guid, "value", value.ToString().Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, "."));
			}
		}

		[Browsable(false)]
		[PropertyOrder(35)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool ShowGraphicNameInView
		{
			get { return this._showGraphicNameInView; }
			set
			{
				this._showGraphicNameInView = value;
				((XmlElement)my_node).SetAttribute("showName", value ? "1" : "0");
				set_qt_obj_property(_guid, "showName", value.ToString());
				updateGrType(GetType().IsDefined(typeof(IsAWidget)), isLandscape);
			}
		}

		[Browsable(true)]
		[PropertyOrder(37)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool ShowGraphicValueInView
		{
			get { return this._showGraphicValueInView; }
			set
			{
				this._showGraphicValueInView = value;
				((XmlElement)my_node).SetAttribute("showValue", value ? "1" : "0");
				set_qt_obj_property(_guid, "showValue", value.ToString());
				updateGrType(GetType().IsDefined(typeof(IsAWidget)), isLandscape);
			}
		}
		
		[Browsable(true)]
		[PropertyOrder(38)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public UIScrittaAlignment CurrentAnalogValueAlignment
		{
			get => _currentAnalogValueAlignment;
			set
			{
				_currentAnalogValueAlignment=value;
				var strVal = ((int)_currentAnalogValueAlignment).ToString();
				((XmlElement)my_node).SetAttribute("value_alignment", strVal);
				set_qt_obj_property(_guid, "valueAlign", strVal);
			}
		}

		[Browsable(true)]
		[PropertyOrder(34)]
		public double v_coeff {
			get { return this._coeff; }
			set {
				_coeff = value;
				((XmlElement)my_node).SetAttribute("coeff", value.ToString().Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, "."));
			}
		}

		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(37)]
		public bool v_with_sign {
			get { return this._sign; }
			set {
				_sign = value;
				((XmlElement)my_node).SetAttribute("sign", _sign ? "1" : "0");
				set_qt_obj_property(_guid, "sign", value.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(37)]
		public int v_decimal {
			get { return this._decimal; }
			set {
				if (value < 0) value = 0;
				_decimal = value;
				((XmlElement)my_node).SetAttribute("decimal", value.ToString());
				set_qt_obj_property(_guid, "decimalPos", value.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(37)]
		public string measure_unit {
			get { return this._measure_unit; }
			set {
				_measure_unit = value;
				((XmlElement)my_node).SetAttribute("uom", _measure_unit);
				set_qt_obj_property(_guid, "uom", value);
			}
		}

		[Browsable(true)]
		[Editor(typeof(UIAnalogLevCollectionEditor), typeof(UITypeEditor))]
		[PropertyOrder(45)]
		[IgnoreSetUndo]
		[EvokeCollectionEditor]
		public List<UIAnalogLevel> levels
		{
			get { return this._levels; }
			set
			{
				_levels = value;
				if (value != null && value.Count > 0) set_qt_obj_property(_guid, "analog_levels", my_node["AnalogLevels"].OuterXml);
			}
		}

		[Browsable(true)]
		[PropertyOrder(50)]
		public int circle_thickness {
			get { return this._circle_thickness; }
			set {
				if (value > 100) value = 100;
				if (value < 1) value = 1;

				_circle_thickness = value;
				((XmlElement)my_node).SetAttribute("circle-thickness", value.ToString());
				set_qt_obj_property(_guid, "circleThickness", value.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(51)]
		public int circle_startAngle {
			get { return this._circle_start_angle; }
			set {
				if (value > 360) value -= 360;
				if (value < 0) value += 360;


				_circle_start_angle = value;
				if (circle_endAngle - circle_startAngle == 360 && _circle_linecap) {
					circle_linecap = false;
				}
				((XmlElement)my_node).SetAttribute("circle-startangle", value.ToString());
				set_qt_obj_property(_guid, "circleStartAngle", value.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(52)]
		public int circle_endAngle {
			get { return this._circle_end_angle; }
			set {
				if (value < 0) value += 360;
				if (value - _circle_start_angle <= 0 || value - _circle_start_angle > 360) {
					MessageBox.Show(commonDefs.main_form, _name + " : " + Resources.UIAnalogVal.circle_range_error);
					return;
				}
				_circle_end_angle = value;
				if (circle_endAngle - circle_startAngle == 360 && _circle_linecap) {
					circle_linecap = false;
				}
				((XmlElement)my_node).SetAttribute("circle-endangle", value.ToString());
				set_qt_obj_property(_guid, "circleEndAngle", value.ToString());
			}
		}

		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		[DefaultValue(typeof(MyColor), "255,255,255")]
		[Browsable(true)]
		[PropertyOrder(53)]
		public MyColor circle_trackColor {
			get { return this._circle_track_color; }
			set {
				_circle_track_color = value;
				((XmlElement)my_node).SetAttribute("circle-trackcolor", value.ToString());
				set_qt_obj_property(_guid, "circleTrackColor", value.GetHexString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(54)]
		public int circle_trackThickness {
			get { return this._circle_track_thickness; }
			set {
				if (value > 100) value = 100;
				if (value < 0) value = 0;

				_circle_track_thickness = value;
				((XmlElement)my_node).SetAttribute("circle-trackthickness", value.ToString());
				set_qt_obj_property(_guid, "circleTrackThickness", value.ToString());
			}
		}

		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(55)]
		public bool circle_origin {
			get { return this._circle_origin; }
			set {
				_circle_origin = value;
				((XmlElement)my_node).SetAttribute("circle-origin0", value ? "1" : "0");
				set_qt_obj_property(_guid, "circleOrigin", value.ToString());
			}
		}

		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(56)]
		public bool circle_linecap {
			get { return this._circle_linecap; }
			set {
				if (value != _circle_linecap) {
					if (value && circle_endAngle - circle_startAngle == 360) {
						value = false;
					}
				}
				_circle_linecap = value;
				((XmlElement)my_node).SetAttribute("circle-linecap", value ? "1" : "0");
				set_qt_obj_property(_guid, "circleLineCap", value.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(45)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool ShowSliderButton
		{
			get { return this._showSliderButton; }
			set
			{
				this._showSliderButton = value;
				((XmlElement)my_node).SetAttribute("showBtn", value ? "1" : "0");
				set_qt_obj_property(_guid, "showBtn", value.ToString());
				updateGrType(GetType().IsDefined(typeof(IsAWidget)), isLandscape);
			}
		}

		[Browsable(true)]
		[PropertyOrder(45)]
		public int SliderButtonSize
		{
			get => _sliderButtonSize;
			set
			{
				if (value > _minimumSliderButtonSize && value < _maximumSliderButtonSize)
				{
					_sliderButtonSize = value;
					((XmlElement)my_node).SetAttribute("sizeBtn", value.ToString());
					set_qt_obj_property(_guid, "sizeBtn", value.ToString());
				}
				else
					throw new Exception(new ResourceManager(typeof(Resources.UIAnalogVal)).GetString("SliderSizeButtonError", Thread.CurrentThread.CurrentUICulture));
			}
		}

		[Browsable(true)]
		[DefaultValue(typeof(MyColor), "152,152,152")]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		[JsonIgnore]
		[PropertyOrder(46)]
		public MyColor SliderButtonsColor
		{
			get => _sliderButtonsColor;
			set
			{
				_sliderButtonsColor = value;
				((XmlElement)my_node).SetAttribute("btn_colour", value.ToString());
				set_qt_obj_property(_guid, "btnColour", value.GetHexString());
			}
		}
		
		[Browsable(true)]
		[PropertyOrder(46)]
		public int SliderButtonOpacity
		{
			get => _sliderButtonOpacity;
			set
			{
				if (value > 100) value = 100;
				if (value < 0) value = 0;

				_sliderButtonOpacity = value;
				((XmlElement)my_node).SetAttribute("bnt_opacity", value.ToString());
				set_qt_obj_property(_guid, "btnOpacity", (value / 100.0).ToString(CultureInfo.InvariantCulture));
			}
		}
		
		[Browsable(true)]
		[DefaultValue(typeof(MyColor), "209,209,209")]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		[JsonIgnore]
		[PropertyOrder(46)]
		public MyColor SliderGripColor
		{
			get => _sliderGripColor;
			set
			{
				_sliderGripColor = value;
				((XmlElement)my_node).SetAttribute("grip_colour", value.ToString());
				set_qt_obj_property(_guid, "gripColour", value.GetHexString());
			}
		}
		
		[Browsable(true)]
		[DefaultValue(typeof(MyColor), "255,255,255")]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		[JsonIgnore]
		[PropertyOrder(46)]
		public MyColor SliderButtonsBackgroundColor
		{
			get => _sliderButtonsBackgroundColor;
			set
			{
				_sliderButtonsBackgroundColor = value;
				((XmlElement)my_node).SetAttribute("btn_bg_colour", value.ToString());
				set_qt_obj_property(_guid, "btnBgColour", value.GetHexString());
			}
		}
		
		[Browsable(true)]
		[PropertyOrder(48)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SliderCursorShape SliderCursorShape
		{
			get => _sliderCursorShape;
			set
			{
				_sliderCursorShape = value;
				var strValue = ((int)_sliderCursorShape).ToString();
				((XmlElement)my_node).SetAttribute("grip_type", strValue);
				set_qt_obj_property(_guid, "gripType", strValue);
			}
		}
		
		[Browsable(true)]
		[PropertyOrder(49)]
		public int TrackHeight
		{
			get => _trackHeight;
			set
			{
				if (value <= obj_size.Height)
				{
					_trackHeight = value;
					var strValue = _trackHeight.ToString();
					((XmlElement)my_node).SetAttribute("track_height", strValue);
					set_qt_obj_property(_guid, "trackHeight", strValue);
				}
			}
		}
		
		[Browsable(true)]
		[PropertyOrder(50)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool ShowRuler
		{
			get => _showRuler;
			set
			{
				_showRuler = value;
				((XmlElement)my_node).SetAttribute("s_rul", value ? "1" : "0");
				set_qt_obj_property(_guid, "showRules", value.ToString());
				if (_showRuler)
				{
					RulerColor = _rulerColor;
					RulerMarkMajorFrequency = _rulerMarkMajorFrequency;
					RulerMarkMinorFrequency = _rulerMarkMinorFrequency;
				}
				updatePropertyEditorWhenSelected();
			}
		}
		
		[Browsable(false)]
		[PropertyOrder(51)]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		public MyColor RulerColor
		{
			get => _rulerColor;
			set
			{
				_rulerColor = value;
				((XmlElement)my_node).SetAttribute("r_color", value.ToString());
				set_qt_obj_property(_guid, "rulesColour", value.GetHexString());
			}
		}
		
		[Browsable(false)]
		[PropertyOrder(52)]
		public uint RulerMarkMajorFrequency
		{
			get => _rulerMarkMajorFrequency;
			set
			{
				_rulerMarkMajorFrequency = value;
				((XmlElement)my_node).SetAttribute("major", value.ToString());
				set_qt_obj_property(_guid, "majorNumber", value.ToString());
			}
		}
		
		[Browsable(false)]
		[PropertyOrder(53)]
		public uint RulerMarkMinorFrequency
		{
			get => _rulerMarkMinorFrequency;
			set
			{
				_rulerMarkMinorFrequency = value;
				((XmlElement)my_node).SetAttribute("minor", value.ToString());
				set_qt_obj_property(_guid, "minorNumber", value.ToString());
			}
		}

		[TypeConverter(typeof(MyEnumExpandableConverter))]
		[Browsable(true)]
		[PropertyOrder(60)]
		public UIAnalogSource source {
			get { return _source; }
			set {
				_source = value;
				if (((XmlElement)my_node).Attributes["use_modbus"] != null)
					((XmlElement)my_node).RemoveAttribute("use_modbus");
				((XmlElement)my_node).SetAttribute("src_type", ((int)value).ToString());
				updatePropertyEditorWhenSelected();
			}
		}

		[Browsable(true)]
		[PropertyOrder(61)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		[BusType(UIAnalogSource.KNX)]
		public UIAnalogValEIBType value_type {
			get { return _value_type; }
			set {
				_value_type = value;
				string strVal = ((int)value).ToString();
				((XmlElement)my_node).SetAttribute("value_type", strVal);
			}
		}

		[Browsable(true)]
		[PropertyOrder(62)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[BusType(UIAnalogSource.KNX)]
		public KnxReadGroup value_group {
			get { return _value_group; }
			set {
				_value_group = value;
				if (value != null) {
					((XmlElement)my_node).SetAttribute("ETS_value_group", _value_group.ToString());
					if (!_label_already_set) SetLabelFromETS();
				}
				else ((XmlElement)my_node).SetAttribute("ETS_value_group", "");
			}
		}

		[Browsable(true)]
		[PropertyOrder(63)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[BusType(UIAnalogSource.KNX)]
		public KnxWriteGroup value_send_group {
			get { return _value_send_group; }
			set {
				_value_send_group = value;
				if (value != null) ((XmlElement)my_node).SetAttribute("ETS_value_send_group", _value_send_group.ToString());
				else ((XmlElement)my_node).SetAttribute("ETS_value_send_group", "");
			}
		}

		[Browsable(true)]
		[PropertyOrder(61)]
		[TypeConverter(typeof(UIGatewayModbusConverter))]
		[BusType(UIAnalogSource.MODBUS)]
		public SysGatewayModbus gateway {
			get { return _gateway; }
			set {
				_gateway = value;
				this.value_DP = null;
				this.value_send_DP = null;
				((XmlElement)my_node).SetAttribute("modbusGW_index", _gateway.index.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(62)]
		[TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
		[BusType(UIAnalogSource.MODBUS)]
		public SysGatewayModbusDataPoint value_DP {
			get { return _value_DP; }
			set {
				_value_DP = value;
				if (_value_DP == null) _value_index = -1;
				else _value_index = _value_DP.index;
				((XmlElement)my_node).SetAttribute("value_index", _value_index.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(63)]
		[TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
		[BusType(UIAnalogSource.MODBUS)]
		public SysGatewayModbusDataPoint value_send_DP {
			get { return _value_send_DP; }
			set {
				_value_send_DP = value;
				if (_value_send_DP == null) _value_send_index = -1;
				else _value_send_index = _value_send_DP.index;
				((XmlElement)my_node).SetAttribute("value_send_index", _value_send_index.ToString());
			}
		}

		[Browsable(false)]
		[PropertyOrder(61)]
		[Editor(typeof(GenericStatusDesc.GenericStatusEditor), typeof(UITypeEditor))]
		[BusType(UIAnalogSource.SYS_OBJ)]
		public GenericStatusDesc status_from_sys {
			get { return SysGenericObj.getStatusFromSystem(_status_from_sys_id, _status_from_sys_type_id); }
			set {
				if (value != null) {
					switch (value.type) {
						case GenericStatusDesc.GenericStatusDescType.GATEWAY_MODBUS_DP_BIT:
							MessageBox.Show(commonDefs.main_form, Resources.UIAnalogVal.feedback_not_valid, Resources.UIAnalogVal.feedback_not_valid_title, MessageBoxButtons.OK);
							break;
						default:
							_status_from_sys_id = value.id;
							_status_from_sys_type_id = value.status_type_id;
							((XmlElement)my_node).SetAttribute("status_from_sys_id", _status_from_sys_id);
							((XmlElement)my_node).SetAttribute("status_from_sys_type_id", _status_from_sys_type_id.ToString());
							break;
					}
				} else {
					_status_from_sys_id = "";
					_status_from_sys_type_id = -1;
					((XmlElement)my_node).SetAttribute("status_from_sys_id", _status_from_sys_id);
					((XmlElement)my_node).SetAttribute("status_from_sys_type_id", _status_from_sys_type_id.ToString());
				}
			}
		}

		[Browsable(true)]
		[PropertyOrder(62)]
		[Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(GenericCommandDescConverter))]
		[BusType(UIAnalogSource.SYS_OBJ)]
		public GenericCommandDesc command {
			get { return GenericCommandDesc.getCommandFromSystem(_command_id, _command_code); }
			set {
				if (value != null) {
					_command_id = value.id;
					_command_code = value.command_code;
					((XmlElement)my_node).SetAttribute("command_id", _command_id);
					((XmlElement)my_node).SetAttribute("command_code", _command_code.ToString());
				} else {
					_command_id = "";
					_command_code = -1;
					((XmlElement)my_node).SetAttribute("command_id", _command_id);
					((XmlElement)my_node).SetAttribute("command_code", _command_code.ToString());
				}
			}
		}

		[Browsable(false)]
		public string cmd_params {
			get { return _cmd_params; }
			set {
				_cmd_params = value;
				if (_cmd_params != null)
					((XmlElement)my_node).SetAttribute("cmd_params", _cmd_params);
			}
		}

		[Browsable(true)]
		[PropertyOrder(61)]
		[TypeConverter(typeof(UIZWaveCtrlConverter))]
		[BusType(UIAnalogSource.ZWave)]
		public SysZWaveController zwaveCtrl {
			get { return _zwaveCtrl; }
			set {
				_zwaveCtrl = value;
				_zwave_node = null;
				_zwave_instance = null;
				((XmlElement)my_node).SetAttribute("ZWaveGW_index", _zwaveCtrl.index.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(62)]
		[TypeConverter(typeof(UIZWaveNodeConverter))]
		[BusType(UIAnalogSource.ZWave)]
		public SysZWaveController.SysZWaveNode zwave_node {
			get { return _zwave_node; }
			set
			{
				if (value != _zwave_node) zwave_instance = null;
				_zwave_node = value;
				if (_zwave_node != null)
					((XmlElement)my_node).SetAttribute("zwave_node_id", _zwave_node._NodeId.ToString());
				else
					((XmlElement)my_node).SetAttribute("zwave_node_id", "-1");
			}
		}

		[Browsable(true)]
		[PropertyOrder(63)]
		[TypeConverter(typeof(UIZWaveCommandInstanceConverter))]
		[BusType(UIAnalogSource.ZWave)]
		public SysZWaveController.SysZWaveCommandInstance zwave_instance {
			get { return _zwave_instance; }
			set {
				_zwave_instance = value;
				if (_zwave_instance != null)
				{
					((XmlElement)my_node).SetAttribute("zwave_cmd_id", _zwave_instance.CommandInstanceId.ToString());
					((XmlElement)my_node).SetAttribute("zwave_cmd_endpoint", _zwave_instance._EndPointId.ToString());
				}
				else
				{
					((XmlElement)my_node).SetAttribute("zwave_cmd_id", "-1");
					((XmlElement)my_node).SetAttribute("zwave_cmd_endpoint", "-1");
				}
			}
		}

		[Browsable(true)]
		[PropertyOrder(64)]
		[TypeConverter(typeof(MyBoolConverter))]
		[BusType(UIAnalogSource.ZWave)]
		public bool send_to_zwave {
			get { return _send_to_zwave; }
			set {
				_send_to_zwave = value;
				if (value) command = null;
				((XmlElement)my_node).SetAttribute("send_to_zwave", value ? "1" : "0");
				updatePropertyEditorWhenSelected();
			}
		}

		[Browsable(true)]
		[PropertyOrder(65)]
		[TypeConverter(typeof(UIZWaveNodeConverter))]
		[BusType(UIAnalogSource.ZWave)]
		public SysZWaveController.SysZWaveNode zwave_node_send
		{
			get { return _zwave_node_send; }
			set
			{
				if (value != _zwave_node_send) zwave_instance_send = null;
				_zwave_node_send = value;
				if (_zwave_node_send != null)
					((XmlElement)my_node).SetAttribute("zwave_node_send_id", _zwave_node_send._NodeId.ToString());
				else
					((XmlElement)my_node).SetAttribute("zwave_node_send_id", "-1");
			}
		}

		[Browsable(true)]
		[PropertyOrder(66)]
		[TypeConverter(typeof(UIZWaveCommandInstanceConverter))]
		[BusType(UIAnalogSource.ZWave)]
		public SysZWaveController.SysZWaveCommandInstance zwave_instance_send
		{
			get { return _zwave_instance_send; }
			set
			{
				_zwave_instance_send = value;
				if (_zwave_instance_send != null)
				{
					((XmlElement)my_node).SetAttribute("zwave_cmd_send_id", _zwave_instance_send.CommandInstanceId.ToString());
					((XmlElement)my_node).SetAttribute("zwave_cmd_send_endpoint", _zwave_instance_send._EndPointId.ToString());
				}
				else
				{
					((XmlElement)my_node).SetAttribute("zwave_cmd_send_id", "-1");
					((XmlElement)my_node).SetAttribute("zwave_cmd_send_endpoint", "-1");
				}
			}
		}

		// Proprietà per i sistemi GWSmartHome
		[Browsable(true)]
		[PropertyOrder(61)]
		[TypeConverter(typeof(UIGWSmartHomeHubConverter))]
		[BusType(UIAnalogSource.ZenbetoSH)]
		public SysGWSmartHomeHub GWSmartHomeHub
		{
			get { return _GWSmartHomeHub; }
			set
			{
				_GWSmartHomeHub = value;
				_GWSmartHomeHub_index = value != null ? value.index : -1;
				_GWSmartHomeHub_analog = null;
				_GWSmartHome_analog_index = -1;
				if(value != null)
					((XmlElement)my_node).SetAttribute("GWSmartHome_index", _GWSmartHomeHub_index.ToString());
				else
					((XmlElement)my_node).RemoveAttribute("GWSmartHome_index");
			}
		}

		[Browsable(true)]
		[PropertyOrder(62)]
		[TypeConverter(typeof(UIGWSmartHomeObjectConvert))]
		[BusType(UIAnalogSource.ZenbetoSH)]
		public SysGWSmartHomeAnalog GWSmartHome_Analog
		{
			get { return _GWSmartHomeHub_analog; }
			set
			{
				_GWSmartHomeHub_analog = value;
				if (_GWSmartHomeHub_analog == null)
				{
					((XmlElement)my_node).SetAttribute("GWSmartHome_analog_index", "-1");
					_GWSmartHome_analog_index = -1;
				}
				else
				{
					_GWSmartHome_analog_index = _GWSmartHomeHub_analog.index;
					((XmlElement)my_node).SetAttribute("GWSmartHome_analog_index", _GWSmartHome_analog_index.ToString());
				}
			}
		}

		// Proprietà per i sistemi Zigbee
		[Browsable(true)]
		[PropertyOrder(61)]
		[TypeConverter(typeof(UIZigbeeGatewayConverter))]
		[BusType(UIAnalogSource.Zigbee)]
		public SysZigbeeGateway ZigbeeGateway
		{
			get { return _zigbeeGateway; }
			set
			{
				_zigbeeGateway = value;
				_zigbeeGateway_index = value != null ? value.index : -1;
				_zigbee_analog = null;
				_zigbee_analog_index = -1;
				if (value != null)
					((XmlElement)my_node).SetAttribute("Zigbee_index", _zigbeeGateway_index.ToString());
				else
					((XmlElement)my_node).RemoveAttribute("Zigbee_index");
			}
		}

		[Browsable(true)]
		[PropertyOrder(62)]
		[TypeConverter(typeof(UIZigbeeObjectConvert))]
		[BusType(UIAnalogSource.Zigbee)]
		public ZigbeeAnalog Zigbee_Analog
		{
			get { return _zigbee_analog; }
			set
			{
				_zigbee_analog = value;
				if (_zigbee_analog == null)
				{
					((XmlElement)my_node).SetAttribute("Zigbee_analog_index", "-1");
					_zigbee_analog_index = -1;
				}
				else
				{
					_zigbee_analog_index = _zigbee_analog.index;
					((XmlElement)my_node).SetAttribute("Zigbee_analog_index", _zigbee_analog_index.ToString());
				}
			}
		}

		// Proprietà per il multisite - visualizzazione su cantiere
		[Browsable(true)]
		[PropertyOrder(61)]
		[TypeConverter(typeof(ElrivexMultiSiteConverter))]
		[BusType(UIAnalogSource.SUBPROJECT)]
		public ElrivexMultiSite site
		{
			get { return _site; }
			set
			{
				_site = value;
				if (value != null)
				{
					_site_index = value.index;
					((XmlElement)my_node).SetAttribute("site", value.index.ToString());
				}
				else
					((XmlElement)my_node).RemoveAttribute("site");
			}
		}

		// Proprietà per il multisite - invio dallo scenario
		[Browsable(true)]
		[PropertyOrder(62)]
		[TypeConverter(typeof(ElrivexMultiSiteObjectConverter)), Editor(typeof(ElrivexMultiSiteObjectSelection), typeof(UITypeEditor)), BusType(UIAnalogSource.SUBPROJECT)]
		public UIAnalogValMultiSite site_val
		{
			get { return _site_val; }
			set
			{
				_site_val = value;
				if (site_val != null) 
				{
					_site_val_guid = site_val.guid;
					use_pop_up = site_val.use_pop_up;
				}
				((XmlElement)my_node).SetAttribute("site_val", _site_val?.guid);
			}
		}

		// Proprietà per i sistemi Bacnet
		[Browsable(true)]
		[PropertyOrder(165)]
		[TypeConverter(typeof(UIGatewayBACnetConverter))]
		[BusType(UIAnalogSource.Bacnet)]
		public SysGatewayBACNet bacnetGW {
			get { return _bacnetGW; }
			set {
				_bacnetGW = value;
				_bacnet_value = null;
				_bacnet_value_index = -1;
				((XmlElement)my_node).SetAttribute("bacnetGW_index", _bacnetGW.index.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(166)]
		[TypeConverter(typeof(BACnetValueEditor))]
		[BusType(UIAnalogSource.Bacnet)]
		public SysGatewayBACNetElementValue bacnet_value {
			get { return _bacnet_value; }
			set {
				_bacnet_value = value;
				if (_bacnet_value == null)
				{
					((XmlElement)my_node).SetAttribute("bacnet_value_index", "-1");
					_bacnet_value_index = -1;
				}
				else
				{
					_bacnet_value_index = _bacnet_value.index;
					((XmlElement)my_node).SetAttribute("bacnet_value_index", _bacnet_value_index.ToString());
				}
			}
		}

		/// <summary>
		/// After the base resize, the background grows to the object size if the object exceeds it
		/// in either dimension.
		/// </summary>
		public override Size obj_size {
			get { return base.obj_size; }
			set {
				base.obj_size = value;
				if (value.Width > _bg_size.Width || value.Height > _bg_size.Height)
					bg_size = _obj_size;
			}
		}
		
		/// <summary>
		/// The background is first set to the object size, which the bg_size setter always accepts,
		/// and then shown or hidden.
		/// </summary>
		public override bool bg_visible
		{
			get { return base.bg_visible; }
			set {
				bg_size = obj_size;
				base.bg_visible = value;
			}
		}

		/// <summary>
		/// Refuses any background smaller than the object in either dimension, for example 100x40
		/// under a 150x30 object.
		/// </summary>
		public override Size bg_size {
			get { return base.bg_size; }
			set {
				if (value.Width < _obj_size.Width || value.Height < _obj_size.Height)
					return;
				base.bg_size = value;
			}
		}

		[Browsable(true)]
		public override int font_size {
			get { return _font_size; }
			set {
				if (value > 1000) value = 1000;
				if (value < 1) value = 1;

				_font_size = value;
				((XmlElement)my_node).SetAttribute("font-size", value.ToString());
				set_qt_obj_property(_guid, "fontSize", value.ToString());
			}
		}

		/// <summary>
		/// The order matters: updateGrType sets the graphic-dependent visibility, and setProperties
		/// runs last, so its source-dependent choices win, for example use_pop_up for SUBPROJECT.
		/// </summary>
		public override void updatePropertyEditorWhenSelected() {
			base.updatePropertyEditorWhenSelected();
			SetPropertyOrder("text_alignment", 36);
			var isWidget = GetType().IsDefined(typeof(IsAWidget));
			SetVisibility("gr_type", !isWidget);
			updateGrType(isWidget, isLandscape);
			SetVisibility("max_width", false);
			SetVisibility("obj_scale_policy", false);
			SetVisibility("Scala", false);
			SetVisibility("Mirror", false);
			SetVisibility("v_coeff", true);
			setProperties();
		}

		private void setProperties() {
			// Each property tagged with BusType becomes browsable only when its list contains the
			// current source. The private field of BrowsableAttribute whose name is
			// commonDefs.BrowsableField is set by reflection.
			foreach (PropertyDescriptor descriptor in GetProperties()) {
				Attribute att = descriptor.Attributes[typeof(BusTypeAttribute)];
				if (att != null) {
					BrowsableAttribute a = (BrowsableAttribute)descriptor.Attributes[typeof(BrowsableAttribute)];
					UIAnalogSource[] types = ((BusTypeAttribute)att).AnalogBusType;
					a.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(a, types.Contains(source));
				}
			}

			// The send-side properties of each source follow the pop-up flag.
			switch (_source) {
				case UIAnalogSource.MODBUS:
					SetVisibility("step_slider",_use_pop_up);
					SetVisibility("value_send_DP",_use_pop_up);
					break;
				case UIAnalogSource.KNX:
					SetVisibility("step_slider",_use_pop_up);
					SetVisibility("value_send_group",_use_pop_up);
					break;
				case UIAnalogSource.SYS_OBJ:
					SetVisibility("step_slider",_use_pop_up);
					SetVisibility("command",_use_pop_up);
					break;
				case UIAnalogSource.ZWave:
					SetVisibility("step_slider",_use_pop_up);
					SetVisibility("send_to_zwave", _use_pop_up);
					// send_to_zwave counts only with the pop-up on. The command is shown when the
					// pop-up is on and Z-Wave sending is off, and the Z-Wave send node and
					// instance only when that sending is on.
					bool send_to_zw = false;
					if (_use_pop_up) send_to_zw = _send_to_zwave;
					SetVisibility("command", _use_pop_up && !send_to_zw);
					SetVisibility("zwave_instance_send", send_to_zw);
					SetVisibility("zwave_node_send", send_to_zw);
					break;
				case UIAnalogSource.Bacnet:
					SetVisibility("step_slider",_use_pop_up);
					break;
				case UIAnalogSource.SUBPROJECT:
					// For a multisite source the pop-up option follows the chosen object's
					// setting, and stays visible while no object is chosen.
					if (_site_val != null)
					{
						SetVisibility("use_pop_up", _site_val.use_pop_up);
					}
					else
					{
						SetVisibility("use_pop_up", true);
					}
					break;
				case UIAnalogSource.ZenbetoSH:
					break;
			}
			if (GetType().IsDefined(typeof(IsAWidget))) SetVisibility("solid_btn", true);
		}

		/// <summary>
		/// Runs only when the flag changes. The background size is reset to the object size
		/// directly, skipping the bg_size check, and is pushed together with the internal scale as
		/// a fraction, for example 100 becomes "1".
		/// </summary>
		private void setBgVisibleInternal(bool value) {
			if (value != _bg_visible) {
				_bg_size = _obj_size;
				((XmlElement)my_node).SetAttribute("bg_width", _bg_size.Width.ToString());
				((XmlElement)my_node).SetAttribute("bg_height", _bg_size.Height.ToString());
				set_qt_obj_property(_guid, "bgWidth", _bg_size.Width.ToString());
				set_qt_obj_property(_guid, "bgHeight", _bg_size.Height.ToString());
				
				_bg_visible = value;
				((XmlElement)my_node).SetAttribute("bg_visible", value ? "1" : "0");
				set_qt_obj_property(_guid, "bgVisible", value.ToString());
				set_qt_obj_property(_guid, "internalScale", (((double)_internal_obj_scale) / 100.0).ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Same effect as the use_pop_up setter without the setProperties refresh; gr_type calls
		/// updateGrType afterwards.
		/// </summary>
		private void setUsePopUpInternal(bool value)
		{
			_use_pop_up = value;
			if(!value) value_send_group = null;
			((XmlElement)my_node).SetAttribute("use_pop_up", value.ToString());
			set_qt_obj_property(_guid, "usePopup", value ? "1" : "0");
		}
		
		/// <summary>
		/// Same as the ShowSliderButton setter without the visibility refresh, which the caller
		/// does afterwards.
		/// </summary>
		private void setShowSliderButtonInternal(bool value)
		{
			_showSliderButton = value;
			((XmlElement)my_node).SetAttribute("showBtn", value ? "1" : "0");
			set_qt_obj_property(_guid, "showBtn", value.ToString());
		}
		/// <summary>
		/// Sets the property grid for the current graphic type. The plain value hides size, levels
		/// and every circle and slider property. Straight and circle differ only in the circle
		/// settings. The slider hides use_pop_up and shows its button and ruler details according
		/// to their flags.
		/// </summary>
		private void updateGrType(bool isWidget, bool isLandscape) {
			if (_grtype == UIAnalogValGraphicType.value) {
				// The image picker is offered only outside landscape.
				SetVisibility("Graphic", !isLandscape);
			
				SetVisibility("v_decimal", true);
				SetVisibility("v_with_sign", true);
				SetVisibility("measure_unit", true);
				SetVisibility("levels", false);

				SetVisibility("obj_size", false);
				SetVisibility("circle_thickness", false);
				SetVisibility("circle_startAngle", false);
				SetVisibility("circle_endAngle", false);
				SetVisibility("circle_trackColor", false);
				SetVisibility("circle_trackThickness", false);
				SetVisibility("circle_origin", false);
				SetVisibility("circle_linecap", false);
				SetVisibility("use_pop_up", true);

				SetVisibility("ShowGraphicNameInView", false);
				SetVisibility("ShowGraphicValueInView", false);
				SetVisibility("CurrentAnalogValueAlignment", isLandscape);

				// Font size and colour are editable for a plain value only in landscape and
				// outside widgets.
				SetVisibility("font_size", !isWidget && isLandscape);
				SetVisibility("text_color", !isWidget && isLandscape);
				if (isLandscape)
				{
					SetPropertyVisibility("FontEnabled", _grtype == UIAnalogValGraphicType.value || text_position != UISceneTextPosition.hidden);
					SetPropertyVisibility("FontSelected", (_grtype == UIAnalogValGraphicType.value || text_position != UISceneTextPosition.hidden) && FontEnabled);
				}

				SetVisibility("SliderButtonSize", false);
				SetVisibility("ShowSliderButton", false);
				SetVisibility("SliderButtonsColor", false);
				SetVisibility("SliderButtonOpacity", false);
				SetVisibility("SliderGripColor", false);
				SetVisibility("SliderButtonsBackgroundColor", false);
				SetVisibility("SliderCursorShape", false);
				SetVisibility("TrackHeight", false);
				SetVisibility("ShowRuler", false);
				SetVisibility("RulerColor", false);
				SetVisibility("RulerMarkMajorFrequency", false);
				SetVisibility("RulerMarkMinorFrequency", false);
			} else if (_grtype == UIAnalogValGraphicType.straight) {
				SetVisibility("v_decimal", ShowGraphicValueInView);
				SetVisibility("v_with_sign", ShowGraphicValueInView);
				SetVisibility("measure_unit", true);
				SetVisibility("levels", true);

				SetVisibility("obj_size", isLandscape);
				SetVisibility("circle_thickness", false);
				SetVisibility("circle_startAngle", false);
				SetVisibility("circle_endAngle", false);
				SetVisibility("circle_trackColor", false);
				SetVisibility("circle_trackThickness", false);
				SetVisibility("circle_origin", false);
				SetVisibility("circle_linecap", false);

				SetVisibility("Graphic", false);
				SetVisibility("use_pop_up", true);

				// The alignment is offered in landscape when the name is drawn, or when a visible
				// text position is multiline.
				SetVisibility("ShowGraphicNameInView", isLandscape);
				SetVisibility("text_alignment", (ShowGraphicNameInView || (text_position != UISceneTextPosition.hidden && multiline)) && isLandscape);
				SetVisibility("max_width", ((text_position != UISceneTextPosition.hidden && multiline)) && isLandscape);
				
				SetVisibility("ShowGraphicValueInView", isLandscape);
				SetVisibility("CurrentAnalogValueAlignment", ShowGraphicValueInView && isLandscape);
				
				if (isLandscape)
				{
					// In landscape the font properties appear only when some text is drawn: the
					// name, the value or a visible text position.
					SetVisibility("font_size", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden));
					SetVisibility("text_color", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden));
					SetVisibility("FontEnabled", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden));
					SetVisibility("FontSelected", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden) && FontEnabled);
				}
				else
				{
					// guard to prevent going to error state for some invalid combinatio of visible/enabled widget properties
					SetVisibility("font_size", true);
					SetVisibility("text_color", true);
					SetVisibility("FontEnabled", true);
					SetVisibility("FontSelected", FontEnabled);
				}

				SetVisibility("SliderButtonSize", false);
				SetVisibility("ShowSliderButton", false);
				SetVisibility("SliderButtonsColor", false);
				SetVisibility("SliderButtonOpacity", false);
				SetVisibility("SliderGripColor", false);
				SetVisibility("SliderButtonsBackgroundColor", false);
				SetVisibility("SliderCursorShape", false);
				SetVisibility("TrackHeight", false);
				SetVisibility("ShowRuler", false);
				SetVisibility("RulerColor", false);
				SetVisibility("RulerMarkMajorFrequency", false);
				SetVisibility("RulerMarkMinorFrequency", false);
			} else if (_grtype == UIAnalogValGraphicType.circle) {
				SetVisibility("Graphic", false);

				SetVisibility("v_decimal", ShowGraphicValueInView);
				SetVisibility("v_with_sign", ShowGraphicValueInView);
				SetVisibility("measure_unit", true);
				SetVisibility("levels", true);

				SetVisibility("obj_size", isLandscape);
				SetVisibility("circle_thickness", true);
				SetVisibility("circle_startAngle", true);
				SetVisibility("circle_endAngle", true);
				SetVisibility("circle_trackColor", true);
				SetVisibility("circle_trackThickness", true);
				SetVisibility("circle_origin", true);
				SetVisibility("circle_linecap", true);

				SetVisibility("Graphic", false);
				SetVisibility("use_pop_up", true);

				SetVisibility("ShowGraphicNameInView", isLandscape);
				SetVisibility("text_alignment", (ShowGraphicNameInView || (text_position != UISceneTextPosition.hidden && multiline)) && isLandscape);
				SetVisibility("max_width", ((text_position != UISceneTextPosition.hidden && multiline)) && isLandscape);
				
				SetVisibility("ShowGraphicValueInView", isLandscape);
				SetVisibility("CurrentAnalogValueAlignment", ShowGraphicValueInView && isLandscape);
				
				if (isLandscape)
				{
					SetVisibility("font_size", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden));
					SetVisibility("text_color", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden));
					SetVisibility("FontEnabled", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden));
					SetVisibility("FontSelected", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden) && FontEnabled);
				}
				else
				{
					// guard to prevent going to error state for some invalid combinatio of visible/enabled widget properties
					SetVisibility("font_size", true);
					SetVisibility("text_color", true);
					SetVisibility("FontEnabled", true);
					SetVisibility("FontSelected", FontEnabled);
				}

				SetVisibility("SliderButtonSize", false);
				SetVisibility("ShowSliderButton", false);
				SetVisibility("SliderButtonsColor", false);
				SetVisibility("SliderButtonOpacity", false);
				SetVisibility("SliderGripColor", false);
				SetVisibility("SliderButtonsBackgroundColor", false);
				SetVisibility("SliderCursorShape", false);
				SetVisibility("TrackHeight", false);
				SetVisibility("ShowRuler", false);
				SetVisibility("RulerColor", false);
				SetVisibility("RulerMarkMajorFrequency", false);
				SetVisibility("RulerMarkMinorFrequency", false);
			}
			else // slider
			{
				SetVisibility("Graphic", false);
				
				SetVisibility("v_decimal", ShowGraphicValueInView);
				SetVisibility("v_with_sign", ShowGraphicValueInView);
				SetVisibility("measure_unit", ShowGraphicValueInView);
				SetVisibility("levels", true);

				SetVisibility("obj_size", isLandscape);
				SetVisibility("circle_thickness", false);
				SetVisibility("circle_startAngle", false);
				SetVisibility("circle_endAngle", false);
				SetVisibility("circle_trackColor", false);
				SetVisibility("circle_trackThickness", false);
				SetVisibility("circle_origin", false);
				SetVisibility("circle_linecap", false);

				SetVisibility("Graphic", false);
				SetVisibility("use_pop_up", false);

				SetVisibility("ShowGraphicNameInView", isLandscape);
				SetVisibility("text_alignment", (ShowGraphicNameInView || (text_position != UISceneTextPosition.hidden && multiline)) && isLandscape);
				SetVisibility("max_width", ((text_position != UISceneTextPosition.hidden && multiline)) && isLandscape);
				
				SetVisibility("ShowGraphicValueInView", isLandscape);
				SetVisibility("CurrentAnalogValueAlignment", ShowGraphicValueInView && isLandscape);

				if (isLandscape)
				{
					SetVisibility("font_size", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden));
					SetVisibility("text_color", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden));
					SetVisibility("FontEnabled", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden));
					SetVisibility("FontSelected", (ShowGraphicNameInView || ShowGraphicValueInView || text_position != UISceneTextPosition.hidden) && FontEnabled);
				}
				else
				{
					// guard to prevent going to error state for some invalid combinatio of visible/enabled widget properties
					SetVisibility("font_size", true);
					SetVisibility("text_color", true);
					SetVisibility("FontEnabled", true);
					SetVisibility("FontSelected", FontEnabled);
				}

				SetVisibility("SliderGripColor", true);
				SetVisibility("SliderCursorShape", true);
				SetVisibility("TrackHeight", true);
				SetVisibility("ShowSliderButton", true);
				// The button details follow ShowSliderButton and the ruler details follow
				// ShowRuler, which is why both setters trigger a refresh.
				SetVisibility("SliderButtonSize", ShowSliderButton);
				SetVisibility("SliderButtonsColor", ShowSliderButton);
				SetVisibility("SliderButtonOpacity", ShowSliderButton);
				SetVisibility("SliderButtonsBackgroundColor", ShowSliderButton);
				SetVisibility("ShowRuler", true);
				SetVisibility("RulerColor", ShowRuler);
				SetVisibility("RulerMarkMajorFrequency", ShowRuler);
				SetVisibility("RulerMarkMinorFrequency", ShowRuler);
			}
		}

		/// <summary>
		/// Reports a 1011 or 1013 command whose parameters read "from|val", keyed by code and
		/// parameters. For example "12|5" under 1011 gives "1011|12|5" mapped to (12, 5). The map
		/// is empty when there are fewer than two parts or when the first part parses to -1;
		/// int.TryParse gives 0 for non-numeric text.
		/// </summary>
		public override Dictionary<string, Tuple<int, int>> ContainsOldCommand() {
			Dictionary<string, Tuple<int, int>> map = new Dictionary<string, Tuple<int, int>>();
			if (_command_code == 1011 || _command_code == 1013) // old SysObjCommand.UI_ACK_DPADD or SysObjCommand.UI_ACK_DPSUB
			{
				if (!string.IsNullOrEmpty(_cmd_params)) {
					string[] splitted = _cmd_params.Split(new string[] { "|" }, StringSplitOptions.None);
					if (splitted.Length >= 2) {
						int from_DP = -1;
						int val = -1;
						int.TryParse(splitted[0], out from_DP);
						int.TryParse(splitted[1], out val);
						if (from_DP != -1) {
							Tuple<int, int> t = Tuple.Create(from_DP, val);
							map.Add(_command_code.ToString() + "|" + _cmd_params, t);
							return map;
						}
					}
				}
			}
			return map;
		}

		/// <summary>
		/// Looks up the same "code|params" key built by ContainsOldCommand. On a match, 1011
		/// becomes 1016 and 1013 becomes 1017, the parameters become "Item1|Item2", and the command
		/// is reassigned through its setter so the new id and code reach the XML.
		/// </summary>
		public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters) {
			if (_command_code == 1011) {
				string key = _command_code.ToString() + "|" + _cmd_params;
				if (new_parameters.ContainsKey(key)) {
					var tuple = new_parameters[key];
					// UI_DP_ADD: _cmd_params contiene l'id della sorgente del valore
					_command_code = 1016;
					// Assigned through the setter so the new parameters are written to the node.
					cmd_params = tuple.Item1 + "|" + tuple.Item2;
					command = GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);
				}
			}
			else if (_command_code == 1013) {
				string key = _command_code.ToString() + "|" + _cmd_params;
				if (new_parameters.ContainsKey(key)) {
					var tuple = new_parameters[key];
					// UI_DP_SUB: _cmd_params contiene l'id della sorgente del valore
					_command_code = 1017;
					cmd_params = tuple.Item1 + "|" + tuple.Item2;
					command = GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);
				}
			}
		}

		/// <summary>
		/// Returns the main multisite object found through searchObjByType, the same lookup init
		/// uses to resolve the site.
		/// </summary>
		public SysElrivexMultiSite GetMultiSite()
		{
			return ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);
		}
	}
}
