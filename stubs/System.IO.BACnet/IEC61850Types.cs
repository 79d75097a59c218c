/*
 * Declares BACnet access-control enumerations and the direct/reverse action enumeration.
 */
namespace System.IO.BACnet
{
    public enum BACnetAccessAuthenticationFactorDisable
    {
        NONE, DISABLED, DISABLED_LOST,
        DISABLED_STOLEN, DISABLED_DAMAGED,
        DISABLED_DESTROYED
    };

    public enum BACnetAccessCredentialDisable
    {
        NONE, DISABLE, DISABLE_MANUAL, DISABLE_LOCKOUT
    };

    public enum BACnetAccessPassbackMode
    {
        PASSBACK_OFF, HARD_PASSBACK, SOFT_PASSBACK
    }

    public enum BACnetAccessUserType
    {
        ASSET, GROUP, PERSON
    }

    public enum BACnetAccessZoneOccupancyState
    {
        NORMAL,
        BELOW_LOWER_LIMIT,
        AT_LOWER_LIMIT,
        AT_UPPER_LIMIT,
        ABOVE_UPPER_LIMIT,
        DISABLED,
        NOT_SUPPORTED
    };

    public enum BACnetAction
    {
        DIRECT = 0,
        REVERSE = 1
    };
}
