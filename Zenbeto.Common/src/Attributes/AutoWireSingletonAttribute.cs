namespace Zenbeto.Common.Attributes;

/// <summary>
/// Like <see cref="AutoWireAttribute"/>, but the class is registered as a singleton.
/// </summary>
public class AutoWireSingletonAttribute : Attribute
{
}
