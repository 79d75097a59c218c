using sysComponents;

namespace UIComponents
{
    public class UIAccessControlCheckerConverter : UIElementConverter<SysAccessControlChecker> { public UIAccessControlCheckerConverter() : base("access_control_gateway", "checkers") { } }
    public class UIDatabaseVariableConverter : UIElementConverter<SysDBVariable> { public UIDatabaseVariableConverter() : base("database", "variables") { } }
    public class UIChartAxisEditor : UIElementConverter<UIChartAxis> { public UIChartAxisEditor() : base("parent", "y_axis", "label") { } }
    public class UIAccessControlGatewayConverter : UIGatewayConverter<SysAccessControl> { }
    public class UIDatabaseConverter : UIGatewayConverter<SysDatabase> { }
    public class UIGatewayBelridorConverter : UIGatewayConverter<SysBelridorComp> { }
    public class UIIrrigationControllerConverter : UIGatewayConverter<SysIrrigation> { }
    public class UIRGBEditor : UIGatewayConverter<SysRGBLamp> { }
    public class VisuStateEditor : UIElementConverter<UIGenericFeedbackState> { public VisuStateEditor() : base("", "states") { } }
}
