/*
 * Holds one device's discovery data plus pending versions of its URL, age and endpoints; as a
 * struct it is copied on assignment, so changing a copy leaves the original unchanged.
 */
using commComponents;
using System.Net;

namespace sysComponents.SonosMgr
{
    public struct DeviceInfo
    {
        public System.DateTime NotifyTime;
        public string UDN;
        public System.Uri BaseURL;
        public int MaxAge;
        public IPEndPoint LocalEP;
        public IPEndPoint SourceEP;
        public System.Uri PendingBaseURL;
        public int PendingMaxAge;
        public IPEndPoint PendingLocalEP;
        public IPEndPoint PendingSourceEP;
        public string HouseholdID;
    }
}
