using System;

namespace GW_Common.Attributes;

/// <summary>
/// Marks a driver type to be wired up automatically
/// </summary>
public class GWDriverAutoWireAttribute : Attribute
{
}

/// <summary>
/// Marks a driver type to be wired up automatically as a singleton
/// </summary>
public class GWDriverAutoWireSingletonAttribute : Attribute
{
}

/// <summary>
/// Marks a reference
/// </summary>
public class RefAttribute : Attribute
{
}
