using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.IO;
using System.Resources;
using System.Diagnostics;
using ServerMgr.Properties;
using Utils;
using UltraVncClientViewerForm = Pulsar.UI.Controls.UltraVncClientViewerForm;
using Ionic.Zlib;

namespace ServerMgr
{
    public partial class ServerMgrForm : Form
    {
        // Process-wide discovery data, shared across every open ServerMgrForm instance.
        public static Hashtable SharedServerTable = new Hashtable();
        /// <summary>
        /// Set by SearchServers; Shown reads it to reuse shared results instead of searching again.
        /// </summary>
        public static bool SharedTableSearchedWithUI = false;

        public delegate string GetEnvisionPassword();
        public GetEnvisionPassword GetEnvisionPasswordDelegate = null;
        private ResourceManager _resourceManager;

        // init search/update
        private System.Threading.Thread UdpReceiverThread;
        private System.Threading.Thread SendDGramThread;
        public System.ComponentModel.BackgroundWorker elaborationThreadBack;
        private System.Collections.Queue received_msg;
        public Hashtable server_table;
        private System.Threading.ManualResetEvent received_event;
        private UdpClient udpReceiver;
        public string last_send_id;
        public WaitForm wait_form;
        public IPChangeDlg ipchange_form;
        public FwUpdater fwUpdater_form;
        public const int MulticastPort = 120;
        public const int SsdpDefaultMulticastTimeToLive = 4;
        /// <summary>
        /// Keyed by local IPAddress, which compares by value, so StartReceivers finds and replaces
        /// the socket for an address it already opened. usessions holds the matching send sockets.
        /// </summary>
        public Hashtable sessions = new Hashtable();
        public Hashtable usessions = new Hashtable();
        public System.Windows.Forms.Form parent;

        // True once this form has subscribed to the shared discovery listener.
        private bool _anyListenerHeld;

        // Set by StopReceivers so OnReceiveSink's trailing BeginReceive restart does not
        // re-arm receivers that are being torn down.
        private volatile bool _receiversStopping;

        // Set by the wait form's cancel handler; checked at the top of each broadcast round in
        // sendSearchDatagram so a wait-form cancel stops the remaining rounds.
        private volatile bool _searchCancel;

        public string fwDirectory;
        public string pgmDirectory;
        private List<ServerData> _manualServers;
        private bool _initialSearchDone;

        // shared between receiving pings & response
        private const int SIO_UDP_CONNRESET = -1744830452;

        private System.Windows.Forms.Timer _downloadProgressTimer;
        private CheckForUpdate _activeUpdateChecker;

        private System.ComponentModel.IContainer components;

        // --- firmware-repo auto-update state ---
        // Downloads the packages listed in the manifest, independent of the legacy CheckForUpdate loop.
        private System.ComponentModel.BackgroundWorker _fwFetchWorker;
        private System.ComponentModel.BackgroundWorker _fwDownloadWorker;
        private System.Threading.CancellationTokenSource _fwCancelSource;
        /// <summary>
        /// True from the start of a fetch until a notice is shown, nothing is to be done, or a
        /// download completes.
        /// </summary>
        private bool _fwUpdateBusy;
        private bool _fwPromptUser;
        private bool _fwAnnounceUpToDate;
        private bool _fwAutoCheckPending;
        private FwUpdateManifest _pendingManifest;

        /// <summary>Last manifest fetched, used by the notification panel's "Check Updates" / download buttons.</summary>
        public FwUpdateManifest PendingManifest { get { return _pendingManifest; } }

        private static string FormatVersion3Digits(string versionStr)
        {
            if (string.IsNullOrEmpty(versionStr))
            {
                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                return v.ToString(Math.Min(3, Math.Max(1, v.Build >= 0 ? 3 : 2)));
            }
            Version parsed;
            if (Version.TryParse(versionStr, out parsed))
            {
                // Version.ToString(n) throws when n exceeds the defined parts, so the count
                // follows Build and Minor being defined (-1 when absent).
                int digits = Math.Min(3, Math.Max(1, parsed.Build >= 0 ? 3 : (parsed.Minor >= 0 ? 2 : 1)));
                return parsed.ToString(digits);
            }
            return versionStr;
        }

        public ServerMgrForm(string buildVersion = null)
        {
            _resourceManager = new ResourceManager(typeof(Resources));
            last_send_id = "";
            sessions = new Hashtable();
            usessions = new System.Collections.Hashtable();
            this.fwDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)
                + System.IO.Path.DirectorySeparatorChar + "ElrivexServerMgr" + System.IO.Path.DirectorySeparatorChar + "fw_repo";
            pgmDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + System.IO.Path.DirectorySeparatorChar + "ElrivexServerMgr";
            _manualServers = new List<ServerData>();

            // CheckForUpdate downloads into the same repo folder that readAvailableLocalVersions
            // scans.
            CheckForUpdate.downloadFileDir = fwDirectory;

            InitializeComponent();
            // fw_repo is created only together with a missing program folder. Its readers check
            // Directory.Exists and skip when it is absent.
            if (!Directory.Exists(pgmDirectory))
            {
                try
                {
                    Directory.CreateDirectory(pgmDirectory);

                    if (!Directory.Exists(fwDirectory))
                    {
                        try { Directory.CreateDirectory(fwDirectory); }
                        catch { System.Windows.Forms.MessageBox.Show(this, Resources.SrvMgmt_Fw_Repo_Create_Failed); }
                    }
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(this, Resources.SrvMgmt_Fw_Repo_Create_Failed);
                }
            }

            _displayVersion = FormatVersion3Digits(buildVersion);
            // Title is already set from Designer resources; just append version
            this.Text = this.Text + " - vers." + _displayVersion;

            serversTreeView.TabStop = false;

            // server_table is the static shared table: clearing it here clears it for every form,
            // and entries outlive a hidden form.
            this.server_table = SharedServerTable;
            this.received_msg = new System.Collections.Queue();
            received_event = new ManualResetEvent(false);

            ToggleManagementButtonsStatus(false, false);

            LoadManualServers();
        }

