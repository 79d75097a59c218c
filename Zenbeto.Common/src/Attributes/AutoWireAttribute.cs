namespace Zenbeto.Common.Attributes;


/// <summary>
/// Marca la classe come implementazione di un'interfaccia da iniettare in un servizio.
/// </summary>
public class AutoWireAttribute : Attribute
{
    /// <summary>
    /// Takes no arguments and holds no state, so it only marks a class.
    /// </summary>
    public AutoWireAttribute() { }
}
