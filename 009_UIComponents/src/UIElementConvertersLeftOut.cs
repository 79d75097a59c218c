using sysComponents;

namespace UIComponents
{
    public class UIAccessControlCheckerConverter : UIElementConverter<SysAccessControlChecker> { public UIAccessControlCheckerConverter() : base("access_control_gateway", "checkers") { } }
    public class UIAccessControlGatewayConverter : UIGatewayConverter<SysAccessControl> { }
    public class UIGatewayBelridorConverter : UIGatewayConverter<SysBelridorComp> { }
    public class UIRGBEditor : UIGatewayConverter<SysRGBLamp> { }
    public class VisuStateEditor : UIElementConverter<UIGenericFeedbackState> { public VisuStateEditor() : base("", "states") { } }
}
