/*
 * Enumerates four output kinds: dimmer, switch, and two CCO variants, maintained and pulse.
 */
namespace BelridorClasses
{
    public enum BelridorOutputType
    {
        Dimmer,
        Switch,
        CCO_Maintained,
        CCO_Pulse
    }
}
