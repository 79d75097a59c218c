/*
 * Drives an updater page that downloads the installer named by the bound Updater, shows its
 * progress, and then lets the user run it. Bind must be called before any button is used, since
 * the handlers read _Updater. The download button creates a fresh WebClient and progress tracker.
 * WebClient events then update the labels and bar, and the completion event disposes the client
 * and records success in _DownloadCompleted. RefreshButtons derives the button and warning states
 * from IsDownloading and that flag, so each state change ends by calling it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using LordaLix.Properties;
using LordaLix.Updater;

namespace LordaLix.Updater
{
    internal partial class DownloadPage : UserControl
    {
        private Updater _Updater;
        /// <summary>
        /// Null until the first download starts, and set back to null by its completion event;
        /// IsDownloading and CancelIfBusy read it.
        /// </summary>
        private WebClient _DownloadClient;
        private DownloadProgressTracker _DownloadProgressTracker;
        /// <summary>
        /// True only after a download finishes without cancellation or error; it enables the
        /// install button and shows the warning.
        /// </summary>
        private bool _DownloadCompleted;

        public DownloadPage()
        {
            InitializeComponent();
        }

        internal event EventHandler BackRequested;

        internal bool IsDownloading
        {
            get { return _DownloadClient != null && _DownloadClient.IsBusy; }
        }

        internal void Bind(Updater updater)
        {
            _Updater = updater;
            // latestVersion is read with ?., so a missing version leaves that placeholder empty
            // instead of throwing.
            DownloadingFooterSXTopLabel.Text = string.Format(MyResources.UpdatingFromTo,
                _Updater.Current, _Updater.DownloadedVersionInfo.latestVersion?.ToString());
            ResetProgress();
            RefreshButtons();
        }

        internal void CancelIfBusy()
        {
            if (IsDownloading)
            {
                // CancelAsync does not stop the transfer at once; the client later raises
                // DownloadFileCompleted with Cancelled set, and that handler resets the progress
                // and buttons.
                _DownloadClient.CancelAsync();
            }
        }

        private void RefreshButtons()
        {
            var isDownloading = IsDownloading;
            DownloadingDownloadButton.Enabled = !isDownloading;
            DownloadingCancelButton.Enabled = isDownloading;
            DownloadingInstallButton.Enabled = _DownloadCompleted;
            DownloadingWarningPictureBox.Visible = _DownloadCompleted;
            DownloadingWarningLabel.Visible = _DownloadCompleted;
        }

        private void ResetProgress()
        {
            DownloadingProgressBar.Value = 0;
            DownloadingDownloadSpeed.Text = "( 0 Kb/s )";
            DownloadingProgressLabel.Text = "Progress: 0 of MB";
            DownloadingProgressPercentage.Text = "0%";
        }

        private void DownloadingDownloadButton_Click(object sender, EventArgs e)
        {
            _DownloadCompleted = false;
            // A new tracker for each attempt, so speed figures do not carry over from an earlier
            // one; its size starts at 0 and is filled in by a progress event.
            _DownloadProgressTracker = new DownloadProgressTracker(0, TimeSpan.FromMilliseconds(1000));
            _DownloadClient = new WebClient();
            _DownloadClient.DownloadProgressChanged += DownloadClient_DownloadProgressChanged;
            _DownloadClient.DownloadFileCompleted += DownloadClient_DownloadFileCompleted;
            // Downloads straight to the updater's installer path; results come back through the
            // two handlers subscribed above.
            _DownloadClient.DownloadFileAsync(new Uri(_Updater.DownloadedVersionInfo.installerUrl), _Updater.InstallerFilePath);

            // Runs after DownloadFileAsync, so IsBusy is already true and the cancel button
            // becomes enabled.
            RefreshButtons();
        }

        private void DownloadClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (IsDisposed)
            {
                // Late events can arrive while navigating between pages.
                return;
            }

            // The rounded MB value is cast to int, so 2,500,000 bytes gives 2.5 and then 2; a
            // total under 1 MB gives 0, and this check runs again on the next event.
            if (_DownloadProgressTracker.GetSize() == 0)
            {
                _DownloadProgressTracker.SetSize((int)Math.Round(e.TotalBytesToReceive / 1000000.0, 2)); // Converti bytes en MB
            }
            _DownloadProgressTracker.SetProgress(e.BytesReceived, e.TotalBytesToReceive);

            DownloadingProgressBar.Value = e.ProgressPercentage;
            // Bytes are divided by 1,000,000 and rounded to two places, so 1,234,567 of 5,000,000
            // shows as 1.23 of 5 MB.
            DownloadingProgressLabel.Text =
                $"Progress: {Math.Round(e.BytesReceived / 1000000.0, 2)} of {Math.Round(e.TotalBytesToReceive / 1000000.0, 2)} MB";
            DownloadingProgressPercentage.Text = $"{e.ProgressPercentage}%";
            DownloadingDownloadSpeed.Text = _DownloadProgressTracker.GetBytesPerSecondString();
        }

        private void DownloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Uses the sender rather than the field, so the client that finished is the one that
            // is unhooked and disposed.
            var downloadClient = (WebClient)sender;
            downloadClient.DownloadProgressChanged -= DownloadClient_DownloadProgressChanged;
            downloadClient.DownloadFileCompleted -= DownloadClient_DownloadFileCompleted;
            downloadClient.Dispose();
            // Clears the field only if it still points at this client, so a newer client stored
            // there is kept.
            if (ReferenceEquals(downloadClient, _DownloadClient))
            {
                _DownloadClient = null;
            }

            if (IsDisposed)
            {
                // The user may navigate away while a download is still in flight.
                return;
            }

            // A cancelled or failed download leaves the flag false, the install button disabled
            // and the progress display reset.
            _DownloadCompleted = !e.Cancelled && e.Error == null;

            if (_DownloadCompleted)
            {
                DownloadingProgressBar.Value = 100;
            }
            else
            {
                _ = e.Error;
                ResetProgress();
            }

            RefreshButtons();
        }

        private void DownloadingCancelButton_Click(object sender, EventArgs e)
        {
            CancelIfBusy();
        }

        private void DownloadingInstallButton_Click(object sender, EventArgs e)
        {
            // Nothing happens when the updater reports no installer; otherwise the installer
            // starts and the application exits.
            if (_Updater.TryGetInstaller(out var installer))
            {
                installer.Start();
                Application.Exit();
            }
        }

        private void DownloadingBackButton_Click(object sender, EventArgs e)
        {
            BackRequested?.Invoke(this, EventArgs.Empty);
        }

        private void DownloadingFooterSXBottomLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the release notes for the latest version; the returned Process, when not
                // null, is disposed at once, and any exception is swallowed by the empty catch.
                Process
                    .Start(_Updater.GetCurrentVersionReleaseNotesUrl(_Updater.DownloadedVersionInfo.latestVersion.ToString()))?
                    .Dispose();
            }
            catch (Exception)
            {
                // If is not possible to open the browser it will be ignore.
            }
        }

    }
}
