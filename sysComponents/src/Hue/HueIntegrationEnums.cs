/*
 * Declares a struct of device discovery data with pending copies of its address fields, two light
 * option enums and a parameterless callback delegate.
 */
using commComponents;
using System.Net;

namespace sysComponents.Hue
{
    public struct DeviceInfo
    {
        public System.DateTime NotifyTime;
        public string UDN;
        public System.Uri BaseURL;
        public int MaxAge;
        public IPEndPoint LocalEP;
        public IPEndPoint SourceEP;
        /// <summary>
        /// The Pending fields mirror BaseURL, MaxAge, LocalEP and SourceEP one for one.
        /// </summary>
        public System.Uri PendingBaseURL;
        public int PendingMaxAge;
        public IPEndPoint PendingLocalEP;
        public IPEndPoint PendingSourceEP;
        public string HouseholdID;
    }

    public enum HueLightEffect
    {
        none = 0,
        colorloop = 1
    }

    public enum HueLightAlert
    {
        none = 0,
        select = 1,
        lselect = 2
    }

    public delegate void d_refresh();
}
