namespace LogicCalculator
{
    /// <summary>
    /// Which input wins when set and reset are active together.
    /// </summary>
    public enum RelayBehavior { set_dom, reset_dom }
}
