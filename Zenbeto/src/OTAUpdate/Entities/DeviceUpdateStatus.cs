/*
 * Lists twelve per-device update states, where Queued is the default value 0.
 */
namespace Zenbeto.OTAUpdate.Entities
{
    public enum DeviceUpdateStatus
    {
        Queued,
        StartSent,
        Deleted,
        Expired,
        Invalid,
        Success,
        Fail,
        Retry,
        Aborting,
        Ongoing,
        Downloading,
        Checking
    }
}
