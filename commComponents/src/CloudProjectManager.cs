using System;

namespace commComponents
{
    /// <summary>Builds the address a mobile app opens to connect a user to a plant through the cloud.</summary>
    public class CloudProjectManager
    {
        public string GetConnectionUrl(string serverSerial, string userName, string password)
        {
            return CfgUploader.cloud_url_base + "connect?serial=" + Uri.EscapeDataString(serverSerial ?? string.Empty)
                + "&user=" + Uri.EscapeDataString(userName ?? string.Empty)
                + "&password=" + Uri.EscapeDataString(password ?? string.Empty);
        }
    }
}
