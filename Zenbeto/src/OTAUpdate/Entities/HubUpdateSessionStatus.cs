/*
 * Eight hub update session states, where Created is the default zero.
 */
namespace Zenbeto.OTAUpdate.Entities
{
    public enum HubUpdateSessionStatus
    {
        Created,
        Starting,
        Progressing,
        Updated,
        Error,
        Aborting,
        Deleted,
        Retry
    }
}
