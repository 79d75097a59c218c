using System;

/// <summary>
/// Naming a specific type allows it to be registered in DI and used by the broker async service
/// </summary>
public class GroupNameAttribute : Attribute
{
    /// <summary>
    /// Return n string representing the name of the group
    /// </summary>
    public string GroupName { get; }

    /// <summary>
    /// Sets the group name
    /// </summary>
    /// <param name="groupName"></param>
    public GroupNameAttribute(string groupName)
    {
        // Stored as given, with no check for null or empty names.
        GroupName = groupName;
    }
}
