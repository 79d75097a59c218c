/*
 * Lets the user find devices on the local IPv4 networks and pick one, whose serial is then
 * available in SelectedSerial. A search opens two sockets for each local IPv4 address, one bound
 * to MulticastPort and one on a free port, and sendSearchDatagram broadcasts a probe from each
 * free-port socket three times. Every received datagram goes through HandleDiscoveryDatagram.
 * Discovery answers are queued in received_msg, and a BackgroundWorker running ElaborateAnswers
 * parses them into server_table, keyed by serial. Command replies close the wait form and start a
 * new search, while after the last probe the sockets are closed, the worker is cancelled and
 * SincronizeTreeview rebuilds the tree from server_table plus the servers read from
 * manual_servers.cfg.
 */
using Ionic.Zip;
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;



namespace ServerMgr
{
    /// <summary>
    /// Helpers such as SincronizeTreeview, ShowMessageBox and enableSearchBtn marshal themselves
    /// through Invoke, so the socket callbacks, the sending thread and the worker can call them
    /// directly.
    /// </summary>
    public class ServerSelector : Form
    {
        private readonly ResourceManager _resourceManager;
        private Thread UdpReceiverThread;
        /// <summary>
        /// Thread running sendSearchDatagram; SearchServers and SearchServersBackground check
        /// IsAlive on it to tell whether a scan is still sending.
        /// </summary>
        private Thread SendDGramThread;
        /// <summary>
        /// Set by StopReceivers and read by receive callbacks on I/O threads, so a callback that
        /// completes after its socket is closed returns without re-arming; volatile so those
        /// threads see the change.
        /// </summary>
        private volatile bool _receiversStopping;
        /// <summary>
        /// Set when the user cancels the wait form; sendSearchDatagram checks it before each round
        /// and before each send, so a scan stops after the current one-second pause.
        /// </summary>
        private volatile bool _searchCancel;

        /// <summary>
        /// Parses queued answers; HandleDiscoveryDatagram starts it on demand, and the search
        /// methods replace it when CancellationPending is still set from an earlier scan.
        /// </summary>
        public System.ComponentModel.BackgroundWorker elaborationThreadBack;
        /// <summary>
        /// Raw discovery answers waiting for ElaborateAnswers; every access takes SyncRoot with
        /// Monitor.TryEnter, and an access whose lock is not taken within the timeout is skipped.
        /// </summary>
        Queue received_msg;
        /// <summary>
        /// Discovered servers as ServerData, keyed by serial; cleared at the start of each search.
        /// </summary>
        public Hashtable server_table;
        /// <summary>
        /// Set whenever a message is queued, and set again by ElaborateAnswers while messages
        /// remain, so each wait wakes for one pending message.
        /// </summary>
        private ManualResetEvent received_event;
        private UdpClient udpReceiver;

        /// <summary>
        /// Transaction id of the last command; a reply is acted on only when its second field
        /// equals this value.
        /// </summary>
        public string last_send_id = "";
        /// <summary>
        /// Serial of the chosen server, set by OKButton_Click; keeps its previous value when the
        /// selected node carries no ServerData.
        /// </summary>
        public string SelectedSerial { get; private set; }
        /// <summary>
        /// Non-blocking wait dialog shown during a search; recreated when missing or disposed, and
        /// closed by sendSearchDatagram or by a matching command reply.
        /// </summary>
        public WaitForm wait_form;
        public IPChangeDlg ipchange_form;
        public FwUpdater fwUpdater_form;

        /// <summary>
        /// Sockets bound to MulticastPort, one per local IPv4 address, keyed by that IPAddress.
        /// </summary>
        public Hashtable sessions = new Hashtable();
        /// <summary>
        /// Sockets on a system-chosen port, one per local IPv4 address; all probes and commands are
        /// sent from these, and they also receive the replies.
        /// </summary>
        public Hashtable usessions = new Hashtable();

        /// <summary>
        /// Servers read from manual_servers.cfg, shown under the saved-servers root of the tree.
        /// </summary>
        private List<ServerData> _manualServers = new List<ServerData>();

        public delegate string GetEnvisionPassword();

        /// <summary>
        /// Port the per-address sockets bind to; the shared listener is acquired on the same port.
        /// </summary>
        public const int MulticastPort = 120;

        /// <summary>
        /// True while this form holds the shared discovery listener, so StartReceivers acquires it
        /// only once and StopReceivers releases it only once.
        /// </summary>
        private bool _anyListenerHeld = false;

        public const int SsdpDefaultMulticastTimeToLive = 4;

        // Repository to keep available firmware packages locally.
        public string fwDirectory;
        /// <summary>
        /// Per-user folder under local application data that holds fw_repo and manual_servers.cfg.
        /// </summary>
        public string pgmDirectory;


        /// <summary>
        /// Highest firmware version found in fwDirectory by readAvailableLocalVersions, null when
        /// none is found; local_available_fw_package holds the path of that file.
        /// </summary>
        public System.Version local_available_ver;
        public string local_available_fw_package;

