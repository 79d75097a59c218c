using sysComponents;

namespace UIComponents
{
    public class UIGatewayBelridorConverter : UIGatewayConverter<SysBelridorComp> { }
    public class VisuStateEditor : UIElementConverter<UIGenericFeedbackState> { public VisuStateEditor() : base("", "states") { } }
}
