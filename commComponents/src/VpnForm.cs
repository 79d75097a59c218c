/*
 * Drives a dialog that lists VPN hubs from a web API, connects to or disconnects from the selected
 * hub through VpnManager, and shows status, addresses and a timestamped log. A small state enum
 * drives the badge text and colours. SetState records the state, and ApplyEnablement derives the
 * controls from it together with internet availability and the combo selection. UpdateButtonState
 * re-reads the cached connection from VpnManager. It runs after load, after each connect or
 * disconnect, and whenever outside code calls NotifyStatusChanged or NotifyInstalled through the
 * static _live reference. Blocking VpnManager calls go through Task.Run, and the async handlers
 * resume on the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using commComponents.Resources;

namespace commComponents
{
    public partial class VpnForm : Form
    {
        private CloudElrivexApiClient _apiClient;
        /// <summary>
        /// Set while the code itself changes the combo selection, so cmbHub_SelectedIndexChanged
        /// ignores the change and does not reset the hub type or the state.
        /// </summary>
        private bool _suppressComboEvent;
        /// <summary>
        /// _isBridgeHub only means something while _hubTypeKnown is true. Both come from a hub
        /// status query and are cleared whenever the user changes the selection.
        /// </summary>
        private bool _isBridgeHub;
        private bool _hubTypeKnown;
        /// <summary>
        /// Connecting, Disconnecting and Error survive UpdateButtonState; only an explicit SetState
        /// moves the form out of them.
        /// </summary>
        private VpnUiState _currentState = VpnUiState.Initializing;
        private readonly string _bearerToken;
        /// <summary>
        /// Serial to select after the hub list loads; an empty serial, or one not in the list,
        /// leaves the placeholder selected.
        /// </summary>
        private readonly string _preselectSerial;
        /// <summary>
        /// The one open form that the static notifications reach. It is set on Load and cleared on
        /// close, so notifications before Load or after closing do nothing.
        /// </summary>
        private static VpnForm _live;

        private enum VpnUiState
        {
            Initializing,
            Disconnected,
            Connecting,
            Disconnecting,
            Connected,
            Error,
            /// <summary>
            /// NoInternet falls into the default branch of SetState and shows the offline text in
            /// the warning colour.
            /// </summary>
            NoInternet
        }


        private static readonly Color CBadgeMuted = Color.FromArgb(95, 99, 104);
        private static readonly Color CBadgeAccent = Color.FromArgb(26, 115, 232);
        private static readonly Color CBadgeSuccess = Color.FromArgb(52, 168, 83);
        private static readonly Color CBadgeDanger = Color.FromArgb(217, 48, 37);
        private static readonly Color CBadgeWarn = Color.FromArgb(242, 153, 0);
        private static readonly Color CCardBorder = Color.FromArgb(224, 224, 224);
        private static readonly Color CBtnDisabledBg = Color.FromArgb(232, 234, 237);
        private static readonly Color CBtnDisabledFg = Color.FromArgb(154, 160, 166);
        private static readonly Color CTextPrimary = Color.FromArgb(32, 33, 36);
        /// <summary>
        /// Read once when the type initialises; the combo's first item and IsRealHubSelection
        /// compare against this exact string.
        /// </summary>
        private static readonly string PlaceholderText = VpnFormTranslations.Placeholder_SelectServer;

        // Valida que la selección sea un serial real (excluye el placeholder y entradas vacías).
        private static bool IsRealHubSelection(string s) => !string.IsNullOrEmpty(s) && s != PlaceholderText;

        /// <summary>
        /// The panel behind the combo acts as its outline: it takes the accent colour only while
        /// hovered and the combo is enabled, and the neutral card colour otherwise.
        /// </summary>
        private void UpdateComboBorderHover(bool hovering)
            => pnlComboBorder.BackColor = (hovering && cmbHub.Enabled) ? CBadgeAccent : CCardBorder;
        private void pnlComboBorder_MouseEnter(object sender, EventArgs e) => UpdateComboBorderHover(true);
        private void pnlComboBorder_MouseLeave(object sender, EventArgs e) => UpdateComboBorderHover(false);
        private void cmbHub_MouseEnter(object sender, EventArgs e) => UpdateComboBorderHover(true);
        private void cmbHub_MouseLeave(object sender, EventArgs e) => UpdateComboBorderHover(false);

        private void cmbHub_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 arrives when nothing is selected or the list is empty, and then only the
            // background is painted.
            if (e.Index < 0) { e.DrawBackground(); return; }
            string text = cmbHub.Items[e.Index]?.ToString() ?? string.Empty;
            bool isPlaceholder = text == PlaceholderText;
            Color bg = Color.White;
            // The placeholder, and every item of a disabled combo, are drawn muted so the
            // placeholder reads as a hint rather than a choice.
            Color fg = (!cmbHub.Enabled || isPlaceholder) ? CBadgeMuted : CTextPrimary;
            using (var bgBrush = new SolidBrush(bg)) e.Graphics.FillRectangle(bgBrush, e.Bounds);
            TextRenderer.DrawText(e.Graphics, text, e.Font,
                new Rectangle(e.Bounds.X + 4, e.Bounds.Y, e.Bounds.Width - 4, e.Bounds.Height),
                fg, TextFormatFlags.VerticalCenter);
        }
        private static void PaintCardBorder(Panel pnl, PaintEventArgs e)
        {
            // Width - 1 and Height - 1 keep the right and bottom edges inside the client area; a
            // full-size rectangle would lose those two sides to clipping.
            using (var pen = new Pen(CCardBorder))
                e.Graphics.DrawRectangle(pen, 0, 0, pnl.Width - 1, pnl.Height - 1);
        }
        private void pnlStatusRow_Paint(object sender, PaintEventArgs e) => PaintCardBorder(pnlStatusRow, e);
        private void pnlControls_Paint(object sender, PaintEventArgs e) => PaintCardBorder(pnlControls, e);
        private void pnlIpDetails_Paint(object sender, PaintEventArgs e) => PaintCardBorder(pnlIpDetails, e);

        public VpnForm(string bearerToken, string preselectSerial = "")
        {
            InitializeComponent();
            _bearerToken = bearerToken;
            _preselectSerial = preselectSerial;
            // Built once from the token; every API call made by this form goes through this
            // client.
            _apiClient = new CloudElrivexApiClient(bearerToken);
        }

        public static bool IsAnyConnected() => VpnManager.IsAnyHubConnected();

        /// <summary>
        /// Callable from any thread: BeginInvoke queues the refresh onto the form's UI thread
        /// without waiting. Exceptions from a form whose handle is gone are swallowed, so the
        /// caller never fails because the form is closing.
        /// </summary>
        public static void NotifyStatusChanged()
        {
            var f = _live;
            if (f == null || f.IsDisposed) return;
            try
            {
                if (f.InvokeRequired)
                    f.BeginInvoke(new Action(() => f.OnExternalStatusChanged()));
                else
                    f.OnExternalStatusChanged();
            }
            catch { }
        }

        /// <summary>
        /// Uses the same marshalling as NotifyStatusChanged, but only refreshes buttons and
        /// addresses; the returned task is not awaited.
        /// </summary>
        public static void NotifyInstalled()
        {
            var f = _live;
            if (f == null || f.IsDisposed) return;
            try
            {
                if (f.InvokeRequired)
                    f.BeginInvoke(new Action(() => f.UpdateButtonState(true)));
                else
                    f.UpdateButtonState(true);
            }
            catch { }
        }

        private async void OnExternalStatusChanged()
        {
            // The wait cursor is set only during btnConnect_Click, so a notification that arrives
            // mid-connect is ignored and the connect flow keeps control of the state.
            if (Cursor == Cursors.WaitCursor) return;
            // Read before the refresh, so a hub that was present before and is gone afterwards can
            // be told apart from one that was never connected.
            string prevHub = VpnManager.GetCachedConnectedHubId();
            await UpdateButtonState(true);
            bool inetNow = VpnManager.IsInternetAvailable();
            // Example: prevHub "ABC" and null afterwards with internet up logs the dropped session
            // and shows Disconnected; with internet down it shows NoInternet instead.
            if (prevHub != null && VpnManager.GetCachedConnectedHubId() == null)
            {
                Log(inetNow ? VpnFormTranslations.Log_SessionDropped : VpnFormTranslations.Log_NoInternet);
                SetState(inetNow ? VpnUiState.Disconnected : VpnUiState.NoInternet);
                return;
            }
            if (!inetNow)
            {
                // Logs only on the transition, so repeated notifications while offline add no
                // duplicate lines.
                if (_currentState != VpnUiState.NoInternet)
                {
                    Log(VpnFormTranslations.Log_NoInternet);
                    SetState(VpnUiState.NoInternet);
                }
                return;
            }
            // Once the network is back, the form leaves NoInternet or Initializing and picks
            // Connected or Disconnected from the cached hub; other states were already handled by
            // UpdateButtonState.
            if (_currentState == VpnUiState.NoInternet || _currentState == VpnUiState.Initializing)
            {
                Log(VpnFormTranslations.Log_InternetRestored);
                SetState(VpnManager.GetCachedConnectedHubId() != null ? VpnUiState.Connected : VpnUiState.Disconnected);
            }
        }

        private async void VpnForm_Load(object sender, EventArgs e)
        {
            // Registered first, so notifications that arrive during the hub load already reach
            // this form.
            _live = this;
            SetState(VpnUiState.Initializing);
            Log(VpnFormTranslations.Log_SystemInitialized);
            Log(VpnFormTranslations.Log_LoadingServerList);
            await LoadHubsAsync();
            if (!VpnManager.IsInternetAvailable())
            {
                Log(VpnFormTranslations.Log_NoInternet);
                SetState(VpnUiState.NoInternet);
            }
            else
            {
                // A hub connected before the form opened has an unknown type, and querying it lets
                // ApplyEnablement show the IP details. If the query fails, the type stays unknown
                // and the panel stays hidden.
                string connectedId = VpnManager.GetCachedConnectedHubId();
                if (!string.IsNullOrEmpty(connectedId))
                {
                    try
                    {
                        var st = await _apiClient.GetHubStatusAsync(connectedId);
                        _isBridgeHub = st.IsBridge;
                        _hubTypeKnown = true;
                    }
                    catch { }
                }
            }
            // Final refresh with IP lookup. It replaces Initializing with Connected, Disconnected
            // or NoInternet, but leaves Error in place if the hub load failed.
            await UpdateButtonState(true);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _live = null;
            base.OnFormClosed(e);
        }

        private async System.Threading.Tasks.Task LoadHubsAsync()
        {
            cmbHub.Items.Clear();
            btnConnect.Enabled = false;
            // Suppression covers the SelectedIndex assignment below, so the initial selection does
            // not run the selection handler.
            _suppressComboEvent = true;
            try
            {
                var hubs = await _apiClient.GetAvailableHubsAsync();
                // Opción inicial sentinela: hasta que el usuario elija un hub, el combo
                // muestra el placeholder y el botón Connect está deshabilitado.
                cmbHub.Items.Add(PlaceholderText);
                foreach (var serial in hubs) cmbHub.Items.Add(serial);
                // Example: hubs A, B, C with preselect "B" give the items placeholder, A, B, C and
                // preIdx 2. An unknown or empty serial yields -1, which selects index 0, the
                // placeholder.
                int preIdx = (!string.IsNullOrEmpty(_preselectSerial)) ? cmbHub.Items.IndexOf(_preselectSerial) : -1;
                cmbHub.SelectedIndex = (preIdx >= 0) ? preIdx : 0;
                Log(string.Format(VpnFormTranslations.Log_LoadedServers, hubs.Count));
            }
            catch (Exception ex)
            {
                // On failure the combo stays empty and the state becomes Error, which
                // UpdateButtonState does not override.
                Log(string.Format(VpnFormTranslations.Log_LoadServersFailed, ex.Message));
                SetState(VpnUiState.Error);
            }
            finally
            {
                _suppressComboEvent = false;
            }
        }

        /// <summary>
        /// fetchIp chooses whether the virtual NIC address and the server IP are looked up. Without
        /// it, both labels show "-".
        /// </summary>
        private async System.Threading.Tasks.Task UpdateButtonState(bool fetchIp = false)
        {
            string connectedHubId = VpnManager.GetCachedConnectedHubId();
            bool connected = connectedHubId != null;
            string selected = cmbHub.SelectedItem?.ToString();
            // While connected, the combo is moved to the connected hub so Disconnect acts on it;
            // the suppression flag stops this from clearing the hub type.
            if (connected && cmbHub.Items.Contains(connectedHubId) && !Equals(selected, connectedHubId))
            {
                _suppressComboEvent = true;
                cmbHub.SelectedItem = connectedHubId;
                _suppressComboEvent = false;
            }
            bool netUp = VpnManager.IsInternetAvailable();

            string ip = "";
            string serverIp = "";
            if (connected && fetchIp)
            {
                ip = VpnManager.GetVirtualNicIp();
                string hubId = VpnManager.GetCachedConnectedHubId();
                if (!string.IsNullOrEmpty(hubId))
                    serverIp = await FetchServerIpWithRetryAsync(hubId);
            }
            lblIp.Text = string.IsNullOrEmpty(ip) ? "-" : ip;
            lblServerIp.Text = string.IsNullOrEmpty(serverIp) ? "-" : serverIp;

            // If connected with no server IP yet, which is always the case when fetchIp is false,
            // a background poll starts without being awaited and fills the label later.
            if (connected && string.IsNullOrEmpty(serverIp))
            {
                string hubId = connectedHubId;
                _ = PollServerIpAsync(hubId);
            }

            // Transient states and Error are not overwritten here; for them, only the control
            // enablement is refreshed.
            if (_currentState != VpnUiState.Connecting
                && _currentState != VpnUiState.Disconnecting
                && _currentState != VpnUiState.Error)
            {
                if (!netUp) SetState(VpnUiState.NoInternet);
                else SetState(connected ? VpnUiState.Connected : VpnUiState.Disconnected);
            }
            else
            {
                ApplyEnablement();
            }
        }

        /// <summary>
        /// Writes the same text and colour to the header badge and the status row, then re-derives
        /// enablement. Every state change goes through here.
        /// </summary>
        private void SetState(VpnUiState state)
        {
            _currentState = state;
            string txt; Color badge;
            switch (state)
            {
                case VpnUiState.Initializing: txt = VpnFormTranslations.Status_Checking; badge = CBadgeMuted; break;
                case VpnUiState.Disconnected: txt = VpnFormTranslations.Status_Disconnected; badge = CBadgeMuted; break;
                case VpnUiState.Connecting: txt = VpnFormTranslations.Status_Connecting; badge = CBadgeAccent; break;
                case VpnUiState.Disconnecting: txt = VpnFormTranslations.Status_Disconnecting; badge = CBadgeAccent; break;
                case VpnUiState.Connected: txt = VpnFormTranslations.Status_Connected; badge = CBadgeSuccess; break;
                case VpnUiState.Error: txt = VpnFormTranslations.Status_Error; badge = CBadgeDanger; break;
                default: txt = VpnFormTranslations.Status_Offline; badge = CBadgeWarn; break;
            }
            lblStatusBadge.Text = txt;
            lblStatusBadge.ForeColor = badge;
            lblStatusValue.Text = txt;
            lblStatusValue.ForeColor = badge;
            ApplyEnablement();
        }

        private void ApplyEnablement()
        {
            bool netUp = VpnManager.IsInternetAvailable();
            bool connected = _currentState == VpnUiState.Connected;
            bool connecting = _currentState == VpnUiState.Connecting;
            // Connect solo habilitado si además del estado base hay un serial REAL
            // seleccionado en el combo (no el placeholder "Selecciona un servidor").
            bool hasRealSelection = IsRealHubSelection(cmbHub.SelectedItem?.ToString());
            bool busy = connecting
                     || _currentState == VpnUiState.Initializing
                     || _currentState == VpnUiState.Disconnecting;

            // Example: Error with internet up and the placeholder selected gives an enabled combo,
            // a disabled Connect until a real serial is picked, and a disabled Disconnect because
            // the state is not Connected.
            cmbHub.Enabled = !connected && !busy && netUp;
            cmbHub.Cursor = cmbHub.Enabled ? Cursors.Hand : Cursors.Default;
            UpdateComboBorderHover(false);
            btnConnect.Enabled = hasRealSelection && !connected && !busy && netUp;
            btnDisconnect.Enabled = connected && !busy;
            PaintButton(btnConnect, CBadgeAccent);
            PaintButton(btnDisconnect, CBadgeDanger);

            // The details need a connected state and a known, non-bridge hub type; the guard skips
            // setting Visible when it would not change.
            bool showDetails = connected && _hubTypeKnown && !_isBridgeHub;
            if (pnlIpDetails.Visible != showDetails)
                pnlIpDetails.Visible = showDetails;
        }

        private void PaintButton(Button b, Color liveBg)
        {
            // Visual-style colours are off for these buttons, so disabled buttons get the grey
            // pair explicitly instead of keeping their live colour.
            b.BackColor = b.Enabled ? liveBg : CBtnDisabledBg;
            b.ForeColor = b.Enabled ? Color.White : CBtnDisabledFg;
            b.Cursor = b.Enabled ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// Makes up to four calls with three 1500 ms pauses between them, about 4.5 s of waiting
        /// plus call time, before returning an empty string. Exceptions from the client are not
        /// caught here.
        /// </summary>
        private async System.Threading.Tasks.Task<string> FetchServerIpWithRetryAsync(string hubId)
        {
            for (int attempt = 0; attempt < 4; attempt++)
            {
                string ip = await _apiClient.GetServerIpAsync(hubId);
                if (!string.IsNullOrEmpty(ip)) return ip;
                if (attempt < 3) await System.Threading.Tasks.Task.Delay(1500);
            }
            return string.Empty;
        }

        private async System.Threading.Tasks.Task PollServerIpAsync(string hubId)
        {
            // Runs ten rounds, each a 3000 ms wait followed by a call, for up to about 30 s. It
            // stops early once the form is disposed or the cached hub differs from the one the
            // poll started for, so a stale address never lands on the label.
            for (int i = 0; i < 10; i++)
            {
                await System.Threading.Tasks.Task.Delay(3000);
                if (IsDisposed || VpnManager.GetCachedConnectedHubId() != hubId)
                    return;
                string ip = await _apiClient.GetServerIpAsync(hubId);
                if (!string.IsNullOrEmpty(ip))
                {
                    if (!IsDisposed) lblServerIp.Text = ip;
                    return;
                }
            }
        }

        private void Log(string line)
        {
            if (txtLog == null || txtLog.IsDisposed) return;
            // From a worker thread, the call is queued to the UI thread and re-enters Log there;
            // failures to queue are swallowed.
            if (txtLog.InvokeRequired)
            {
                try { txtLog.BeginInvoke(new Action(() => Log(line))); } catch { }
                return;
            }
            // Each line is prefixed with local time as 24-hour hours, minutes and seconds.
            txtLog.AppendText("[" + DateTime.Now.ToString("HH:mm:ss") + "] " + line + Environment.NewLine);
        }

        /// <summary>
        /// Checks the hub status, takes the certificate from the local store or downloads it, looks
        /// up the endpoint, connects, and waits for the tunnel. Blocking VpnManager calls run on
        /// the thread pool so the window keeps responding.
        /// </summary>
        private async void btnConnect_Click(object sender, EventArgs e)
        {
            string server_serial = cmbHub.SelectedItem?.ToString();
            // Ignores the click when only the placeholder, or nothing, is selected.
            if (!IsRealHubSelection(server_serial)) return;

            SetState(VpnUiState.Connecting);
            // The wait cursor also tells OnExternalStatusChanged to ignore notifications until the
            // finally block resets it.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                Log(VpnFormTranslations.Log_CheckingServerStatus);
                var status = await _apiClient.GetHubStatusAsync(server_serial);
                _isBridgeHub = status.IsBridge;
                _hubTypeKnown = true;
                // An inactive hub ends the attempt in Disconnected; the finally block still runs.
                if (!status.IsActive)
                {
                    Log(VpnFormTranslations.Log_ServerUnavailable);
                    SetState(VpnUiState.Disconnected); return;
                }

                Log(VpnFormTranslations.Log_LoadingCertificate);
                byte[] p12data;
                // A stored certificate is reused; only a missing one is downloaded and saved.
                if (!VpnCertStore.TryLoad(server_serial, out p12data))
                {
                    Log(VpnFormTranslations.Log_DownloadingCertificate);
                    p12data = await _apiClient.GetCertificateAsync(server_serial);
                    VpnCertStore.Save(server_serial, p12data);
                }

                var endpoint = await _apiClient.GetVpnEndpointAsync();
                var server = endpoint.Server;
                var port = endpoint.Port;

                Log(VpnFormTranslations.Log_ConnectingToServer);
                await System.Threading.Tasks.Task.Run(() => VpnManager.ConnectToHub(server_serial, p12data, server, port));

                Log(VpnFormTranslations.Log_WaitingForTunnel);
                // The connection name is the serial with the "Elrivex_" prefix, for example
                // "Elrivex_ABC123" for serial "ABC123".
                bool netConnected = await System.Threading.Tasks.Task.Run(
                    () => VpnManager.WaitForConnected("Elrivex_" + server_serial, 20));

                // If the tunnel does not come up, the stored certificate is deleted and downloaded
                // again, and a second connect waits with a limit of 40 instead of 20.
                if (!netConnected)
                {
                    Log(VpnFormTranslations.Log_RefreshingCertificate);
                    VpnCertStore.Delete(server_serial);
                    p12data = await _apiClient.GetCertificateAsync(server_serial);
                    VpnCertStore.Save(server_serial, p12data);
                    Log(VpnFormTranslations.Log_Reconnecting);
                    await System.Threading.Tasks.Task.Run(() => VpnManager.ConnectToHub(server_serial, p12data, server, port));
                    netConnected = await System.Threading.Tasks.Task.Run(
                        () => VpnManager.WaitForConnected("Elrivex_" + server_serial, 40));
                }

                if (!netConnected)
                {
                    Log(VpnFormTranslations.Log_ConnectionTimeout);
                    SetState(VpnUiState.Disconnected); return;
                }

                Log(VpnFormTranslations.Log_ConnectionEstablished);
                SetState(VpnUiState.Connected);
            }
            catch (Exception ex)
            {
                Log(string.Format(VpnFormTranslations.Log_Error, ex.Message));
                SetState(VpnUiState.Error);
            }
            finally
            {
                // Runs after every outcome, early returns included: it restores the cursor,
                // refreshes VpnManager's status, and recomputes the UI with IP lookup. That keeps
                // Error, but otherwise takes the state from the actual connection.
                this.Cursor = Cursors.Default;
                await System.Threading.Tasks.Task.Run(() => VpnManager.RefreshConnectionStatus());
                await UpdateButtonState(fetchIp: true);
            }
        }

        private async void btnDisconnect_Click(object sender, EventArgs e)
        {
            // The hub to drop is read from the combo, which UpdateButtonState keeps on the
            // connected hub.
            if (cmbHub.SelectedItem == null) return;
            string hubId = cmbHub.SelectedItem.ToString();

            SetState(VpnUiState.Disconnecting);
            Log(VpnFormTranslations.Log_Disconnecting);
            try
            {
                await System.Threading.Tasks.Task.Run(() => VpnManager.Disconnect(hubId));
            }
            catch (Exception ex)
            {
                Log(string.Format(VpnFormTranslations.Log_Error, ex.Message));
                // Error stays in place after the refresh below, because UpdateButtonState does not
                // overwrite it.
                SetState(VpnUiState.Error);
                await System.Threading.Tasks.Task.Run(() => VpnManager.RefreshConnectionStatus());
                await UpdateButtonState();
                return;
            }
            await System.Threading.Tasks.Task.Run(() => VpnManager.RefreshConnectionStatus());
            // Disconnecting must be left before UpdateButtonState runs, since that method would
            // keep it and the buttons would stay disabled as busy.
            SetState(VpnUiState.Disconnected);
            await UpdateButtonState();
            Log(VpnFormTranslations.Log_Disconnected);
        }

        private async void cmbHub_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A user selection clears the known hub type. Any state except Connected and
            // Connecting, Error included, drops back to Disconnected, and UpdateButtonState then
            // turns it into NoInternet if the network is down.
            if (_suppressComboEvent) return;
            _isBridgeHub = false;
            _hubTypeKnown = false;
            if (_currentState != VpnUiState.Connected && _currentState != VpnUiState.Connecting)
                SetState(VpnUiState.Disconnected);
            await UpdateButtonState();
        }
    }
}
