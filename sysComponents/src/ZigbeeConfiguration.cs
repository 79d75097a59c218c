/*
 * Form that drives a remote Zigbee gateway service through _serverRequest: it checks and opens the
 * MQTT connection, onboards a serial or TCP radio adapter, toggles join permission, lists and
 * renames devices, and shows an event log. Each server call first logs in if MakeLogin is set,
 * then sends a request with a DelegatingCallback, parses the reply with ParseAsyncResponse and
 * Posts UI changes through the captured _uiContext. A connection check at start routes to the
 * Onboarding or Device tab, and a timer polls events. Device edits go into _gateway.devices and
 * are saved with SaveDevicesToXml.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Newtonsoft.Json;
using Utils;

namespace sysComponents
{
    public class ZigbeeConfiguration : Form
    {
        /// <summary>
        /// Source of every server request; when null, polling stops early and RefreshDeviceList
        /// returns the cached gateway devices.
        /// </summary>
        private SysZigbeeGatewayServerCall _serverRequest;
        /// <summary>
        /// Optional local gateway model whose devices list seeds the grid and receives refreshed
        /// and renamed devices.
        /// </summary>
        private SysZigbeeGateway _gateway;
        /// <summary>
        /// Thread-pool timer for OnEventPolling; it is disposed in OnFormClosing.
        /// </summary>
        private System.Threading.Timer _eventPollingTimer;
        /// <summary>
        /// UI context captured in the constructor; every callback posts its control updates through
        /// it, so the form must be built on the UI thread.
        /// </summary>
        private SynchronizationContext _uiContext;
        /// <summary>
        /// At most one wait dialog exists at a time; ShowWaitDialog returns early while this is set
        /// and CloseWaitDialog clears it.
        /// </summary>
        private LordaLix.WaitDialog _waitDialog;
        /// <summary>
        /// True from the start of a device refresh until its reply is handled; OnFormClosing uses
        /// it to block a user close meanwhile.
        /// </summary>
        private bool _refreshInProgress = false;
        /// <summary>
        /// When true, the next server call first calls ControllerMakeLogin; it stays true while
        /// that login returns false, and most replies overwrite it through the out value of
        /// ParseAsyncResponse.
        /// </summary>
        public bool MakeLogin = true;

        /// <summary>
        /// The gateway may be null; the grid is then filled only by a later RefreshDeviceList.
        /// </summary>
        public ZigbeeConfiguration(SysZigbeeGatewayServerCall serverRequest, SysZigbeeGateway gateway = null)
        {
            InitializeComponent();
            _serverRequest = serverRequest;
            _gateway = gateway;
            // Must be read after InitializeComponent has run on the UI thread, otherwise the later
            // Post calls have no context to use.
            _uiContext = SynchronizationContext.Current;
            
            SetupListViews();
            // Shows the cached device list at once, before any server reply arrives.
            if (_gateway?.devices != null)
                PopulateDeviceViews(_gateway.devices.ToList());

            // Column widths exist only after SetupListViews, so the Details column is sized after
            // that call.
            ResizeLogColumns();
            
            // Initial state
            UpdateUIState(false);
            
            // Start Polling Timer
            _eventPollingTimer = new System.Threading.Timer(OnEventPolling, null, 1000, 5000);
            
            // Starts the connect-and-route chain: connected leads to RouteLandingAfterConnect, not
            // connected leads to a silent ConnectMqtt(false).
            CheckMqttStatus();

            // Hide tab headers for custom serial/tcp tabs
            tabHost.ItemSize = new Size(0, 1);
        }

        /// <summary>
        /// Enables the Device, Onboarding and Logs tabs only when connected and leaves Connect
        /// enabled only when disconnected; the change is always posted, so it runs after the
        /// current UI message even when called on the UI thread.
        /// </summary>
        private void UpdateUIState(bool connected)
        {
            _uiContext.Post(_ =>
            {
                tabPageJoining.Enabled = connected;
                tabPageOnboarding.Enabled = connected;
                tabPageLogs.Enabled = connected;
                
                btnConnect.Enabled = !connected;

                lblStatus.Text = connected ? "Status: Connected" : "Status: Disconnected";
                lblStatus.ForeColor = connected ? Color.Green : Color.Red;
            }, null);
        }

        /// <summary>
        /// Startup probe; success runs RouteLandingAfterConnect, and failure tries
        /// ConnectMqtt(false) once with no error popup.
        /// </summary>
        private void CheckMqttStatus()
        {
            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();

            _serverRequest.CheckConnection(new DelegatingCallback(async (content, resp) =>
            {
                string msg = "";
                bool success = SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref msg, out MakeLogin);
                _uiContext.Post(_ =>
                {
                    if (success)
                    {
                        lblMqttConnectionStatus.Text = "Connected";
                        lblMqttConnectionStatus.ForeColor = Color.Green;
                    }
                    else
                    {
                        lblMqttConnectionStatus.Text = "Disconnected";
                        lblMqttConnectionStatus.ForeColor = Color.Red;
                    }

                    UpdateUIState(success);
                    if (success)
                    {
                        RouteLandingAfterConnect();
                    }
                    else
                    {
                        // Not connected, try to connect automatically
                        ConnectMqtt(false); 
                    }
                }, null);
            }));

        }

        /// <summary>
        /// Chooses the landing tab from the server's onboarding status: onboarded gateways get a
        /// device refresh and the Device tab, anything else opens Onboarding.
        /// </summary>
        private void RouteLandingAfterConnect()
        {

            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();

            _serverRequest.CheckOnboardedAsync(new DelegatingCallback(async (content, resp) =>
            {
                // { "IsOnboarded": false, "Reason": "config" }
                string msg = "";
                bool success = SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref msg, out MakeLogin);

                // A failed request or a reply without a readable IsOnboarded field leaves this
                // false, which sends the user to the Onboarding tab.
                bool isOnboarded = false;
                if (success)
                {
                    try
                    {
                        var status = JsonConvert.DeserializeObject<dynamic>(msg);
                        isOnboarded = (bool)status.IsOnboarded;
                    }
                    catch { }
                }

                _uiContext.Post(_ =>
                {
                    if (!isOnboarded)
                    {
                        tabControl1.SelectedTab = tabPageOnboarding;
                    }
                    else
                    {
                        RefreshDeviceList();
                        tabControl1.SelectedTab = tabPageJoining;
                    }
                }, null);
            }));
        }
        /// <summary>
        /// The event log gets fixed Time and Event columns; Details is later stretched by
        /// ResizeLogColumns.
        /// </summary>
        private void SetupListViews()
        {
            // Event Log
            blvEvents.Columns.Add("Time", 80);
            blvEvents.Columns.Add("Event", 150);
            blvEvents.Columns.Add("Details", 300);

            SetupDeviceGrid();
        }

        /// <summary>
        /// Columns are built by hand with fixed names; dgvDevices_CellEndEdit finds cells by the
        /// names colId and colName.
        /// </summary>
        private void SetupDeviceGrid()
        {
            dgvDevices.AutoGenerateColumns = false;
            dgvDevices.Columns.Clear();
            dgvDevices.Columns.Add(new DataGridViewTextBoxColumn { Name = "colId", HeaderText = "Id", ReadOnly = true, Width = 220 });
            dgvDevices.Columns.Add(new DataGridViewTextBoxColumn { Name = "colName", HeaderText = "Name", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
        }

        /// <summary>
        /// Timer callback, first after one second and then every five seconds, on a thread-pool
        /// thread; it logs in if needed, fetches new events and posts them into the log.
        /// </summary>
        private void OnEventPolling(object state)
        {
            if (_serverRequest == null) return;

            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();

            _serverRequest.LogEventsAsync(new DelegatingCallback(async (content, resp) =>
            {
                string msg = "";
                if (SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref msg, out MakeLogin))
                {
                    var events = JsonConvert.DeserializeObject<List<ZigbeeEvent>>(msg);
                    if (events != null && events.Count > 0)
                    {
                        _uiContext.Post(_ =>
                        {
                            bool shouldRefresh = false;
                            foreach (var ev in events)
                            {
                                var item = new BetterListViewItem(new[]
                                {
                                    ev.Timestamp.ToShortTimeString(),
                                    ev.Type,
                                    ev.Message
                                });
                                // Inserting at index 0 keeps the newest entries on top; within one
                                // batch the last event ends up first.
                                blvEvents.Items.Insert(0, item);

                                // Keeps the permit-join button label in step with the server;
                                // "closed" is tested before "opened", and a message with neither
                                // leaves the label unchanged.
                                if (ev.Type == "permit_join_result")
                                {
                                    if (ev.Message != null && ev.Message.IndexOf("closed", StringComparison.OrdinalIgnoreCase) >= 0)
                                        btnPermitJoin.Text = "Open Network";
                                    else if (ev.Message != null && ev.Message.IndexOf("opened", StringComparison.OrdinalIgnoreCase) >= 0)
                                        btnPermitJoin.Text = "Close Network";
                                }
                                
                                // Join or leave events set a flag so the device list is refreshed
                                // once per batch, not once per event.
                                if (ev.Type == "device_joined" || ev.Type == "device_left")
                                    shouldRefresh = true;
                            }

                            if(shouldRefresh)
                                RefreshDeviceList();
                        }, null);
                    }
                }
            })).ConfigureAwait(false);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            ConnectMqtt(true);
        }

        /// <summary>
        /// Disables Connect and shows "Connecting..." until the reply; on success it routes like
        /// the startup check, and on failure a popup appears only when showErrorPopup is true.
        /// </summary>
        private void ConnectMqtt(bool showErrorPopup)
        {
            btnConnect.Enabled = false;
            lblMqttConnectionStatus.Text = "Connecting...";
            lblMqttConnectionStatus.ForeColor = Color.Black;

            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();

            _serverRequest.ConnectAsync(new DelegatingCallback(async (content, resp) =>
            {
                string result = "";
                bool success = SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref result, out MakeLogin);
                _uiContext.Post(_ =>
                {
                    // The reply can arrive after the form is closed; touching disposed controls
                    // would throw.
                    if (this.IsDisposed || this.Disposing) return;
                    
                    if (success)
                    {
                        lblMqttConnectionStatus.Text = "Connected";
                        lblMqttConnectionStatus.ForeColor = Color.Green;
                    }
                    else
                    {
                        lblMqttConnectionStatus.Text = "Disconnected";
                        lblMqttConnectionStatus.ForeColor = Color.Red;
                        
                        if (showErrorPopup)
                            MessageBox.Show("Failed to connect: " + result, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Re-enables Connect on failure, so the button stays off only while connected.
                    UpdateUIState(success);
                    if (success)
                    {
                        RouteLandingAfterConnect();
                    }
                }, null);
            }));
        }

        /// <summary>
        /// Fills the dongle combo from a JSON array; each entry binds Port as value and shows "COM1
        /// (Desc)", or just "COM1" when the description is empty.
        /// </summary>
        private void btnRefreshDongles_Click(object sender, EventArgs e)
        {
            btnRefreshDongles.Enabled = false;

            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();

            _serverRequest.GetAvailableDonglesAsync(new DelegatingCallback(async (content, resp) =>
            {
                string result = "";
                bool loginFailed;
                bool success = SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref result, out loginFailed);

                _uiContext.Post(_ =>
                {
                    if (success)
                    {
                        // Expecting a JSON list of objects e.g. [{"Port": "COM1", "Description": "Desc"}]
                        var list = Newtonsoft.Json.Linq.JArray.Parse(result)
                            .Select(d => new
                            {
                                Port = d["Port"]?.ToString(),
                                Display = string.IsNullOrEmpty(d["Description"]?.ToString()) ? d["Port"]?.ToString() : $"{d["Port"]} ({d["Description"]})"
                            }).ToList();

                        // Display and value members are set before DataSource so the binding picks
                        // them up as the list is attached.
                        cmbDongles.DisplayMember = "Display";
                        cmbDongles.ValueMember = "Port";
                        cmbDongles.DataSource = list;
                    }
                    else
                    {
                        MessageBox.Show("Error retrieving dongles: " + result);
                    }
                    // Re-enabled on both outcomes so the user can retry.
                    btnRefreshDongles.Enabled = true;
                }, null);
            }));
        }

        /// <summary>
        /// TCP forces manual adapter selection, locks both mode radios, hides the baud rate and
        /// preselects "ember"; serial unlocks the radios and shows the baud rate again without
        /// changing the checked mode.
        /// </summary>
        private void ApplyHostInterfaceMode(bool isTCP)
        {
            if (isTCP)
            {
                // Checking Manual unchecks Automatic, whose CheckedChanged handler then enables
                // pnlManualConfig.
                rbConfigManual.Checked = true;
                rbConfigAuto.Enabled = false;
                rbConfigManual.Enabled = false;
                lblBaudrate.Visible = false;
                cmbBaudrate.Visible = false;

                // Give a hint: remote gateways usually run EmberZNet (EZSP)
                cmbAdapter.SelectedItem = "ember";
            }
            else
            {
                rbConfigAuto.Enabled = true;
                rbConfigManual.Enabled = true;
                lblBaudrate.Visible = true;
                cmbBaudrate.Visible = true;
            }
        }
        /// <summary>
        /// tabHost shows one page without headers; these radio handlers switch its page and the
        /// matching adapter rules.
        /// </summary>
        private void rbOnboardSerial_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOnboardSerial.Checked)
            {
                tabHost.SelectedTab = tabPageSerial;
                ApplyHostInterfaceMode(false);
            }
        }

        private void rbOnboardTCP_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOnboardTCP.Checked)
            {
                tabHost.SelectedTab = tabPageTCP;
                ApplyHostInterfaceMode(true);
            }
        }

        /// <summary>
        /// Wired only to rbConfigAuto, which still fires when Manual is checked because that
        /// unchecks Auto.
        /// </summary>
        private void rbConfigMode_CheckedChanged(object sender, EventArgs e)
        {
            pnlManualConfig.Enabled = rbConfigManual.Checked;
        }

        /// <summary>
        /// Asks the server to find network gateways and fills the TCP fields from the first node
        /// found; Discover is re-enabled on every outcome.
        /// </summary>
        private void btnDiscoverNetwork_Click(object sender, EventArgs e)
        {
            btnDiscover.Enabled = false;

            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();

            _serverRequest.DiscoverNetworkAsync(new DelegatingCallback(async (content, resp) =>
            {
                string result = "";
                bool success = SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref result, out MakeLogin);

                _uiContext.Post(_ =>
                {
                    if (success)
                    {
                        var nodes = JsonConvert.DeserializeObject<List<DiscoveredNode>>(result);
                        if (nodes != null && nodes.Count > 0)
                        {
                            var node = nodes[0];
                            // A URL is preferred over a plain IP; a port of zero or less falls
                            // back to 6638.
                            txtTCPUrl.Text = node.Url ?? node.Ip;
                            numTCPPort.Value = node.Port > 0 ? node.Port : 6638;

                            // An adapter or baud rate in the reply switches to manual mode so the
                            // values are used instead of auto-detection.
                            if (!string.IsNullOrEmpty(node.Adapter))
                            {
                                // Manual config for discovered device
                                rbConfigManual.Checked = true;
                                cmbAdapter.SelectedItem = node.Adapter;
                            }
                            if (node.Baudrate > 0)
                            {
                                rbConfigManual.Checked = true;
                                cmbBaudrate.SelectedItem = node.Baudrate.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "No devices found responding to port 6638.");
                        }
                    }
                    else
                        MessageBox.Show("Discovery failed: " + result);
                    btnDiscover.Enabled = true;
                }, null);
            }));
        }

        /// <summary>
        /// JSON shape of one discovered gateway; lower-case property names map to the server's
        /// keys.
        /// </summary>
        public class DiscoveredNode
        {
            [JsonProperty("url")] public string Url { get; set; }
            [JsonProperty("ip")] public string Ip { get; set; }
            [JsonProperty("port")] public int Port { get; set; }
            [JsonProperty("adapter")] public string Adapter { get; set; }
            [JsonProperty("baudrate")] public int Baudrate { get; set; }
        }

        /// <summary>
        /// One log entry from LogEventsAsync; Type values such as "permit_join_result",
        /// "device_joined" and "device_left" drive UI updates in OnEventPolling.
        /// </summary>
        public class ZigbeeEvent
        {
            public DateTime Timestamp { get; set; }
            public string Type { get; set; }
            public string Message { get; set; }
        }

        /// <summary>
        /// Checks the onboarding status first; if already onboarded, the user must confirm a reset
        /// before DoOnboard runs, and answering No re-enables the button.
        /// </summary>
        private void btnOnboard_Click(object sender, EventArgs e)
        {
            btnOnboard.Enabled = false;

            // First check if already onboarded
            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();

            _serverRequest.CheckOnboardedAsync(new DelegatingCallback(async (content, resp) =>
            {
                string result = "";
                bool success = SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref result, out MakeLogin);
                _uiContext.Post(_ =>
                {
                    bool isOnboarded = false;
                    string currentMode = "";
                    if (success)
                    {
                        try
                        {
                            dynamic status = JsonConvert.DeserializeObject<dynamic>(result);
                            isOnboarded = (bool)status.IsOnboarded;
                            // Reason is read only for onboarded gateways and shown in the
                            // confirmation text.
                            if (isOnboarded) currentMode = (string)status.Reason;
                        }
                        catch { }
                    }

                    if (isOnboarded)
                    {
                        if (MessageBox.Show(this, $"Already onboarded: {currentMode}\nAre you sure you want to reset zigbee2mqtt configuration.", 
                            "Already Onboarded", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            btnOnboard.Enabled = true;
                            return;
                        }
                    }

                    // Proceed with onboarding
                    DoOnboard();
                }, null);
            }));
        }

        /// <summary>
        /// Builds the onboarding payload from the form and sends it; every early return re-enables
        /// btnOnboard because the caller disabled it.
        /// </summary>
        private void DoOnboard()
        {
            object payload;
            bool isSerial = rbOnboardSerial.Checked;
            // In automatic mode the serial payload sends adapter "auto" and baud rate 0 so the
            // server detects both.
            bool isAuto = rbConfigAuto.Checked;

            if (isSerial)
            {
                if (cmbDongles.SelectedValue == null)
                {
                    MessageBox.Show(this, "Please select a dongle.");
                    btnOnboard.Enabled = true;
                    return;
                }
                payload = new
                {
                    type = "serial",
                    port = cmbDongles.SelectedValue.ToString(),
                    adapter = isAuto ? "auto" : cmbAdapter.SelectedItem?.ToString(),
                    baudrate = isAuto ? 0 : int.Parse(cmbBaudrate.SelectedItem?.ToString() ?? "0"),
                    channel = (int)numChannel.Value,
                    pan_id = txtPanId.Text,
                    ext_pan_id = txtExtPanId.Text,
                    network_key = txtNetworkKey.Text
                };
            }
            else
            {
                if (string.IsNullOrEmpty(txtTCPUrl.Text))
                {
                    MessageBox.Show(this, "Please provide a network URL.");
                    btnOnboard.Enabled = true;
                    return;
                }
                // Network payloads always send baud rate 0 and fall back to the "ember" adapter
                // when none is selected.
                payload = new
                {
                    type = "network",
                    url = txtTCPUrl.Text,
                    port = (int)numTCPPort.Value,
                    adapter = cmbAdapter.SelectedItem?.ToString() ?? "ember",
                    baudrate = 0,
                    channel = (int)numChannel.Value,
                    pan_id = txtPanId.Text,
                    ext_pan_id = txtExtPanId.Text,
                    network_key = txtNetworkKey.Text
                };
            }

            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();
            
            // Shown before the request so it stays up until the reply callback closes it.
            ShowWaitDialog("Onboarding in progress, restarting the Zigbee service...");

            _serverRequest.OnboardAsync(payload, new DelegatingCallback(async (content, resp) =>
            {
                string result = "";
                bool success = SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref result, out MakeLogin);
                _uiContext.Post(_ =>
                {
                    // Closed before any message box so the result popup is not hidden behind the
                    // wait dialog.
                    CloseWaitDialog();
                    if (success)
                    {
                        MessageBox.Show(this, "Onboarding initiated. The service will restart.");
                    }
                    else
                    {
                        MessageBox.Show(this, "Onboarding failed: " + result);
                    }
                    btnOnboard.Enabled = true;
                }, null);
            }));
        }

        /// <summary>
        /// Owned by this form and centred on it; a second call while one is open does nothing.
        /// </summary>
        private void ShowWaitDialog(string message)
        {
            if (_waitDialog != null) return;
            _waitDialog = new LordaLix.WaitDialog();
            _waitDialog.Text = message;
            _waitDialog.Owner = this;
            _waitDialog.StartPosition = FormStartPosition.CenterParent;
            _waitDialog.Show(this);
        }

        /// <summary>
        /// Close or Dispose errors are ignored, and the field is cleared on every path so
        /// ShowWaitDialog can open a new one.
        /// </summary>
        private void CloseWaitDialog()
        {
            if (_waitDialog == null) return;
            try
            {
                _waitDialog.Close();
                _waitDialog.Dispose();
            }
            catch { }
            _waitDialog = null;
        }

        /// <summary>
        /// The button label holds the join state: "Open Network" means the click opens joining for
        /// numDuration seconds, the other label closes it with duration 0. Example: label "Open
        /// Network" and 240 sends (true, 240); on success the label becomes "Close Network".
        /// </summary>
        private void btnPermitJoin_Click(object sender, EventArgs e)
        {
            bool isOpen = btnPermitJoin.Text == "Open Network";
            int duration = (int)numDuration.Value;
            btnPermitJoin.Enabled = false;

            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();

            if (!isOpen)
                duration = 0;

            _serverRequest.SetPermitJoinAsync(isOpen, duration, new DelegatingCallback(async (content, resp) =>
            {
                string result = "";
                bool success = SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref result, out MakeLogin);

                _uiContext.Post(_ =>
                {
                    if (success)
                    {
                        btnPermitJoin.Text = isOpen ? "Close Network" : "Open Network";
                    }
                    else
                    {
                        MessageBox.Show("Error setting join permission: " + result);
                    }
                    btnPermitJoin.Enabled = true;
                }, null);
            }));
        }

        private void btnRefreshDevices_Click(object sender, EventArgs e)
        {
            RefreshDeviceList();
        }

        /// <summary>
        /// Fetches devices, merges them with the cached list, saves and redraws; onDone always
        /// receives a list, the cached one when there is no server, the form is disposed or the
        /// request fails.
        /// </summary>
        private void RefreshDeviceList(Action<List<ZigbeeDeviceInfo>> onDone = null)
        {
            if (_serverRequest == null)
            {
                onDone?.Invoke(_gateway?.devices ?? new List<ZigbeeDeviceInfo>());
                return;
            }

            _refreshInProgress = true;
            // The whole form is disabled during the request, and _refreshInProgress blocks a user
            // close until the reply is handled.
            Enabled = false;
            Cursor = Cursors.WaitCursor;

            if(MakeLogin)
                MakeLogin = !_serverRequest.ControllerMakeLogin();

            _serverRequest.GetDevicesAsync(new DelegatingCallback(async (content, resp) =>
            {
                string result = "";
                bool success = SysZigbeeGatewayServerCall.ParseAsyncResponse(content, ref result, out MakeLogin);

                _uiContext.Post(_ =>
                {
                    _refreshInProgress = false;
                    if (IsDisposed || Disposing)
                    {
                        onDone?.Invoke(_gateway?.devices ?? new List<ZigbeeDeviceInfo>());
                        return;
                    }

                    Enabled = true;
                    Cursor = Cursors.Default;

                    if (success)
                    {
                        var devices = JsonConvert.DeserializeObject<List<ZigbeeDevice>>(result) ?? new List<ZigbeeDevice>();
                        // ToDictionary needs unique IEEE addresses in the cached list; a duplicate
                        // raises ArgumentException.
                        var existingByIeee = _gateway?.devices?.ToDictionary(d => d.IeeeAddress, d => d) ?? new Dictionary<string, ZigbeeDeviceInfo>();
                        var updatedDevices = new List<ZigbeeDeviceInfo>();
                        foreach (var device in devices)
                        {
                            existingByIeee.TryGetValue(device.IeeeAddress, out var existing);
                            var fromExpose = SysZigbeeGateway.ExtractReportedProperties(device.Definition?.Exposes);
                            // Merge rule: a locally set name wins over the server's friendly name,
                            // and properties from the device's exposes win over cached ones only
                            // when any were found. Example: cached name "Kitchen" and friendly
                            // name "0x00158d" keeps "Kitchen".
                            var info = new ZigbeeDeviceInfo
                            {
                                IeeeAddress = device.IeeeAddress,
                                Name = existing?.Name ?? device.FriendlyName ?? "",
                                ReportedProperties = fromExpose != null && fromExpose.Count > 0
                                    ? fromExpose
                                    : (existing?.ReportedProperties ?? new List<ZigbeeReportedProperty>())
                            };
                            updatedDevices.Add(info);
                        }

                        // The gateway's list is refilled in place, so other holders of that list
                        // object see the new devices, and it is saved right away.
                        if (_gateway != null)
                        {
                            _gateway.devices.Clear();
                            _gateway.devices.AddRange(updatedDevices);
                            _gateway.SaveDevicesToXml();
                        }

                        PopulateDeviceViews(updatedDevices);
                        btnRefreshDevices.Enabled = true;
                        onDone?.Invoke(updatedDevices);
                    }
                    else
                    {
                        MessageBox.Show("Error retrieving devices: " + result);
                        btnRefreshDevices.Enabled = true;
                        onDone?.Invoke(_gateway?.devices ?? new List<ZigbeeDeviceInfo>());
                    }
                }, null);
            }));
        }

        /// <summary>
        /// Redraws the grid from scratch; values follow the column order Id then Name.
        /// </summary>
        private void PopulateDeviceViews(List<ZigbeeDeviceInfo> devices)
        {
            dgvDevices.Rows.Clear();
            foreach (var device in devices)
            {
                dgvDevices.Rows.Add(device.IeeeAddress, device.Name);
            }
        }

        /// <summary>
        /// Writes an edited name back to the gateway device with the same IEEE address and saves;
        /// edits to other columns, header rows or a missing gateway are ignored.
        /// </summary>
        private void dgvDevices_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (_gateway == null || e.RowIndex < 0) return;
            if (dgvDevices.Columns[e.ColumnIndex].Name != "colName") return;

            string ieee = dgvDevices.Rows[e.RowIndex].Cells["colId"].Value?.ToString();
            string newName = dgvDevices.Rows[e.RowIndex].Cells["colName"].Value?.ToString() ?? "";

            var device = _gateway.devices.FirstOrDefault(d => d.IeeeAddress == ieee);
            if (device != null)
            {
                device.Name = newName;
                _gateway.SaveDevicesToXml();
            }
        }

        private void blvEvents_Resize(object sender, EventArgs e)
        {
            ResizeLogColumns();
        }

        /// <summary>
        /// Stretches Details to fill the rest of the log width, minus a scroll bar and a 4-pixel
        /// margin. Example: width 530, fixed columns 80+150 and a 17-pixel scroll bar give 279;
        /// results of 50 or less are ignored.
        /// </summary>
        private void ResizeLogColumns()
        {
            if (blvEvents.Columns.Count < 3) return;

            int fixedColsWidth = blvEvents.Columns[0].Width + blvEvents.Columns[1].Width;
            int visibleWidth = blvEvents.ClientSize.Width - fixedColsWidth - SystemInformation.VerticalScrollBarWidth - 4;

            if (visibleWidth > 50)
                blvEvents.Columns[2].Width = visibleWidth;
        }

        /// <summary>
        /// Only a user close is cancelled during a refresh; closes for other reasons go ahead and
        /// stop the polling timer.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_refreshInProgress && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                return;
            }

            _eventPollingTimer?.Dispose();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Enables the channel, PAN ID and network key fields only while Advanced configuration is
        /// checked.
        /// </summary>
        private void cbAdvancedNetwork_CheckedChanged(object sender, EventArgs e)
        {
            pnlZigbeeMesh.Enabled = cbZigbeeMesh.Checked;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Device tab is added first, so it is the selected tab until RouteLandingAfterConnect
        /// picks one.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageMqtt = new System.Windows.Forms.TabPage();
            this.lblMqttConnectionStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.tabPageOnboarding = new System.Windows.Forms.TabPage();
            this.gbZigbeeMesh = new System.Windows.Forms.GroupBox();
            this.cbZigbeeMesh = new System.Windows.Forms.CheckBox();
            this.pnlZigbeeMesh = new System.Windows.Forms.Panel();
            this.lblChannel = new System.Windows.Forms.Label();
            this.txtNetworkKey = new System.Windows.Forms.TextBox();
            this.txtExtPanId = new System.Windows.Forms.TextBox();
            this.lblNetworkKey = new System.Windows.Forms.Label();
            this.numChannel = new System.Windows.Forms.NumericUpDown();
            this.txtPanId = new System.Windows.Forms.TextBox();
            this.lblExtPanId = new System.Windows.Forms.Label();
            this.lblPanId = new System.Windows.Forms.Label();
            this.gbConfigMode = new System.Windows.Forms.GroupBox();
            this.pnlManualConfig = new System.Windows.Forms.Panel();
            this.lblBaudrate = new System.Windows.Forms.Label();
            this.cmbBaudrate = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbAdapter = new System.Windows.Forms.ComboBox();
            this.rbConfigManual = new System.Windows.Forms.RadioButton();
            this.rbConfigAuto = new System.Windows.Forms.RadioButton();
            this.gbConnectionType = new System.Windows.Forms.GroupBox();
            this.tabHost = new commComponents.TabControlNoHeader();
            this.tabPageSerial = new System.Windows.Forms.TabPage();
            this.pnlSerialMode = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDongles = new System.Windows.Forms.ComboBox();
            this.btnRefreshDongles = new System.Windows.Forms.Button();
            this.tabPageTCP = new System.Windows.Forms.TabPage();
            this.pnlTCPMode = new System.Windows.Forms.Panel();
            this.btnDiscover = new System.Windows.Forms.Button();
            this.numTCPPort = new System.Windows.Forms.NumericUpDown();
            this.lblTCPPort = new System.Windows.Forms.Label();
            this.txtTCPUrl = new System.Windows.Forms.TextBox();
            this.lblTCPUrl = new System.Windows.Forms.Label();
            this.rbOnboardSerial = new System.Windows.Forms.RadioButton();
            this.rbOnboardTCP = new System.Windows.Forms.RadioButton();
            this.btnOnboard = new System.Windows.Forms.Button();
            this.tabPageJoining = new System.Windows.Forms.TabPage();
            this.btnPermitJoin = new System.Windows.Forms.Button();
            this.numDuration = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.btnRefreshDevices = new System.Windows.Forms.Button();
            this.dgvDevices = new System.Windows.Forms.DataGridView();
            this.tabPageLogs = new System.Windows.Forms.TabPage();
            this.blvEvents = new ComponentOwl.BetterListView.BetterListView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1.SuspendLayout();
            this.tabPageMqtt.SuspendLayout();
            this.tabPageOnboarding.SuspendLayout();
            this.gbZigbeeMesh.SuspendLayout();
            this.pnlZigbeeMesh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChannel)).BeginInit();
            this.gbConfigMode.SuspendLayout();
            this.pnlManualConfig.SuspendLayout();
            this.gbConnectionType.SuspendLayout();
            this.tabHost.SuspendLayout();
            this.tabPageSerial.SuspendLayout();
            this.pnlSerialMode.SuspendLayout();
            this.tabPageTCP.SuspendLayout();
            this.pnlTCPMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTCPPort)).BeginInit();
            this.tabPageJoining.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).BeginInit();
            this.tabPageLogs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blvEvents)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageJoining);
            this.tabControl1.Controls.Add(this.tabPageMqtt);
            this.tabControl1.Controls.Add(this.tabPageOnboarding);
            this.tabControl1.Controls.Add(this.tabPageLogs);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(584, 522);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageMqtt
            // 
            this.tabPageMqtt.Controls.Add(this.lblMqttConnectionStatus);
            this.tabPageMqtt.Controls.Add(this.label1);
            this.tabPageMqtt.Controls.Add(this.btnConnect);
            this.tabPageMqtt.Location = new System.Drawing.Point(4, 22);
            this.tabPageMqtt.Name = "tabPageMqtt";
            this.tabPageMqtt.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMqtt.Size = new System.Drawing.Size(576, 496);
            this.tabPageMqtt.TabIndex = 0;
            this.tabPageMqtt.Text = "MQTT Connection";
            this.tabPageMqtt.UseVisualStyleBackColor = true;
            // 
            // lblMqttConnectionStatus
            // 
            this.lblMqttConnectionStatus.AutoSize = true;
            this.lblMqttConnectionStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMqttConnectionStatus.Location = new System.Drawing.Point(160, 20);
            this.lblMqttConnectionStatus.Name = "lblMqttConnectionStatus";
            this.lblMqttConnectionStatus.Size = new System.Drawing.Size(85, 13);
            this.lblMqttConnectionStatus.TabIndex = 7;
            this.lblMqttConnectionStatus.Text = "Disconnected";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "MQTT Connection Status:";
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(20, 50);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 23);
            this.btnConnect.TabIndex = 6;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // tabPageOnboarding
            // 
            this.tabPageOnboarding.Controls.Add(this.gbZigbeeMesh);
            this.tabPageOnboarding.Controls.Add(this.gbConfigMode);
            this.tabPageOnboarding.Controls.Add(this.gbConnectionType);
            this.tabPageOnboarding.Controls.Add(this.btnOnboard);
            this.tabPageOnboarding.Location = new System.Drawing.Point(4, 22);
            this.tabPageOnboarding.Name = "tabPageOnboarding";
            this.tabPageOnboarding.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOnboarding.Size = new System.Drawing.Size(576, 496);
            this.tabPageOnboarding.TabIndex = 1;
            this.tabPageOnboarding.Text = "Onboarding";
            this.tabPageOnboarding.UseVisualStyleBackColor = true;
            // 
            // gbZigbeeMesh
            // 
            this.gbZigbeeMesh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbZigbeeMesh.Controls.Add(this.cbZigbeeMesh);
            this.gbZigbeeMesh.Controls.Add(this.pnlZigbeeMesh);
            this.gbZigbeeMesh.Location = new System.Drawing.Point(20, 296);
            this.gbZigbeeMesh.Name = "gbZigbeeMesh";
            this.gbZigbeeMesh.Size = new System.Drawing.Size(530, 164);
            this.gbZigbeeMesh.TabIndex = 16;
            this.gbZigbeeMesh.TabStop = false;
            this.gbZigbeeMesh.Text = "Zigbee mesh";
            // 
            // cbZigbeeMesh
            // 
            this.cbZigbeeMesh.AutoSize = true;
            this.cbZigbeeMesh.Location = new System.Drawing.Point(13, 20);
            this.cbZigbeeMesh.Name = "cbZigbeeMesh";
            this.cbZigbeeMesh.Size = new System.Drawing.Size(139, 17);
            this.cbZigbeeMesh.TabIndex = 17;
            this.cbZigbeeMesh.Text = "Advanced configuration";
            this.cbZigbeeMesh.UseVisualStyleBackColor = true;
            this.cbZigbeeMesh.CheckedChanged += new System.EventHandler(this.cbAdvancedNetwork_CheckedChanged);
            // 
            // pnlZigbeeMesh
            // 
            this.pnlZigbeeMesh.Controls.Add(this.lblChannel);
            this.pnlZigbeeMesh.Controls.Add(this.txtNetworkKey);
            this.pnlZigbeeMesh.Controls.Add(this.txtExtPanId);
            this.pnlZigbeeMesh.Controls.Add(this.lblNetworkKey);
            this.pnlZigbeeMesh.Controls.Add(this.numChannel);
            this.pnlZigbeeMesh.Controls.Add(this.txtPanId);
            this.pnlZigbeeMesh.Controls.Add(this.lblExtPanId);
            this.pnlZigbeeMesh.Controls.Add(this.lblPanId);
            this.pnlZigbeeMesh.Enabled = false;
            this.pnlZigbeeMesh.Location = new System.Drawing.Point(10, 42);
            this.pnlZigbeeMesh.Name = "pnlZigbeeMesh";
            this.pnlZigbeeMesh.Size = new System.Drawing.Size(510, 110);
            this.pnlZigbeeMesh.TabIndex = 16;
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.Location = new System.Drawing.Point(8, 8);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new System.Drawing.Size(49, 13);
            this.lblChannel.TabIndex = 3;
            this.lblChannel.Text = "Channel:";
            // 
            // txtNetworkKey
            // 
            this.txtNetworkKey.Location = new System.Drawing.Point(103, 86);
            this.txtNetworkKey.Name = "txtNetworkKey";
            this.txtNetworkKey.Size = new System.Drawing.Size(300, 20);
            this.txtNetworkKey.TabIndex = 8;
            // 
            // txtExtPanId
            // 
            this.txtExtPanId.Location = new System.Drawing.Point(103, 61);
            this.txtExtPanId.Name = "txtExtPanId";
            this.txtExtPanId.Size = new System.Drawing.Size(172, 20);
            this.txtExtPanId.TabIndex = 15;
            // 
            // lblNetworkKey
            // 
            this.lblNetworkKey.AutoSize = true;
            this.lblNetworkKey.Location = new System.Drawing.Point(8, 89);
            this.lblNetworkKey.Name = "lblNetworkKey";
            this.lblNetworkKey.Size = new System.Drawing.Size(71, 13);
            this.lblNetworkKey.TabIndex = 7;
            this.lblNetworkKey.Text = "Network Key:";
            // 
            // numChannel
            // 
            this.numChannel.Location = new System.Drawing.Point(103, 6);
            this.numChannel.Maximum = new decimal(new int[] {
            26,
            0,
            0,
            0});
            this.numChannel.Minimum = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.numChannel.Name = "numChannel";
            this.numChannel.Size = new System.Drawing.Size(60, 20);
            this.numChannel.TabIndex = 4;
            this.numChannel.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            // 
            // txtPanId
            // 
            this.txtPanId.Location = new System.Drawing.Point(103, 35);
            this.txtPanId.Name = "txtPanId";
            this.txtPanId.Size = new System.Drawing.Size(100, 20);
            this.txtPanId.TabIndex = 6;
            // 
            // lblExtPanId
            // 
            this.lblExtPanId.AutoSize = true;
            this.lblExtPanId.Location = new System.Drawing.Point(8, 64);
            this.lblExtPanId.Name = "lblExtPanId";
            this.lblExtPanId.Size = new System.Drawing.Size(61, 13);
            this.lblExtPanId.TabIndex = 14;
            this.lblExtPanId.Text = "Ext Pan ID:";
            // 
            // lblPanId
            // 
            this.lblPanId.AutoSize = true;
            this.lblPanId.Location = new System.Drawing.Point(8, 38);
            this.lblPanId.Name = "lblPanId";
            this.lblPanId.Size = new System.Drawing.Size(43, 13);
            this.lblPanId.TabIndex = 5;
            this.lblPanId.Text = "Pan ID:";
            // 
            // gbConfigMode
            // 
            this.gbConfigMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbConfigMode.Controls.Add(this.pnlManualConfig);
            this.gbConfigMode.Controls.Add(this.rbConfigManual);
            this.gbConfigMode.Controls.Add(this.rbConfigAuto);
            this.gbConfigMode.Location = new System.Drawing.Point(20, 170);
            this.gbConfigMode.Name = "gbConfigMode";
            this.gbConfigMode.Size = new System.Drawing.Size(530, 120);
            this.gbConfigMode.TabIndex = 13;
            this.gbConfigMode.TabStop = false;
            this.gbConfigMode.Text = "Radio adapter";
            // 
            // pnlManualConfig
            // 
            this.pnlManualConfig.Controls.Add(this.lblBaudrate);
            this.pnlManualConfig.Controls.Add(this.cmbBaudrate);
            this.pnlManualConfig.Controls.Add(this.label8);
            this.pnlManualConfig.Controls.Add(this.cmbAdapter);
            this.pnlManualConfig.Enabled = false;
            this.pnlManualConfig.Location = new System.Drawing.Point(10, 50);
            this.pnlManualConfig.Name = "pnlManualConfig";
            this.pnlManualConfig.Size = new System.Drawing.Size(510, 60);
            this.pnlManualConfig.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Adapter:";
            // 
            // cmbAdapter
            // 
            this.cmbAdapter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdapter.FormattingEnabled = true;
            this.cmbAdapter.Items.AddRange(new object[] {
            "deconz",
            "zstack",
            "zigate",
            "ezsp",
            "ember",
            "zboss",
            "zoh"});
            this.cmbAdapter.Location = new System.Drawing.Point(70, 10);
            this.cmbAdapter.Name = "cmbAdapter";
            this.cmbAdapter.Size = new System.Drawing.Size(120, 21);
            this.cmbAdapter.TabIndex = 10;
            // 
            // lblBaudrate
            // 
            this.lblBaudrate.AutoSize = true;
            this.lblBaudrate.Location = new System.Drawing.Point(210, 13);
            this.lblBaudrate.Name = "lblBaudrate";
            this.lblBaudrate.Size = new System.Drawing.Size(53, 13);
            this.lblBaudrate.TabIndex = 11;
            this.lblBaudrate.Text = "Baudrate:";
            // 
            // cmbBaudrate
            // 
            this.cmbBaudrate.FormattingEnabled = true;
            this.cmbBaudrate.Items.AddRange(new object[] {
            "115200",
            "57600",
            "38400",
            "19200",
            "9600"});
            this.cmbBaudrate.Location = new System.Drawing.Point(270, 10);
            this.cmbBaudrate.Name = "cmbBaudrate";
            this.cmbBaudrate.Size = new System.Drawing.Size(120, 21);
            this.cmbBaudrate.TabIndex = 12;
            // 
            // rbConfigManual
            // 
            this.rbConfigManual.AutoSize = true;
            this.rbConfigManual.Location = new System.Drawing.Point(120, 25);
            this.rbConfigManual.Name = "rbConfigManual";
            this.rbConfigManual.Size = new System.Drawing.Size(60, 17);
            this.rbConfigManual.TabIndex = 1;
            this.rbConfigManual.Text = "Manual";
            this.rbConfigManual.UseVisualStyleBackColor = true;
            // 
            // rbConfigAuto
            // 
            this.rbConfigAuto.AutoSize = true;
            this.rbConfigAuto.Checked = true;
            this.rbConfigAuto.Location = new System.Drawing.Point(15, 25);
            this.rbConfigAuto.Name = "rbConfigAuto";
            this.rbConfigAuto.Size = new System.Drawing.Size(72, 17);
            this.rbConfigAuto.TabIndex = 0;
            this.rbConfigAuto.TabStop = true;
            this.rbConfigAuto.Text = "Automatic";
            this.rbConfigAuto.UseVisualStyleBackColor = true;
            this.rbConfigAuto.CheckedChanged += new System.EventHandler(this.rbConfigMode_CheckedChanged);
            // 
            // gbConnectionType
            // 
            this.gbConnectionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbConnectionType.Controls.Add(this.tabHost);
            this.gbConnectionType.Controls.Add(this.rbOnboardSerial);
            this.gbConnectionType.Controls.Add(this.rbOnboardTCP);
            this.gbConnectionType.Location = new System.Drawing.Point(20, 15);
            this.gbConnectionType.Name = "gbConnectionType";
            this.gbConnectionType.Size = new System.Drawing.Size(530, 150);
            this.gbConnectionType.TabIndex = 12;
            this.gbConnectionType.TabStop = false;
            this.gbConnectionType.Text = "Host interface";
            // 
            // tabHost
            // 
            this.tabHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabHost.Controls.Add(this.tabPageSerial);
            this.tabHost.Controls.Add(this.tabPageTCP);
            this.tabHost.ItemSize = new System.Drawing.Size(50, 15);
            this.tabHost.Location = new System.Drawing.Point(6, 45);
            this.tabHost.Name = "tabHost";
            this.tabHost.SelectedIndex = 0;
            this.tabHost.Size = new System.Drawing.Size(514, 100);
            this.tabHost.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabHost.TabIndex = 4;
            // 
            // tabPageSerial
            // 
            this.tabPageSerial.Controls.Add(this.pnlSerialMode);
            this.tabPageSerial.Location = new System.Drawing.Point(0, 0);
            this.tabPageSerial.Name = "tabPageSerial";
            this.tabPageSerial.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSerial.Size = new System.Drawing.Size(514, 100);
            this.tabPageSerial.TabIndex = 0;
            this.tabPageSerial.Text = "Serial";
            this.tabPageSerial.UseVisualStyleBackColor = true;
            // 
            // pnlSerialMode
            // 
            this.pnlSerialMode.Controls.Add(this.label4);
            this.pnlSerialMode.Controls.Add(this.cmbDongles);
            this.pnlSerialMode.Controls.Add(this.btnRefreshDongles);
            this.pnlSerialMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSerialMode.Location = new System.Drawing.Point(3, 3);
            this.pnlSerialMode.Name = "pnlSerialMode";
            this.pnlSerialMode.Size = new System.Drawing.Size(508, 94);
            this.pnlSerialMode.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Dongle:";
            // 
            // cmbDongles
            // 
            this.cmbDongles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDongles.FormattingEnabled = true;
            this.cmbDongles.Location = new System.Drawing.Point(60, 15);
            this.cmbDongles.Name = "cmbDongles";
            this.cmbDongles.Size = new System.Drawing.Size(240, 21);
            this.cmbDongles.TabIndex = 1;
            // 
            // btnRefreshDongles
            // 
            this.btnRefreshDongles.Location = new System.Drawing.Point(306, 13);
            this.btnRefreshDongles.Name = "btnRefreshDongles";
            this.btnRefreshDongles.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshDongles.TabIndex = 2;
            this.btnRefreshDongles.Text = "Refresh";
            this.btnRefreshDongles.UseVisualStyleBackColor = true;
            this.btnRefreshDongles.Click += new System.EventHandler(this.btnRefreshDongles_Click);
            // 
            // tabPageTCP
            // 
            this.tabPageTCP.Controls.Add(this.pnlTCPMode);
            this.tabPageTCP.Location = new System.Drawing.Point(0, 0);
            this.tabPageTCP.Name = "tabPageTCP";
            this.tabPageTCP.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCP.Size = new System.Drawing.Size(514, 100);
            this.tabPageTCP.TabIndex = 1;
            this.tabPageTCP.Text = "TCP";
            this.tabPageTCP.UseVisualStyleBackColor = true;
            // 
            // pnlTCPMode
            // 
            this.pnlTCPMode.Controls.Add(this.btnDiscover);
            this.pnlTCPMode.Controls.Add(this.numTCPPort);
            this.pnlTCPMode.Controls.Add(this.lblTCPPort);
            this.pnlTCPMode.Controls.Add(this.txtTCPUrl);
            this.pnlTCPMode.Controls.Add(this.lblTCPUrl);
            this.pnlTCPMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTCPMode.Location = new System.Drawing.Point(3, 3);
            this.pnlTCPMode.Name = "pnlTCPMode";
            this.pnlTCPMode.Size = new System.Drawing.Size(508, 94);
            this.pnlTCPMode.TabIndex = 3;
            // 
            // btnDiscover
            // 
            this.btnDiscover.Location = new System.Drawing.Point(420, 13);
            this.btnDiscover.Name = "btnDiscover";
            this.btnDiscover.Size = new System.Drawing.Size(75, 23);
            this.btnDiscover.TabIndex = 4;
            this.btnDiscover.Text = "Discover";
            this.btnDiscover.UseVisualStyleBackColor = true;
            this.btnDiscover.Click += new System.EventHandler(this.btnDiscoverNetwork_Click);
            // 
            // numTCPPort
            // 
            this.numTCPPort.Location = new System.Drawing.Point(340, 15);
            this.numTCPPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numTCPPort.Name = "numTCPPort";
            this.numTCPPort.Size = new System.Drawing.Size(70, 20);
            this.numTCPPort.TabIndex = 3;
            this.numTCPPort.Value = new decimal(new int[] {
            6638,
            0,
            0,
            0});
            // 
            // lblTCPPort
            // 
            this.lblTCPPort.AutoSize = true;
            this.lblTCPPort.Location = new System.Drawing.Point(305, 18);
            this.lblTCPPort.Name = "lblTCPPort";
            this.lblTCPPort.Size = new System.Drawing.Size(29, 13);
            this.lblTCPPort.TabIndex = 2;
            this.lblTCPPort.Text = "Port:";
            // 
            // txtTCPUrl
            // 
            this.txtTCPUrl.Location = new System.Drawing.Point(60, 15);
            this.txtTCPUrl.Name = "txtTCPUrl";
            this.txtTCPUrl.Size = new System.Drawing.Size(240, 20);
            this.txtTCPUrl.TabIndex = 1;
            // 
            // lblTCPUrl
            // 
            this.lblTCPUrl.AutoSize = true;
            this.lblTCPUrl.Location = new System.Drawing.Point(10, 18);
            this.lblTCPUrl.Name = "lblTCPUrl";
            this.lblTCPUrl.Size = new System.Drawing.Size(32, 13);
            this.lblTCPUrl.TabIndex = 0;
            this.lblTCPUrl.Text = "URL:";
            // 
            // rbOnboardSerial
            // 
            this.rbOnboardSerial.AutoSize = true;
            this.rbOnboardSerial.Checked = true;
            this.rbOnboardSerial.Location = new System.Drawing.Point(15, 23);
            this.rbOnboardSerial.Name = "rbOnboardSerial";
            this.rbOnboardSerial.Size = new System.Drawing.Size(78, 17);
            this.rbOnboardSerial.TabIndex = 1;
            this.rbOnboardSerial.TabStop = true;
            this.rbOnboardSerial.Text = "Serial/USB";
            this.rbOnboardSerial.UseVisualStyleBackColor = true;
            this.rbOnboardSerial.CheckedChanged += new System.EventHandler(this.rbOnboardSerial_CheckedChanged);
            // 
            // rbOnboardTCP
            // 
            this.rbOnboardTCP.AutoSize = true;
            this.rbOnboardTCP.Location = new System.Drawing.Point(120, 23);
            this.rbOnboardTCP.Name = "rbOnboardTCP";
            this.rbOnboardTCP.Size = new System.Drawing.Size(46, 17);
            this.rbOnboardTCP.TabIndex = 0;
            this.rbOnboardTCP.Text = "TCP";
            this.rbOnboardTCP.UseVisualStyleBackColor = true;
            this.rbOnboardTCP.CheckedChanged += new System.EventHandler(this.rbOnboardTCP_CheckedChanged);
            // 
            // btnOnboard
            // 
            this.btnOnboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOnboard.Location = new System.Drawing.Point(450, 466);
            this.btnOnboard.Name = "btnOnboard";
            this.btnOnboard.Size = new System.Drawing.Size(100, 23);
            this.btnOnboard.TabIndex = 11;
            this.btnOnboard.Text = "Onboard";
            this.btnOnboard.UseVisualStyleBackColor = true;
            this.btnOnboard.Click += new System.EventHandler(this.btnOnboard_Click);
            // 
            // tabPageJoining
            // 
            this.tabPageJoining.Controls.Add(this.dgvDevices);
            this.tabPageJoining.Controls.Add(this.btnRefreshDevices);
            this.tabPageJoining.Controls.Add(this.btnPermitJoin);
            this.tabPageJoining.Controls.Add(this.numDuration);
            this.tabPageJoining.Controls.Add(this.label9);
            this.tabPageJoining.Location = new System.Drawing.Point(4, 22);
            this.tabPageJoining.Name = "tabPageJoining";
            this.tabPageJoining.Size = new System.Drawing.Size(576, 496);
            this.tabPageJoining.TabIndex = 2;
            this.tabPageJoining.Text = "Device";
            this.tabPageJoining.UseVisualStyleBackColor = true;
            // 
            // btnPermitJoin
            // 
            this.btnPermitJoin.Location = new System.Drawing.Point(180, 18);
            this.btnPermitJoin.Name = "btnPermitJoin";
            this.btnPermitJoin.Size = new System.Drawing.Size(120, 23);
            this.btnPermitJoin.TabIndex = 2;
            this.btnPermitJoin.Text = "Open Network";
            this.btnPermitJoin.UseVisualStyleBackColor = true;
            this.btnPermitJoin.Click += new System.EventHandler(this.btnPermitJoin_Click);
            // 
            // numDuration
            // 
            this.numDuration.Location = new System.Drawing.Point(100, 20);
            this.numDuration.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numDuration.Name = "numDuration";
            this.numDuration.Size = new System.Drawing.Size(60, 20);
            this.numDuration.TabIndex = 1;
            this.numDuration.Value = new decimal(new int[] {
            240,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Duration (sec):";
            // 
            // btnRefreshDevices
            // 
            this.btnRefreshDevices.Location = new System.Drawing.Point(20, 50);
            this.btnRefreshDevices.Name = "btnRefreshDevices";
            this.btnRefreshDevices.Size = new System.Drawing.Size(100, 23);
            this.btnRefreshDevices.TabIndex = 4;
            this.btnRefreshDevices.Text = "Refresh List";
            this.btnRefreshDevices.UseVisualStyleBackColor = true;
            this.btnRefreshDevices.Click += new System.EventHandler(this.btnRefreshDevices_Click);
            // 
            // dgvDevices
            // 
            this.dgvDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDevices.AllowUserToAddRows = false;
            this.dgvDevices.AllowUserToDeleteRows = false;
            this.dgvDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDevices.Location = new System.Drawing.Point(20, 80);
            this.dgvDevices.Name = "dgvDevices";
            this.dgvDevices.RowHeadersVisible = false;
            this.dgvDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDevices.Size = new System.Drawing.Size(530, 393);
            this.dgvDevices.TabIndex = 5;
            this.dgvDevices.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDevices_CellEndEdit);
            // 
            // tabPageLogs
            // 
            this.tabPageLogs.Controls.Add(this.blvEvents);
            this.tabPageLogs.Location = new System.Drawing.Point(4, 22);
            this.tabPageLogs.Name = "tabPageLogs";
            this.tabPageLogs.Size = new System.Drawing.Size(576, 496);
            this.tabPageLogs.TabIndex = 4;
            this.tabPageLogs.Text = "Logs";
            this.tabPageLogs.UseVisualStyleBackColor = true;
            // 
            // blvEvents
            // 
            this.blvEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blvEvents.Location = new System.Drawing.Point(20, 20);
            this.blvEvents.Name = "blvEvents";
            this.blvEvents.Size = new System.Drawing.Size(530, 453);
            this.blvEvents.TabIndex = 0;
            this.blvEvents.Resize += new System.EventHandler(this.blvEvents_Resize);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 522);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(584, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(81, 17);
            this.lblStatus.Text = "Status: Offline";
            // 
            // ZigbeeConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 544);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZigbeeConfiguration";
            this.ShowIcon = false;
            this.Text = "Zigbee Gateway Configuration";
            this.tabControl1.ResumeLayout(false);
            this.tabPageMqtt.ResumeLayout(false);
            this.tabPageMqtt.PerformLayout();
            this.tabPageOnboarding.ResumeLayout(false);
            this.gbZigbeeMesh.ResumeLayout(false);
            this.gbZigbeeMesh.PerformLayout();
            this.pnlZigbeeMesh.ResumeLayout(false);
            this.pnlZigbeeMesh.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChannel)).EndInit();
            this.gbConfigMode.ResumeLayout(false);
            this.gbConfigMode.PerformLayout();
            this.pnlManualConfig.ResumeLayout(false);
            this.pnlManualConfig.PerformLayout();
            this.gbConnectionType.ResumeLayout(false);
            this.gbConnectionType.PerformLayout();
            this.tabHost.ResumeLayout(false);
            this.tabPageSerial.ResumeLayout(false);
            this.pnlSerialMode.ResumeLayout(false);
            this.pnlSerialMode.PerformLayout();
            this.tabPageTCP.ResumeLayout(false);
            this.pnlTCPMode.ResumeLayout(false);
            this.pnlTCPMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTCPPort)).EndInit();
            this.tabPageJoining.ResumeLayout(false);
            this.tabPageJoining.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).EndInit();
            this.tabPageLogs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.blvEvents)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Control fields created in InitializeComponent; the code above refers to them by these
        /// names.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageMqtt;
        private System.Windows.Forms.TabPage tabPageOnboarding;
        private System.Windows.Forms.TabPage tabPageJoining;
        private System.Windows.Forms.TabPage tabPageLogs;
        private System.Windows.Forms.DataGridView dgvDevices;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lblMqttConnectionStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOnboard;
        private System.Windows.Forms.ComboBox cmbAdapter;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNetworkKey;
        private System.Windows.Forms.Label lblNetworkKey;
        private System.Windows.Forms.TextBox txtPanId;
        private System.Windows.Forms.Label lblPanId;
        private System.Windows.Forms.NumericUpDown numChannel;
        private System.Windows.Forms.Label lblChannel;
        private System.Windows.Forms.GroupBox gbConfigMode;
        private System.Windows.Forms.RadioButton rbConfigManual;
        private System.Windows.Forms.RadioButton rbConfigAuto;
        private System.Windows.Forms.Panel pnlManualConfig;
        private System.Windows.Forms.Label lblBaudrate;
        private System.Windows.Forms.ComboBox cmbBaudrate;
        private System.Windows.Forms.NumericUpDown numDuration;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnPermitJoin;
        private ComponentOwl.BetterListView.BetterListView blvEvents;
        private System.Windows.Forms.Button btnRefreshDevices;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.GroupBox gbZigbeeMesh;
        private System.Windows.Forms.TextBox txtExtPanId;
        private System.Windows.Forms.Label lblExtPanId;
        private System.Windows.Forms.Panel pnlZigbeeMesh;
        private System.Windows.Forms.CheckBox cbZigbeeMesh;
        private System.Windows.Forms.GroupBox gbConnectionType;
        /// <summary>
        /// Header-less tab control holding the Serial and TCP pages; the constructor also shrinks
        /// its item size to hide the tabs.
        /// </summary>
        private commComponents.TabControlNoHeader tabHost;
        private System.Windows.Forms.TabPage tabPageSerial;
        private System.Windows.Forms.Panel pnlSerialMode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbDongles;
        private System.Windows.Forms.Button btnRefreshDongles;
        private System.Windows.Forms.TabPage tabPageTCP;
        private System.Windows.Forms.Panel pnlTCPMode;
        private System.Windows.Forms.Button btnDiscover;
        private System.Windows.Forms.NumericUpDown numTCPPort;
        private System.Windows.Forms.Label lblTCPPort;
        private System.Windows.Forms.TextBox txtTCPUrl;
        private System.Windows.Forms.Label lblTCPUrl;
        private System.Windows.Forms.RadioButton rbOnboardSerial;
        private System.Windows.Forms.RadioButton rbOnboardTCP;
    }
}
