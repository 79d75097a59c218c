/*
 * Holds shared callback signatures for update checks, news XML and installer downloads, a result
 * struct holding an error flag and a path, and a window message number.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;

namespace commComponents
{
    public delegate void DelegateCheckForUpdateFinished(DownloadedVersionInfo versionInfo);

    public delegate void DownloadNewsEndDelegate(string xml);

    public delegate void DelegateDownloadInstallerFinished(DownloadInstallerInfo info);

    public struct DownloadInstallerInfo
    {
        public bool error;

        public string path;
    }

    /// <summary>
    /// Window messages the configurator broadcasts.
    /// </summary>
    public enum WM
    {
        /// <summary>
        /// 0x001D is the Win32 WM_FONTCHANGE message.
        /// </summary>
        FontChange = 0x001D
    }
}
