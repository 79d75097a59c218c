using sysComponents;

namespace UIComponents
{
    public class BACnetAutomationEditor : UIElementConverter<SysGatewayBACNetElementShutter> { public BACnetAutomationEditor() : base("bacnetGW", "shutter_values") { } }
    public class BACnetHeatingEditor : UIElementConverter<SysGatewayBACNetElementThermostat> { public BACnetHeatingEditor() : base("bacnetGW", "thermostat_values") { } }
    public class BACnetLightEditor : UIElementConverter<SysGatewayBACNetElementLamp> { public BACnetLightEditor() : base("bacnetGW", "lamp_values") { } }
    public class BACnetValueEditor : UIElementConverter<SysGatewayBACNetElementValue> { public BACnetValueEditor() : base("bacnetGW", "values") { } }
    public class UIAccessControlCheckerConverter : UIElementConverter<SysAccessControlChecker> { public UIAccessControlCheckerConverter() : base("access_control_gateway", "checkers") { } }
    public class UIAlarmSensorsConverter : UIElementConverter<SysSecSensor> { public UIAlarmSensorsConverter() : base("central", "sensors") { } }
    public class UIDatabaseVariableConverter : UIElementConverter<SysDBVariable> { public UIDatabaseVariableConverter() : base("database", "variables") { } }
    public class UIChartAxisEditor : UIElementConverter<UIChartAxis> { public UIChartAxisEditor() : base("parent", "y_axis", "label") { } }
    public class UIAccessControlGatewayConverter : UIGatewayConverter<SysAccessControl> { }
    public class UIAlarmCentralConverter : UIGatewayConverter<SysSecDevice> { }
    public class UIDatabaseConverter : UIGatewayConverter<SysDatabase> { }
    public class UIGatewayBACnetConverter : UIGatewayConverter<SysGatewayBACNet> { }
    public class UIGatewayBelridorConverter : UIGatewayConverter<SysBelridorComp> { }
    public class UIGatewayVeluxConverter : UIGatewayConverter<SysGatewayVelux> { }
    public class UIIrrigationControllerConverter : UIGatewayConverter<SysIrrigation> { }
    public class UIPowerManagerControllerConverter : UIGatewayConverter<SysEnergyManager> { }
    public class UIRGBEditor : UIGatewayConverter<SysRGBLamp> { }
    public class VisuStateEditor : UIElementConverter<UIGenericFeedbackState> { public VisuStateEditor() : base("", "states") { } }
}
