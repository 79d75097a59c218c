/*
 * Base addresses of the identity, device-authorization and hub services, kept as compile-time
 * constants.
 */
namespace MelleLin
{
    public static class LoginDefs
    {
        public const string IDENTITY_URL = @"https://api.identity.example/api/v1/identity/";
        public const string DEVICE_URL = @"https://api.hub.example/authorization/v1/";
        public const string HUB_URL = @"https://api.hub.example/api/v1/hub";
    }
}
