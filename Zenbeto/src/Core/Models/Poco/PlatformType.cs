/*
 * Names the delivery platforms as string constants, such as "apns" or "fcmV1", so that code
 * compares against one spelling.
 */
namespace Zenbeto.Core.Models.Poco
{
    public class PlatformType
    {
        public const string WindowsStore = "wns";
        public const string Apple = "apns";
        public const string MicrosoftPush = "mpns";
        public const string Google = "fcm";
        public const string GoogleV1 = "fcmV1";
        public const string GoogleGcm = "gcm";
        public const string Mail = "mail";
        public const string Dashboard = "dashboard";
    }
}
