namespace sysComponents
{
    /// <summary>The group and the priority the smart-home hub's commands are published with.</summary>
    public enum UIComponentData
    {
        GWSmartHome_command_priority,
        GWSmartHome_custom_class
    }
}
