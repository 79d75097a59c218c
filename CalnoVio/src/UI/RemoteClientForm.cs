/*
 * Provides a Windows Forms window where a user picks a remote hub by serial, opens a VPN tunnel to
 * it, and follows progress in a timestamped log, with a tray icon and menu that mirror the
 * connection state. In standard mode a cloud login supplies the server list and a token for the
 * API client. Super-user mode skips login, builds the list from local favorites and recent
 * serials, and accepts any typed serial. SetState maps each connection state to button, label and
 * tray enablement, and the connect, disconnect and error paths call it at each step.
 * DoConnectAsync runs probe, version check, lease, certificate, tunnel and IP wait in that order,
 * and DoDisconnectAsync bumps a shared attempt counter so a connect still in flight stops at its
 * next checkpoint. While a configurator is attached, minimizing or closing can hide the window to
 * the tray instead of exiting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalnoVio.Auth;
using CalnoVio.Core;
using CalnoVio.Localization;
using Elrivex.RemoteAPI.API;
using Elrivex.RemoteAPI.API.Models;
using Elrivex.RemoteAPI.Core;

namespace CalnoVio.UI
{
    public class RemoteClientForm : Form
    {
        /// <summary>
        /// States consumed by SetState. Restricted follows a probe that reports the service as
        /// restricted, and Error follows any other failed connect. Exit, logout, close and
        /// configurator-closed handling treat Connected and Connecting as an active tunnel that
        /// needs confirmation.
        /// </summary>
        private enum VpnUiState
        {
            Disconnected,
            Connecting,
            Connected,
            Disconnecting,
            Error,
            Restricted
        }

        /// <summary>
        /// Minutes requested on each lease renewal: at connect time, on the mid-wait retry and on
        /// every heartbeat tick. A lease is released through the same call with 0 minutes.
        /// </summary>
        private const int LEASE_MINUTES = 22;
        /// <summary>
        /// Heartbeat period in milliseconds: 5 × 60 × 1000 = 300000, so one requested 22-minute
        /// lease spans more than four ticks.
        /// </summary>
        private const int LEASE_HEARTBEAT_INTERVAL = 5 * 60 * 1000; // 5 minutes

        /// <summary>
        /// Null in super-user mode. Each use checks for null or runs only on a path that has
        /// already checked.
        /// </summary>
        private readonly CalnoVio.Auth.CloudAuthManager? _authManager;
        /// <summary>
        /// Support client in super-user mode, cloud client otherwise. Endpoint, version, lease, hub
        /// status, certificate and server-IP calls all go through this field, and CleanupResources
        /// disposes it.
        /// </summary>
        private readonly Elrivex.RemoteAPI.API.IVpnApiClient _apiClient;
        private readonly bool _isSuperUser;
        
        /// <summary>
        /// Written only by SetState. Exit, logout, close and configurator-closed handling read it
        /// to decide whether a tunnel is active.
        /// </summary>
        private VpnUiState _currentState = VpnUiState.Disconnected;
        private System.Windows.Forms.Timer? _heartbeatTimer;
        /// <summary>
        /// True while the combo list is rebuilt, so TextChanged and SelectedIndexChanged skip the
        /// favorite-star lookup for every intermediate item. The rebuild method refreshes the star
        /// once at the end.
        /// </summary>
        private bool _suppressComboEvents = false;
        /// <summary>
        /// True from the start of a direct connect until it fails or is disconnected.
        /// DoDisconnectAsync uses it to skip lease release, because a direct session never took a
        /// lease.
        /// </summary>
        private bool _directConnectActive = false;
        private bool _hideUserInfo = false;
        /// <summary>
        /// Serial of the latest connect attempt, cleared by DoDisconnectAsync. Disconnect prefers
        /// it over the combo so the tunnel's own hub is closed even when the combo now shows
        /// another entry. IsOwnedByNewerAttempt compares against it.
        /// </summary>
        private string _activeSerial = string.Empty;
        /// <summary>
        /// Generation counter: each connect takes the next value and each disconnect increments it.
        /// Example: connect A takes 1, the user disconnects and the counter becomes 2, so A's next
        /// checkpoint sees 1 ≠ 2 and cancels.
        /// </summary>
        private int _connectAttempt = 0;

        /// <summary>
        /// The setter applies the change at once, collapsing the header row and toggling the user
        /// panel.
        /// </summary>
        public bool HideUserInfo 
        { 
            get => _hideUserInfo; 
            set { _hideUserInfo = value; ApplyHideUserInfo(); } 
        }

        /// <summary>
        /// Re-posts itself to the UI thread when called from another thread. Hiding shrinks the
        /// first layout row from 50 to 30 pixels. The final UpdateAuthUi reapplies panel and
        /// logout-link visibility for the current login state.
        /// </summary>
        private void ApplyHideUserInfo()
        {
            if (this.InvokeRequired) { this.BeginInvoke(new Action(ApplyHideUserInfo)); return; }
            pnlUser.Visible = !_hideUserInfo;
            if (tlpRoot.RowStyles.Count > 0)
            {
                tlpRoot.RowStyles[0].Height = _hideUserInfo ? 30F : 50F;
            }
            UpdateAuthUi();
        }
        
        private readonly ToolTip _toolTip = new ToolTip();
        private System.Drawing.Icon? _baseAppIcon;
        private System.Drawing.Icon? _connectedTrayIcon;
        private NotifyIcon? _notifyIcon;
        private ContextMenuStrip? _trayMenu;
        private ToolStripMenuItem? _trayStatusItem;
        private ToolStripMenuItem? _trayConnectMenu;
        private ToolStripMenuItem? _trayDisconnectItem;
        private ToolStripMenuItem? _trayCloseOnTrayItem;
        private ToolStripMenuItem? _trayExitItem;
        /// <summary>
        /// Set only when the app is really quitting. FormClosing then skips the tray and
        /// confirmation logic and goes straight to cleanup, and OnVisibleChanged stops toggling the
        /// tray icon.
        /// </summary>
        private bool _isExplicitExit = false;
        /// <summary>
        /// Native handle behind _connectedTrayIcon. Icon.FromHandle does not take ownership, so the
        /// handle is released with DestroyIcon when it is replaced and in CleanupResources.
        /// </summary>
        private IntPtr _hIconConnected = IntPtr.Zero;
        /// <summary>
        /// Whether a configurator is attached right now. IPC notifications switch it on and off,
        /// and together with AppSettings.CloseOnTray it decides whether minimize and close go to
        /// the tray.
        /// </summary>
        private bool _isConfiguratorAttached = false;
        /// <summary>
        /// Fixed at construction. It lets HandleConfiguratorClosed shut down quietly when the
        /// configurator that launched this instance goes away while idle.
        /// </summary>
        private readonly bool _launchedByConfigurator;
        private ContextMenuStrip? _logMenu;
        private ToolStripMenuItem? _logMenuCopy;
        private ToolStripMenuItem? _logMenuSelectAll;
        private ToolStripMenuItem? _logMenuClear;
        private ContextMenuStrip? _comboMenu;
        private ToolStripMenuItem? _comboMenuRemoveRecent;
        private ToolStripMenuItem? _comboMenuClearRecents;

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// The mode is fixed here. Super-user gets the support client and an editable combo;
        /// otherwise a cloud auth manager feeds the cloud client. initialSerial is applied only
        /// after the form is shown and the list has loaded, and directConnect seeds the hidden
        /// checkbox that chooses lease-free connects.
        /// </summary>
        public RemoteClientForm(string? initialSerial = null, bool directConnect = false, bool hideUserInfo = false, bool isSuperUser = false, bool fromConfigurator = false)
        {
            // Must run first, because every later line touches designer-created controls.
            InitializeComponent();
            // Runs before InitTrayIcon so the tray icon and its badged copy are built from the
            // loaded icon.
            LoadApplicationIcon();
            
            _isSuperUser = isSuperUser;
            _hideUserInfo = hideUserInfo;
            _isConfiguratorAttached = fromConfigurator;
            _launchedByConfigurator = fromConfigurator;

            if (_isSuperUser)
            {
                _authManager = null;
                _apiClient = new SupportApiClient();
                // In SuperUser mode, allow both selection and free typing in ComboBox
                cmbHub.DropDownStyle = ComboBoxStyle.DropDown;
                // Typed serials are capped at 32 characters.
                cmbHub.MaxLength = 32;
                // Hide cloud-based refresh in SuperUser mode and widen the combo into its space
                btnRefreshServers.Visible = false;
                // Stretches the combo up to the favorite button, keeping a 6-pixel gap, so it
                // fills the space of the hidden refresh button.
                pnlComboBorder.Width = btnFavorite.Left - pnlComboBorder.Left - 6;
            }
            else
            {
                _authManager = new CloudAuthManager();
                // The token is read lazily on each request, so a login or logout after
                // construction takes effect without rebuilding the client.
                _apiClient = new CloudVpnApiClient(() => _authManager.CurrentUser?.Token);
                cmbHub.DropDownStyle = ComboBoxStyle.DropDownList;
            }

            // TextChanged also catches free typing in super-user mode, which SelectedIndexChanged
            // alone would miss.
            cmbHub.TextChanged += (s, e) => { if (!_suppressComboEvents) UpdateFavoriteButtonState(); };

            InitTrayIcon();
            InitLogContextMenu();
            InitComboContextMenu();
            // Re-applies all localized text on every language switch. ApplyLocalization marshals
            // to the UI thread itself.
            LanguageManager.LanguageChanged += (s, e) => ApplyLocalization();
            ApplyLocalization();
            // Runs after localization because it ends in UpdateAuthUi, which writes localized user
            // text.
            ApplyHideUserInfo();

            pnlControls.Paint += (s, e) => PaintBorder(pnlControls, e);
            pnlIpDetails.Paint += (s, e) => PaintBorder(pnlIpDetails, e);

            // Repaints on resize because the border is drawn at the panel edges, which move with
            // the size.
            pnlControls.Resize += (s, e) => pnlControls.Invalidate();
            pnlIpDetails.Resize += (s, e) => pnlIpDetails.Invalidate();

            // Active/Disabled color contrast for buttons
            btnConnect.EnabledChanged += (s, e) => ApplyButtonColor(btnConnect, CBtnConnectActive);
            btnDisconnect.EnabledChanged += (s, e) => ApplyButtonColor(btnDisconnect, CBtnDisconnectActive);
            // Sets the initial colors explicitly, since EnabledChanged fires only when the value
            // actually changes.
            ApplyButtonColor(btnConnect, CBtnConnectActive);
            ApplyButtonColor(btnDisconnect, CBtnDisconnectActive);

            // Initial configuration
            lblStatusValue.ForeColor = CSubtitleNeutral;
            chkDirectConnect.Visible = false; // Always hidden
            chkDirectConnect.Checked = directConnect; // Used for initial state
            // Runs after InitTrayIcon, so the tray status, connect and disconnect items exist when
            // the Disconnected texts are written.
            SetState(VpnUiState.Disconnected);

            // Copy IPs to Clipboard setup
            SetupIpCopyControls();

            // Global handlers
            FormClosing += RemoteClientForm_FormClosing;
            // Auth and server loading wait until the window is shown, so their log lines and any
            // dialogs appear on a visible form.
            Shown += async (s, e) => await InitializeAuthAndServersAsync(initialSerial);
        }

        /// <summary>
        /// Tries two embedded resource names in turn. The app.ico file in the working directory is
        /// tried only if an exception was thrown, not when both lookups simply return null.
        /// Whatever icon the form ends with becomes the base for the tray icon and its connected
        /// badge.
        /// </summary>
        private void LoadApplicationIcon()
        {
            try
            {
                this.ShowIcon = true;
            }
            catch { }

            try
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using var stream = assembly.GetManifestResourceStream("CalnoVio.Resources.app.ico") 
                                    ?? assembly.GetManifestResourceStream("CalnoVio.app.ico");
                if (stream != null)
                {
                    this.Icon = new System.Drawing.Icon(stream);
                }
            }
            catch
            {
                try
                {
                    if (File.Exists("app.ico"))
                    {
                        this.Icon = new System.Drawing.Icon("app.ico");
                    }
                }
                catch { }
            }

            _baseAppIcon = this.Icon;
            _connectedTrayIcon = CreateConnectedTrayIcon(_baseAppIcon);
        }

        /// <summary>
        /// Draws the base icon into a 32×32 ARGB bitmap and adds an 11-pixel dot at x = y = 32 − 11
        /// − 1 = 20, which covers pixels 20–31 and leaves a 1-pixel margin in the bottom-right
        /// corner. Returns null without a base icon, and returns the unbadged base icon if drawing
        /// fails.
        /// </summary>
        private System.Drawing.Icon? CreateConnectedTrayIcon(System.Drawing.Icon? baseIcon)
        {
            if (baseIcon == null) return null;
            try
            {
                using (Bitmap bmp = new Bitmap(32, 32, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                        // Draw base icon
                        g.DrawIcon(baseIcon, new Rectangle(0, 0, 32, 32));

                        // Draw green dot indicator
                        int size = 11;
                        int x = 32 - size - 1;
                        int y = 32 - size - 1;

                        // White outer border
                        using (Pen borderPen = new Pen(Color.FromArgb(230, 255, 255, 255), 1.8f))
                        {
                            // The fill is painted over the same rectangle after the outline, so
                            // only the outer part of the 1.8-pixel stroke stays visible as a light
                            // ring.
                            g.DrawEllipse(borderPen, x, y, size, size);
                        }

                        // Green inner dot
                        using (SolidBrush greenBrush = new SolidBrush(Color.FromArgb(255, 46, 204, 113)))
                        {
                            g.FillEllipse(greenBrush, x, y, size, size);
                        }
                    }

                    // Releases any earlier handle before creating the new one, so repeated calls
                    // do not accumulate native icon handles.
                    if (_hIconConnected != IntPtr.Zero)
                    {
                        try { DestroyIcon(_hIconConnected); }
                        catch { }
                    }
                    _hIconConnected = bmp.GetHicon();
                    return System.Drawing.Icon.FromHandle(_hIconConnected);
                }
            }
            catch
            {
                return baseIcon;
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread, then rewrites every localized caption, tooltip and
        /// menu text. The login button text is replaced only while the button is enabled, so the
        /// waiting-in-browser text survives a language switch during login.
        /// </summary>
        private void ApplyLocalization()
        {
            if (this.InvokeRequired) { this.BeginInvoke(new Action(ApplyLocalization)); return; }

            this.Text = Strings.AppTitle;
            lblTitle.Text = Strings.AppTitle;
            lblHubCaption.Text = Strings.AuthorizedServers;
            btnConnect.Text = Strings.Connect;
            btnDisconnect.Text = Strings.Disconnect;
            chkDirectConnect.Text = Strings.DirectConnect;
            lblLogCaption.Text = Strings.LogsCaption;
            lblLoginPrompt.Text = Strings.LoginPrompt;
            if (btnLogin.Enabled)
            {
                btnLogin.Text = Strings.LogIn;
            }
            // The LAN caption is kept only while connected and only if the current caption
            // contains "LAN". In every other case the plain server caption is restored.
            if (_currentState == VpnUiState.Connected && lblServerIpCaption.Text.Contains("LAN"))
            {
                lblServerIpCaption.Text = Strings.ServerIpLan;
            }
            else
            {
                lblServerIpCaption.Text = Strings.ServerIp;
            }

            lblIpCaption.Text = Strings.ClientIp;

            _toolTip.SetToolTip(chkDirectConnect, Strings.DirectConnectTooltip);
            _toolTip.SetToolTip(btnRefreshServers, Strings.RefreshTooltip);
            _toolTip.SetToolTip(btnFavorite, Strings.FavoriteTooltip);
            _toolTip.SetToolTip(lblServerIp, Strings.CopyServerIpTooltip);
            _toolTip.SetToolTip(lblIp, Strings.CopyClientIpTooltip);

            if (_trayConnectMenu != null) _trayConnectMenu.Text = Strings.Connect;
            if (_trayDisconnectItem != null) _trayDisconnectItem.Text = Strings.Disconnect;
            if (_trayCloseOnTrayItem != null) _trayCloseOnTrayItem.Text = Strings.TrayCloseOnTray;
            if (_trayExitItem != null) _trayExitItem.Text = Strings.TrayExit;
            if (_logMenuClear != null) _logMenuClear.Text = Strings.ClearLogs;
            if (_logMenuCopy != null) _logMenuCopy.Text = Strings.CopyLogs;
            if (_logMenuSelectAll != null) _logMenuSelectAll.Text = Strings.SelectAllLogs;
            if (_comboMenuRemoveRecent != null) _comboMenuRemoveRecent.Text = Strings.RemoveFromRecents;
            if (_comboMenuClearRecents != null) _comboMenuClearRecents.Text = Strings.ClearRecentHistory;

            // Ends by rerunning UpdateAuthUi, SetState with the unchanged state, and the tray
            // rebuild. Each of these writes localized strings of its own, and SetState also
            // re-applies the enablement for that state.
            UpdateAuthUi();
            SetState(_currentState);
            UpdateTrayConnectMenu();
        }

        private void SetupIpCopyControls()
        {
            lblServerIp.Cursor = Cursors.Hand;
            lblIp.Cursor = Cursors.Hand;

            lblServerIp.Click += (s, e) => CopyIpToClipboard(lblServerIp, "Server IP");
            lblIp.Click += (s, e) => CopyIpToClipboard(lblIp, "Client IP");
        }

        /// <summary>
        /// Skips empty text and the "-" placeholder that SetState writes when there is no address.
        /// On success it shows a tooltip 25 pixels above the label for 1500 ms and logs the copy.
        /// Clipboard failures are ignored.
        /// </summary>
        private void CopyIpToClipboard(Label label, string fieldName)
        {
            var ip = label.Text?.Trim();
            if (!string.IsNullOrEmpty(ip) && ip != "-")
            {
                try
                {
                    Clipboard.SetText(ip);
                    
                    // Show transient tooltip next to the clicked label
                    var tt = new ToolTip();
                    tt.Show(Strings.Format("CopiedToClipboard", ip), label, 0, -25, 1500);

                    Log(Strings.Format("LogCopiedToClipboard", fieldName, ip));
                }
                catch { }
            }
        }

        /// <summary>
        /// Initializes the right-click context menu for the Logs TextBox allowing copying, selecting or clearing logs.
        /// </summary>
        private void InitLogContextMenu()
        {
            _logMenu = new ContextMenuStrip();

            // Copies the selection when there is one, otherwise the whole log.
            _logMenuCopy = new ToolStripMenuItem(Strings.CopyLogs, null, (s, e) =>
            {
                if (!string.IsNullOrEmpty(txtLog.SelectedText))
                    Clipboard.SetText(txtLog.SelectedText);
                else if (!string.IsNullOrEmpty(txtLog.Text))
                    Clipboard.SetText(txtLog.Text);
            });

            _logMenuSelectAll = new ToolStripMenuItem(Strings.SelectAllLogs, null, (s, e) => txtLog.SelectAll());

            _logMenuClear = new ToolStripMenuItem(Strings.ClearLogs, null, (s, e) => txtLog.Clear());

            // All three items are enabled only while the log has any text.
            _logMenu.Opening += (s, e) =>
            {
                bool hasText = !string.IsNullOrEmpty(txtLog.Text);
                _logMenuClear!.Enabled = hasText;
                _logMenuCopy!.Enabled = hasText;
                _logMenuSelectAll!.Enabled = hasText;
            };

            _logMenu.Items.Add(_logMenuCopy);
            _logMenu.Items.Add(_logMenuSelectAll);
            _logMenu.Items.Add(new ToolStripSeparator());
            _logMenu.Items.Add(_logMenuClear);

            txtLog.ContextMenuStrip = _logMenu;
        }

        /// <summary>
        /// Initializes the right-click context menu for the Authorized Servers combo box allowing removal of typed hubs.
        /// </summary>
        private void InitComboContextMenu()
        {
            _comboMenu = new ContextMenuStrip();

            // Removes the serial currently shown from recents. Only the super-user list is
            // reloaded, since the standard list is not built from recents.
            _comboMenuRemoveRecent = new ToolStripMenuItem(Strings.RemoveFromRecents, null, (s, e) =>
            {
                string serial = GetCurrentSerial();
                if (!string.IsNullOrWhiteSpace(serial))
                {
                    VpnFavoritesManager.RemoveRecentSerial(serial);
                    if (_isSuperUser)
                    {
                        LoadSuperUserSerials();
                    }
                }
            });

            _comboMenuClearRecents = new ToolStripMenuItem(Strings.ClearRecentHistory, null, (s, e) =>
            {
                VpnFavoritesManager.ClearRecentSerials();
                if (_isSuperUser)
                {
                    LoadSuperUserSerials();
                }
            });

            // The menu opens only in super-user mode and only when there is something to act on.
            // Remove is shown only when the current serial is in recents (case-insensitive); Clear
            // is enabled when any recent exists. Example: no recents and current serial CD34 means
            // the menu is cancelled.
            _comboMenu.Opening += (s, e) =>
            {
                if (!_isSuperUser)
                {
                    // In standard user mode, hide right-click options for recents (as they are cloud-authorized)
                    e.Cancel = true;
                    return;
                }

                var recents = VpnFavoritesManager.GetRecentSerials();
                string currentText = GetCurrentSerial();

                bool hasRecents = recents != null && recents.Count > 0;
                bool isTypedCustomRecent = !string.IsNullOrEmpty(currentText) && recents != null && recents.Contains(currentText, StringComparer.OrdinalIgnoreCase);

                _comboMenuRemoveRecent!.Visible = isTypedCustomRecent;
                _comboMenuClearRecents!.Enabled = hasRecents;

                if (!hasRecents && !isTypedCustomRecent)
                {
                    e.Cancel = true;
                }
            };

            _comboMenu.Items.Add(_comboMenuRemoveRecent);
            _comboMenu.Items.Add(_comboMenuClearRecents);

            cmbHub.ContextMenuStrip = _comboMenu;
        }

        /// <summary>
        /// The status item is a disabled label. The Connect submenu is filled by
        /// UpdateTrayConnectMenu, and each toggle of the close-on-tray item persists to AppSettings
        /// at once. The icon starts hidden; OnVisibleChanged shows it, and a left click restores
        /// the window.
        /// </summary>
        private void InitTrayIcon()
        {
            _trayMenu = new ContextMenuStrip();
            _trayStatusItem = new ToolStripMenuItem(Strings.TrayDisconnected) { Enabled = false };
            _trayConnectMenu = new ToolStripMenuItem(Strings.Connect);
            _trayDisconnectItem = new ToolStripMenuItem(Strings.Disconnect, null, async (s, e) => await DoDisconnectAsync()) { Enabled = false };
            _trayCloseOnTrayItem = new ToolStripMenuItem(Strings.TrayCloseOnTray) { CheckOnClick = true, Checked = AppSettings.CloseOnTray };
            _trayCloseOnTrayItem.CheckedChanged += (s, e) => { AppSettings.CloseOnTray = _trayCloseOnTrayItem.Checked; };
            _trayExitItem = new ToolStripMenuItem(Strings.TrayExit, null, (s, e) => ExitApplication());

            _trayMenu.Items.Add(_trayStatusItem);
            _trayMenu.Items.Add(new ToolStripSeparator());
            _trayMenu.Items.Add(_trayConnectMenu);
            _trayMenu.Items.Add(_trayDisconnectItem);
            _trayMenu.Items.Add(new ToolStripSeparator());
            _trayMenu.Items.Add(_trayCloseOnTrayItem);
            _trayMenu.Items.Add(_trayExitItem);

            _notifyIcon = new NotifyIcon
            {
                Icon = _baseAppIcon ?? Icon ?? System.Drawing.SystemIcons.Application,
                Text = Strings.AppTitle,
                ContextMenuStrip = _trayMenu,
                Visible = false
            };
            _notifyIcon.MouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Left) ShowAndRestore();
            };
        }

        /// <summary>
        /// Null or empty text falls back to the app title. Text longer than 63 characters is cut to
        /// 60 plus "...", so 70 characters become 63 and exactly 63 are kept as they are.
        /// </summary>
        private void SetNotifyIconText(string? text)
        {
            if (_notifyIcon == null) return;
            if (string.IsNullOrEmpty(text)) { _notifyIcon.Text = Strings.AppTitle; return; }
            _notifyIcon.Text = text.Length > 63 ? text.Substring(0, 60) + "..." : text;
        }

        /// <summary>
        /// Minimizing hides the window only when a configurator is attached and close-on-tray is
        /// on. Otherwise it is a normal taskbar minimize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (WindowState == FormWindowState.Minimized)
            {
                if (_isConfiguratorAttached && AppSettings.CloseOnTray)
                {
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// The tray icon is visible only while the form is hidden and a configurator is attached.
        /// Once an explicit exit has begun, the icon is left alone because ExitApplication hides
        /// and disposes it.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!_isExplicitExit && _notifyIcon != null)
            {
                _notifyIcon.Visible = !this.Visible && _isConfiguratorAttached;
            }
        }

        /// <summary>
        /// Shows, un-minimizes and re-adds the window to the taskbar. Setting TopMost and
        /// immediately clearing it pushes the window in front of others without leaving it pinned.
        /// The tray icon is hidden again because the window is now visible.
        /// </summary>
        private void ShowAndRestore()
        {
            this.Show();
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;

            ShowInTaskbar = true;
            Activate();
            this.BringToFront();

            // Force-focus so the window always comes to foreground even from background IPC
            this.TopMost = true;
            this.TopMost = false;
            this.Focus();

            if (_notifyIcon != null)
            {
                _notifyIcon.Visible = false;
            }
        }

        /// <summary>
        /// The language is set first, so texts written afterwards already use it. The direct flag
        /// can only switch the checkbox on, never off. A serial is selected only when it matches a
        /// list entry, except in super-user mode, where an unknown serial is typed into the combo.
        /// </summary>
        public void HandleIpcActivation(string? serial, bool direct, bool? hideUser = null, string? lang = null, bool fromConfigurator = false)
        {
            if (!string.IsNullOrWhiteSpace(lang))
            {
                LanguageManager.SetLanguage(lang);
            }

            if (fromConfigurator)
            {
                _isConfiguratorAttached = true;
            }

            ShowAndRestore();

            if (hideUser.HasValue)
            {
                HideUserInfo = hideUser.Value;
            }

            if (direct)
            {
                chkDirectConnect.Checked = true;
            }

            if (!string.IsNullOrWhiteSpace(serial))
            {
                SelectSerialInCombo(serial);
            }
        }

        public void HandleConfiguratorOpened()
        {
            _isConfiguratorAttached = true;
            Log(Strings.ConfiguratorOpenedNotice);
        }

        /// <summary>
        /// Idle means not Connected and not Connecting, so an instance in Disconnecting, Error or
        /// Restricted that the configurator launched also exits. Otherwise the window is restored
        /// and the notice logged, and a warning box appears only while a tunnel is active.
        /// </summary>
        public void HandleConfiguratorClosed()
        {
            _isConfiguratorAttached = false;
            var isActive = _currentState == VpnUiState.Connected || _currentState == VpnUiState.Connecting;

            // If VPN is idle and this instance was launched exclusively by the Configurator, silently shut down.
            if (!isActive && _launchedByConfigurator)
            {
                ExitApplication();
                return;
            }

            // Otherwise, bring to foreground, show notice, and restore/focus the UI
            ShowAndRestore();
            Log(Strings.ConfiguratorClosedWarn);
            if (isActive)
            {
                MessageBox.Show(this, Strings.ConfiguratorClosedWarn, Strings.NoticeTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// With an active tunnel, answering No leaves the app running; Yes waits for the full
        /// disconnect, including lease release, before exiting. _isExplicitExit is set before
        /// Application.Exit so FormClosing goes straight to cleanup.
        /// </summary>
        private async void ExitApplication()
        {
            if (_currentState == VpnUiState.Connected || _currentState == VpnUiState.Connecting)
            {
                var res = MessageBox.Show(this,
                    Strings.ExitConfirmActiveConn,
                    Strings.ConfirmExitTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                if (res != DialogResult.Yes)
                    return;

                await DoDisconnectAsync();
            }

            _isExplicitExit = true;
            _notifyIcon!.Visible = false;
            _notifyIcon.Dispose();
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Picks the list source. Super-user uses local favorites and recents, a logged-in user
        /// gets the cloud fetch, and otherwise it only logs; the login overlay was already shown by
        /// UpdateAuthUi. preselectSerial carries the start-up serial through to selection.
        /// </summary>
        private async Task InitializeAuthAndServersAsync(string? preselectSerial = null)
        {
            UpdateAuthUi();

            if (_isSuperUser)
            {
                LoadSuperUserSerials(preselectSerial);
                Log(Strings.LogSuperUserActive);
            }
            else if (_authManager != null && _authManager.IsAuthenticated)
            {
                Log(Strings.Format("LogLoggedInAs", _authManager.CurrentUser!.UserName));
                await RefreshServersListAsync(preselectSerial);
            }
            else
            {
                Log(Strings.LogNoActiveSession);
            }
        }

        /// <summary>
        /// Super-user always hides the logout link and the login overlay. A logged-in user gets a
        /// blue name and, if user info is shown, the logout link. Logged out, the overlay covers
        /// the controls, the combo is emptied and the tray submenu drops to its no-servers entry.
        /// Returns early when there is no auth manager.
        /// </summary>
        private void UpdateAuthUi()
        {
            if (_isSuperUser)
            {
                lblUserName.Text = Strings.SuperUserActive;
                lblUserName.ForeColor = System.Drawing.Color.FromArgb(242, 153, 0); // Amber/Orange
                lnkLogout.Visible = false;
                pnlUser.Visible = !_hideUserInfo;
                pnlLoginOverlay.Visible = false;
                UpdateTrayConnectMenu();
                return;
            }

            if (_authManager == null) return;

            if (_authManager.IsAuthenticated)
            {
                lblUserName.Text = Strings.Format("LoggedInAs", _authManager.CurrentUser!.UserName);
                lblUserName.ForeColor = System.Drawing.Color.FromArgb(26, 115, 232);
                lnkLogout.Text = Strings.LogOut;
                lnkLogout.Visible = !_hideUserInfo;
                pnlUser.Visible = !_hideUserInfo;
                pnlLoginOverlay.Visible = false;
            }
            else
            {
                lblUserName.Text = Strings.NotLoggedIn;
                lblUserName.ForeColor = System.Drawing.Color.FromArgb(95, 99, 104);
                lnkLogout.Visible = false;
                pnlUser.Visible = !_hideUserInfo;
                pnlLoginOverlay.Visible = true;
                cmbHub.Items.Clear();
                UpdateTrayConnectMenu();
            }
        }

        /// <summary>
        /// The button is disabled during the browser wait so a second login cannot start. It is
        /// restored before the result is checked, so both outcomes re-enable it. On success the
        /// server list is reloaded.
        /// </summary>
        private async void btnLogin_Click(object? sender, EventArgs e)
        {
            if (_authManager == null) return;
            btnLogin.Enabled = false;
            btnLogin.Text = Strings.WaitingInBrowser;
            Log(Strings.LogOpeningLoginPage);

            var success = await _authManager.StartWebLoginAsync();

            btnLogin.Enabled = true;
            btnLogin.Text = Strings.LogIn;

            if (success)
            {
                Log(Strings.Format("LogLoginSuccess", _authManager.CurrentUser!.UserName));
                UpdateAuthUi();
                await RefreshServersListAsync();
            }
            else
            {
                Log(Strings.LogLoginFailed);
            }
        }

        /// <summary>
        /// With an active tunnel, Yes disconnects before logging out, No logs out and leaves the
        /// tunnel up, and Cancel aborts. UpdateAuthUi afterwards shows the overlay and clears the
        /// list.
        /// </summary>
        private async void lnkLogout_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_authManager == null) return;

            if (_currentState == VpnUiState.Connected || _currentState == VpnUiState.Connecting)
            {
                var confirm = MessageBox.Show(this,
                    Strings.LogoutConfirmActiveConn,
                    Strings.ConfirmLogoutTitle,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);

                if (confirm == DialogResult.Cancel)
                    return;

                if (confirm == DialogResult.Yes)
                {
                    await DoDisconnectAsync();
                }
            }

            _authManager.Logout();
            Log(Strings.LogLoggedOut);
            UpdateAuthUi();
        }

        /// <summary>
        /// The button is disabled during the reload, and the current serial is passed on so the
        /// same hub stays selected when it is still listed.
        /// </summary>
        private async void btnRefreshServers_Click(object? sender, EventArgs e)
        {
            btnRefreshServers.Enabled = false;
            if (_isSuperUser)
            {
                LoadSuperUserSerials(GetCurrentSerial());
            }
            else if (_authManager != null)
            {
                await RefreshServersListAsync(GetCurrentSerial());
            }
            btnRefreshServers.Enabled = true;
        }

        private async Task RefreshServersListAsync(string? preselectSerial = null)
        {
            Log(Strings.LogRetrievingServers);
            var list = await _authManager!.FetchServersAsync();
            Log(Strings.Format("LogFoundServers", list.Count));
            LoadSerialsList(list, preselectSerial);
        }

        /// <summary>
        /// Populates the ComboBox with registered serials from Cloud additive to the
        /// serials configured by the user in the Favorites dialog.
        /// </summary>
        private void LoadSerialsList(List<CloudServerInfo>? servers, string? preselectSerial = null)
        {
            // Merges the cloud servers with favorites. Favorites come first, but only those the
            // cloud also lists; the remaining cloud servers follow. Favorites the cloud does not
            // return are left out of the standard list.
            _suppressComboEvents = true;
            cmbHub.Items.Clear();

            var favs = VpnFavoritesManager.GetAllFavorites();
            // Cloud servers are keyed by trimmed upper-case serial in a case-insensitive map, and
            // a later duplicate overwrites an earlier one.
            var cloudMap = new Dictionary<string, CloudServerInfo>(StringComparer.OrdinalIgnoreCase);

            if (servers != null)
            {
                foreach (var s in servers)
                {
                    if (!string.IsNullOrWhiteSpace(s.ServerSerial))
                    {
                        var key = s.ServerSerial.Trim().ToUpperInvariant();
                        cloudMap[key] = s;
                    }
                }
            }

            // Favorites keep their own order and custom name and take the project name from the
            // matching cloud entry.
            foreach (var fav in favs.Values)
            {
                if (cloudMap.TryGetValue(fav.Serial, out var match))
                {
                    cmbHub.Items.Add(new HubComboItem
                    {
                        Serial = fav.Serial,
                        CustomName = fav.Name,
                        ProjectName = match?.ProjectName
                    });
                }
            }

            // Example: cloud returns ab12 and CD34, and favorites hold CD34 named Lab. The list
            // becomes "CD34 (Lab)" from the favorites loop, then AB12 from this loop, stored
            // upper-case.
            if (servers != null)
            {
                foreach (var s in servers)
                {
                    if (!string.IsNullOrWhiteSpace(s.ServerSerial))
                    {
                        var key = s.ServerSerial.Trim().ToUpperInvariant();
                        if (!favs.ContainsKey(key))
                        {
                            cmbHub.Items.Add(new HubComboItem
                            {
                                Serial = key,
                                CustomName = null,
                                ProjectName = s.ProjectName
                            });
                        }
                    }
                }
            }

            // Selects the requested serial when it is listed, otherwise the first item. An empty
            // list is left with no selection.
            var target = string.IsNullOrEmpty(preselectSerial) ? null : preselectSerial.Trim().ToUpperInvariant();

            if (!string.IsNullOrEmpty(target))
            {
                HubComboItem? targetItem = null;
                foreach (var item in cmbHub.Items)
                {
                    if (item is HubComboItem hubItem && string.Equals(hubItem.Serial, target, StringComparison.OrdinalIgnoreCase))
                    {
                        targetItem = hubItem;
                        break;
                    }
                }

                if (targetItem != null)
                {
                    cmbHub.SelectedItem = targetItem;
                }
                else if (cmbHub.Items.Count > 0)
                {
                    cmbHub.SelectedIndex = 0;
                }
            }
            else if (cmbHub.Items.Count > 0)
            {
                cmbHub.SelectedIndex = 0;
            }

            // Events are re-enabled before the single star and tray refresh, which then see the
            // final selection.
            _suppressComboEvents = false;
            UpdateFavoriteButtonState();
            UpdateTrayConnectMenu();
        }

        /// <summary>
        /// Favorites come first, then recents trimmed and upper-cased, with duplicates dropped
        /// case-insensitively through addedSerials. Example: favorite AB12 and recents "ab12" and "
        /// cd34 " give the items AB12 and CD34.
        /// </summary>
        private void LoadSuperUserSerials(string? preselectSerial = null)
        {
            _suppressComboEvents = true;
            cmbHub.Items.Clear();

            var favs = VpnFavoritesManager.GetAllFavorites();
            var recents = VpnFavoritesManager.GetRecentSerials();

            var addedSerials = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // 1. Add Favorites
            foreach (var fav in favs.Values)
            {
                if (addedSerials.Add(fav.Serial))
                {
                    cmbHub.Items.Add(new HubComboItem
                    {
                        Serial = fav.Serial,
                        CustomName = fav.Name
                    });
                }
            }

            // 2. Add Recents
            if (recents != null)
            {
                foreach (var recent in recents)
                {
                    if (!string.IsNullOrWhiteSpace(recent) && addedSerials.Add(recent.Trim().ToUpperInvariant()))
                    {
                        cmbHub.Items.Add(new HubComboItem
                        {
                            Serial = recent.Trim().ToUpperInvariant(),
                            CustomName = null
                        });
                    }
                }
            }

            // The preselection goes through SelectSerialInCombo, so a serial missing from the list
            // is typed into the combo instead of falling back to the first item.
            var target = string.IsNullOrEmpty(preselectSerial) ? null : preselectSerial.Trim().ToUpperInvariant();

            if (!string.IsNullOrEmpty(target))
            {
                SelectSerialInCombo(target);
            }
            else if (cmbHub.Items.Count > 0)
            {
                cmbHub.SelectedIndex = 0;
            }

            _suppressComboEvents = false;
            UpdateFavoriteButtonState();
            UpdateTrayConnectMenu();
        }

        /// <summary>
        /// Rebuilds the submenu from the combo items. Each item captures its own serial, so a click
        /// restores the window, selects that hub and connects to it. An empty combo gets a single
        /// disabled placeholder.
        /// </summary>
        private void UpdateTrayConnectMenu()
        {
            if (_trayConnectMenu == null) return;
            _trayConnectMenu.DropDownItems.Clear();

            if (cmbHub.Items.Count == 0)
            {
                _trayConnectMenu.DropDownItems.Add(new ToolStripMenuItem(Strings.TrayNoServers) { Enabled = false });
                return;
            }

            foreach (var item in cmbHub.Items)
            {
                if (item is HubComboItem hubItem)
                {
                    var text = hubItem.ToString();
                    var serial = hubItem.Serial;

                    var menuItem = new ToolStripMenuItem(text, null, async (s, e) =>
                    {
                        ShowAndRestore();
                        SelectSerialInCombo(serial);
                        await DoConnectAsync(serial);
                    });
                    _trayConnectMenu.DropDownItems.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Matches case-insensitively on the trimmed upper-case serial. In standard mode an unknown
        /// serial leaves the current selection unchanged.
        /// </summary>
        private void SelectSerialInCombo(string serial)
        {
            if (string.IsNullOrWhiteSpace(serial)) return;

            var target = serial.Trim().ToUpperInvariant();
            HubComboItem? targetItem = null;

            foreach (var item in cmbHub.Items)
            {
                if (item is HubComboItem hubItem && string.Equals(hubItem.Serial, target, StringComparison.OrdinalIgnoreCase))
                {
                    targetItem = hubItem;
                    break;
                }
            }

            if (targetItem != null)
            {
                cmbHub.SelectedItem = targetItem;
            }
            else
            {
                // In SuperUser mode, simply write the typed serial into the combo text box
                if (_isSuperUser)
                {
                    cmbHub.Text = target;
                }
            }
        }

        /// <summary>
        /// Runs on every EnabledChanged: white text on the given color when enabled, gray on gray
        /// when disabled.
        /// </summary>
        private static void ApplyButtonColor(Button btn, Color activeColor)
        {
            if (btn.Enabled)
            {
                btn.BackColor = activeColor;
                btn.ForeColor = Color.White;
            }
            else
            {
                btn.BackColor = CBtnDisabledBack;
                btn.ForeColor = CBtnDisabledFore;
            }
        }

        /// <summary>
        /// Draws at width − 1 and height − 1 so the right and bottom edges fall inside the panel's
        /// client area.
        /// </summary>
        private static void PaintBorder(Panel pnl, PaintEventArgs e)
        {
            using var pen = new Pen(CCardBorder, 1);
            e.Graphics.DrawRectangle(pen, 0, 0, pnl.Width - 1, pnl.Height - 1);
        }

        /// <summary>
        /// The selected item wins, then typed text, then an empty string; the result is always
        /// trimmed and upper-cased. Example: typed " ab12 " gives "AB12".
        /// </summary>
        private string GetCurrentSerial()
        {
            if (cmbHub.SelectedItem is HubComboItem item && !string.IsNullOrEmpty(item.Serial))
                return item.Serial.Trim().ToUpperInvariant();

            if (!string.IsNullOrWhiteSpace(cmbHub.Text))
                return cmbHub.Text.Trim().ToUpperInvariant();

            return string.Empty;
        }

        /// <summary>
        /// Gold star when the current serial is a favorite, gray otherwise, including when no
        /// serial is chosen.
        /// </summary>
        private void UpdateFavoriteButtonState()
        {
            var serial = GetCurrentSerial();
            var isFav = !string.IsNullOrEmpty(serial) && VpnFavoritesManager.IsFavorite(serial);
            btnFavorite.ForeColor = isFav ? Color.FromArgb(244, 180, 0) : Color.FromArgb(180, 180, 180);
        }

        private void cmbHub_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (_suppressComboEvents) return;
            UpdateFavoriteButtonState();
        }

        /// <summary>
        /// Without a serial it only shows a notice. After the dialog is confirmed, the favorite is
        /// removed or saved under the chosen name, and the list is rebuilt with the same serial
        /// preselected so the selection stays put.
        /// </summary>
        private void btnFavorite_Click(object? sender, EventArgs e)
        {
            var serial = GetCurrentSerial();
            if (string.IsNullOrWhiteSpace(serial))
            {
                MessageBox.Show(this, Strings.SelectServerFirst, Strings.NoticeTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var isFav = VpnFavoritesManager.IsFavorite(serial);
            var customName = VpnFavoritesManager.GetFavoriteName(serial);

            using var dlg = new VpnFavoriteDialog(serial, customName, isFav);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (dlg.IsRemoved)
                {
                    VpnFavoritesManager.RemoveFavorite(serial);
                }
                else
                {
                    VpnFavoritesManager.SetFavorite(serial, dlg.FavoriteName);
                }

                if (_isSuperUser)
                {
                    LoadSuperUserSerials(serial);
                }
                else
                {
                    LoadSerialsList(_authManager?.Servers, serial);
                }
            }
        }

        /// <summary>
        /// Only Connected swaps the tray icon for the badged one. Connecting keeps Disconnect
        /// enabled so a pending connect can be cancelled; Disconnecting disables both buttons.
        /// Restricted disables Connect while leaving the combo and refresh usable. The IP panel is
        /// hidden in every state except Connected, where DoConnectAsync has already filled and
        /// shown it.
        /// </summary>
        private void SetState(VpnUiState state)
        {
            _currentState = state;
            lblStatusValue.ForeColor = CSubtitleNeutral;

            var currentSerial = GetCurrentSerial();
            if (_notifyIcon != null)
            {
                _notifyIcon.Icon = state == VpnUiState.Connected && _connectedTrayIcon != null
                    ? _connectedTrayIcon
                    : (_baseAppIcon ?? Icon ?? System.Drawing.SystemIcons.Application);
            }

            switch (state)
            {
                case VpnUiState.Disconnected:
                    lblStatusBadge.Text = Strings.StatusDisconnected;
                    lblStatusBadge.ForeColor = CBadgeMuted;
                    lblStatusValue.Text = Strings.StatusReadyToConnect;
                    
                    btnConnect.Enabled = true;
                    btnDisconnect.Enabled = false;
                    cmbHub.Enabled = true;
                    btnRefreshServers.Enabled = true;
                    chkDirectConnect.Enabled = true;
                    btnFavorite.Enabled = true;
                    
                    pnlIpDetails.Visible = false;
                    lblServerIp.Text = "-";
                    lblIp.Text = "-";
                    
                    if (_trayStatusItem != null) _trayStatusItem.Text = Strings.TrayDisconnected;
                    if (_trayConnectMenu != null) _trayConnectMenu.Enabled = true;
                    if (_trayDisconnectItem != null) _trayDisconnectItem.Enabled = false;
                    SetNotifyIconText($"{Strings.AppTitle} - {Strings.StatusDisconnected}");
                    break;

                case VpnUiState.Connecting:
                    lblStatusBadge.Text = Strings.StatusConnecting;
                    lblStatusBadge.ForeColor = CBadgeWarn;
                    lblStatusValue.Text = Strings.StatusEstablishingTunnel;
                    
                    btnConnect.Enabled = false;
                    btnDisconnect.Enabled = true;
                    cmbHub.Enabled = false;
                    btnRefreshServers.Enabled = false;
                    chkDirectConnect.Enabled = false;
                    btnFavorite.Enabled = false;
                    
                    pnlIpDetails.Visible = false;
                    
                    if (_trayStatusItem != null) _trayStatusItem.Text = Strings.Format("TrayConnecting", currentSerial);
                    if (_trayConnectMenu != null) _trayConnectMenu.Enabled = false;
                    if (_trayDisconnectItem != null) _trayDisconnectItem.Enabled = true;
                    SetNotifyIconText(Strings.Format("TrayConnecting", currentSerial));
                    break;

                case VpnUiState.Connected:
                    lblStatusBadge.Text = Strings.StatusConnected;
                    lblStatusBadge.ForeColor = CBadgeSuccess;
                    lblStatusValue.Text = Strings.StatusTunnelActive;
                    
                    btnConnect.Enabled = false;
                    btnDisconnect.Enabled = true;
                    cmbHub.Enabled = false;
                    btnRefreshServers.Enabled = false;
                    chkDirectConnect.Enabled = false;
                    btnFavorite.Enabled = true;
                    
                    if (_trayStatusItem != null) _trayStatusItem.Text = Strings.Format("TrayConnected", currentSerial);
                    if (_trayConnectMenu != null) _trayConnectMenu.Enabled = false;
                    if (_trayDisconnectItem != null) _trayDisconnectItem.Enabled = true;
                    SetNotifyIconText(Strings.Format("TrayConnected", currentSerial));
                    break;

                case VpnUiState.Disconnecting:
                    lblStatusBadge.Text = Strings.StatusDisconnecting;
                    lblStatusBadge.ForeColor = CBadgeWarn;
                    lblStatusValue.Text = Strings.StatusClosingConnection;
                    
                    btnConnect.Enabled = false;
                    btnDisconnect.Enabled = false;
                    cmbHub.Enabled = false;
                    btnRefreshServers.Enabled = false;
                    chkDirectConnect.Enabled = false;
                    btnFavorite.Enabled = false;
                    
                    pnlIpDetails.Visible = false;
                    
                    if (_trayStatusItem != null) _trayStatusItem.Text = Strings.Get("TrayDisconnecting");
                    if (_trayConnectMenu != null) _trayConnectMenu.Enabled = false;
                    if (_trayDisconnectItem != null) _trayDisconnectItem.Enabled = false;
                    break;

                case VpnUiState.Error:
                    lblStatusBadge.Text = Strings.StatusError;
                    lblStatusBadge.ForeColor = CBadgeDanger;
                    lblStatusValue.Text = Strings.StatusConnectionError;
                    
                    btnConnect.Enabled = true;
                    btnDisconnect.Enabled = false;
                    cmbHub.Enabled = true;
                    btnRefreshServers.Enabled = true;
                    chkDirectConnect.Enabled = true;
                    btnFavorite.Enabled = true;
                    
                    pnlIpDetails.Visible = false;
                    
                    if (_trayStatusItem != null) _trayStatusItem.Text = Strings.StatusConnectionError;
                    if (_trayConnectMenu != null) _trayConnectMenu.Enabled = true;
                    if (_trayDisconnectItem != null) _trayDisconnectItem.Enabled = false;
                    SetNotifyIconText($"{Strings.AppTitle} - {Strings.StatusError}");
                    break;

                case VpnUiState.Restricted:
                    lblStatusBadge.Text = Strings.StatusRestricted;
                    lblStatusBadge.ForeColor = CBadgeDanger;
                    lblStatusValue.Text = Strings.StatusServiceRestricted;
                    
                    btnConnect.Enabled = false;
                    btnDisconnect.Enabled = false;
                    cmbHub.Enabled = true;
                    btnRefreshServers.Enabled = true;
                    chkDirectConnect.Enabled = true;
                    btnFavorite.Enabled = true;
                    
                    pnlIpDetails.Visible = false;
                    
                    if (_trayStatusItem != null) _trayStatusItem.Text = Strings.StatusServiceRestricted;
                    if (_trayConnectMenu != null) _trayConnectMenu.Enabled = false;
                    if (_trayDisconnectItem != null) _trayDisconnectItem.Enabled = false;
                    SetNotifyIconText($"{Strings.AppTitle} - {Strings.StatusRestricted}");
                    break;
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread when needed, so background continuations can log. Each
        /// line gets a 24-hour HH:mm:ss stamp and a CRLF ending.
        /// </summary>
        private void Log(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => Log(message)));
                return;
            }
            var timestamp = DateTime.Now.ToString("HH:mm:ss");
            txtLog.AppendText($"[{timestamp}] {message}\r\n");
        }

        private async void btnConnect_Click(object? sender, EventArgs e)
        {
            var serial = GetCurrentSerial();
            await DoConnectAsync(serial);
        }

        /// <summary>
        /// Requires a login in standard mode and a non-empty serial. The serial is recorded in
        /// recents before the client setup check, so it is recorded even if setup is cancelled.
        /// Each failure sets Error or Restricted and returns early, and anything thrown lands in
        /// the catch, which undoes what this attempt started.
        /// </summary>
        private async Task DoConnectAsync(string serial)
        {
            if (!_isSuperUser)
            {
                if (_authManager == null || !_authManager.IsAuthenticated)
                {
                    MessageBox.Show(this, Strings.AuthRequiredMsg,
                        Strings.AuthRequiredTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            if (string.IsNullOrWhiteSpace(serial))
            {
                MessageBox.Show(this, Strings.MissingServerMsg,
                    Strings.MissingServerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            VpnFavoritesManager.RecordRecentSerial(serial);

            // A client that is not ready opens the setup dialog. Only OK together with a succeeded
            // flag lets the connect continue.
            if (!VpnManager.IsClientFullyReady())
            {
                using var installForm = new SoftEtherInstallForm();
                var installRes = installForm.ShowDialog(this);
                if (installRes != DialogResult.OK || !installForm.Succeeded)
                {
                    Log(Strings.LogNetworkSetupCancelled);
                    return;
                }
            }

            // The direct flag, active serial and attempt number are captured before the first
            // await. leaseGranted and tunnelStarted record progress so the catch knows what to
            // undo.
            bool direct = chkDirectConnect.Checked;
            _directConnectActive = direct;
            _activeSerial = serial;
            var connectAttempt = ++_connectAttempt;
            bool leaseGranted = false;
            bool tunnelStarted = false;

            SetState(VpnUiState.Connecting);

            try
            {
                var endpoint = await _apiClient.GetVpnEndpointAsync();
                // When the API gives no endpoint, the default host and port 443 are used for the
                // reachability probe and the connection; the probe gets its default time limit.
                var edgeServer = !string.IsNullOrEmpty(endpoint?.Server) ? endpoint.Server : "vpn-edge.example";
                // A missing or non-positive port from the API falls back to the probe's default
                // port.
                var edgePort = endpoint != null && endpoint.Port > 0 ? endpoint.Port : VpnReachabilityProbe.DEFAULT_VPN_PORT;

                Log(Strings.LogTestingReachability);
                var reachability = await VpnReachabilityProbe.CheckReachabilityAsync(edgeServer, edgePort, VpnReachabilityProbe.DEFAULT_TIMEOUT_MS);

                // Restricted maps to the Restricted state and NoInternet to Error. Every other
                // status continues.
                if (reachability.IsRestricted)
                {
                    Log(Strings.LogServiceUnreachableRestricted);
                    SetState(VpnUiState.Restricted);
                    MessageBox.Show(this, Strings.ServiceRestrictedMsg,
                        Strings.ServiceRestrictedTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (reachability.Status == VpnReachabilityStatus.NoInternet)
                {
                    Log(Strings.LogNoInternet);
                    SetState(VpnUiState.Error);
                    return;
                }

                Log(Strings.LogCheckingCompatibility);
                var serverVersionInfo = await _apiClient.GetServerVersionAsync();
                // Missing version info is tolerated and only logged. Only ProtocolMismatch and
                // ClientOutdated stop the connect, using the fixed client and protocol strings
                // passed to CheckCompatibility.
                if (serverVersionInfo != null)
                {
                    var status = serverVersionInfo.CheckCompatibility("1.2.0.0", "1.0");
                    if (status == Elrivex.RemoteAPI.API.Models.VersionCompatibilityStatus.ProtocolMismatch)
                    {
                        var msg = Strings.Format("ProtocolMismatchMsg", serverVersionInfo.ProtocolVersion, "1.0");
                        Log(Strings.Format("LogProtocolMismatch", serverVersionInfo.ProtocolVersion, "1.0"));
                        SetState(VpnUiState.Error);
                        MessageBox.Show(this, msg, Strings.ProtocolMismatchTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (status == Elrivex.RemoteAPI.API.Models.VersionCompatibilityStatus.ClientOutdated)
                    {
                        var msg = Strings.Format("ClientOutdatedMsg", serverVersionInfo.MinClientVersion, "1.2.0.0");
                        Log(Strings.Format("LogClientOutdated", serverVersionInfo.MinClientVersion, "1.2.0.0"));
                        SetState(VpnUiState.Error);
                        MessageBox.Show(this, msg, Strings.ClientOutdatedTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        Log(Strings.Format("LogCloudVersionDetected", serverVersionInfo.Version, serverVersionInfo.ProtocolVersion));
                    }
                }
                else
                {
                    Log(Strings.LogCloudVersionUnavailableFallback);
                }

                HubStatus? hubStatus = null;
                // The lease, hub-status and edge-protocol checks run only in cloud mode. A false
                // renewal means the edge did not accept the lease.
                if (!direct)
                {
                    Log(Strings.LogRequestingTunnelAccess);
                    bool renewed = await _apiClient.RenewLeaseAsync(serial, LEASE_MINUTES);
                    if (!renewed)
                    {
                        Log(Strings.LogEdgeOfflineError);
                        SetState(VpnUiState.Error);
                        MessageBox.Show(this, Strings.EdgeOfflineErrorMsg,
                            Strings.EdgeOfflineErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    leaseGranted = true;

                    Log(Strings.LogCheckingServerStatus);
                    // Polls at most 6 times with a 1-second pause after each empty answer, about 6
                    // seconds in the worst case. Either a version or a protocol string from the
                    // edge is enough to stop.
                    for (var attempt = 0; attempt < 6; attempt++)
                    {
                        hubStatus = await _apiClient.GetHubStatusAsync(serial);
                        if (!string.IsNullOrEmpty(hubStatus?.EdgeVersion) || !string.IsNullOrEmpty(hubStatus?.EdgeProtocolVersion))
                        {
                            break;
                        }
                        await Task.Delay(1000);
                    }

                    // When neither field arrives, the lease is released with 0 minutes, release
                    // errors are ignored, and the connect fails.
                    if (string.IsNullOrEmpty(hubStatus?.EdgeVersion) && string.IsNullOrEmpty(hubStatus?.EdgeProtocolVersion))
                    {
                        Log(Strings.Format("LogEdgeMissingVersion", serial));
                        try { await _apiClient.RenewLeaseAsync(serial, 0); } catch { }
                        SetState(VpnUiState.Error);
                        MessageBox.Show(this, Strings.Format("EdgeMissingVersionMsg", serial), 
                            Strings.EdgeVersionMismatchTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Compares trimmed strings case-insensitively. An edge that reports a version
                    // but no protocol passes this check.
                    if (!string.IsNullOrEmpty(hubStatus?.EdgeProtocolVersion))
                    {
                        var clientProto = "1.0".Trim();
                        if (!string.Equals(hubStatus.EdgeProtocolVersion.Trim(), clientProto, StringComparison.OrdinalIgnoreCase))
                        {
                            Log(Strings.Format("LogEdgeProtocolMismatch", serial, hubStatus.EdgeProtocolVersion, "1.0"));
                            try { await _apiClient.RenewLeaseAsync(serial, 0); } catch { }
                            SetState(VpnUiState.Error);
                            MessageBox.Show(this, Strings.Format("EdgeProtocolMismatchMsg", serial, hubStatus.EdgeProtocolVersion, "1.0"), 
                                Strings.EdgeVersionMismatchTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // The fallback strings here only fill the log line when a field is missing.
                    Log(Strings.Format("LogEdgeVersionDetected", serial, hubStatus?.EdgeVersion ?? "1.1.0.0", hubStatus?.EdgeProtocolVersion ?? "1.0"));
                }

                Log(Strings.LogLoadingCredentials);
                // The certificate is stored before the tunnel opens. A missing or empty one
                // throws, and the catch then releases the granted lease.
                var certBytes = await _apiClient.GetCertificateAsync(serial);
                if (certBytes == null || certBytes.Length == 0)
                {
                    throw new Exception("Security certificate download failed.");
                }
                Elrivex.RemoteAPI.Core.VpnCertStore.Save(serial, certBytes);

                Log(Strings.LogEstablishingConnection);

                // An attempt that a disconnect has overtaken goes no further; the catch undoes it.
                if (connectAttempt != _connectAttempt) throw new OperationCanceledException();
                // Set before ConnectToHub, so a throw from inside it still makes the catch
                // disconnect.
                tunnelStarted = true;
                // The tunnel call and the wait below run on pool threads, so the UI stays
                // responsive.
                await Task.Run(() =>
                {
                    Elrivex.RemoteAPI.Core.VpnManager.ConnectToHub(serial, certBytes, edgeServer, edgePort);
                });

                string accountName = "Elrivex_" + serial;

                Log(Strings.LogWaitingForConnection);
                // The wait looks up the account by the prefixed name built above, with a limit of
                // 25. A false result throws and the catch tears down.
                bool connectionStarted = await Task.Run(() => Elrivex.RemoteAPI.Core.VpnManager.WaitForConnected(accountName, 25));

                if (!connectionStarted)
                    throw new Exception("Connection timed out.");

                // Bridge mode comes from the hub status. Direct mode forces it off because no hub
                // status was fetched.
                bool isBridge = hubStatus != null && hubStatus.IsBridge;
                if (direct)
                {
                    isBridge = false;
                }

                pnlIpDetails.Visible = true;
                // A bridge shows the LAN address from the hub status, or a fixed fallback, and
                // hides the client-IP column.
                if (isBridge)
                {
                    var lanIp = !string.IsNullOrEmpty(hubStatus?.LanIp) ? hubStatus.LanIp : "172.24.0.2";
                    lblServerIpCaption.Text = Strings.ServerIpLan;
                    lblServerIp.Text = lanIp;

                    lblIpCaption.Visible = false;
                    lblIp.Visible = false;

                    Log(Strings.LogExtendedMode);
                }
                else
                {
                    // For direct mode or server status render, we need to handshake and fetch virtual client IP.
                    Log(Strings.LogVerifyingServer);
                    // Counter trace: each WaitForServerIpAsync call adds 5, so there are at most
                    // 18 calls. The lease retry fires once, after the 9th call at 45. Progress is
                    // logged at 15, 30, 45, 60 and 75. The attempt check at the top of each pass
                    // lets a disconnect end the wait.
                    string srvIp = string.Empty;
                    bool retried = false;
                    
                    // Aumentamos el tiempo de espera de Edge a 90 segundos para cubrir el establecimiento de las sesiones SSL de SoftEther
                    for (var attempt = 0; attempt < 90;)
                    {
                        if (connectAttempt != _connectAttempt) throw new OperationCanceledException();
                        srvIp = await _apiClient.WaitForServerIpAsync(serial, 5, 1000);
                        attempt += 5; // Incrementamos en 5 pasos del intervalo de 1 segundo para llevar la cuenta de los 90s totales
                        if (!string.IsNullOrEmpty(srvIp))
                            break;

                        // Retry lease renewal once halfway through (~45s) in case first push was dropped
                        if (attempt >= 45 && !retried && !direct)
                        {
                            retried = true;
                            Log(Strings.LogRetryingServerPush);
                            await _apiClient.RenewLeaseAsync(serial, LEASE_MINUTES);
                        }

                        if (attempt < 90 && attempt % 15 == 0)
                        {
                            Log(string.Format(Strings.LogWaitingForServerProgress, attempt, 90));
                        }
                    }

                    // In cloud mode a missing server IP disconnects, releases the lease and fails.
                    // In direct mode it continues and shows the fixed fallback address instead.
                    if (string.IsNullOrEmpty(srvIp) && !direct)
                    {
                        Log(Strings.LogEdgeJoinTimeoutError);
                        // Disconnect client immediately
                        await Task.Run(() => Elrivex.RemoteAPI.Core.VpnManager.Disconnect(serial));
                        // Renew lease to 0 minutes so that the user can immediately connect again
                        await _apiClient.RenewLeaseAsync(serial, 0);
                        _directConnectActive = false;
                        SetState(VpnUiState.Error);
                        await Task.Run(() => Elrivex.RemoteAPI.Core.VpnManager.RefreshConnectionStatus());
                        MessageBox.Show(this, Strings.EdgeJoinTimeoutErrorMsg, 
                            Strings.EdgeJoinTimeoutErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The client address is read from the virtual adapter; "-" is shown when none
                    // is found.
                    var clientIp = VpnManager.GetVirtualNicIp();
                    lblIpCaption.Text = Strings.ClientIp;
                    lblIp.Text = string.IsNullOrEmpty(clientIp) ? "-" : clientIp;
                    lblIpCaption.Visible = true;
                    lblIp.Visible = true;

                    lblServerIpCaption.Text = Strings.ServerIp;
                    lblServerIp.Text = !string.IsNullOrEmpty(srvIp) ? srvIp! : "172.24.0.2";
                    if (direct)
                        Log(Strings.LogDirectMode);
                }

                // A disconnect requested while this attempt ran wins; the catch undoes what the
                // attempt started unless a newer attempt now uses the same hub.
                if (connectAttempt != _connectAttempt) throw new OperationCanceledException();

                // Only maintain lease heartbeat for cloud-leased sessions. Direct mode has no lease to maintain.
                if (direct)
                {
                    Log(Strings.LogHeartbeatDisabled);
                }
                else
                {
                    StartHeartbeatTimer(serial);
                }

                // Connected is set only after the final attempt check, so an overtaken attempt
                // never shows as connected.
                SetState(VpnUiState.Connected);
                Log(Strings.LogConnectionEstablished);
            }
            catch (Exception ex)
            {
                // Example: attempt 3 on AB12 is overtaken by a plain disconnect, which leaves
                // _activeSerial empty, so the tunnel and lease are undone here. If the user has
                // already reconnected to AB12 as attempt 5, the teardown is skipped so the newer
                // session survives.
                Log(Strings.Format("LogErrorGeneric", ex.Message));
                if (!IsOwnedByNewerAttempt(connectAttempt, serial))
                {
                    if (tunnelStarted)
                    {
                        try { await Task.Run(() => Elrivex.RemoteAPI.Core.VpnManager.Disconnect(serial)); } catch { }
                    }
                    if (leaseGranted)
                    {
                        try { await _apiClient.RenewLeaseAsync(serial, 0); } catch { }
                    }
                }
                // Only the latest attempt sets Error. An overtaken one leaves whatever state the
                // disconnect or newer connect set.
                if (connectAttempt == _connectAttempt)
                {
                    _directConnectActive = false;
                    SetState(VpnUiState.Error);
                }
                // Refreshes the connection status whether or not this attempt tore anything down.
                await Task.Run(() => Elrivex.RemoteAPI.Core.VpnManager.RefreshConnectionStatus());
            }
        }

        private async void btnDisconnect_Click(object? sender, EventArgs e)
        {
            await DoDisconnectAsync();
        }

        /// <summary>
        /// True when a later attempt has taken the same hub, compared case-insensitively. Example:
        /// attempt 3 on AB12 while attempt 5 now holds AB12 gives true; after a plain disconnect
        /// _activeSerial is empty and the result is false.
        /// </summary>
        private bool IsOwnedByNewerAttempt(int attempt, string serial)
        {
            return attempt != _connectAttempt && string.Equals(_activeSerial, serial, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The hub to close is the active serial when set, otherwise the combo's serial. Errors
        /// while closing are logged and the state still ends as Disconnected.
        /// </summary>
        private async Task DoDisconnectAsync()
        {
            var serial = !string.IsNullOrEmpty(_activeSerial) ? _activeSerial : GetCurrentSerial();
            // Bumped before the first await, so any connect in flight cancels at its next
            // checkpoint.
            _connectAttempt++;
            // Counts as direct if the session started direct or the checkbox is on; either way the
            // lease release is skipped.
            bool isDirect = _directConnectActive || chkDirectConnect.Checked;

            SetState(VpnUiState.Disconnecting);
            Log(Strings.LogClosingConnection);

            // The heartbeat stops before the lease is released, so a late tick cannot renew a
            // lease just set to 0.
            StopHeartbeatTimer();

            try
            {
                // With no serial at all there is nothing to close, but the state still resets
                // below.
                if (!string.IsNullOrEmpty(serial))
                {
                    await Task.Run(() => VpnManager.Disconnect(serial));

                    if (!isDirect)
                    {
                        await _apiClient.RenewLeaseAsync(serial, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Log(Strings.Format("LogErrorDisconnect", ex.Message));
            }

            _directConnectActive = false;
            _activeSerial = string.Empty;
            await Task.Run(() => VpnManager.RefreshConnectionStatus());
            SetState(VpnUiState.Disconnected);
            Log(Strings.LogDisconnected);
        }

        /// <summary>
        /// Any earlier timer is stopped first, so at most one heartbeat runs. The Windows Forms
        /// timer ticks on the UI thread. A failed or throwing renewal is only logged and the tunnel
        /// is left as it is.
        /// </summary>
        private void StartHeartbeatTimer(string serial)
        {
            StopHeartbeatTimer();
            _heartbeatTimer = new System.Windows.Forms.Timer { Interval = LEASE_HEARTBEAT_INTERVAL };
            _heartbeatTimer.Tick += async (s, e) =>
            {
                try
                {
                    bool success = await _apiClient.RenewLeaseAsync(serial, LEASE_MINUTES);
                    if (!success)
                    {
                        Log(Strings.LogLeaseRenewalFailedHeartbeat);
                    }
                }
                catch (Exception ex)
                {
                    Log("Exception during lease renewal: " + ex.Message);
                }
            };
            _heartbeatTimer.Start();
        }

        private void StopHeartbeatTimer()
        {
            if (_heartbeatTimer != null)
            {
                _heartbeatTimer.Stop();
                _heartbeatTimer.Dispose();
                _heartbeatTimer = null;
            }
        }

        /// <summary>
        /// The handler is async void, so e.Cancel must be set before the first await; the close
        /// decision is taken when the handler returns there. After the disconnect, Close is called
        /// again with _isExplicitExit set, which goes straight to cleanup. Closes not started by
        /// the user skip the tray and confirmation logic.
        /// </summary>
        private async void RemoteClientForm_FormClosing(object? sender, FormClosingEventArgs e)
        {
            if (_isExplicitExit)
            {
                CleanupResources();
                return;
            }

            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Hides to the tray with a 2-second balloon instead of closing.
                if (_isConfiguratorAttached && AppSettings.CloseOnTray)
                {
                    e.Cancel = true;
                    this.Hide();
                    _notifyIcon!.ShowBalloonTip(2000, Strings.AppTitle, Strings.TrayBalloonText, ToolTipIcon.None);
                    return;
                }

                if (_currentState == VpnUiState.Connected || _currentState == VpnUiState.Connecting)
                {
                    var res = MessageBox.Show(this, 
                        Strings.CloseWarnActiveVpn,
                        Strings.ConfirmExitTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        
                    if (res != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }
                    
                    e.Cancel = true; 
                    await DoDisconnectAsync();
                    _isExplicitExit = true;
                    this.Close();
                    return;
                }
            }

            CleanupResources();
        }

        /// <summary>
        /// Cleans up timer and notify icon resources safely.
        /// </summary>
        private void CleanupResources()
        {
            // The timer, tray icon, native badge handle, tooltip, API client and context menus are
            // released here, not in Dispose.
            StopHeartbeatTimer();
            if (_notifyIcon != null)
            {
                _notifyIcon.Visible = false;
                _notifyIcon.Dispose();
            }
            // The handle is zeroed after DestroyIcon, so a second cleanup does not destroy it
            // again.
            if (_hIconConnected != IntPtr.Zero)
            {
                try { DestroyIcon(_hIconConnected); }
                catch { }
                _hIconConnected = IntPtr.Zero;
            }
            _connectedTrayIcon?.Dispose();
            _toolTip?.Dispose();
            ((IDisposable)_apiClient)?.Dispose();
            _logMenu?.Dispose();
            _comboMenu?.Dispose();
        }

        /// <summary>
        /// Only the designer container is disposed here. Runtime resources go through
        /// CleanupResources on close.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer Component

        private System.ComponentModel.IContainer? components;
        private System.Windows.Forms.TableLayoutPanel tlpRoot;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.FlowLayoutPanel pnlUser;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.LinkLabel lnkLogout;
        private System.Windows.Forms.Label lblStatusBadge;
        private System.Windows.Forms.Panel pnlStatusRow;
        private System.Windows.Forms.Label lblStatusValue;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Label lblHubCaption;
        private System.Windows.Forms.Panel pnlComboBorder;
        private System.Windows.Forms.ComboBox cmbHub;
        private System.Windows.Forms.Button btnRefreshServers;
        private System.Windows.Forms.Button btnFavorite;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.CheckBox chkDirectConnect;
        private System.Windows.Forms.Panel pnlIpDetails;
        private System.Windows.Forms.TableLayoutPanel tlpIp;
        private System.Windows.Forms.Label lblServerIpCaption;
        private System.Windows.Forms.Label lblServerIp;
        private System.Windows.Forms.Label lblIpCaption;
        private System.Windows.Forms.Label lblIp;
        private System.Windows.Forms.Label lblLogCaption;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Panel pnlLoginOverlay;
        private System.Windows.Forms.Label lblLoginPrompt;
        private System.Windows.Forms.Button btnLogin;

        /// <summary>
        /// Root table rows, top to bottom: header 50, status 22, controls 106, IP details 64, log
        /// caption 22, and the log filling the rest. ApplyHideUserInfo changes the first row's
        /// height. The login overlay is added first to pnlControls, so it sits on top and covers
        /// the combo and buttons while visible. The combo starts as a drop-down list, which the
        /// constructor switches to editable in super-user mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpRoot = new TableLayoutPanel();
            this.pnlHeader = new Panel();
            this.lblTitle = new Label();
            this.pnlUser = new FlowLayoutPanel();
            this.lblUserName = new Label();
            this.lnkLogout = new LinkLabel();
            this.lblStatusBadge = new Label();
            this.pnlStatusRow = new Panel();
            this.lblStatusValue = new Label();
            this.pnlControls = new Panel();
            this.btnFavorite = new Button();
            this.flpButtons = new FlowLayoutPanel();
            this.btnConnect = new Button();
            this.btnDisconnect = new Button();
            this.chkDirectConnect = new CheckBox();
            this.pnlComboBorder = new Panel();
            this.cmbHub = new ComboBox();
            this.lblHubCaption = new Label();
            this.btnRefreshServers = new Button();
            this.pnlIpDetails = new Panel();
            this.tlpIp = new TableLayoutPanel();
            this.lblServerIpCaption = new Label();
            this.lblServerIp = new Label();
            this.lblIpCaption = new Label();
            this.lblIp = new Label();
            this.lblLogCaption = new Label();
            this.txtLog = new TextBox();
            this.pnlLoginOverlay = new Panel();
            this.lblLoginPrompt = new Label();
            this.btnLogin = new Button();

            this.tlpRoot.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlUser.SuspendLayout();
            this.pnlStatusRow.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.pnlComboBorder.SuspendLayout();
            this.pnlIpDetails.SuspendLayout();
            this.tlpIp.SuspendLayout();
            this.pnlLoginOverlay.SuspendLayout();
            this.SuspendLayout();

            // 
            // tlpRoot
            // 
            this.tlpRoot.ColumnCount = 1;
            this.tlpRoot.RowCount = 6;
            this.tlpRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tlpRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 106F));
            this.tlpRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            this.tlpRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tlpRoot.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpRoot.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpRoot.BackColor = System.Drawing.Color.White;
            this.tlpRoot.Controls.Add(this.pnlHeader, 0, 0);
            this.tlpRoot.Controls.Add(this.pnlStatusRow, 0, 1);
            this.tlpRoot.Controls.Add(this.pnlControls, 0, 2);
            this.tlpRoot.Controls.Add(this.pnlIpDetails, 0, 3);
            this.tlpRoot.Controls.Add(this.lblLogCaption, 0, 4);
            this.tlpRoot.Controls.Add(this.txtLog, 0, 5);
            this.tlpRoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRoot.Location = new System.Drawing.Point(0, 0);
            this.tlpRoot.Name = "tlpRoot";
            this.tlpRoot.Padding = new Padding(16);
            this.tlpRoot.Size = new System.Drawing.Size(560, 450);
            this.tlpRoot.TabIndex = 0;

            //
            // pnlHeader
            //
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Controls.Add(this.pnlUser);
            this.pnlHeader.Controls.Add(this.lblStatusBadge);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new System.Drawing.Point(16, 16);
            this.pnlHeader.Margin = new Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(528, 50);
            this.pnlHeader.TabIndex = 0;

            //
            // lblTitle
            //
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 13.5F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(32, 33, 36);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(226, 25);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "CalnoVio";

            //
            // pnlUser
            //
            this.pnlUser.AutoSize = true;
            this.pnlUser.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pnlUser.FlowDirection = FlowDirection.LeftToRight;
            this.pnlUser.WrapContents = false;
            this.pnlUser.Controls.Add(this.lblUserName);
            this.pnlUser.Controls.Add(this.lnkLogout);
            this.pnlUser.Location = new System.Drawing.Point(0, 26);
            this.pnlUser.Margin = new Padding(0);
            this.pnlUser.Name = "pnlUser";
            this.pnlUser.Size = new System.Drawing.Size(162, 21);
            this.pnlUser.TabIndex = 2;

            //
            // lblUserName
            //
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            this.lblUserName.ForeColor = System.Drawing.Color.FromArgb(26, 115, 232);
            this.lblUserName.Location = new System.Drawing.Point(0, 3);
            this.lblUserName.Margin = new Padding(0, 3, 6, 3);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(103, 15);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "👤 Not logged in";

            //
            // lnkLogout
            //
            this.lnkLogout.ActiveLinkColor = System.Drawing.Color.FromArgb(217, 48, 37);
            this.lnkLogout.AutoSize = true;
            this.lnkLogout.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lnkLogout.LinkColor = System.Drawing.Color.FromArgb(95, 99, 104);
            this.lnkLogout.Location = new System.Drawing.Point(109, 3);
            this.lnkLogout.Margin = new Padding(0, 3, 0, 3);
            this.lnkLogout.Name = "lnkLogout";
            this.lnkLogout.Size = new System.Drawing.Size(53, 15);
            this.lnkLogout.TabIndex = 1;
            this.lnkLogout.TabStop = true;
            this.lnkLogout.Text = "[Log out]";
            this.lnkLogout.Visible = false;
            this.lnkLogout.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLogout_LinkClicked);

            //
            // lblStatusBadge
            //
            this.lblStatusBadge.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.lblStatusBadge.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblStatusBadge.ForeColor = System.Drawing.Color.FromArgb(95, 99, 104);
            this.lblStatusBadge.Location = new System.Drawing.Point(328, 4);
            this.lblStatusBadge.Name = "lblStatusBadge";
            this.lblStatusBadge.Size = new System.Drawing.Size(200, 22);
            this.lblStatusBadge.TabIndex = 1;
            this.lblStatusBadge.Text = "DISCONNECTED";
            this.lblStatusBadge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            //
            // pnlStatusRow
            //
            this.pnlStatusRow.BackColor = System.Drawing.Color.White;
            this.pnlStatusRow.Controls.Add(this.lblStatusValue);
            this.pnlStatusRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStatusRow.Location = new System.Drawing.Point(16, 66);
            this.pnlStatusRow.Margin = new Padding(0, 0, 0, 4);
            this.pnlStatusRow.Name = "pnlStatusRow";
            this.pnlStatusRow.Size = new System.Drawing.Size(528, 18);
            this.pnlStatusRow.TabIndex = 1;

            //
            // lblStatusValue
            //
            this.lblStatusValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatusValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            this.lblStatusValue.ForeColor = System.Drawing.Color.FromArgb(60, 64, 67);
            this.lblStatusValue.Location = new System.Drawing.Point(0, 0);
            this.lblStatusValue.Name = "lblStatusValue";
            this.lblStatusValue.Size = new System.Drawing.Size(528, 18);
            this.lblStatusValue.TabIndex = 0;
            this.lblStatusValue.Text = "Ready to connect";
            this.lblStatusValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // pnlControls
            //
            this.pnlControls.BackColor = System.Drawing.Color.White;
            this.pnlControls.Controls.Add(this.pnlLoginOverlay);
            this.pnlControls.Controls.Add(this.btnRefreshServers);
            this.pnlControls.Controls.Add(this.btnFavorite);
            this.pnlControls.Controls.Add(this.flpButtons);
            this.pnlControls.Controls.Add(this.pnlComboBorder);
            this.pnlControls.Controls.Add(this.lblHubCaption);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControls.Location = new System.Drawing.Point(16, 88);
            this.pnlControls.Margin = new Padding(0, 0, 0, 8);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(528, 98);
            this.pnlControls.TabIndex = 2;

            //
            // pnlLoginOverlay
            //
            this.pnlLoginOverlay.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlLoginOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoginOverlay.Location = new System.Drawing.Point(0, 0);
            this.pnlLoginOverlay.Name = "pnlLoginOverlay";
            this.pnlLoginOverlay.Size = new System.Drawing.Size(528, 98);
            this.pnlLoginOverlay.TabIndex = 5;
            this.pnlLoginOverlay.Visible = false;
            this.pnlLoginOverlay.Controls.Add(this.lblLoginPrompt);
            this.pnlLoginOverlay.Controls.Add(this.btnLogin);

            //
            // lblLoginPrompt
            //
            this.lblLoginPrompt.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.lblLoginPrompt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblLoginPrompt.ForeColor = System.Drawing.Color.FromArgb(95, 99, 104);
            this.lblLoginPrompt.Location = new System.Drawing.Point(12, 14);
            this.lblLoginPrompt.Name = "lblLoginPrompt";
            this.lblLoginPrompt.Size = new System.Drawing.Size(504, 34);
            this.lblLoginPrompt.TabIndex = 0;
            this.lblLoginPrompt.Text = "Log in with your Elrivex Cloud account to view your authorized servers.";
            this.lblLoginPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //
            // btnLogin
            //
            this.btnLogin.Anchor = AnchorStyles.Bottom;
            this.btnLogin.BackColor = System.Drawing.Color.FromArgb(26, 115, 232);
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.Location = new System.Drawing.Point(194, 54);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(140, 32);
            this.btnLogin.TabIndex = 1;
            this.btnLogin.Text = "Log In";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);

            //
            // btnRefreshServers
            //
            this.btnRefreshServers.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.btnRefreshServers.BackColor = System.Drawing.Color.White;
            this.btnRefreshServers.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRefreshServers.FlatStyle = FlatStyle.Flat;
            this.btnRefreshServers.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.btnRefreshServers.ForeColor = System.Drawing.Color.FromArgb(95, 99, 104);
            this.btnRefreshServers.Location = new System.Drawing.Point(448, 26);
            this.btnRefreshServers.Name = "btnRefreshServers";
            this.btnRefreshServers.Size = new System.Drawing.Size(32, 28);
            this.btnRefreshServers.TabIndex = 4;
            this.btnRefreshServers.Text = "🔄";
            this.btnRefreshServers.UseVisualStyleBackColor = false;
            this.btnRefreshServers.Click += new EventHandler(this.btnRefreshServers_Click);

            //
            // btnFavorite
            //
            this.btnFavorite.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.btnFavorite.BackColor = System.Drawing.Color.White;
            this.btnFavorite.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnFavorite.FlatStyle = FlatStyle.Flat;
            this.btnFavorite.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnFavorite.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.btnFavorite.Location = new System.Drawing.Point(484, 26);
            this.btnFavorite.Name = "btnFavorite";
            this.btnFavorite.Size = new System.Drawing.Size(32, 28);
            this.btnFavorite.TabIndex = 2;
            this.btnFavorite.Text = "★";
            this.btnFavorite.UseVisualStyleBackColor = false;
            this.btnFavorite.Click += new EventHandler(this.btnFavorite_Click);

            //
            // flpButtons
            //
            this.flpButtons.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.flpButtons.Controls.Add(this.btnConnect);
            this.flpButtons.Controls.Add(this.btnDisconnect);
            this.flpButtons.Controls.Add(this.chkDirectConnect);
            this.flpButtons.Location = new System.Drawing.Point(12, 58);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(504, 34);
            this.flpButtons.TabIndex = 3;

            //
            // btnConnect
            //
            this.btnConnect.BackColor = System.Drawing.Color.FromArgb(26, 115, 232);
            this.btnConnect.FlatAppearance.BorderSize = 0;
            this.btnConnect.FlatStyle = FlatStyle.Flat;
            this.btnConnect.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnConnect.ForeColor = System.Drawing.Color.White;
            this.btnConnect.Location = new System.Drawing.Point(0, 0);
            this.btnConnect.Margin = new Padding(0, 0, 8, 0);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(110, 32);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.Click += new EventHandler(this.btnConnect_Click);

            //
            // btnDisconnect
            //
            this.btnDisconnect.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDisconnect.Enabled = false;
            this.btnDisconnect.FlatAppearance.BorderSize = 0;
            this.btnDisconnect.FlatStyle = FlatStyle.Flat;
            this.btnDisconnect.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnDisconnect.ForeColor = System.Drawing.Color.FromArgb(128, 134, 139);
            this.btnDisconnect.Location = new System.Drawing.Point(118, 0);
            this.btnDisconnect.Margin = new Padding(0);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(110, 32);
            this.btnDisconnect.TabIndex = 1;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = false;
            this.btnDisconnect.Click += new EventHandler(this.btnDisconnect_Click);

            //
            // chkDirectConnect
            //
            this.chkDirectConnect.AutoSize = true;
            this.chkDirectConnect.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkDirectConnect.ForeColor = System.Drawing.Color.FromArgb(95, 99, 104);
            this.chkDirectConnect.Location = new System.Drawing.Point(244, 8);
            this.chkDirectConnect.Margin = new Padding(16, 8, 0, 0);
            this.chkDirectConnect.Name = "chkDirectConnect";
            this.chkDirectConnect.Size = new System.Drawing.Size(193, 19);
            this.chkDirectConnect.TabIndex = 2;
            this.chkDirectConnect.Text = "Direct connect (skip cloud lease)";
            this.chkDirectConnect.UseVisualStyleBackColor = true;
            this.chkDirectConnect.Visible = false;

            //
            // pnlComboBorder
            //
            this.pnlComboBorder.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.pnlComboBorder.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.pnlComboBorder.Controls.Add(this.cmbHub);
            this.pnlComboBorder.Location = new System.Drawing.Point(12, 26);
            this.pnlComboBorder.Name = "pnlComboBorder";
            this.pnlComboBorder.Padding = new Padding(1);
            this.pnlComboBorder.Size = new System.Drawing.Size(430, 28);
            this.pnlComboBorder.TabIndex = 1;

            //
            // cmbHub
            //
            this.cmbHub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbHub.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHub.FlatStyle = FlatStyle.Flat;
            this.cmbHub.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbHub.FormattingEnabled = true;
            this.cmbHub.Location = new System.Drawing.Point(1, 1);
            this.cmbHub.Name = "cmbHub";
            this.cmbHub.Size = new System.Drawing.Size(428, 25);
            this.cmbHub.TabIndex = 0;
            this.cmbHub.SelectedIndexChanged += new EventHandler(this.cmbHub_SelectedIndexChanged);

            //
            // lblHubCaption
            //
            this.lblHubCaption.AutoSize = true;
            this.lblHubCaption.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            this.lblHubCaption.ForeColor = System.Drawing.Color.FromArgb(95, 99, 104);
            this.lblHubCaption.Location = new System.Drawing.Point(12, 8);
            this.lblHubCaption.Name = "lblHubCaption";
            this.lblHubCaption.Size = new System.Drawing.Size(184, 15);
            this.lblHubCaption.TabIndex = 0;
            this.lblHubCaption.Text = "AUTHORIZED ELRIVEX SERVERS:";

            //
            // pnlIpDetails
            //
            this.pnlIpDetails.BackColor = System.Drawing.Color.White;
            this.pnlIpDetails.Controls.Add(this.tlpIp);
            this.pnlIpDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIpDetails.Location = new System.Drawing.Point(16, 194);
            this.pnlIpDetails.Margin = new Padding(0, 0, 0, 8);
            this.pnlIpDetails.Name = "pnlIpDetails";
            this.pnlIpDetails.Size = new System.Drawing.Size(528, 56);
            this.pnlIpDetails.TabIndex = 3;

            //
            // tlpIp
            //
            this.tlpIp.ColumnCount = 2;
            this.tlpIp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpIp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpIp.RowCount = 2;
            this.tlpIp.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpIp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpIp.Controls.Add(this.lblServerIpCaption, 0, 0);
            this.tlpIp.Controls.Add(this.lblServerIp, 0, 1);
            this.tlpIp.Controls.Add(this.lblIpCaption, 1, 0);
            this.tlpIp.Controls.Add(this.lblIp, 1, 1);
            this.tlpIp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpIp.Location = new System.Drawing.Point(0, 0);
            this.tlpIp.Name = "tlpIp";
            this.tlpIp.Padding = new Padding(12, 6, 12, 6);
            this.tlpIp.Size = new System.Drawing.Size(528, 56);
            this.tlpIp.TabIndex = 0;

            //
            // lblServerIpCaption
            //
            this.lblServerIpCaption.AutoSize = true;
            this.lblServerIpCaption.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblServerIpCaption.ForeColor = System.Drawing.Color.FromArgb(95, 99, 104);
            this.lblServerIpCaption.Location = new System.Drawing.Point(12, 6);
            this.lblServerIpCaption.Margin = new Padding(0);
            this.lblServerIpCaption.Name = "lblServerIpCaption";
            this.lblServerIpCaption.Size = new System.Drawing.Size(62, 13);
            this.lblServerIpCaption.TabIndex = 0;
            this.lblServerIpCaption.Text = "SERVER IP:";

            //
            // lblServerIp
            //
            this.lblServerIp.AutoSize = true;
            this.lblServerIp.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblServerIp.ForeColor = System.Drawing.Color.FromArgb(32, 33, 36);
            this.lblServerIp.Location = new System.Drawing.Point(12, 26);
            this.lblServerIp.Margin = new Padding(0);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new System.Drawing.Size(13, 17);
            this.lblServerIp.TabIndex = 1;
            this.lblServerIp.Text = "-";

            //
            // lblIpCaption
            //
            this.lblIpCaption.AutoSize = true;
            this.lblIpCaption.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblIpCaption.ForeColor = System.Drawing.Color.FromArgb(95, 99, 104);
            this.lblIpCaption.Location = new System.Drawing.Point(264, 6);
            this.lblIpCaption.Margin = new Padding(0);
            this.lblIpCaption.Name = "lblIpCaption";
            this.lblIpCaption.Size = new System.Drawing.Size(60, 13);
            this.lblIpCaption.TabIndex = 2;
            this.lblIpCaption.Text = "CLIENT IP:";

            //
            // lblIp
            //
            this.lblIp.AutoSize = true;
            this.lblIp.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblIp.ForeColor = System.Drawing.Color.FromArgb(32, 33, 36);
            this.lblIp.Location = new System.Drawing.Point(264, 26);
            this.lblIp.Margin = new Padding(0);
            this.lblIp.Name = "lblIp";
            this.lblIp.Size = new System.Drawing.Size(13, 17);
            this.lblIp.TabIndex = 3;
            this.lblIp.Text = "-";

            //
            // lblLogCaption
            //
            this.lblLogCaption.AutoSize = true;
            this.lblLogCaption.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            this.lblLogCaption.ForeColor = System.Drawing.Color.FromArgb(95, 99, 104);
            this.lblLogCaption.Location = new System.Drawing.Point(19, 258);
            this.lblLogCaption.Name = "lblLogCaption";
            this.lblLogCaption.Size = new System.Drawing.Size(41, 15);
            this.lblLogCaption.TabIndex = 4;
            this.lblLogCaption.Text = "LOGS:";

            //
            // txtLog
            //
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.txtLog.BorderStyle = BorderStyle.FixedSingle;
            this.txtLog.Font = new System.Drawing.Font("Consolas", 8.5F);
            this.txtLog.ForeColor = System.Drawing.Color.FromArgb(32, 33, 36);
            this.txtLog.Location = new System.Drawing.Point(19, 283);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(522, 148);
            this.txtLog.TabIndex = 5;

            //
            // RemoteClientForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(560, 450);
            this.Controls.Add(this.tlpRoot);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "RemoteClientForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CalnoVio";

            this.tlpRoot.ResumeLayout(false);
            this.tlpRoot.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlUser.ResumeLayout(false);
            this.pnlUser.PerformLayout();
            this.pnlStatusRow.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.flpButtons.PerformLayout();
            this.pnlComboBorder.ResumeLayout(false);
            this.pnlIpDetails.ResumeLayout(false);
            this.tlpIp.ResumeLayout(false);
            this.tlpIp.PerformLayout();
            this.pnlLoginOverlay.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Palette for status badges and panel borders. SetState picks the badge color per state,
        /// and PaintBorder uses the border color.
        /// </summary>
        private static readonly Color CBadgeMuted = Color.FromArgb(95, 99, 104);
        private static readonly Color CBadgeAccent = Color.FromArgb(26, 115, 232);
        private static readonly Color CBadgeSuccess = Color.FromArgb(52, 168, 83);
        private static readonly Color CBadgeDanger = Color.FromArgb(217, 48, 37);
        private static readonly Color CBadgeWarn = Color.FromArgb(242, 153, 0);
        private static readonly Color CCardBorder = Color.FromArgb(224, 224, 224);

        // Color de fondo y texto para estados activos / desactivados de los botones
        private static readonly Color CBtnConnectActive = Color.FromArgb(26, 115, 232);
        /// <summary>
        /// ApplyButtonColor uses these whenever a button's Enabled changes, giving each button its
        /// own active color and one shared disabled look.
        /// </summary>
        private static readonly Color CBtnDisconnectActive = Color.FromArgb(217, 48, 37);
        private static readonly Color CBtnDisabledBack = Color.FromArgb(224, 224, 224);
        private static readonly Color CBtnDisabledFore = Color.FromArgb(128, 134, 139);

        // Color de fondo y texto para el campo de estado de conexion
        private static readonly Color CSubtitleNeutral = Color.FromArgb(60, 64, 67);

        #endregion
    }
}
