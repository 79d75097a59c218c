using System.Globalization;
using System.Threading;

namespace LordaLix
{
    /// <summary>
    /// The download window of the local distribution to tablets: the download window that shows
    /// one client at a time, told about each client by its address.
    /// </summary>
    public class DownloadForm : IntDownloadForm
    {
        /// <summary>The interface culture the texts were built in.</summary>
        public CultureInfo BuiltWithCulture { get; } = Thread.CurrentThread.CurrentUICulture;

        private string _clientIp;

        public void AddOrUpdateClient(string clientIp)
        {
            _clientIp = clientIp;
            SetIp(clientIp);
        }

        public void UpdateClientProgress(string clientIp, double percentage)
        {
            if (clientIp != _clientIp)
                AddOrUpdateClient(clientIp);
            SetCurrentPercentage(percentage);
        }

        public void MarkClientCompleted(string clientIp)
        {
            UpdateClientProgress(clientIp, 100);
        }

        public void MarkClientError(string clientIp, string errorMessage)
        {
            if (clientIp != _clientIp)
                AddOrUpdateClient(clientIp);
            SetError();
        }
    }
}