        /// <summary>
        /// Called with a localized status text; ElaborateAnswers calls it on its worker thread and
        /// SearchServersBackground on the calling thread.
        /// </summary>
        public setDataToMainFormDelegate setDataToMainForm;
        public delegate void setDataToMainFormDelegate(string data);
        public Form parent; // Set to the Form that called the ServerManager
        public GetEnvisionPassword GetEnvisionPasswordDelegate;

        private System.ComponentModel.IContainer components;
        private Button searchBtn;
        public TreeView serversTreeView;
        private Button OKButton;
        private Panel panel1;

        /// <summary>
        /// The caller's table becomes server_table, and because it is passed by ref, a null table
        /// is replaced and the caller's variable then points at the same new table. fw_repo is
        /// created only together with pgmDirectory, when that folder does not exist yet. A creation
        /// failure shows a message, but the form still opens.
        /// </summary>
        public ServerSelector(ref Hashtable _server_table)
        {
            _resourceManager = new ResourceManager(typeof(Properties.Resources));

            fwDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "ElrivexServerMgr" + Path.DirectorySeparatorChar + "fw_repo";
            pgmDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "ElrivexServerMgr";

            if (_server_table == null)
            {
                _server_table = new Hashtable();
            }

            CheckForUpdate.downloadFileDir = fwDirectory;
            
            InitializeComponent();
            
            if (!Directory.Exists(pgmDirectory))
            {
                try
                {
                    Directory.CreateDirectory(pgmDirectory);
                    if (!Directory.Exists(fwDirectory))
                    {
                        try
                        {
                            Directory.CreateDirectory(fwDirectory); // We have no new version or servers yet                                
                        }
                        catch
                        {
                            MessageBox.Show(this, Properties.Resources.SrvMgmt_Fw_Repo_Create_Failed);
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(this, Properties.Resources.SrvMgmt_Fw_Repo_Create_Failed);
                }
            }

            serversTreeView.TabStop = false;
            
            server_table = _server_table;
            // The queue and event must exist before any receiver starts, because
            // HandleDiscoveryDatagram locks the queue and sets the event.
            received_msg = new Queue();
            received_event = new ManualResetEvent(false);
            LoadManualServers();
        }

        /// <summary>
        /// Re-applies the form's localized resources for the current UI culture, walking the whole
        /// control tree so nested controls such as the buttons inside panel1 change too; entries
        /// are looked up by each control's Name.
        /// </summary>
        public void UpdateForLanguage()
        {

            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            ComponentResourceManager resManager = new ComponentResourceManager(this.GetType());

            resManager.ApplyResources(this, "$this", ci);
            foreach (var ctrl in Controls)
                ApplyResources((Control)ctrl, ci, resManager);
        }


        /// <summary>
        /// Depth-first walk applying the resource entries named after each control, then recursing
        /// into its children.
        /// </summary>
        private static void ApplyResources(Control parent, CultureInfo culture, ComponentResourceManager resManager)
        {
            resManager.ApplyResources(parent, parent.Name, culture);
            foreach (Control ctrl in parent.Controls)
                ApplyResources(ctrl, culture, resManager);
        }


        /// <summary>
        /// Worker body that takes answers from received_msg one per pass and merges them into
        /// server_table. Each answer is split on "&amp;&amp;" and needs at least nine fields: 1 is
        /// the transaction id, 2 the serial, 3 to 7 address, mask, gateway and two DNS entries, and
        /// 8 the DHCP flag read by bool.Parse. Any exception, including a flag bool.Parse rejects,
        /// reaches the outer catch and ends this run.
        /// </summary>
        private void ElaborateAnswers(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            int i = 0;
            try
            {
                // Example: with answers at 0.5 s and 1.2 s, i goes 1 then back to 0, 1 then back
                // to 0, then 1, 2 and 3 on three empty waits, so the run ends about three seconds
                // after the last answer.
                while (i < 3)
                {
                    if ((bw.CancellationPending == true))
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        i++;
                        // Each pass waits up to one second and takes at most one message. A pass
                        // that takes a message restarts the count, so a run ends after three
                        // passes without answers. Later answers start the worker again from
                        // HandleDiscoveryDatagram once it is idle.
                        if (received_event.WaitOne(1000, false))
                        {
                            // The event is reset before the lock is taken, so a Set from
                            // HandleDiscoveryDatagram that arrives in between survives and wakes
                            // the next pass.
                            received_event.Reset();
                            string data = null;
                            // If the lock is not taken within one second, this pass takes nothing
                            // and counts as empty.
                            bool wasLocked = Monitor.TryEnter(received_msg.SyncRoot, 1000);
                            try
                            {
                                if (wasLocked)
                                {
                                    if (received_msg.Count > 0)
                                    {
                                        data = (string)received_msg.Dequeue();
                                        if (received_msg.Count > 0)
                                        {
                                            received_event.Set();
                                        }
                                        i = 0;
                                    }
                                    else
                                    {
                                        data = null;
                                    }
                                }
                                else
                                {
                                    data = null; // In case of timeout
                                }
                            }
                            catch
                            {
                                // Ignore if syncronization error.                                
                            }
                            finally
                            {
                                if (wasLocked)
                                    Monitor.Exit(received_msg.SyncRoot);
                            }

                            if (data != null)
                            {
                                string[] data_splitted = data.Split(new[] { "&&" }, StringSplitOptions.None);
                                if (data_splitted.Length >= 9)
                                {
                                    string serial = data_splitted[2]; // It's unique, we will use it as hashtable key
                                    ServerData tmpData;
                                    // A known serial is updated in place, so fields the answer
                                    // does not carry, such as name, are kept; a new serial gets a
                                    // fresh ServerData that is stored in the table before its
                                    // fields are filled.
                                    if (server_table.Contains(serial))
                                    {
                                        tmpData = (ServerData)server_table[serial];
                                        tmpData.trans_id = data_splitted[1];
                                        tmpData.serial = data_splitted[2];
                                        tmpData.ip = data_splitted[3];
                                        tmpData.mask = data_splitted[4];
                                        tmpData.gw = data_splitted[5];
                                        tmpData.dns1 = data_splitted[6];
                                        tmpData.dns2 = data_splitted[7];
                                        tmpData.use_dhcp = bool.Parse(data_splitted[8]);
                                    }
                                    else
                                    {
                                        tmpData = new ServerData();
                                        server_table[serial] = tmpData;
                                        tmpData.trans_id = data_splitted[1];
                                        tmpData.serial = data_splitted[2];
                                        tmpData.ip = data_splitted[3];
                                        tmpData.mask = data_splitted[4];
                                        tmpData.gw = data_splitted[5];
                                        tmpData.dns1 = data_splitted[6];
                                        tmpData.dns2 = data_splitted[7];
                                        tmpData.use_dhcp = bool.Parse(data_splitted[8]);
                                    }
                                    // Runs on the worker thread, not on the UI thread.
                                    if (setDataToMainForm != null)
                                    {
                                        setDataToMainForm(_resourceManager.GetString("servers_found_status_panel_message", Thread.CurrentThread.CurrentUICulture));
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch
            {
                // Ignore any exception  
            }
            Console.WriteLine("----------------> Background thread exited!");
        }


        private delegate void VoidDelegate();
        private delegate void addDataToListDelegate(string data);
        private delegate void addDataToTreeViewDelegate(ServerData data);
        private delegate void enableSearchBtnDelegate(bool val);
        /// <summary>
        /// Builds one server node with one child that shows the address with a DHCP or
        /// fixed-address prefix. Both carry the ServerData as Tag, so selecting either one enables
        /// OK. An empty name and serial S give the label S; a name N gives "N - S".
        /// </summary>
        private TreeNode BuildServerNode(ServerData data)
        {
            TreeNode node = new TreeNode(string.IsNullOrEmpty(data.name) ? data.serial : data.name + " - " + data.serial) { Tag = data };
            string addressPrefix = data.use_dhcp ? Properties.Resources.SrvMgmt_Node_Dhcp_Prefix : Properties.Resources.SrvMgmt_Node_FixedIp_Prefix;
            TreeNode child = new TreeNode(addressPrefix + data.ip);
            child.Tag = data;
            node.Nodes.Add(child);
            node.Collapse();
            return node;
        }

        /// <summary>
        /// Rebuilds the whole tree on the UI thread, calling itself through Invoke when needed. The
        /// discovered root is added before the saved root, and a root with no children is left out,
        /// so an empty scan with no saved servers leaves the tree empty. Roots have a null Tag, so
        /// selecting one keeps OK disabled.
        /// </summary>
        private void SincronizeTreeview()
        {
            if (serversTreeView.InvokeRequired)
            {
                serversTreeView.Invoke(new VoidDelegate(SincronizeTreeview));
                return;
            }
            serversTreeView.Nodes.Clear();

            TreeNode discoveredRoot = new TreeNode(Properties.Resources.SrvMgmt_Node_Discovered_Servers) { Tag = null };
            TreeNode savedRoot = new TreeNode(Properties.Resources.SrvMgmt_Node_Saved_Servers) { Tag = null };

            foreach (ServerData data in _manualServers)
            {
                savedRoot.Nodes.Add(BuildServerNode(data));
            }
            foreach (ServerData data in server_table.Values)
            {
                discoveredRoot.Nodes.Add(BuildServerNode(data));
            }

            if (discoveredRoot.Nodes.Count > 0)
            {
                discoveredRoot.Expand();
                serversTreeView.Nodes.Add(discoveredRoot);
            }
            if (savedRoot.Nodes.Count > 0)
            {
                savedRoot.Expand();
                serversTreeView.Nodes.Add(savedRoot);
            }
        }

        /// <summary>
        /// Control code passed to Socket.IOControl, with four-byte buffers, on each new socket; a
        /// socket that rejects it is used anyway.
        /// </summary>
        const int SIO_UDP_CONNRESET = -1744830452;

        /// <summary>
        /// Opens a MulticastPort socket and a free-port socket for each local IPv4 address, each
        /// running a receive loop through OnReceiveSink. A socket already stored for an address is
        /// closed and replaced, so repeated calls keep one pair per address. An address whose
        /// MulticastPort bind fails is skipped entirely; one whose free-port socket fails keeps
        /// only its bound socket.
        /// </summary>
        public void StartReceivers()
        {
            _receiversStopping = false;

            byte[] inBytes = new byte[4];
            byte[] outBytes = new byte[4];

            if (!_anyListenerHeld)
            {
                // HandleDiscoveryDatagram is handed to the shared listener as the callback for
                // datagrams on MulticastPort.
                SharedDiscoveryListener.Acquire(MulticastPort, HandleDiscoveryDatagram);
                _anyListenerHeld = true;
            }

            foreach (IPAddress localIp in ServerMgrForm.GetLocalIPv4Addresses())
            {
                if (localIp.AddressFamily == AddressFamily.InterNetwork)
                {
                    UdpClient s = null;
                    try
                    {
                        if (sessions.Contains(localIp))
                        {
                            try
                            {
                                s = (UdpClient)sessions[localIp];
                                s.Close();
                                s = null;
                            }
                            catch 
                            {
                                // Ignore exceptions 
                            }
                        }
                        s = new UdpClient(AddressFamily.InterNetwork);
                        // Address sharing is set before Bind, because these options only take
                        // effect on an unbound socket; this lets several sockets be bound to
                        // MulticastPort at once.
                        s.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                        s.ExclusiveAddressUse = false;
                        s.Client.Bind(new IPEndPoint(localIp, MulticastPort));

                        s.EnableBroadcast = true;
                        try
                        {
                            s.Client.IOControl(SIO_UDP_CONNRESET, inBytes, outBytes);
                        }
                        catch
                        {
                            // Ignore exceptions
                        }

                        // The state array holds the socket, its local endpoint and a flag, true
                        // for the MulticastPort socket and false for the free-port socket;
                        // OnReceiveSink reuses the same array for the next receive.
                        s.BeginReceive(new AsyncCallback(OnReceiveSink), new object[] { s, new IPEndPoint(localIp, ((IPEndPoint)s.Client.LocalEndPoint).Port), true });
                    }
                    catch (Exception)
                    {
                        continue; // Try next interface
                    }

                    if (s != null)
                        sessions[localIp] = s;

                    UdpClient us = null;
                    try
                    {
                        if (usessions.Contains(localIp))
                        {
                            try
                            {
                                us = (UdpClient)usessions[localIp];
                                us.Close();
                                us = null;
                            }
                            catch 
                            {
                                // Ignore exceptions 
                            }
                        }

                        // Port 0 lets the system pick a free port on this address.
                        IPEndPoint unicast_ep = new IPEndPoint(localIp, 0);
                        us = new UdpClient(unicast_ep);

                        try
                        {
                            us.Client.IOControl(SIO_UDP_CONNRESET, inBytes, outBytes);
                        }
                        catch
                        {
                            // Ignore exceptions
                        }
                        us.DontFragment = true; // NO fragmentation
                        us.EnableBroadcast = true;
                        us.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                        us.BeginReceive(new AsyncCallback(OnReceiveSink), new object[] { us, new IPEndPoint(localIp, ((IPEndPoint)us.Client.LocalEndPoint).Port), false });

                        // Multicast sender binding only for same addressing family
                        IPEndPoint remoteEP = new IPEndPoint(IPAddress.Broadcast, 1900);
                        if (remoteEP.AddressFamily != us.Client.AddressFamily)
                            continue;

                        IPEndPoint localEP = (IPEndPoint)us.Client.LocalEndPoint;

                        // Selects this address as the outgoing interface for multicast sent from
                        // this socket.
                        us.Client.SetSocketOption(
                            SocketOptionLevel.IP,
                            SocketOptionName.MulticastInterface,
                            localIp.GetAddressBytes()
                        );
                    }
                    catch (Exception)
                    {
                        continue; // Try next interface
                    }

                    if (us != null)
                        usessions[localIp] = us;
                }
            }
        }

        /// <summary>
        /// Sets _receiversStopping first, so callbacks completing on closed sockets return instead
        /// of re-arming. Then it releases the shared listener once, and closes and forgets every
        /// socket. Close errors are ignored, so one failing socket does not leave the others open.
        /// </summary>
        public void StopReceivers()
        {
            _receiversStopping = true;

            if (_anyListenerHeld)
            {
                _anyListenerHeld = false;
                SharedDiscoveryListener.Release();
            }

            foreach (UdpClient s in usessions.Values)
            {
                try
                {
                    s.Client.Close();
                    s.Close();
                }
                catch
                {
                }
            }

            usessions.Clear();

            foreach (UdpClient s in sessions.Values)
            {
                try
                {
                    s.Client.Close();
                    s.Close();
                }
                catch
                {
                }
            }

            sessions.Clear();
        }

        /// <summary>
        /// Receive loop for one socket: each completed receive is handled, then a new BeginReceive
        /// is posted with the same state. The loop ends silently when _receiversStopping is set, or
        /// when EndReceive or the re-arm throws, as happens once the socket is closed.
        /// </summary>
        private void OnReceiveSink(IAsyncResult result)
        {
            byte[] receive_Bytes = null;
            IPEndPoint ep = null;

            object[] state = (object[])result.AsyncState;
            UdpClient receiveUdpClient = (UdpClient)state[0];
            IPEndPoint local_ep = (IPEndPoint)state[1];
            Console.WriteLine("Received data! local:" + local_ep.Address?.ToString() + " - " + local_ep.Port);

            if (_receiversStopping)
            {
                return;
            }
            try
            {
                receive_Bytes = receiveUdpClient.EndReceive(result, ref ep);
                HandleDiscoveryDatagram(receive_Bytes, ep);
                receiveUdpClient.BeginReceive(new AsyncCallback(OnReceiveSink), state);
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Only 500-byte datagrams are used, and the first three bytes pick the kind. Discovery
        /// answers are queued and wake ElaborateAnswers, starting it when it is idle and the
        /// receivers are still running. Command replies are matched by transaction id and reported
        /// to the user. Called from socket callback threads and from the shared listener.
        /// </summary>
        private void HandleDiscoveryDatagram(byte[] receive_Bytes, IPEndPoint ep)
        {
            if (receive_Bytes == null)
            {
                return;
            }

            try
            {
                if (receive_Bytes.Length == 500)
                {
                    if (receive_Bytes[0] == 0x44 && receive_Bytes[1] == 0x55 && receive_Bytes[2] == 0x66) //DUf
                    {
                        string result = Encoding.ASCII.GetString(receive_Bytes, 0, receive_Bytes.Length);

                        bool wasLocked = Monitor.TryEnter(received_msg.SyncRoot, 1000);
                        try
                        {
                            if (wasLocked)
                            {
                                received_msg.Enqueue(result);
                                received_event.Set();
                                if ((elaborationThreadBack != null))
                                {
                                    // IsBusy keeps a running worker from being started again;
                                    // answers that arrive after StopReceivers are still queued but
                                    // do not start it.
                                    if (elaborationThreadBack.IsBusy != true && !_receiversStopping)
                                    {
                                        elaborationThreadBack.RunWorkerAsync();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (wasLocked)
                                Monitor.Exit(received_msg.SyncRoot);
                        }

                    }
                    else if (receive_Bytes[0] == 0x77 && receive_Bytes[1] == 0x88 && receive_Bytes[2] == 0x99)
                    {
                        string result = Encoding.ASCII.GetString(receive_Bytes, 0, receive_Bytes.Length);
                        string[] dataReceived = result.Split(new[] { "&&" }, StringSplitOptions.None);
                        // Replies carrying any id other than last_send_id are dropped.
                        if ((dataReceived.Length >= 2) && (dataReceived[1] == last_send_id))
                        {
                            if ((wait_form != null) && (wait_form.is_waiting) && (wait_form != null) && !wait_form.IsDisposed && wait_form.Modal)
                            {
                                wait_form.CloseForm();
                            }
                            // Field 2 picks the message: VALID_TRANS reports completion, any other
                            // value an abort.
                            if (dataReceived[2] == "VALID_TRANS")
                            {
                                ShowMessageBox(Properties.Resources.SrvMgmt_Operation_Completed);
                            }
                            else
                            {
                                ShowMessageBox(Properties.Resources.SrvMgmt_Operation_Aborted);
                            }
                            // A new search on its own thread refreshes the list after the reply;
                            // SearchServers marshals its own UI work.
                            Thread searchThread = new Thread(SearchServers);
                            searchThread.Start();
                        }
                    }
                }
            }
            catch
            {
                // Ignore syncronization exceptions, we try again next time
            }
        }

        private delegate void SetString(string arg);

        /// <summary>
        /// Shows a message owned by this form on the UI thread; because Invoke is synchronous, the
        /// calling socket thread waits until the user closes it.
        /// </summary>
        private void ShowMessageBox(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetString(ShowMessageBox), new object[] { text });
                return;
            }
            MessageBox.Show(this, text);
        }

        /// <summary>
        /// Adds or refreshes one server node by searching for nodes whose Name equals the serial.
        /// The Tag here is the serial string, not a ServerData, so serversTreeView_AfterSelect
        /// keeps OK disabled for these nodes.
        /// </summary>
        private void addDataToTreeView(ServerData data)
        {
            if (serversTreeView.InvokeRequired)
            {
                serversTreeView.Invoke(new addDataToTreeViewDelegate(addDataToTreeView), new object[] { data });
                return;
            }
            TreeNode tmpTreeNode;
            TreeNode[] nodes = serversTreeView.Nodes.Find(data.serial, true);
            if (nodes.Length == 0)
            {
                tmpTreeNode = new TreeNode(data.serial);
                tmpTreeNode.Tag = data.serial;
            }
            else
            {
                tmpTreeNode = nodes[0];
                tmpTreeNode.Nodes.Clear();
            }
            string addressPrefix = data.use_dhcp ? Properties.Resources.SrvMgmt_Node_Dhcp_Prefix : Properties.Resources.SrvMgmt_Node_FixedIp_Prefix;
            TreeNode child = new TreeNode(addressPrefix + data.ip);
            child.Tag = data.serial;
            tmpTreeNode.Nodes.Add(child);
            tmpTreeNode.Collapse();

            serversTreeView.Nodes.Add(tmpTreeNode);
        }


        /// <summary>
        /// Sets the search button's Enabled state on the UI thread, marshalling through Invoke when
        /// needed.
        /// </summary>
        private void enableSearchBtn(bool val)
        {
            if (searchBtn.InvokeRequired)
            {
                searchBtn.Invoke(new enableSearchBtnDelegate(enableSearchBtn), new object[] { val });
                return;
            }
            searchBtn.Enabled = val;
        }

        /// <summary>
        /// Starts an interactive scan. It clears server_table, the tree and the queue, disables the
        /// tree, OK and search buttons, starts sendSearchDatagram on a new thread, and shows the
        /// wait form without blocking. If a scan is still sending, it only shows the wait form
        /// again, wired to the running scan's cancel flag, and returns. sendSearchDatagram restores
        /// the controls when it ends.
        /// </summary>
        private void SearchServers()
        {
            _searchCancel = false;

            if (SendDGramThread != null && SendDGramThread.IsAlive)
            {
                if (wait_form == null || wait_form.IsDisposed)
                {
                    wait_form = new WaitForm();
                }

                wait_form.total_seconds = 0;
                wait_form.OnUserCancel = () => _searchCancel = true;
                wait_form.BeginWaitNotBlocking(this, Properties.Resources.Searching_For_Servers);
                return;
            }

            if (server_table != null)
            {
                server_table.Clear();
            }
            // A worker whose CancellationPending is still set from the previous scan's CancelAsync
            // is replaced by a new one wired to ElaborateAnswers; a worker without it is reused.
            if (elaborationThreadBack != null)
            {
                if (elaborationThreadBack.CancellationPending)
                {
                    elaborationThreadBack = new BackgroundWorker();
                    elaborationThreadBack.WorkerSupportsCancellation = true;
                    elaborationThreadBack.DoWork += new DoWorkEventHandler(ElaborateAnswers);
                }
                else
                {
                    // Still has an operation running
                    // We let it terminate
                }
            }
            else
            {
                elaborationThreadBack = new BackgroundWorker();
                elaborationThreadBack.WorkerSupportsCancellation = true;
                elaborationThreadBack.DoWork += new DoWorkEventHandler(ElaborateAnswers);
            }

            if (serversTreeView.InvokeRequired)
            {
                serversTreeView.Invoke(new MethodInvoker(delegate
                {
                    serversTreeView.Nodes.Clear();
                    serversTreeView.Enabled = false;
                    OKButton.Enabled = false;
                }));
            }
            else
            {
                serversTreeView.Nodes.Clear();
                serversTreeView.Enabled = false;
                OKButton.Enabled = false;            
            }
                

            // If the lock is not taken within five seconds, old answers stay queued and the scan
            // goes on.
            bool wasLocked = Monitor.TryEnter(received_msg.SyncRoot, 5000);
            try
            {
                if (wasLocked)
                {
                    received_msg.Clear();
                }
            }
            catch
            {
                //  We ignore syncronization error because the sender thread (ElaborateAnswer in the other case if busy) 
                // is shut down when the user answers
            }
            finally
            {
                if (wasLocked)
                    Monitor.Exit(received_msg.SyncRoot);
            }
            enableSearchBtn(false);
            if (SendDGramThread != null)
            {
                if (SendDGramThread.IsAlive)
                {
                    SendDGramThread.Abort();
                }
            }
            SendDGramThread = new Thread(sendSearchDatagram);
            SendDGramThread.Start();
            if (wait_form == null)
            {
                wait_form = new WaitForm();
            }
            else
            {
                if (wait_form.IsDisposed)
                {
                    wait_form = new WaitForm();
                }
            }

            wait_form.total_seconds = 0;
            wait_form.OnUserCancel = () => _searchCancel = true;
            wait_form.BeginWaitNotBlocking(this, Properties.Resources.Searching_For_Servers);
        }


        /// <summary>
        /// Finds the newest firmware package in fwDirectory. Names are read as "ver_" followed by
        /// dash-separated numbers: ver_2-1-5.dat becomes 2-1-5, then "2.1.5", and is kept if it
        /// beats the best so far. A name without a dash gives one part and is skipped; with no
        /// usable file, local_available_ver stays null.
        /// </summary>
        private void readAvailableLocalVersions()
        {
            local_available_ver = null;
            if (Directory.Exists(fwDirectory))
            {                

                string[] files_dat = Directory.GetFiles(fwDirectory, "*.dat");
                foreach (string filename in files_dat)
                {
                    FileInfo fileInfo = new FileInfo(filename);
                    // Removes the extension by cutting the name at the last occurrence of the
                    // extension text.
                    string version_file_name = fileInfo.Name.Remove(fileInfo.Name.LastIndexOf(fileInfo.Extension));

                    string[] splitted = version_file_name.Replace("ver_", "").Split(new[] { "-" }, StringSplitOptions.None);

                    if (splitted.Length > 1)
                    {
                        string versionString = "";
                        foreach (string item in splitted)
                        {
                            versionString = versionString + item + ".";
                        }

                        versionString = versionString.Remove(versionString.Length - 1); // To remove the last '.'                                                         
                        Version tmp = new Version(versionString);

                        // Only a strictly higher version replaces the current best, so with equal
                        // versions the first file found wins.
                        if (local_available_ver == null)
                        {
                            local_available_ver = tmp;
                            local_available_fw_package = filename;
                        }
                        else if (tmp > local_available_ver)
                        {
                            local_available_ver = tmp;
                            local_available_fw_package = filename;
                        }
                    }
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
                // Avoid user to see the exception window.
                // Betetr to continue operations
            }

        }

        /// <summary>
        /// Requests cancellation of the worker, so ElaborateAnswers stops at its next pass.
        /// </summary>
        private void ServerSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if ((UdpReceiverThread != null))
                {
                    if ((udpReceiver != null))
                    {
                        udpReceiver.Close();
                    }
                    UdpReceiverThread.Abort();
                }

                if (elaborationThreadBack != null)
                {
                    if (elaborationThreadBack.IsBusy)
                    {
                        elaborationThreadBack.CancelAsync();
                    }
                }

            }
            catch
            {
                // Ignore exceptions while closing
                // Failure or not, we are trying to close
            }
        }




        /// <summary>
        /// Broadcasts a command built by the caller to port 68 from every free-port socket, pausing
        /// one second after each send. The receivers are opened first and left open, so the reply
        /// can reach HandleDiscoveryDatagram, which matches it against last_send_id. A send that
        /// throws ends the remaining sends.
        /// </summary>
        public void sendIPDatagram(byte[] dgram)
        {
            IPAddress[] addresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList;

            IPEndPoint remote_ep = new IPEndPoint(IPAddress.Broadcast, 68);

            StartReceivers();

            try
            {
                foreach (UdpClient client in usessions.Values)
                {
                    client.Send(dgram, dgram.Length, remote_ep);                    
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch
            {
                // An error is not important, we replicate the message N
                // times. If one fails will be removed by the other.
            }
        }

        /// <summary>
        /// Runs on SendDGramThread. Sends three rounds of a 200-byte probe (three marker bytes
        /// followed by zeros) to broadcast port 68 from each free-port socket, sleeping one second
        /// after each send. With two local addresses that is six sends, about six seconds. Answers
        /// are taken only while this runs, because the finally block closes all receivers.
        /// </summary>
        private void sendSearchDatagram()
        {
            try
            {
                enableSearchBtn(false);

                IPAddress[] addresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList;

                IPEndPoint remote_ep = new IPEndPoint(IPAddress.Broadcast, 68);

                int i = 0;

                // Receivers are opened before the first probe so early answers are not missed.
                StartReceivers();

                while (i < 3)
                {
                    if (_searchCancel) break;

                    foreach (UdpClient client in usessions.Values)
                    {
                        if (_searchCancel) break;

                        Console.WriteLine(i + " - Sending to " + client.Client.LocalEndPoint.ToString());
                        byte[] dgram = new byte[200];
                        dgram[0] = 0xAA;
                        dgram[1] = 0xBB;
                        dgram[2] = 0xCC;
                        client.Send(dgram, dgram.Length, remote_ep);                        
                        System.Threading.Thread.Sleep(1000);
                    }
                    i++;
                }
            }
            catch
            {
                // Avoid user to see the exception window.
                // Better to continue operations
            }
            finally
            {
                // Closing the sockets first stops new answers. The worker is then cancelled and
                // polled every 200 ms until it finishes, so server_table is complete before the
                // tree is rebuilt.
                StopReceivers();
                if ((elaborationThreadBack != null))
                {
                    elaborationThreadBack.CancelAsync();
                    while (elaborationThreadBack.IsBusy)
                    {
                        Thread.Sleep(200);
                    }
                }
                enableSearchBtn(true);

                if (wait_form != null)
                {
                    wait_form.CloseForm();
                }

                SincronizeTreeview();
                if (serversTreeView.InvokeRequired)
                {
                    serversTreeView.Invoke(new MethodInvoker(delegate
                    {
                        serversTreeView.Enabled = true;
                    }));
                }
                else
                {
                    serversTreeView.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Scans without clearing the tree or showing the wait form. It shows the not-found status,
        /// resets the worker and queue, clears server_table and starts sendSearchDatagram.
        /// ElaborateAnswers switches the status to found when it merges an answer.
        /// sendSearchDatagram still rebuilds the tree and closes wait_form if one exists.
        /// </summary>
        public void SearchServersBackground()
        {
            _searchCancel = false;

            // A second scan while one is running would abort it and drain its wake-up
            if (SendDGramThread != null && SendDGramThread.IsAlive)
            {
                return;
            }

            if (setDataToMainForm != null)
            {
                setDataToMainForm(_resourceManager.GetString("servers_not_found_status_panel_message", Thread.CurrentThread.CurrentUICulture));
            }


            if (elaborationThreadBack != null)
            {
                if (elaborationThreadBack.CancellationPending)
                {
                    elaborationThreadBack = new BackgroundWorker();
                    elaborationThreadBack.WorkerSupportsCancellation = true;
                    elaborationThreadBack.DoWork += new DoWorkEventHandler(ElaborateAnswers);
                }
                else
                {
                    // Still has an operation running
                    // We let it terminate
                }
            }
            else
            {
                elaborationThreadBack = new BackgroundWorker();
                elaborationThreadBack.WorkerSupportsCancellation = true;
                elaborationThreadBack.DoWork += new DoWorkEventHandler(ElaborateAnswers);
            }

            if (server_table != null)
            {
                server_table.Clear();
            }

            bool wasLocked = Monitor.TryEnter(received_msg.SyncRoot, 5000);
            try
            {
                if (wasLocked)
                {
                    received_msg.Clear();
                }
            }
            catch
            {
                //  We ignore syncronization error because the sender thread (ElaborateAnswer in the other case if busy) 
                // is shed down when the user answers
            }
            finally
            {
                if (wasLocked)
                    Monitor.Exit(received_msg.SyncRoot);
            }

            if (SendDGramThread != null)
            {
                if (SendDGramThread.IsAlive)
                {
                    try
                    {
                        SendDGramThread.Abort();
                    }
                    catch
                    {
                        // Ignore Exception
                    }
                }
            }
            SendDGramThread = new Thread(sendSearchDatagram);
            SendDGramThread.Start();
        }

        /// <summary>
        /// Reloads the saved servers and shows what is already known. A scan starts only when
        /// server_table is empty, so a table filled earlier, for example by
        /// SearchServersBackground, is shown without rescanning.
        /// </summary>
        private void ServerSelector_Shown(object sender, EventArgs e)
        {
            LoadManualServers();
            SincronizeTreeview();
            if (server_table.Count == 0)
            {
                SearchServers();
            }
        }

        private void WriteLog(string message, short level)
        {
            // Do nothing for now          
        }

        /// <summary>
        /// Returns the localized found-status text for the current UI culture, without needing an
        /// instance.
        /// </summary>
        public static string GetServerManagerStatusString()
        {
            // Get resources from base app
            ResourceManager _resourceManager = new ResourceManager(typeof(Properties.Resources));
            return _resourceManager.GetString("servers_found_status_panel_message", Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Reads manual_servers.cfg in pgmDirectory, one server per line as serial,ip with an
        /// optional name as a third field, each trimmed. Lines with fewer than two comma-separated
        /// fields are skipped. For example, "A , B , C" gives serial A, ip B and name C. With no
        /// file, the current list is kept; a read error after the reset leaves it empty.
        /// </summary>
        private void LoadManualServers()
        {
            try
            {
                string path = Path.Combine(pgmDirectory, "manual_servers.cfg");
                if (File.Exists(path))
                {
                    _manualServers = new List<ServerData>();
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] parts = line.Split(new[] { ',' });
                        if (parts.Length >= 2)
                        {
                            _manualServers.Add(new ServerData
                            {
                                serial = parts[0].Trim(),
                                ip = parts[1].Trim(),
                                name = parts.Length >= 3 ? parts[2].Trim() : ""
                            });
                        }
                    }
                }
            }
            catch
            {
                // File missing or unreadable - start with an empty list
            }
        }

        /// <summary>
        /// OK is enabled only for nodes that carry a ServerData, which excludes both root nodes.
        /// </summary>
        private void serversTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OKButton.Enabled = (e.Node != null) && (e.Node.Tag is ServerData);
        }

        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally, and reports OK to the
        /// caller.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            ServerData selected = serversTreeView.SelectedNode != null ? serversTreeView.SelectedNode.Tag as ServerData : null;
            if (selected != null)
            {
                SelectedSerial = selected.serial;
            }
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree and the panel holding the search and OK buttons, taking layout and text
        /// from the form's resources. It wires the selection, click, Shown and FormClosing
        /// handlers. OK starts disabled until a server node is selected.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ServerSelector));
            serversTreeView = new TreeView();
            searchBtn = new Button();
            OKButton = new Button();
            panel1 = new Panel();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // serversTreeView
            // 
            resources.ApplyResources(serversTreeView, "serversTreeView");
            serversTreeView.HideSelection = false;
            serversTreeView.Name = "serversTreeView";
            serversTreeView.AfterSelect += new TreeViewEventHandler(serversTreeView_AfterSelect);
            // 
            // searchBtn
            // 
            searchBtn.Image = global::ServerMgr.Properties.Resources.search_icon;
            resources.ApplyResources(searchBtn, "searchBtn");
            searchBtn.Name = "searchBtn";
            searchBtn.UseVisualStyleBackColor = true;
            searchBtn.Click += new EventHandler(searchBtn_Click);
            // 
            // OKButton
            // 
            resources.ApplyResources(OKButton, "OKButton");
            OKButton.Image = global::ServerMgr.Properties.Resources.search_icon;
            OKButton.Name = "OKButton";
            OKButton.Enabled = false;
            OKButton.UseCompatibleTextRendering = true;
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new EventHandler(OKButton_Click);
            // 
            // panel1
            // 
            panel1.Controls.Add(searchBtn);
            panel1.Controls.Add(OKButton);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // ServerSelector
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(serversTreeView);
            Controls.Add(panel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ServerSelector";
            ShowInTaskbar = false;
            FormClosing += new FormClosingEventHandler(ServerSelector_FormClosing);
            Shown += new EventHandler(ServerSelector_Shown);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
