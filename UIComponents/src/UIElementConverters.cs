using sysComponents;

namespace UIComponents
{
    /// <summary>
    /// Each editor below passes two fixed strings to its base. Editors of one gateway share the
    /// first string, such as "gatewayDorvador" for these four, and differ in the second.
    /// </summary>
    public class DorvadorHVACEditor : UIElementConverter<SysDorvadorDevice.SysDorvadorHVAC> { public DorvadorHVACEditor() : base("gatewayDorvador", "hvacs") { } }
    public class DorvadorMacroColorsEditor : UIElementConverter<SysDorvadorDevice.SysDorvadorMacroColors> { public DorvadorMacroColorsEditor() : base("gatewayDorvador", "macros_colors") { } }
    public class DorvadorMacroOthersEditor : UIElementConverter<SysDorvadorDevice.SysDorvadorMacroOthers> { public DorvadorMacroOthersEditor() : base("gatewayDorvador", "macros_others") { } }
    public class DorvadorSceneEditor : UIElementConverter<SysDorvadorDevice.SysDorvadorScene> { public DorvadorSceneEditor() : base("gatewayDorvador", "scenes") { } }
    public class DuoTecnoAutomationEditor : UIElementConverter<SysGatewayDuoTecno.SysGatewayDuoTecnoAutomation> { public DuoTecnoAutomationEditor() : base("gatewayDuoTecno", "automations") { } }
    public class DuoTecnoHeatingEditor : UIElementConverter<SysGatewayDuoTecno.SysGatewayDuoTecnoHeating> { public DuoTecnoHeatingEditor() : base("gatewayDuoTecno", "heating") { } }
    public class DuoTecnoLightEditor : UIElementConverter<SysGatewayDuoTecno.SysGatewayDuoTecnoLight> { public DuoTecnoLightEditor() : base("gatewayDuoTecno", "lights") { } }
    /// <summary>
    /// The MyHome editors reuse the same second strings as the DuoTecno ones ("automations",
    /// "heating", "lights"), so only the first string tells these pairs apart.
    /// </summary>
    public class MyHomeAutomationEditor : UIElementConverter<SysGatewayMyHome.SysGatewayMyHomeAutomation> { public MyHomeAutomationEditor() : base("gatewayMyHome", "automations") { } }
    public class MyHomeHeatingEditor : UIElementConverter<SysGatewayMyHome.SysGatewayMyHomeHeating> { public MyHomeHeatingEditor() : base("gatewayMyHome", "heating") { } }
    public class MyHomeLightEditor : UIElementConverter<SysGatewayMyHome.SysGatewayMyHomeLight> { public MyHomeLightEditor() : base("gatewayMyHome", "lights") { } }
    public class PhilioLightEditor : UIElementConverter<SysGatewayPhilio.SysGatewayPhilioLight> { public PhilioLightEditor() : base("gatewayPhilio", "lights") { } }
    public class UICdzDeviceConverter : UIElementConverter<SysCDZDevice> { public UICdzDeviceConverter() : base("cdzController", "devices") { } }
    public class UIGatewayTiemmeDeviceConverter : UIElementConverter<SysGatewayTiemmeDevice> { public UIGatewayTiemmeDeviceConverter() : base("tiemme_gw", "data") { } }
    public class UIZWaveNodeConverter : UIElementConverter<SysZWaveController.SysZWaveNode> { public UIZWaveNodeConverter() : base("zwaveCtrl", "nodes") { } }
    public class ElrivexMultiSiteConverter : UIElementConverter<ElrivexMultiSite> { public ElrivexMultiSiteConverter() : base("GetMultiSite", "sites") { } }
    /// <summary>
    /// Gateway converters declare no members and pass no arguments, so all of their behaviour comes
    /// from UIGatewayConverter&lt;T&gt;.
    /// </summary>
    public class IntercomDeviceConverter : UIGatewayConverter<SysIntercomDevice> { }
    public class UIGatewayEthernetConverter : UIGatewayConverter<SysEthernetGateway> { }
    public class UICdzDeviceControllerConverter : UIGatewayConverter<SysCDZController> { }
    public class UIChronoSwitchConverter : UIGatewayConverter<SysChronoSwitch> { }
    public class UIChronoTermoConverter : UIGatewayConverter<SysChronoTermo> { }
    public class UIDorvadorDeviceConverter : UIGatewayConverter<SysDorvadorDevice> { }
    public class UIGatewayDuoTecnoConverter : UIGatewayConverter<SysGatewayDuoTecno> { }
    public class UIGatewayHueConverter : UIGatewayConverter<SysGatewayHue> { }
    public class UIGatewayMqttClientConverter : UIGatewayConverter<SysGatewayMQTTClient> { }
    public class UIGatewayMyHomeConverter : UIGatewayConverter<SysGatewayMyHome> { }
    public class UIGatewayPhilioConverter : UIGatewayConverter<SysGatewayPhilio> { }
    public class UIZWaveCtrlConverter : UIGatewayConverter<SysZWaveController> { }
    /// <summary>
    /// Editor names do not match the element types here: the automation editor takes shutters,
    /// heating takes thermostats and light takes lamps, all under "bacnetGW".
    /// </summary>
    public class BACnetAutomationEditor : UIElementConverter<SysGatewayBACNetElementShutter> { public BACnetAutomationEditor() : base("bacnetGW", "shutter_values") { } }
    public class BACnetHeatingEditor : UIElementConverter<SysGatewayBACNetElementThermostat> { public BACnetHeatingEditor() : base("bacnetGW", "thermostat_values") { } }
    public class BACnetLightEditor : UIElementConverter<SysGatewayBACNetElementLamp> { public BACnetLightEditor() : base("bacnetGW", "lamp_values") { } }
    public class BACnetValueEditor : UIElementConverter<SysGatewayBACNetElementValue> { public BACnetValueEditor() : base("bacnetGW", "values") { } }
    public class UIAlarmSensorsConverter : UIElementConverter<SysSecSensor> { public UIAlarmSensorsConverter() : base("central", "sensors") { } }
    public class UIAlarmCentralConverter : UIGatewayConverter<SysSecDevice> { }
    public class UIGatewayBACnetConverter : UIGatewayConverter<SysGatewayBACNet> { }
    public class UIGatewayVeluxConverter : UIGatewayConverter<SysGatewayVelux> { }
    public class UIPowerManagerControllerConverter : UIGatewayConverter<SysEnergyManager> { }
    public class UIDatabaseVariableConverter : UIElementConverter<SysDBVariable> { public UIDatabaseVariableConverter() : base("database", "variables") { } }
    /// <summary>
    /// This is the only editor in this file that uses the three-argument base constructor, adding
    /// "label" after "parent" and "y_axis".
    /// </summary>
    public class UIChartAxisEditor : UIElementConverter<UIChartAxis> { public UIChartAxisEditor() : base("parent", "y_axis", "label") { } }
    public class UIDatabaseConverter : UIGatewayConverter<SysDatabase> { }
    public class UIIrrigationControllerConverter : UIGatewayConverter<SysIrrigation> { }
    public class UIAccessControlCheckerConverter : UIElementConverter<SysAccessControlChecker> { public UIAccessControlCheckerConverter() : base("access_control_gateway", "checkers") { } }
    public class UIAccessControlGatewayConverter : UIGatewayConverter<SysAccessControl> { }
    /// <summary>
    /// Despite its Editor name, this derives from UIGatewayConverter, not UIElementConverter, and
    /// passes no strings.
    /// </summary>
    public class UIRGBEditor : UIGatewayConverter<SysRGBLamp> { }
    public class UIGatewayBelridorConverter : UIGatewayConverter<SysBelridorComp> { }
    /// <summary>
    /// Unlike every other editor in this file, the first argument here is an empty string.
    /// </summary>
    public class VisuStateEditor : UIElementConverter<UIGenericFeedbackState> { public VisuStateEditor() : base("", "states") { } }
}
