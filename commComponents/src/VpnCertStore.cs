using System.IO;

namespace commComponents
{
    /// <summary>
    /// Each hub's client certificate, kept where the VPN client of Elrivex.RemoteAPI keeps it, so
    /// that a connection can reuse the one downloaded before.
    /// </summary>
    public static class VpnCertStore
    {
        public static bool TryLoad(string serial, out byte[] certificate)
        {
            string path = Elrivex.RemoteAPI.Core.VpnCertStore.GetPath(serial);
            certificate = File.Exists(path) ? File.ReadAllBytes(path) : null;
            return certificate != null && certificate.Length > 0;
        }

        public static void Save(string serial, byte[] certificate) => Elrivex.RemoteAPI.Core.VpnCertStore.Save(serial, certificate);

        public static void Delete(string serial) => File.Delete(Elrivex.RemoteAPI.Core.VpnCertStore.GetPath(serial));
    }
}