        private string _displayVersion;
        /// <summary>
        /// ApplyResources on "$this" resets Text from resources, so the version suffix has to be
        /// appended again.
        /// </summary>
        public void UpdateForLanguage()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            var resManager = new System.ComponentModel.ComponentResourceManager(this.GetType());
            resManager.ApplyResources(this, "$this", culture);
            // Re-append version after resource assignment overwrites the title
            if (!string.IsNullOrEmpty(_displayVersion))
            {
                this.Text = this.Text + " - vers." + _displayVersion;
            }
            foreach (Control ctrl in this.Controls)
                ApplyResources(ctrl, culture, resManager);
        }

        private static void ApplyResources(System.Windows.Forms.Control parent, System.Globalization.CultureInfo culture, System.ComponentModel.ComponentResourceManager resManager)
        {
            resManager.ApplyResources(parent, parent.Name, culture);
            foreach (Control child in parent.Controls)
                ApplyResources(child, culture, resManager);
        }

       

        private void ToggleManagementButtonsStatus(bool genericSettingsEnabled, bool vncConnectionAllowed)
        {
            changeNetBtn.Enabled = genericSettingsEnabled;
            fwUpdateBtn.Enabled = genericSettingsEnabled;
            openBrowserBtn.Enabled = genericSettingsEnabled;

            rdpButton.Enabled = vncConnectionAllowed;
            init_Server.Enabled = genericSettingsEnabled;
        }

        public delegate void setDataToMainFormDelegate(string data);
        public setDataToMainFormDelegate setDataToMainForm = null;

        /// <summary>
        /// Worker that parses queued search replies into server_table. error_count grows on every
        /// pass and is cleared when a message is dequeued, so the worker ends after three passes
        /// without a message of up to about 1 s each. HandleDiscoveryDatagram restarts it whenever it is idle and a new
        /// reply is queued. Each pass dequeues at most one message.
        /// </summary>
        private void ElaborateAnswers(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int error_count = 0;
            try
            {
                while (error_count < 3)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    error_count += 1;

                    bool entered = received_event.WaitOne(1000);
                    if (entered == true)
                    {
                        string recv_message = null;
                        bool lockTaken = Monitor.TryEnter(received_msg.SyncRoot, 1000);
                        try
                        {
                            if (lockTaken)
                            {
                                if (received_msg.Count > 0)
                                {
                                    recv_message = (string)received_msg.Dequeue();
                                }
                                else
                                {
                                    recv_message = null;
                                }
                                if (received_msg.Count == 0)
                                    received_event.Reset();
                            }
                            else
                            {
                                recv_message = null;
                            }
                        }
                        catch { }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(received_msg.SyncRoot);
                            }
                        }

                        if (recv_message != null)
                        {
                            error_count = 0;
                            // Reply fields are separated by "&&": 1 transaction id, 2 serial, 3
                            // ip, 4 mask, 5 gateway, 6 and 7 DNS, 8 DHCP flag. Fewer than nine
                            // fields drops the reply. A flag that Boolean.Parse rejects throws,
                            // and the outer catch then ends the worker.
                            string[] recv_parts = recv_message.Split(new string[] { "&&" }, StringSplitOptions.None);

                            if (recv_parts.Length >= 9)
                            {
                                string serial = recv_parts[2];
                                ServerData srv_data;
                                // Entries are keyed by serial and an existing entry is updated in
                                // place, so tree nodes already tagged with that ServerData see the
                                // new values.
                                if (server_table.Contains(serial))
                                {
                                    srv_data = (ServerData)server_table[serial];
                                    srv_data.trans_id = recv_parts[1];
                                    srv_data.serial = recv_parts[2];
                                    srv_data.ip = recv_parts[3];
                                    srv_data.mask = recv_parts[4];
                                    srv_data.gw = recv_parts[5];
                                    srv_data.dns1 = recv_parts[6];
                                    srv_data.dns2 = recv_parts[7];
                                    srv_data.use_dhcp = Boolean.Parse(recv_parts[8]);

                                }
                                else
                                {
                                    srv_data = new ServerData();
                                    server_table[serial] = srv_data;

                                    srv_data.trans_id = recv_parts[1];
                                    srv_data.serial = recv_parts[2];
                                    srv_data.ip = recv_parts[3];
                                    srv_data.mask = recv_parts[4];
                                    srv_data.gw = recv_parts[5];
                                    srv_data.dns1 = recv_parts[6];
                                    srv_data.dns2 = recv_parts[7];
                                    srv_data.use_dhcp = Boolean.Parse(recv_parts[8]);
                                }
                                if (setDataToMainForm != null)
                                    setDataToMainForm(_resourceManager.GetString("servers_found_status_panel_message", System.Threading.Thread.CurrentThread.CurrentUICulture));
                            }
                        }
                    }
                }
            }
            catch { }
            Console.WriteLine("----------------> Background thread exited!");
        }

        /// <summary>
        /// Root and child both carry the ServerData, so selecting either one enables the management
        /// buttons.
        /// </summary>
        private TreeNode BuildServerNode(ServerData data)
        {
            TreeNode rootNode = new TreeNode(string.IsNullOrEmpty(data.name) ? data.serial : data.name + " - " + data.serial) { Tag = data };
            TreeNode childNode = new TreeNode((data.use_dhcp ? Resources.SrvMgmt_Node_Dhcp_Prefix : Resources.SrvMgmt_Node_FixedIp_Prefix) + data.ip);
            childNode.Tag = data;
            rootNode.Nodes.Add(childNode);
            rootNode.Collapse();
            return rootNode;
        }

        /// <summary>
        /// Rebuilds the whole tree on the UI thread. Empty groups are left out, and a saved server
        /// that is also discovered appears in both groups.
        /// </summary>
        private void SincronizeTreeview()
        {
            if (serversTreeView.InvokeRequired)
            {
                serversTreeView.Invoke(new Action(SincronizeTreeview));
                return;
            }

            serversTreeView.Nodes.Clear();

            TreeNode discoveredRoot = new TreeNode(Resources.SrvMgmt_Node_Discovered_Servers) { Tag = null };
            TreeNode manualRoot = new TreeNode(Resources.SrvMgmt_Node_Saved_Servers) { Tag = null };

            foreach (ServerData srv in _manualServers)
            {
                manualRoot.Nodes.Add(BuildServerNode(srv));
            }

            // sendSearchDatagram waits for ElaborateAnswers to stop before calling this, so the
            // table is not written while it is enumerated there.
            foreach (ServerData data in server_table.Values)
            {
                discoveredRoot.Nodes.Add(BuildServerNode(data));
            }

            if (discoveredRoot.Nodes.Count > 0)
            {
                discoveredRoot.Expand();
                serversTreeView.Nodes.Add(discoveredRoot);
            }
            if (manualRoot.Nodes.Count > 0)
            {
                manualRoot.Expand();
                serversTreeView.Nodes.Add(manualRoot);
            }
        }

        // All usable, non-loopback IPv4 addresses of this machine (multi-homed hosts)
        internal static IPAddress[] GetLocalIPv4Addresses()
        {
            // Duplicates are dropped. Host DNS addresses are used only when interface enumeration
            // yields nothing or throws. An empty result means StartReceivers opens no sockets and
            // a search sends nothing.
            List<IPAddress> addresses = new List<IPAddress>();
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.OperationalStatus != OperationalStatus.Up) continue;
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                    foreach (UnicastIPAddressInformation addrInfo in nic.GetIPProperties().UnicastAddresses)
                    {
                        if (addrInfo.Address.AddressFamily != AddressFamily.InterNetwork) continue;
                        if (IPAddress.IsLoopback(addrInfo.Address)) continue;
                        if (!addresses.Contains(addrInfo.Address))
                            addresses.Add(addrInfo.Address);
                    }
                }
            }
            catch (Exception) { }

            if (addresses.Count == 0)
            {
                try
                {
                    foreach (IPAddress addr in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                    {
                        if (addr.AddressFamily == AddressFamily.InterNetwork && !addresses.Contains(addr))
                            addresses.Add(addr);
                    }
                }
                catch { }
            }
            return addresses.ToArray();
        }

        // Directed broadcast of the subnet this local address belongs to
        //  (e.g. 192.168.22.255 for 192.168.22.10/24), or null if unavailable
        private static IPAddress GetDirectedBroadcast(IPAddress addr)
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.OperationalStatus != OperationalStatus.Up) continue;
                    foreach (UnicastIPAddressInformation addrInfo in nic.GetIPProperties().UnicastAddresses)
                    {
                        if (addrInfo.Address.AddressFamily != AddressFamily.InterNetwork) continue;
                        if (!addrInfo.Address.Equals(addr)) continue;

                        IPAddress mask = null;
                        try { mask = addrInfo.IPv4Mask; } catch { }
                        if (mask == null) return null; // mask unavailable: rely on plain broadcast only

                        byte[] addrBytes = addr.GetAddressBytes();
                        byte[] maskBytes = mask.GetAddressBytes();
                        if (addrBytes.Length != 4 || maskBytes.Length != 4) return null;

                        byte[] bcast = new byte[4];
                        for (int b = 0; b < 4; b++)
                            bcast[b] = (byte)(addrBytes[b] | ~maskBytes[b]);

                        IPAddress result = new IPAddress(bcast);
                        if (result.Equals(addr)) return null; // /32 subnet: nothing to gain
                        return result;
                    }
                }
            }
            catch (Exception) { }
            return null;
        }

        // Bound receivers per local interface
        public void StartReceivers()
        {
            // Clear a leftover teardown flag: receivers are being (re)started.
            _receiversStopping = false;
            // A four-byte zero input to SIO_UDP_CONNRESET stops Windows from failing the next
            // receive with a connection reset when an ICMP port-unreachable comes back for a sent
            // broadcast. Without it, OnReceiveSink's EndReceive would throw, and that socket's
            // receive loop would end.
            byte[] inBytes = new byte[] { 0, 0, 0, 0 };
            byte[] outBytes = new byte[] { 0, 0, 0, 0 };

            // Subscribe to the shared listener before creating sockets so no reply can
            // slip through while they start.
            if (!_anyListenerHeld)
            {
                SharedDiscoveryListener.Acquire(MulticastPort, HandleDiscoveryDatagram);
                _anyListenerHeld = true;
            }

            foreach (IPAddress localIp in GetLocalIPv4Addresses())
            {
                if (localIp.AddressFamily != AddressFamily.InterNetwork) continue;

                // --- receive socket: bound unicast socket per local IP ---
                UdpClient receivingUdpClient;
                try
                {
                    if (sessions.Contains(localIp))
                    {
                        try { ((UdpClient)sessions[localIp]).Close(); }
                        catch { }
                    }

                    receivingUdpClient = new UdpClient(AddressFamily.InterNetwork);
                    receivingUdpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    receivingUdpClient.ExclusiveAddressUse = false;
                    receivingUdpClient.Client.Bind(new IPEndPoint(localIp, MulticastPort));
                    receivingUdpClient.EnableBroadcast = true;
                    try { receivingUdpClient.Client.IOControl(SIO_UDP_CONNRESET, inBytes, outBytes); }
                    catch { }
                    // State layout shared with OnReceiveSink: socket, local endpoint, and true for
                    // receive sockets or false for send sockets. OnReceiveSink re-arms with this
                    // same array.
                    receivingUdpClient.BeginReceive(new AsyncCallback(OnReceiveSink), new object[] { receivingUdpClient, new IPEndPoint(localIp, ((IPEndPoint)receivingUdpClient.Client.LocalEndPoint).Port), true });
                }
                catch (Exception) { continue; }
                sessions[localIp] = receivingUdpClient;

                // --- send socket ---
                // (failures here must not skip the next local IP)
                UdpClient sendingUdpClient;
                try
                {
                    if (usessions.Contains(localIp))
                    {
                        try { ((UdpClient)usessions[localIp]).Close(); }
                        catch { }
                    }

                    // Binding to the local address fixes the source interface of each broadcast on
                    // multi-homed hosts. Port 0 lets the OS pick the port.
                    sendingUdpClient = new UdpClient(new IPEndPoint(localIp, 0));
                    try { sendingUdpClient.Client.IOControl(SIO_UDP_CONNRESET, inBytes, outBytes); }
                    catch { }
                    sendingUdpClient.DontFragment = true;
                    sendingUdpClient.EnableBroadcast = true;
                    sendingUdpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    sendingUdpClient.BeginReceive(new AsyncCallback(OnReceiveSink), new object[] { sendingUdpClient, new IPEndPoint(localIp, ((IPEndPoint)sendingUdpClient.Client.LocalEndPoint).Port), false });
                    var groupEp = new IPEndPoint(IPAddress.Broadcast, 1900);
                    if (groupEp.AddressFamily != sendingUdpClient.Client.AddressFamily) continue;
                    var localEp = (IPEndPoint)sendingUdpClient.Client.LocalEndPoint;
                    sendingUdpClient.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, localIp.GetAddressBytes());
                }
                catch (Exception) { continue; }
                usessions[localIp] = sendingUdpClient;
            }
        }

        // Close and remove all receive (outgoing) and send (broadcast) sockets
        public void StopReceivers()
        {
            // Mark teardown before closing sockets so OnReceiveSink's trailing
            // BeginReceive restart does not re-arm them, and unsubscribe from the
            // shared listener. _anyListenerHeld guards against releasing it twice.
            _receiversStopping = true;
            if (_anyListenerHeld)
            {
                _anyListenerHeld = false;
                SharedDiscoveryListener.Release();
            }

            foreach (UdpClient session in usessions.Values)
            {
                try
                {
                    session.Client.Close();
                    session.Close();
                }
                catch { }
            }
            usessions.Clear();
            foreach (UdpClient session in sessions.Values)
            {
                try
                {
                    session.Client.Close();
                    session.Close();
                }
                catch { }
            }
            sessions.Clear();
        }

        /// <summary>
        /// Reads one datagram and re-arms with the same state. Any exception ends the receive loop
        /// for that socket until StartReceivers runs again.
        /// </summary>
        private void OnReceiveSink(IAsyncResult result)
        {
            byte[] receive_Bytes;
            IPEndPoint ep = null;
            object[] state = (object[])result.AsyncState;
            UdpClient receiveUdpClient = (UdpClient)state[0];
            IPEndPoint localIp = (IPEndPoint)state[1];
            Console.WriteLine("Received data! local:" + localIp.Address?.ToString() + " - " + localIp.Port.ToString());
            // Bail out if receivers are being torn down; do not touch disposed sockets.
            if (_receiversStopping) return;
            try
            {
                receive_Bytes = receiveUdpClient.EndReceive(result, ref ep);
                HandleDiscoveryDatagram(receive_Bytes, ep);

                receiveUdpClient.BeginReceive(new AsyncCallback(OnReceiveSink), state);
            }
            catch { }
        }

        // Shared by the per-receiver sockets path and the process-wide
        // SharedDiscoveryListener path. receive_Bytes may be null.
        private void HandleDiscoveryDatagram(byte[] receive_Bytes, IPEndPoint ep)
        {
            if (receive_Bytes == null) return;
            try
            {
                if (receive_Bytes.Length == 500)
                {
                    // standard reply to the search datagram
                    if (receive_Bytes[0] == 0x44 && receive_Bytes[1] == 0x55 && receive_Bytes[2] == 0x66)
                    {
                        String recv_message = Encoding.ASCII.GetString(receive_Bytes, 0, receive_Bytes.Length);
                        bool lockTaken = Monitor.TryEnter(received_msg.SyncRoot, 1000);
                        try
                        {
                            if (lockTaken)
                            {
                                received_msg.Enqueue(recv_message);
                                received_event.Set();
                                // Start the elaboration worker if it exists and is not already running.
                                if (elaborationThreadBack != null && !elaborationThreadBack.IsBusy && !_receiversStopping)
                                {
                                    elaborationThreadBack.RunWorkerAsync();
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(received_msg.SyncRoot);
                            }
                        }
                    }

                    // Result of validity check upon APPLY VALUES request
                    else if (receive_Bytes[0] == 0x77 && receive_Bytes[1] == 0x88 && receive_Bytes[2] == 0x99)
                    {
                        string retStr = Encoding.ASCII.GetString(receive_Bytes, 0, receive_Bytes.Length);
                        String[] recv_parts = retStr.Split(new string[] { "&&" }, StringSplitOptions.None);
                        // A result is acted on only when its transaction id equals last_send_id.
                        // The id is cleared after the first match, so a repeated copy is not
                        // reported twice.
                        if (recv_parts.Length >= 3 && recv_parts[1] == last_send_id)
                        {
                            last_send_id = "";
                            // The modal wait form is closed before the result box is shown.
                            // LastApplySucceeded is set before that box so the dialog can read the
                            // outcome.
                            if (wait_form != null && wait_form.is_waiting == true && wait_form != null &&
                            wait_form.IsDisposed == false && wait_form.Modal == true)
                                wait_form.CloseForm();
                            if (ipchange_form != null && !ipchange_form.IsDisposed)
                                ipchange_form.LastApplySucceeded = recv_parts[2] == "VALID_TRANS";
                            if (recv_parts[2] == "VALID_TRANS")
                            {
                                ShowMessageBox(Resources.SrvMgmt_Operation_Completed);
                            }
                            else
                            {
                                ShowMessageBox(Resources.SrvMgmt_Operation_Aborted);
                            }
                        }
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// Invoke is synchronous, so a receive callback calling this waits until the box is
        /// dismissed before its socket is re-armed.
        /// </summary>
        private void ShowMessageBox(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetString(ShowMessageBox), new object[] { text });
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, text);
            }
        }

        private delegate void SetString(string arg);
        private delegate void VoidDelegate();

        private delegate void addDataToListDelegate(string data);
        private delegate void addDataToTreeViewDelegate(ServerData data);
        /// <summary>
        /// Nodes built here carry the serial string as Tag, not a ServerData, so AfterSelect treats
        /// them as non-server nodes.
        /// </summary>
        private void addDataToTreeView(ServerData data)
        {
            if (serversTreeView.InvokeRequired)
            {
                serversTreeView.Invoke(new addDataToTreeViewDelegate(addDataToTreeView), new object[] { data });
                return;
            }

            TreeNode[] find_res = serversTreeView.Nodes.Find(data.serial, true);
            TreeNode rootNode;
            if (find_res.Length > 0)
            {
                rootNode = find_res[0];
                rootNode.Nodes.Clear();
            }
            else
            {
                rootNode = new TreeNode(data.serial);
                rootNode.Tag = data.serial;
            }

            TreeNode childNode = new TreeNode((data.use_dhcp ? Resources.SrvMgmt_Node_Dhcp_Prefix : Resources.SrvMgmt_Node_FixedIp_Prefix) + data.ip);
            childNode.Tag = data.serial;
            rootNode.Nodes.Add(childNode);
            rootNode.Collapse();
            serversTreeView.Nodes.Add(rootNode);
        }

        private delegate void enableSearchBtnDelegate(bool val);
        /// <summary>
        /// Gates all three search-area buttons together while a search runs.
        /// </summary>
        private void enableSearchBtn(bool val)
        {
            if (searchBtn.InvokeRequired)
            {
                searchBtn.Invoke(new enableSearchBtnDelegate(enableSearchBtn), new object[] { val });
                return;
            }
            searchBtn.Enabled = val;
            subnetBtn.Enabled = val;
            checkUpdatesBtn.Enabled = val;
        }

        /// <summary>
        /// A search already running only re-shows the wait form. Otherwise the shared table is
        /// cleared before the send thread starts, which empties it for every form, so replies from
        /// the new rounds are never wiped.
        /// </summary>
        private void SearchServers()
        {
            // Reset the cancel flag before showing the wait form.
            _searchCancel = false;
            // Shown reuses shared data only when it came from a search with the wait form, so a
            // background search alone does not suppress the first UI search.
            SharedTableSearchedWithUI = true;

            if (SendDGramThread != null && SendDGramThread.IsAlive)
            {
                // A WaitForm is shown only once, so a disposed or already shown one is replaced.
                if (wait_form == null || wait_form.IsDisposed || wait_form.HasBeenShown)
                {
                    wait_form = new WaitForm();
                }
                wait_form.total_seconds = 0;
                wait_form.OnUserCancel = () => { _searchCancel = true; };
                wait_form.BeginWaitNotBlocking(this, Resources.Searching_For_Servers);
                return;
            }

            if (server_table != null)
                server_table.Clear();

            if (elaborationThreadBack != null)
            {
                if (elaborationThreadBack.CancellationPending)
                {
                    elaborationThreadBack = new System.ComponentModel.BackgroundWorker();
                    elaborationThreadBack.WorkerSupportsCancellation = true;
                    elaborationThreadBack.DoWork += new System.ComponentModel.DoWorkEventHandler(ElaborateAnswers);
                }
            }
            else
            {
                elaborationThreadBack = new System.ComponentModel.BackgroundWorker();
                elaborationThreadBack.WorkerSupportsCancellation = true;
                elaborationThreadBack.DoWork += new System.ComponentModel.DoWorkEventHandler(ElaborateAnswers);
            }

            if (serversTreeView.InvokeRequired)
            {
                serversTreeView.Invoke((MethodInvoker)delegate
                    {
                        serversTreeView.Nodes.Clear();
                        serversTreeView.Enabled = false;
                    });
            }
            else
            {
                serversTreeView.Nodes.Clear();
                serversTreeView.Enabled = false;
            }

            // If the lock is not obtained within 5 s, old messages stay queued and are parsed into
            // the fresh table.
            bool lockTaken = Monitor.TryEnter(received_msg.SyncRoot, 5000);
            try { if (lockTaken) received_msg.Clear(); }
            catch { }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(received_msg.SyncRoot);
            }
            enableSearchBtn(false);

            if (SendDGramThread != null && SendDGramThread.IsAlive)
                SendDGramThread.Abort();
            SendDGramThread = new System.Threading.Thread(new System.Threading.ThreadStart(sendSearchDatagram));
            SendDGramThread.Start();

            if (wait_form == null || wait_form.IsDisposed || wait_form.HasBeenShown)
            {
                wait_form = new WaitForm();
            }
            wait_form.total_seconds = 0;
            wait_form.OnUserCancel = () => { _searchCancel = true; };
            wait_form.BeginWaitNotBlocking(this, Resources.Searching_For_Servers);
        }

        /// <summary>
        /// Performs a silent background search with no UI blocking and no WaitForm.
        /// When discovery finishes, NotifySearchFinished() checks firmware.
        /// </summary>
        public void SearchServersBackground()
        {
            _searchCancel = false;

            // A search is already running: let it finish.
            if (SendDGramThread != null && SendDGramThread.IsAlive)
                return;

            if (setDataToMainForm != null)
                setDataToMainForm(_resourceManager.GetString("servers_not_found_status_panel_message", System.Threading.Thread.CurrentThread.CurrentUICulture));

            if (elaborationThreadBack != null)
            {
                if (elaborationThreadBack.CancellationPending)
                {
                    elaborationThreadBack = new System.ComponentModel.BackgroundWorker();
                    elaborationThreadBack.WorkerSupportsCancellation = true;
                    elaborationThreadBack.DoWork += new System.ComponentModel.DoWorkEventHandler(ElaborateAnswers);
                }
            }
            else
            {
                elaborationThreadBack = new System.ComponentModel.BackgroundWorker();
                elaborationThreadBack.WorkerSupportsCancellation = true;
                elaborationThreadBack.DoWork += new System.ComponentModel.DoWorkEventHandler(ElaborateAnswers);
            }

            if (server_table != null)
                server_table.Clear();

            // Drain queued datagrams so the fresh worker does not elaborate a backlog first.
            bool lockTaken = Monitor.TryEnter(received_msg.SyncRoot, 5000);
            try { if (lockTaken) received_msg.Clear(); }
            catch { }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(received_msg.SyncRoot);
            }

            if (SendDGramThread != null && SendDGramThread.IsAlive)
            {
                try { SendDGramThread.Abort(); } catch { }
            }
            
            SendDGramThread = new System.Threading.Thread(new System.Threading.ThreadStart(sendSearchDatagram));
            SendDGramThread.Start();
        }

        /// <summary>Scans the local firmware folder and records the newest available version.</summary>
        public void refreshLocalFirmware()
        {
            readAvailableLocalVersions();
            CleanupOldFirmwarePackages();
        }

        public Version local_available_ver = null;
        public string local_available_fw_package = null;

        /// <summary>
        /// Records the highest parsed version across all packages in the repo folder, regardless of
        /// framework. Both fields are null when the folder is missing or no package version parses.
        /// </summary>
        private void readAvailableLocalVersions()
        {
            local_available_ver = null;
            local_available_fw_package = null;
            if (!Directory.Exists(fwDirectory)) return;
            foreach (LocalFwPackage p in FwZipReader.ScanFolder(fwDirectory))
            {
                var v = p.Info != null ? p.Info.ParsedVersion : null;
                if (v == null) continue;
                if (local_available_ver == null || v > local_available_ver)
                {
                    local_available_ver = v;
                    local_available_fw_package = p.Path;
                }
            }
        }

        private void searchBtn_Click(object sender, EventArgs e)
        {
            try
            {
                SearchServers();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only a user close is cancelled and turned into Hide, which keeps the form and its state
        /// for the next display. Any other close reason tears down the receiver thread and the
        /// worker.
        /// </summary>
        private void ServerMgrForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Show confirmation dialog if a download is actually in progress
                if (_fwUpdateBusy && _fwDownloadWorker != null && _fwDownloadWorker.IsBusy)
                {
                    DialogResult result = MessageBox.Show(
                        this,
                        Resources.SrvMgmt_Download_In_Progress_text,
                        Resources.SrvMgmt_Download_In_Progress_capt,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    if (result != DialogResult.Yes)
                    {
                        // User decided NOT to close
                        e.Cancel = true;
                        return;
                    }

                    // User chose to close and kill download
                    if (_fwCancelSource != null)
                    {
                        _fwCancelSource.Cancel();
                    }
                }

                // Reset selection and management buttons
                serversTreeView.SelectedNode = null;
                ToggleManagementButtonsStatus(false, false);

                // Keep the form alive: hide it instead of closing
                e.Cancel = true;
                this.Hide();
            }
            else
            {
                // Process is really terminating
                try
                {
                    if (UdpReceiverThread != null)
                    {
                        if (udpReceiver != null)
                        {
                            udpReceiver.Close();
                        }
                        UdpReceiverThread.Abort();
                    }
                    if (elaborationThreadBack != null && elaborationThreadBack.IsBusy)
                    {
                        elaborationThreadBack.CancelAsync();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Each send socket transmits dgram twice, as a limited and a directed broadcast, then
        /// sleeps 1 s, so this takes about one second per local address. Receivers are left running
        /// afterwards so the apply result can still arrive through HandleDiscoveryDatagram.
        /// </summary>
        public void sendIPDatagram(byte[] dgram)
        {
            // Must run on a background thread, never on the UI thread:
            // the send loop sleeps between interfaces.
            IPEndPoint iep = new IPEndPoint(IPAddress.Broadcast, 68);

            // Datagram frames are fire-and-forget, so only bind the receive
            // sockets and send; replies (if any) are handled by the receivers.
            StartReceivers();

            try
            {
                foreach (DictionaryEntry de in usessions)
                {
                    IPAddress localAddr = (IPAddress)de.Key;
                    UdpClient uc = (UdpClient)de.Value;
                    try
                    {
                        // Plain broadcast covers unicast-filtered networks
                        uc.Send(dgram, dgram.Length, iep);
                    }
                    catch (Exception) { }
                    // Directed broadcast reaches clients that ignore 255.255.255.255.
                    IPAddress directed = GetDirectedBroadcast(localAddr);
                    if (directed != null)
                    {
                        try
                        {
                            uc.Send(dgram, dgram.Length, new IPEndPoint(directed, 68));
                        }
                        catch (Exception) { }
                    }
                    Thread.Sleep(1000); // 500 -> empirically it was seen a 3% missing answer. same machine, different NIC. wired 1Gb.
                }
            }
            catch { }
        }

        // finds the servers
        private void sendSearchDatagram()
        {
            try
            {
                enableSearchBtn(false);
                IPEndPoint iep = new IPEndPoint(IPAddress.Broadcast, 68);
                int count = 0;

                // Bind the receive sockets before sending; replies are handled by the receivers.
                StartReceivers();

                while (count < 3)
                {
                    if (_searchCancel) break;
                    foreach (DictionaryEntry de in usessions)
                    {
                        if (_searchCancel) break;
                        IPAddress localAddr = (IPAddress)de.Key;
                        UdpClient uc = (UdpClient)de.Value;
                        Console.WriteLine(count.ToString() + " - Sending to " + uc.Client.LocalEndPoint.ToString());
                        byte[] buffer = new byte[200];
                        buffer[0] = 0xaa;
                        buffer[1] = 0xbb;
                        buffer[2] = 0xcc;
                        try { uc.Send(buffer, buffer.Length, iep); }
                        catch (Exception) { }
                        // Directed broadcast reaches clients that ignore 255.255.255.255.
                        IPAddress directed = GetDirectedBroadcast(localAddr);
                        if (directed != null)
                        {
                            try
                            {
                                uc.Send(buffer, buffer.Length, new IPEndPoint(directed, 68));
                            }
                            catch (Exception) { }
                        }
                        Thread.Sleep(1000);
                    }
                    count += 1;
                }
            }
            catch { }
            finally
            {
                // Cancel the elaboration worker and wait until it has truly finished
                // before showing server_table, so the worker can no longer write into it.
                StopReceivers();
                if (elaborationThreadBack != null)
                {
                    elaborationThreadBack.CancelAsync();
                    while (elaborationThreadBack.IsBusy)
                        System.Threading.Thread.Sleep(200);
                }
                enableSearchBtn(true);
                if (wait_form != null) wait_form.CloseForm();

                SincronizeTreeview();
                if (serversTreeView.InvokeRequired)
                {
                    serversTreeView.Invoke((MethodInvoker)delegate
                    {
                        serversTreeView.Enabled = true;
                    });
                }
                else
                {
                    serversTreeView.Enabled = true;
                }

                // Trigger automatic firmware check
                NotifySearchFinished();
            }
        }

        private void ServerMgrForm_Shown(object sender, EventArgs e)
        {
            readAvailableLocalVersions();

            // Populate the tree from data already available: the shared server table
            // and the saved manual servers.
            if ((server_table != null && server_table.Count > 0) || _manualServers.Count > 0)
                SincronizeTreeview();

            if (!_initialSearchDone)
            {
                _initialSearchDone = true;
                // Reuse discovery data already present in the shared table instead of
                // searching again; otherwise run a real search.
                if (SharedTableSearchedWithUI && server_table != null && server_table.Count > 0)
                {
                    NotifySearchFinished();
                }
                else
                {
                    SearchServers();
                }
            }
        }

        // Called when the form is shown or hidden. ServerMgrForm is reused across
        // show/hide: re-check firmware on every redisplay so a newly downloaded
        // repo package is picked up.
        private void ServerMgrForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                // Hidden: drop the update notice unless a firmware update is running.
                if (!_fwUpdateBusy)
                {
                    HideProgressPanel();
                }
                return;
            }

            readAvailableLocalVersions();
            _fwAutoCheckPending = true;
            if (_initialSearchDone)
                NotifySearchFinished();
        }

        /// <summary>Runs the pending post-search firmware check once. Safe to call more than once.</summary>
        public void NotifySearchFinished()
        {
            if (this.IsDisposed || !this.IsHandleCreated || !this.Visible) return;
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(NotifySearchFinished));
                    return;
                }
            }
            catch { return; }

            // Visibility is checked again on the UI thread because the form may be hidden between
            // the post and its execution.
            if (!this.Visible) return;
            if (!_fwAutoCheckPending) return;
            _fwAutoCheckPending = false;
            HandleFirmwareCheck();
        }

        private void HandleFirmwareCheck()
        {
            RunFirmwareUpdate(true, false);
        }

        /// <summary>
        /// The panel has two exclusive modes: a notice with download and dismiss buttons, and
        /// progress with a label and bar. Each method sets both groups.
        /// </summary>
        private void ShowUpdateNotification(string text, FwUpdateManifest manifest)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, FwUpdateManifest>(ShowUpdateNotification), text, manifest);
                return;
            }
            _pendingManifest = manifest;
            lblUpdateNotice.Text = text;
            btnDownloadUpdate.Text = "⬇ " + Resources.SrvMgmt_Download_Btn_Text;

            // Notification mode: show update controls, hide progress controls
            picUpdateIcon.Visible = true;
            lblUpdateNotice.Visible = true;
            btnDownloadUpdate.Visible = true;
            btnDismissNotice.Visible = true;
            label1.Visible = false;
            progressBar.Visible = false;

            panelProgress.Visible = true;
        }

        private void ShowDownloadProgress(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(ShowDownloadProgress), text);
                return;
            }
            if (!string.IsNullOrEmpty(text))
                label1.Text = text;

            // Progress mode: hide update controls, show progress controls
            picUpdateIcon.Visible = false;
            lblUpdateNotice.Visible = false;
            btnDownloadUpdate.Visible = false;
            btnDismissNotice.Visible = false;
            label1.Visible = true;
            progressBar.Visible = true;

            panelProgress.Visible = true;
        }

        private void HideProgressPanel()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(HideProgressPanel));
                return;
            }
            panelProgress.Visible = false;
            picUpdateIcon.Visible = false;
            lblUpdateNotice.Visible = false;
            btnDownloadUpdate.Visible = false;
            btnDismissNotice.Visible = false;
            label1.Visible = false;
            progressBar.Visible = false;
        }

        private void checkUpdatesBtn_Click(object sender, EventArgs e)
        {
            OpenRepoUpdatesDialog(_pendingManifest, false);
        }

        private void btnDownloadUpdate_Click(object sender, EventArgs e)
        {
            OpenRepoUpdatesDialog(_pendingManifest, true);
        }

        /// <summary>
        /// After the modal closes, the repo is rescanned and the notice is hidden once nothing is
        /// missing or outdated. It is kept when no manifest is stored.
        /// </summary>
        private void OpenRepoUpdatesDialog(FwUpdateManifest manifest, bool preselectMissing)
        {
            using (FwRepoUpdatesDialog dlg = new FwRepoUpdatesDialog(manifest, fwDirectory, preselectMissing))
            {
                dlg.ShowDialog(this);
            }
            refreshLocalFirmware();
            if (_pendingManifest != null)
            {
                int stillUpdatable = FwManifestClient.BuildUpdateItems(_pendingManifest, fwDirectory)
                    .Count(i => i.IsMissingOrOutdated && !i.IsIgnored);
                if (stillUpdatable == 0)
                    HideProgressPanel();
            }
        }

        private void btnDismissNotice_Click(object sender, EventArgs e)
        {
            HideProgressPanel();
        }

        /// <summary>
        /// _fwUpdateBusy blocks overlapping runs. With promptUser the result becomes a notice;
        /// otherwise the download starts at once. announceUpToDate decides whether the failed,
        /// nothing-to-download and up-to-date outcomes show a message box.
        /// </summary>
        private void RunFirmwareUpdate(bool promptUser, bool announceUpToDate)
        {
            if (_fwUpdateBusy) return;
            _fwUpdateBusy = true;
            _fwPromptUser = promptUser;
            _fwAnnounceUpToDate = announceUpToDate;

            _fwFetchWorker = new BackgroundWorker();
            _fwFetchWorker.DoWork += delegate(object s, DoWorkEventArgs ev)
            {
                FwManifestClient client = new FwManifestClient();
                FwUpdateManifest m = client.FetchManifest();
                ev.Result = new FwFetchResult
                {
                    Manifest = m,
                    HasDownloadable = m != null && FwManifestClient.HasDownloadableEntries(m, fwDirectory)
                };
            };
            _fwFetchWorker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs ev)
            {
                FwFetch_Completed(s, ev);
            };
            _fwFetchWorker.RunWorkerAsync();
        }

        // Internal result marshaller for the fetch step.
        private class FwFetchResult
        {
            public FwUpdateManifest Manifest;
            public bool HasDownloadable;
        }

        /// <summary>
        /// Every return path here clears _fwUpdateBusy, except the download path.
        /// StartFirmwareDownload keeps it set until FwDownload_Completed.
        /// </summary>
        private void FwFetch_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!this.Visible || this.IsDisposed)
            {
                // Form closed while fetching: discard silently.
                _fwUpdateBusy = false;
                return;
            }
            // Reading RunWorkerCompletedEventArgs.Result throws when Error is set, so Error is
            // tested first. A fetch that threw is handled like a missing manifest.
            FwFetchResult fetchResult = e.Error == null ? (e.Result as FwFetchResult) : null;
            FwUpdateManifest manifest = fetchResult != null ? fetchResult.Manifest : null;
            if (manifest == null)
            {
                _fwUpdateBusy = false;
                if (_fwAnnounceUpToDate)
                {
                    System.Windows.Forms.MessageBox.Show(this, Resources.SrvMgmt_Manifest_Failed_text,
                        Resources.Fw_match_failed_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            if (!fetchResult.HasDownloadable)
            {
                _fwUpdateBusy = false;
                if (_fwAnnounceUpToDate)
                {
                    System.Windows.Forms.MessageBox.Show(this, Resources.SrvMgmt_No_Firmware_To_Download,
                        Resources.Update_avail_capt, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            string remote = manifest.MaxFirmwareVersion;
            int missingCount = FwManifestClient.BuildUpdateItems(manifest, fwDirectory)
                .Count(i => i.IsMissingOrOutdated && !i.IsIgnored);
            int localZipCount = FwZipReader.ScanFolder(fwDirectory).Count;
            // Without a parsed local version or any local zip, the notice names the remote version
            // instead of a package count.
            bool noLocalBaseline = local_available_ver == null || localZipCount == 0;
            if (missingCount == 0)
            {
                _fwUpdateBusy = false;
                HideProgressPanel();
                if (_fwAnnounceUpToDate)
                {
                    System.Windows.Forms.MessageBox.Show(
                        this,
                        string.Format(Resources.SrvMgmt_Fw_Up_To_Date,
                            local_available_ver != null ? local_available_ver.ToString() : remote),
                        Resources.Update_avail_capt,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            _pendingManifest = manifest;

            if (_fwPromptUser)
            {
                string noticeText;
                if (noLocalBaseline)
                {
                    noticeText = string.Format(Resources.SrvMgmt_Fw_Notice_NoLocal, remote);
                }
                else
                {
                    noticeText = string.Format("Updates available ({0} package(s) can be downloaded)", missingCount);
                }
                ShowUpdateNotification(noticeText, manifest);
                _fwUpdateBusy = false;
            }
            else
            {
                StartFirmwareDownload(manifest);
            }
        }

        /// <summary>
        /// The IsBusy check stops a second download. panel5, the whole server area, stays disabled
        /// until FwDownload_Completed.
        /// </summary>
        private void StartFirmwareDownload(FwUpdateManifest manifest)
        {
            if (_fwDownloadWorker != null && _fwDownloadWorker.IsBusy) return;
            _fwUpdateBusy = true;
            this.panel5.Enabled = false;

            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Minimum = 0;
            progressBar.Maximum = 1000;
            progressBar.Value = 0;
            ShowDownloadProgress(label1.Text);

            _fwCancelSource = new CancellationTokenSource();
            CancellationToken token = _fwCancelSource.Token;

            _fwDownloadWorker = new BackgroundWorker();
            // ReportProgress throws unless this flag is set.
            _fwDownloadWorker.WorkerReportsProgress = true;
            _fwDownloadWorker.DoWork += delegate(object s, DoWorkEventArgs ev)
            {
                BackgroundWorker self = (BackgroundWorker)s;
                FwUpdateManifest m = (FwUpdateManifest)ev.Argument;
                FwDownloadResult result = new FwDownloadResult();
                result.FirmwareVersion = m.MaxFirmwareVersion;
                result.Manifest = m;
                FwManifestClient client = new FwManifestClient();
                int total;
                result.Ok = client.DownloadAll(m, fwDirectory, out total, delegate(string msg)
                {
                    // Only messages starting with "Failed to download" are collected for the
                    // summary box.
                    if (msg != null && msg.StartsWith("Failed to download"))
                        result.Errors.Add(msg);
                }, delegate(long received, long totalBytes)
                {
                    // Progress is in tenths of a percent (0..1000), computed in long to avoid
                    // overflow on large files. For example, 3,500,000 of 7,000,000 bytes gives
                    // 500. An unknown total (0) reports 0.
                    int pct = totalBytes > 0 ? (int)(received * 1000L / totalBytes) : 0;
                    self.ReportProgress(pct);
                }, token);
                result.Total = total;
                // Cancellation is read from the token, not from the BackgroundWorker, which is
                // never asked to cancel.
                result.Cancelled = token.IsCancellationRequested;
                ev.Result = result;
            };
            _fwDownloadWorker.ProgressChanged += delegate(object s, ProgressChangedEventArgs ev)
            {
                int value = ev.ProgressPercentage;
                if (value < 0) value = 0;
                if (value > progressBar.Maximum) value = progressBar.Maximum;
                SetProgressInstant(value);
            };
            _fwDownloadWorker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs ev)
            {
                FwDownload_Completed(s, ev);
            };
            _fwDownloadWorker.RunWorkerAsync(manifest);
        }

        // Internal result marshaller for the download step.
        private class FwDownloadResult
        {
            public int Ok;
            public int Total;
            public string FirmwareVersion;
            public bool Cancelled;
            public FwUpdateManifest Manifest;
            public List<string> Errors = new List<string>();
        }

        /// <summary>
        /// PruneUnknownFolders is skipped when the download was cancelled. The local repo is
        /// rescanned in every case, including cancel and failure. Messages are shown only while the
        /// form is visible, since a user close only hides it.
        /// </summary>
        private void FwDownload_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                FwDownloadResult result = e.Error == null ? (e.Result as FwDownloadResult) : null;
                if (result != null && result.Manifest != null && !result.Cancelled)
                {
                    FwManifestClient fwCleanup = new FwManifestClient();
                    fwCleanup.PruneUnknownFolders(result.Manifest, fwDirectory);
                }

                refreshLocalFirmware();
                if (result != null && result.Cancelled) return;

                if (result == null)
                {
                    // Download errors must be visible: the user asked for a firmware
                    // update and would otherwise conclude no firmware was found.
                    if (this.Visible && !this.IsDisposed)
                    {
                        System.Windows.Forms.MessageBox.Show(
                            this,
                            string.Format(Resources.SrvMgmt_Download_Failed_text, e.Error != null ? e.Error.Message : Resources.SrvMgmt_Unknown_Error),
                            Resources.Fw_match_failed_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (result.Ok == result.Total && result.Ok > 0)
                {
                    if (this.Visible && !this.IsDisposed)
                    {
                        System.Windows.Forms.MessageBox.Show(this, Resources.New_firmware_downloaded + result.FirmwareVersion);
                    }
                }
                else
                {
                    if (this.Visible && !this.IsDisposed)
                    {
                        string msg = string.Format(Resources.SrvMgmt_Download_Partial_detail, result.Ok, result.Total);
                        if (result.Errors.Count > 0)
                            msg += Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, result.Errors.ToArray());
                        System.Windows.Forms.MessageBox.Show(this, msg,
                            Resources.Fw_match_failed_caption, MessageBoxButtons.OK,
                            result.Ok > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
                    }
                }
            }
            finally
            {
                // Maximum returns to 100 because DownloadProgressTimer_Tick writes percentages.
                // Value is zeroed first so that lowering Maximum does not clamp a stale value.
                progressBar.Style = ProgressBarStyle.Continuous;
                progressBar.Value = 0;
                progressBar.Maximum = 100;
                HideProgressPanel();
                this.panel5.Enabled = true;
                _fwUpdateBusy = false;
                // The manifest is cleared after every download, so the notice buttons pass null
                // until the next fetch stores a new one.
                _pendingManifest = null;
                if (_fwCancelSource != null)
                {
                    _fwCancelSource.Dispose();
                    _fwCancelSource = null;
                }
            }
        }

        /// <summary>
        /// Sets the progress bar to the target value without the visual-style
        /// animation lag, by briefly overshooting the target.
        /// </summary>
        private void SetProgressInstant(int value)
        {
            if (value > progressBar.Value)
            {
                if (value >= progressBar.Maximum)
                {
                    progressBar.Value = progressBar.Maximum;
                    progressBar.Value = progressBar.Maximum - 1;
                    progressBar.Value = progressBar.Maximum;
                }
                else
                {
                    progressBar.Value = (value + 1);
                    progressBar.Value = value;
                }
            }
            else
            {
                progressBar.Value = value;
            }
        }

        /// <summary>Copies the update checker's percentage into the progress bar while a download runs.</summary>
        private void DownloadProgressTimer_Tick(object sender, EventArgs e)
        {
            CheckForUpdate active = _activeUpdateChecker;
            if (active == null) return;
            int pct = (int)Math.Round(active.percentage);
            if (pct < 0) pct = 0;
            if (pct > 100) pct = 100;
            progressBar.Value = pct;
        }

        private void StopDownloadProgressUI()
        {
            if (this.InvokeRequired) { this.Invoke(new VoidDelegate(StopDownloadProgressUI)); return; }
            if (_downloadProgressTimer != null)
            {
                _downloadProgressTimer.Stop();
                _downloadProgressTimer.Tick -= new EventHandler(DownloadProgressTimer_Tick);
                _downloadProgressTimer.Dispose();
                _downloadProgressTimer = null;
            }

            _activeUpdateChecker = null;
            progressBar.Value = 0;
            panelProgress.Visible = false;
            this.panel5.Enabled = true;
        }

        /// <summary>
        /// For each subfolder of the repo, keeps the newest version per framework and deletes older
        /// zips. Packages without info or a parsed version are never deleted, equal versions are
        /// both kept, and delete failures are ignored. For example, A 1.2.0, A 1.3.0 and B 1.1.0
        /// leave A 1.3.0 and B 1.1.0. An emptied subfolder is removed.
        /// </summary>
        private void CleanupOldFirmwarePackages()
        {
            if (!Directory.Exists(fwDirectory)) return;
            foreach (string subDir in Directory.GetDirectories(fwDirectory))
            {
                List<LocalFwPackage> packages = FwZipReader.ScanFolder(subDir);
                Dictionary<FwFramework, Version> newest =
                    new Dictionary<FwFramework, Version>();
                foreach (LocalFwPackage p in packages)
                {
                    var inf = p.Info;
                    if (inf == null) continue;
                    var v = inf.ParsedVersion;
                    if (v == null) continue;
                    var fw = inf.FrameworkEnum;
                    Version existing;
                    if (!newest.TryGetValue(fw, out existing) || v > existing)
                        newest[fw] = v;
                }
                foreach (LocalFwPackage p in packages)
                {
                    var inf = p.Info;
                    if (inf == null) continue;
                    var v = inf.ParsedVersion;
                    if (v == null) continue;
                    Version top;
                    if (newest.TryGetValue(inf.FrameworkEnum, out top) && v < top)
                    {
                        try { File.Delete(p.Path); }
                        catch (Exception) { }
                    }
                }
                try
                {
                    if (Directory.GetFiles(subDir).Length == 0 &&
                        Directory.GetDirectories(subDir).Length == 0)
                        Directory.Delete(subDir);
                }
                catch (Exception) { }
            }
        }

        private void WriteLog(string message, short level)
        {
        }

        /// <summary>
        /// The dialog is reused while it is not disposed; clearIPEntry empties its fields on reuse.
        /// </summary>
        private void changeNetBtn_Click(object sender, EventArgs e)
        {
            if (serversTreeView.SelectedNode != null && serversTreeView.SelectedNode.Tag != null)
            {
                ServerData tmp_data = serversTreeView.SelectedNode.Tag as ServerData;
                if (tmp_data == null)
                    return;

                if (ipchange_form == null || ipchange_form.IsDisposed == true)
                {
                    this.ipchange_form = new IPChangeDlg();
                    ipchange_form.main_form = this;
                }
                else
                {
                    ipchange_form.clearIPEntry();
                }
                ipchange_form.actual_server_data = tmp_data;
                // Reset per-dialog state: a stale value must not leak into the next apply.
                ipchange_form.LastApplySucceeded = false;
                // DialogResult is NOT auto-reset between ShowDialog calls; a leftover
                // OK here would make the post-close check below re-search immediately.
                ipchange_form.DialogResult = DialogResult.None;

                ipchange_form.populateData();
                if (ipchange_form.ShowDialog(this) == DialogResult.OK)
                {
                    // Re-search (which clears the shared table and repopulates it) only
                    // on an OK result; a Cancel path must not wipe the discovered list.
                    SearchServers();
                }
            }
        }

        private void fwUpdateBtn_Click(object sender, EventArgs e)
        {
            if (serversTreeView.SelectedNode != null && serversTreeView.SelectedNode.Tag != null)
            {
                ServerData tmp_data = serversTreeView.SelectedNode.Tag as ServerData;
                if (tmp_data == null)
                    return;

                // Always rescan the local repo so a package downloaded before
                // opening this dialog is matched.
                readAvailableLocalVersions();

                fwUpdater_form = new FwUpdater();
                fwUpdater_form.main_form = this;
                try
                {
                    fwUpdater_form.clearAll();
                    fwUpdater_form.actual_server_data = tmp_data;
                    fwUpdater_form.populateData();
                    fwUpdater_form.ShowDialog(this);
                }
                finally
                {
                    // Dispose the modal every time it closes; a fresh one is created on the next open.
                    fwUpdater_form.Dispose();
                    fwUpdater_form = null;
                }
                // Dialog closed: reselect the node so the buttons follow the device state
                TreeNode tmp_node = serversTreeView.SelectedNode;
                serversTreeView.SelectedNode = null;
                serversTreeView.SelectedNode = tmp_node;
            }
        }

        /// <summary>
        /// Group nodes carry a null Tag and disable every button. Remote screen is allowed only for
        /// the TouchScreen type. Network changes stay disabled for entries of the saved list.
        /// </summary>
        private void serversTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null) return;

            ServerData data = e.Node.Tag as ServerData;
            if (data == null)
            {
                ToggleManagementButtonsStatus(false, false);
            }
            else
            {
                ServerSerialHelper serial = new ServerSerialHelper(data.serial);
                ToggleManagementButtonsStatus(true, serial.DeciperServerType == ServerSerialHelper.ServerType.TouchScreen);
                
                // Disable network settings change for manually added servers
                if (_manualServers.Contains(data))
                {
                    changeNetBtn.Enabled = false;
                }
            }
        }

        private void openBrowserBtn_Click(object sender, EventArgs e)
        {
            if (serversTreeView.SelectedNode != null && serversTreeView.SelectedNode.Tag != null)
            {
                ServerData tmp_data = serversTreeView.SelectedNode.Tag as ServerData;
                if (tmp_data == null)
                    return;

                // The probe is awaited synchronously on the UI thread before the resolved address
                // is opened.
                Process.Start(EndpointResolver.ProbeHostAsync(tmp_data.ip).GetAwaiter().GetResult().ToString());
            }
        }

        private void init_Server_Click(object sender, EventArgs e)
        {
            if (serversTreeView.SelectedNode != null && serversTreeView.SelectedNode.Tag != null)
            {
                ServerData tmp_data = serversTreeView.SelectedNode.Tag as ServerData;
                if (tmp_data == null)
                    return;
            }
        }

        private void rdpButton_Click(object sender, EventArgs e)
        {
            if (serversTreeView.SelectedNode == null)
            {
                return;
            }
            var tmp_data = serversTreeView.SelectedNode.Tag as ServerData;

            if (tmp_data == null)
            {
                return;
            }


            // GetEnvisionPasswordDelegate is invoked without a null check, so the owner must
            // assign it before this button can be used.
            UltraVncClientViewerForm.UltraVncClientViewerFormActivator.Activate(
                this,
                tmp_data.ip,
                tmp_data.serial,
                this.GetEnvisionPasswordDelegate()
            );

            return;
        }

        /// <summary>
        /// The dialog edits a copy; the saved list is replaced and written only on OK.
        /// </summary>
        private void subnetBtn_Click(object sender, EventArgs e)
        {
            using (var dlg = new AddServerDialog())
            {
                dlg.ManualServers = new System.Collections.Generic.List<ServerData>(_manualServers);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _manualServers = dlg.ManualServers;
                    SaveManualServers();
                    SincronizeTreeview();
                }
            }
        }

        private void SaveManualServers()
        {
            try
            {
                string filePath = System.IO.Path.Combine(pgmDirectory, "manual_servers.cfg");
                List<string> lines = new List<string>();
                foreach (var srv in _manualServers)
                {
                    string nameSafe = string.IsNullOrEmpty(srv.name) ? "" : srv.name;
                    lines.Add(srv.serial + "," + srv.ip + "," + nameSafe);
                }
                System.IO.File.WriteAllLines(filePath, lines);
            }
            catch { }
        }

        private void LoadManualServers()
        {
            try
            {
                string filePath = System.IO.Path.Combine(pgmDirectory, "manual_servers.cfg");
                if (System.IO.File.Exists(filePath))
                {
                    // The list is replaced before reading, so an exception part-way leaves the
                    // servers read so far. Lines with fewer than two fields are skipped.
                    _manualServers = new List<ServerData>();
                    string[] lines = System.IO.File.ReadAllLines(filePath);
                    foreach (string line in lines)
                    {
                        string[] parts = line.Split(new char[] { ',' }, 3);
                        if (parts.Length >= 2)
                        {
                            var srv = new ServerData();
                            srv.serial = parts[0].Trim();
                            srv.ip = parts[1].Trim();
                            srv.name = (parts.Length >= 3) ? parts[2].Trim() : "";
                            _manualServers.Add(srv);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Static lookup in the current UI culture, with a new ResourceManager per call.
        /// </summary>
        public static string GetServerManagerStatusString()
        {
            ResourceManager resManager = new ResourceManager(typeof(Resources));
            return resManager.GetString("servers_found_status_panel_message", System.Threading.Thread.CurrentThread.CurrentUICulture);
        }
    }
}
