/*
 * Sorts device update statuses into final and error sets; every error status is also final.
 */
using Zenbeto.OTAUpdate.Entities;

namespace Zenbeto.OTAUpdate.Utils
{
    public static class OTAExtensions
    {
        /// <summary>
        /// Success, Fail, Expired, Deleted and Invalid are final; all other values return false.
        /// </summary>
        public static bool IsFinalStatus(this DeviceUpdateStatus status)
        {
            return status == DeviceUpdateStatus.Success ||
                   status == DeviceUpdateStatus.Fail ||
                   status == DeviceUpdateStatus.Expired ||
                   status == DeviceUpdateStatus.Deleted ||
                   status == DeviceUpdateStatus.Invalid;
        }
        
        /// <summary>
        /// Success and Deleted are final without being errors.
        /// </summary>
        public static bool IsErrorStatus(this DeviceUpdateStatus status)
        {
            return status == DeviceUpdateStatus.Expired ||
                   status == DeviceUpdateStatus.Fail ||
                   status == DeviceUpdateStatus.Invalid;
        }
    }
}
