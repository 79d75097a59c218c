namespace MelleLin
{
    /// <summary>
    /// Base addresses. DEVICE_URL followed by a gateway id forms the token request path that
    /// GetPlantToken builds. Not constants, so a test can point them at a server on this machine.
    /// </summary>
    public static class LoginDefs
    {
        public static string IDENTITY_URL = @"https://api.identity.example/api/v1/identity/";
        public static string DEVICE_URL = @"https://api.hub.example/authorization/v1/";
        public static string HUB_URL = @"https://api.hub.example/api/v1/hub";
    }
}
