using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using commComponents;
using GW_Models;
using GW_Models.Shared;
using GW_Translator.ModelDescriptors;
using Newtonsoft.Json;
using sysComponents.Resources;
using Utils;
using Zenbeto.HappyHome20.ObjModel;
using static sysComponents.SysGWSmartHomeUtility;
using FunctionChannel = Zenbeto.HappyHome20.ObjModel.FunctionChannel;

namespace sysComponents
{
    /// <summary>
    /// The hub viewer: the hub's channels in a tree and, beside it, the page of the mode chosen in
    /// the status strip (properties and commands, network join, configuration, diagnostic). It
    /// polls the controller's smart-home server every 5 s while it is open.
    /// </summary>
    public partial class GWSmartHomeViewer : Form
    {
        public SysGWSmartHomeHub HubInstance;

        /// <summary>The functions a channel must offer to be picked in selection mode.</summary>
        public List<Functions> enabled_functions;

        public FunctionChannel selected_channel;

        /// <summary>Shows the battery-free switches in the tree in place of the hub channels.</summary>
        public bool showBatteryless;

        /// <summary>
        /// Stays Empty unless a channel is picked or checked by the user.
        /// </summary>
        public ExitStatus ExitCommand = ExitStatus.Empty;

        /// <summary>Set by each server reply: the next request logs in to the controller first.</summary>
        public bool MakeLogin = true;

        /// <summary>The UI thread's context: server callbacks post their control updates here.</summary>
        public SynchronizationContext ui;

        private SysGWSmartHomeLogin _login;
        /// <summary>The cloud login, made when the cloud working mode first needs it.</summary>
        private SysGWSmartHomeLogin login => _login ?? (_login = new SysGWSmartHomeLogin());
        private GWSmartHomeTreeNode root_node;
        private GWSmartHomeViewerMode viewerMode = GWSmartHomeViewerMode.Viewer;
        private ExpandedMode expandMode = ExpandedMode.Properties;
        private SelectedType selected_channel_type;
        private ServerStatus previousStatus = ServerStatus.Unknown;
        /// <summary>
        /// Cached parameter bags keyed by channel Id.
        /// </summary>
        private Dictionary<string, PropertyBag> parameters = new Dictionary<string, PropertyBag>();
        private Dictionary<string, string> translations;
        private List<string> scheduledParameterFetching;
        private List<string> announcedDevices;

        private bool hubLoaded;
        private bool isOnline;
        private bool isGatewayConnected;
        private bool isSysObjectInitialized;
        private int initializingCount;
        private int connectingCount;
        private int previousWarmupState;
        private bool CheckConflict = true;
        private bool initializeLanguageFlag = true;
        private bool languageInitialized;
        private bool isLocalizing;
        private bool isCheckboxSelection;
        private bool _isBinding;
        private bool permitEnabled = true;
        private bool permitFetchEnabled;
        private bool prevPermitStatus;
        private int _seconds;
        private System.Windows.Forms.Timer _timer;
        private System.Threading.Timer onlineCheckTimer;
        private System.Threading.Timer permitLog;
        private System.Threading.Timer permitFetchDevices;
        private System.Threading.Timer localizeLog;
        private System.Threading.Timer localizeDuration;

        public GWSmartHomeViewer(SysGWSmartHomeHub hub)
        {
            HubInstance = hub;
            InitializeComponent();
            // InitializeComponent has created controls, which installs the Windows Forms context
            // on this thread. The fallback covers a thread that has none, so callbacks always have
            // a context to post to.
            ui = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            root_node = new GWSmartHomeTreeNode { HubInstance = hub };
            tvChannels.Nodes.Add(root_node);
            // Without a gateway hub, the tree stays empty and the viewer opens on Configuration.
            hubLoaded = hub.GatewayHub != null;

            // All timers start stopped. A period of Timeout.Infinite makes every Change a
            // one-shot, and the callbacks run on pool threads, so they must reach controls through
            // ui.Post.
            onlineCheckTimer = new System.Threading.Timer(_ => CheckConfiguration(), null, Timeout.Infinite, Timeout.Infinite);
            permitLog = new System.Threading.Timer(PermitJoinLog_Callback, null, Timeout.Infinite, Timeout.Infinite);
            permitFetchDevices = new System.Threading.Timer(PermitFetchDevices_Callback, null, Timeout.Infinite, Timeout.Infinite);
            localizeLog = new System.Threading.Timer(LocalizeCallback, null, Timeout.Infinite, Timeout.Infinite);
            localizeDuration = new System.Threading.Timer(LocalizeEnded, null, Timeout.Infinite, Timeout.Infinite);

            // Setting a DataSource can raise SelectedIndexChanged, which rebuilds the tree, so
            // root_node and HubInstance must already be set. The filter combo is still unbound at
            // that point.
            comboBoxView.DataSource = Enum.GetValues(typeof(GWSmartHomeViewMode));
            comboBoxFilter.DataSource = Enum.GetValues(typeof(GWSmartHomeFilter));
        }

        /// <summary>The server is polled only when the hub's project has a smart-home server to ask.</summary>
        private bool PollingEnabled => HubInstance?.GWSmartHome?.ServerRequest != null;

        /// <summary>The server answers, its driver runs and it reaches the gateway.</summary>
        private bool IsServerReady => isOnline && isSysObjectInitialized && isGatewayConnected;

        /// <summary>
        /// Opens the viewer. In selection mode a double click (or OK on the checked channels)
        /// picks the channel and ends with ExitStatus.Selected; channels, when given, are the only
        /// ones listed, and selectedChannels are listed checked.
        /// </summary>
        public DialogResult showGWSmartHomeDialog(bool selection, List<FunctionChannel> channels, List<string> selectedChannels)
        {
            // Any non-null selectedChannels, even an empty list, turns on checkboxes. Multiple
            // selection applies only when selection is also true.
            isCheckboxSelection = selectedChannels != null;
            viewerMode = !selection ? GWSmartHomeViewerMode.Viewer : isCheckboxSelection ? GWSmartHomeViewerMode.Multiselection : GWSmartHomeViewerMode.Selection;
            tvChannels.CheckBoxes = isCheckboxSelection;
            // The given channels replace the hub's listing, and null entries are dropped.
            if (channels != null)
            {
                root_node.Text = HubInstance.name;
                root_node.PopulateTreeNode(channels.Where(c => c != null).ToList(), selectedChannels);
            }
            else
                PopulateTree();
            return ShowDialog(commonDefs.main_form);
        }

        private void PopulateTree()
        {
            tvChannels.BeginUpdate();
            root_node.Nodes.Clear();
            // The pattern match falls back to a default when a combo is unbound or has no item, as
            // during construction.
            GWSmartHomeViewMode view = comboBoxView.SelectedItem is GWSmartHomeViewMode v ? v : GWSmartHomeViewMode.SupervisionView;
            GWSmartHomeFilter filter = comboBoxFilter.SelectedItem is GWSmartHomeFilter f ? f : GWSmartHomeFilter.All;
            if (HubInstance.GatewayHub != null)
                root_node.PopulateTreeNode(showBatteryless ? PopulateMode.Batteryless : PopulateMode.Channels, false, view, filter);
            // In selection mode only channels offering one of the enabled functions are listed.
            if (viewerMode != GWSmartHomeViewerMode.Viewer && enabled_functions != null && enabled_functions.Count > 0 && !showBatteryless)
            {
                // The list is a copy, so removing nodes does not break the enumeration. Only
                // top-level nodes are filtered, and nodes with no FunctionChannel tag stay.
                foreach (TreeNode node in root_node.Nodes.Cast<TreeNode>().ToList())
                {
                    if (node.Tag is FunctionChannel fc && !enabled_functions.Contains(fc.ImplementedFunction))
                        node.Remove();
                }
            }
            root_node.Expand();
            tvChannels.EndUpdate();
            if (selected_channel != null)
            {
                // The nodes were rebuilt, so the previous selection is found again by channel Id.
                // Setting SelectedNode raises AfterSelect, which clears the command panel and may
                // fetch parameters.
                TreeNode node = root_node.CollectNodes(root_node.Nodes).FirstOrDefault(n => (n.Tag as FunctionChannel)?.Id == selected_channel.Id);
                if (node != null)
                    tvChannels.SelectedNode = node;
            }
        }

        private void GWSmartHomeViewer_Load(object sender, EventArgs e)
        {
            CompileWorkingModes();
            SetUIAfterGetConfiguration();
            // Without a loaded hub, the Configuration page opens. SetMode then stores
            // Configuration as the mode to return to.
            SetMode(hubLoaded ? expandMode : ExpandedMode.Configuration);
            // A due time of 0 runs the first check at once.
            if (PollingEnabled)
                onlineCheckTimer.Change(0, Timeout.Infinite);
        }

        private void GWSmartHomeViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A network join that is still open, or a localization still running, is stopped
            // before the form goes away.
            if (prevPermitStatus)
                ClosePermitJoin(HubInstance.hubIdentifier);
            if (isLocalizing)
                StopLocalize();
        }

        private void GWSmartHomeViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Dispose stops further callbacks. A callback that is already running on a pool thread
            // finishes on its own.
            onlineCheckTimer.Dispose();
            permitLog.Dispose();
            permitFetchDevices.Dispose();
            localizeLog.Dispose();
            localizeDuration.Dispose();
            // _timer exists only once something has created it.
            _timer?.Dispose();
        }

        #region server status

        private bool SendCheckStatusRequest(DelegatingCallback response, string hubIdentifier, bool checkConflict)
        {
            return HubInstance.GWSmartHome.ServerRequest.CheckStatus(response, hubIdentifier, checkConflict);
        }

        /// <summary>
        /// Online without a running driver or gateway reads as Unknown, not Disconnected.
        /// </summary>
        private ServerStatus CheckServerStatus()
        {
            if (!isOnline)
                return ServerStatus.Disconnected;
            return isSysObjectInitialized && isGatewayConnected ? ServerStatus.Connected : ServerStatus.Unknown;
        }

        /// <summary>Shows in the status strip whether the server and the gateway answer.</summary>
        private void SetServerStatus()
        {
            if (!isOnline)
                statusLabelInfo.Text = SysGWSmartHomeCustomLanguages.server_offline;
            else if (!isSysObjectInitialized)
                statusLabelInfo.Text = SysGWSmartHomeCustomLanguages.server_initializing;
            else if (!isGatewayConnected)
                statusLabelInfo.Text = connectingCount > 10 ? SysGWSmartHomeCustomLanguages.gateway_not_reachable : SysGWSmartHomeCustomLanguages.gateway_initializing;
            else
                statusLabelInfo.Text = SysGWSmartHomeCustomLanguages.server_online;
            // Green only when the server answers, its driver runs and the gateway is connected.
            statusLabelInfo.ForeColor = IsServerReady ? Color.DarkGreen : Color.DarkRed;
        }

        /// <summary>Warm-up: 0 none, 1 running, 2 completed, 3 completed with devices that did not answer.</summary>
        private void SetWarmupState(int warmupState)
        {
            statusLabelWarmup.Visible = warmupState > 0;
            statusLabelWarmupSeparator.Visible = warmupState > 0;
            // Any state other than 1 or 2 shows the uncompleted text. For 0 the text is set but
            // the label is hidden.
            statusLabelWarmup.Text = warmupState == 1 ? SysGWSmartHomeCustomLanguages.warmupRunning
                : warmupState == 2 ? SysGWSmartHomeCustomLanguages.warmupCompleted : SysGWSmartHomeCustomLanguages.warmupUncompleted;
            previousWarmupState = warmupState;
        }

        private void ShowInitializeMessage()
        {
            // Posting lets pool-thread callbacks call this. It returns before the user presses OK.
            ui.Post(_ => MessageBox.Show(this, SysGWSmartHomeCustomLanguages.firstInit, SysGWSmartHomeCustomLanguages.firstInitCaption, MessageBoxButtons.OK, MessageBoxIcon.Information), null);
        }

        private bool CheckHub(List<string> loadedHubs)
        {
            // The hub counts as loaded only if its identifier is among the server's loaded hubs,
            // compared exactly.
            return loadedHubs.Contains(HubInstance.hubIdentifier);
        }

        /// <summary>The command names the server shows, in its current language.</summary>
        private void InitializeLanguage()
        {
            string response = "";
            // On failure translations stays null, so every later GetTranslation asks the server
            // again.
            if (HubInstance.GWSmartHome.ServerRequest.GetTranslations(ref response) && !string.IsNullOrEmpty(response))
                translations = JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
        }

        public string GetTranslation(string command)
        {
            if (translations == null)
                InitializeLanguage();
            // An unknown command, or no translations at all, returns the command unchanged. A null
            // command returns null.
            return translations != null && command != null && translations.TryGetValue(command, out string text) ? text : command;
        }

        private void EnableMenu(bool enable)
        {
            foreach (ToolStripItem item in new ToolStripItem[] { statusLabelProperties, statusLabelNetwork, statusLabelBindings, statusLabelBatteryless, statusLabelSmartPlate, statusLabelDiagnostic })
                item.Enabled = enable;
            // In selection modes the tree stays usable even while the menus are disabled.
            tvChannels.Enabled = enable || viewerMode != GWSmartHomeViewerMode.Viewer;
        }

        #endregion

        #region hub content

        /// <summary>The IEEE address of each device of the hub (the part after ':' of its address).</summary>
        private List<string> GetIEEEList()
        {
            if (HubInstance.GatewayHub == null)
                return new List<string>();
            // Only the text after the first ':' and before any second one is kept, so "A:B:C"
            // gives "B". Addresses without ':' are skipped, and Distinct drops repeats.
            return HubInstance.GatewayHub.Devices.Where(d => d.IndividualAddress != null && d.IndividualAddress.Contains(':'))
                .Select(d => d.IndividualAddress.Split(':')[1]).Distinct().ToList();
        }

        private List<string> GetBatterylessId()
        {
            if (HubInstance.GatewayHub?.GreenPowerDevices == null)
                return new List<string>();
            return HubInstance.GatewayHub.GreenPowerDevices.Select(d => d.GpdDevice.ToString()).ToList();
        }

        /// <summary>The channels the server lists as network (Zigbee) devices.</summary>
        private List<FunctionChannel> GetNetworkChannels()
        {
            string response = "";
            // The method returns null on failure or when no hub is loaded, and an empty list when
            // the server lists nothing. Callers must tell these apart.
            if (!HubInstance.GWSmartHome.ServerRequest.GetNetworkChannels(HubInstance.hubIdentifier, ref response))
            {
                ShowServerError(this, response);
                return null;
            }
            List<string> ids = string.IsNullOrEmpty(response) ? new List<string>() : JsonConvert.DeserializeObject<List<string>>(response);
            return HubInstance.GatewayHub?.Channels.OfType<FunctionChannel>().Where(c => ids.Contains(c.Id)).ToList();
        }

        #endregion

        #region modes

        private void SetMode(ExpandedMode mode)
        {
            // None keeps the last mode, so the view toggle reopens the page that was shown before.
            if (mode != ExpandedMode.None)
                expandMode = mode;
            tabControlMain.Visible = mode != ExpandedMode.None;
            splitterChannel.Visible = mode != ExpandedMode.None;
            // Collapsing sets the fixed narrow width. Expanding never makes a form that is already
            // wider any narrower.
            Width = mode == ExpandedMode.None ? FORM_SHRINKED_WIDTH : Math.Max(Width, FORM_EXTENDED_WIDTH);
            switch (mode)
            {
                case ExpandedMode.Properties:
                    tabControlMain.SelectedTab = tabPageProperties;
                    break;
                case ExpandedMode.Network:
                    tabControlMain.SelectedTab = tabPageNetwork;
                    break;
                case ExpandedMode.Configuration:
                    tabControlMain.SelectedTab = tabPageConfiguration;
                    break;
                case ExpandedMode.Diagnostic:
                    tabControlMain.SelectedTab = tabPageDiagnostic;
                    DiagnosticPageOrganize(hubLoaded);
                    // The diagnostic combo is filled only when a hub is loaded and the server is
                    // ready.
                    InitDiagnosticCombo(hubLoaded && IsServerReady);
                    break;
            }
            // Every mode change rebuilds the tree and then reselects selected_channel.
            PopulateTree();
        }

        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This keeps expandMode in step when a tab is picked directly, so collapse and expand
            // return to that tab.
            if (tabControlMain.SelectedTab == tabPageProperties) expandMode = ExpandedMode.Properties;
            else if (tabControlMain.SelectedTab == tabPageNetwork) expandMode = ExpandedMode.Network;
            else if (tabControlMain.SelectedTab == tabPageConfiguration) expandMode = ExpandedMode.Configuration;
            else if (tabControlMain.SelectedTab == tabPageDiagnostic) expandMode = ExpandedMode.Diagnostic;
        }

        private void statusLabelView_Click(object sender, EventArgs e)
        {
            SetMode(tabControlMain.Visible ? ExpandedMode.None : expandMode);
        }

        private void statusLabelProperties_Click(object sender, EventArgs e) => SetMode(ExpandedMode.Properties);
        private void statusLabelNetwork_Click(object sender, EventArgs e) => SetMode(ExpandedMode.Network);
        private void statusLabelConfiguration_Click(object sender, EventArgs e) => SetMode(ExpandedMode.Configuration);
        private void statusLabelDiagnostic_Click(object sender, EventArgs e) => SetMode(ExpandedMode.Diagnostic);
        private void statusLabelBindings_Click(object sender, EventArgs e) => SelectBindingsTab();
        private void statusLabelSmartPlate_Click(object sender, EventArgs e) => SelectSmartPlateTab();

        private void statusLabelBatteryless_Click(object sender, EventArgs e)
        {
            SelectBatterylessTab();
            PopulateTree();
        }

        private void statusLabelInfo_Click(object sender, EventArgs e)
        {
            string response = "";
            if (!HubInstance.GWSmartHome.ServerRequest.GetInfo(ref response))
            {
                ShowServerError(this, SysGWSmartHomeCustomLanguages.infoRetriveFailed + "\r\n" + response);
                return;
            }
            MessageBox.Show(this, response, SysGWSmartHomeCustomLanguages.versionInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void statusLabelLoadedConfiguration_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && hubLoaded)
                contextMenuHub.Show(Cursor.Position);
        }

        private void statusLabelRealTime_MouseMove(object sender, MouseEventArgs e)
        {
            statusLabelRealTime.ToolTipText = SysGWSmartHomeCustomLanguages.automaticDisconnectionWarning;
        }

        private void statusLabelRealTime_MouseLeave(object sender, EventArgs e)
        {
            statusLabelRealTime.ToolTipText = null;
        }

        private void cmbView_SelectedIndexChanged(object sender, EventArgs e) => PopulateTree();
        private void comboBoxFilter_SelectedIndexChanged(object sender, EventArgs e) => PopulateTree();

        private void flpCommands_Resize(object sender, EventArgs e)
        {
            // Each command control fills the panel's client width minus its own margins.
            foreach (Control c in flpCommands.Controls)
                c.Width = flpCommands.ClientSize.Width - c.Margin.Horizontal;
        }

        #endregion

        #region tree

        private void tvChannels_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FunctionChannel channel = e.Node?.Tag as FunctionChannel;
            selected_channel = channel;
            flpCommands.Controls.Clear();
            pgProperties.SelectedObject = null;
            // The panel and grid are cleared first, so nothing from the previous channel stays.
            // Outside viewer mode, with the server not ready, or in the battery-free view, nothing
            // more is shown.
            if (channel == null || viewerMode != GWSmartHomeViewerMode.Viewer || !IsServerReady || showBatteryless)
                return;

            HADevice device = channel.ContainingDevice?.Get(HubInstance.GatewayHub);
            string model = device?.ModelName ?? "";
            // The checks run in this order, so a model that matches several types is taken as the
            // first that matches.
            selected_channel_type = isThermostat(model) ? SelectedType.Thermostat : isMeter(model) ? SelectedType.Meter
                : isSensor(model) ? SelectedType.Sensor : SelectedType.Generic;

            if (!COMMAND_DISABLED.Contains(model))
                GetCommands();
            if (!hasParameters(model))
                return;
            // Parameters are cached per channel Id. A cached channel is shown without asking the
            // server, and getProperties drops the entry to force a refetch.
            if (parameters.ContainsKey(channel.Id))
                SetParameters(e.Node);
            else
                _ = FetchSelectedParameters();
        }

        private Task FetchSelectedParameters()
        {
            switch (selected_channel_type)
            {
                case SelectedType.Thermostat: return RunWorkerThermoParameters();
                case SelectedType.Meter: return RunWorkerMeterParameters();
                case SelectedType.Sensor: return RunWorkerSensorParameters();
                default: return RunWorkerGenericParameters();
            }
        }

        /// <summary>In selection mode a double click on a channel picks it and closes the viewer.</summary>
        private void tvChannels_DoubleClick(object sender, EventArgs e)
        {
            if (viewerMode == GWSmartHomeViewerMode.Selection && tvChannels.SelectedNode?.Tag is FunctionChannel channel)
            {
                selected_channel = channel;
                ExitCommand = ExitStatus.Selected;
                // In a modal dialog, setting DialogResult already closes the form.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void tvChannels_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // TreeViewAction.Unknown is a check made in code, such as the initial checks of
            // selectedChannels. Only a user's check on a channel node counts as a selection.
            if (e.Action != TreeViewAction.Unknown && e.Node.Tag is FunctionChannel)
                ExitCommand = ExitStatus.Selected;
        }

        /// <summary>The channels checked in multiple selection mode.</summary>
        public List<string> GetCheckedChannels()
        {
            // CollectNodes walks every depth, so checked channels inside groups are included.
            return root_node.CollectNodes(root_node.Nodes).Where(n => n.Checked && n.Tag is FunctionChannel).Select(n => ((FunctionChannel)n.Tag).Id).ToList();
        }

        private void tvChannels_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode node = tvChannels.GetNodeAt(e.Location);
            if (node == null)
                return;
            // Right-clicking does not select a node by itself. The menu acts on selected_channel,
            // which AfterSelect sets from this selection.
            tvChannels.SelectedNode = node;
            if (e.Button == MouseButtons.Right && node.Tag is FunctionChannel && viewerMode == GWSmartHomeViewerMode.Viewer)
                contextMenuViewer.Show(tvChannels, e.Location);
        }

        private void tvChannels_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && tvChannels.SelectedNode?.Tag is FunctionChannel)
                renameToolStripMenuItem_Click(sender, e);
            else if (e.KeyCode == Keys.Delete && tvChannels.SelectedNode?.Tag is FunctionChannel)
                removeToolStripMenuItem_Click(sender, e);
            else if (e.KeyCode == Keys.Enter)
                tvChannels_DoubleClick(sender, e);
        }

        private void tvChannels_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label editing is switched off again, so only Rename or F2 can start an edit. A null
            // Label means the edit was left unchanged.
            tvChannels.LabelEdit = false;
            if (e.Label == null || !(e.Node.Tag is FunctionChannel channel))
                return;
            if (!VerifyName(e.Label))
            {
                // Cancelling restores the previous text in the tree.
                e.CancelEdit = true;
                return;
            }
            string response = "";
            if (!HubInstance.GWSmartHome.ServerRequest.RenameDevice(HubInstance.hubIdentifier, channel.Id, e.Label, ref response))
            {
                e.CancelEdit = true;
                ShowServerError(this, response);
                return;
            }
            // The local description changes only after the server has accepted the name.
            channel.Description = e.Label;
            ReloadConfiguration(response, false, false, null, false);
        }

        private void contextMenuViewer_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool ready = IsServerReady && selected_channel != null;
            foreach (ToolStripItem item in contextMenuViewer.Items)
                item.Enabled = ready;
            // Help needs no channel or server. Copying the Id needs only a selected channel.
            helpToolStripMenuItem.Enabled = true;
            copyIDToolStripMenuItem.Enabled = selected_channel != null;
        }

        private void getPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selected_channel == null)
                return;
            parameters.Remove(selected_channel.Id);
            SetMode(ExpandedMode.Properties);
            _ = FetchSelectedParameters();
        }

        private void identifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string response = "";
            if (!HubInstance.GWSmartHome.ServerRequest.IdentifyDevice(HubInstance.hubIdentifier, GetIEEE(selected_channel.Id), 10, ref response))
                ShowServerError(this, response);
        }

        private void iDToolStripMenuItem_Click(object sender, EventArgs e) => Clipboard.SetText(selected_channel.Id);
        private void iEEEToolStripMenuItem_Click(object sender, EventArgs e) => Clipboard.SetText(GetIEEE(selected_channel.Id));

        private void modelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HADevice device = selected_channel.ContainingDevice.Get(HubInstance.GatewayHub);
            Clipboard.SetText(device?.ModelName ?? "");
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tvChannels.LabelEdit = true;
            tvChannels.SelectedNode?.BeginEdit();
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string ieee = GetIEEE(selected_channel.Id);
            // No is the default button, so pressing Enter does not reset the device.
            if (MessageBox.Show(this, SysGWSmartHomeCustomLanguages.resetDevice + " " + ieee + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            string response = "";
            if (!HubInstance.GWSmartHome.ServerRequest.RemoveDevice(HubInstance.hubIdentifier, ieee, ref response))
            {
                ShowServerError(this, response);
                return;
            }
            // The removed channel's cached parameters are dropped, so they cannot show again.
            parameters.Remove(selected_channel.Id);
            ReloadConfiguration(false, true, false);
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ResetConfirm())
                return;
            string ieee = GetIEEE(selected_channel.Id);
            SetWaitingCursor();
            // The reply arrives on another thread. The reload and the cursor reset are posted to
            // the UI thread, and they run even when the reset failed.
            HubInstance.GWSmartHome.ServerRequest.ResetDevice(HubInstance.hubIdentifier, ieee, new DelegatingCallback((content, resp) =>
            {
                string error = "";
                // The out argument writes the MakeLogin field directly from the callback thread.
                if (!SysGWSmartHomeServerCall.ParseAsyncResponse("gwsmarthome-resetDevice", content, ref error, out MakeLogin))
                    ShowServerError(this, error);
                ui.Post(_ =>
                {
                    ReloadConfiguration(false, true, false);
                    SetDefaultCursor();
                }, null);
                return Task.CompletedTask;
            }, null));
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HADevice device = selected_channel?.ContainingDevice.Get(HubInstance.GatewayHub);
            string model = device?.ModelName;
            // With no channel selected, the message shows empty lines.
            MessageBox.Show(this, selected_channel?.Id + "\r\n" + model + "\r\n" + GWModels.getModel(model)?.DefaultName, Text);
        }

        private void getPlantAsJsonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(HubInstance.json ?? "");
        }

        #endregion

        #region commands

        private void ToggleButtonClicked(object sender)
        {
            // The control's Tag must hold a SupervisionCommand, or the cast throws. A toggle sends
            // no value.
            SendCommand((SupervisionCommand)((Control)sender).Tag, null);
        }

        private void SliderButtonClicked(object sender, string value)
        {
            SendCommand((SupervisionCommand)((Control)sender).Tag, value);
        }

        private void SendCommand(SupervisionCommand command, string value)
        {
            string response = "";
            if (!HubInstance.GWSmartHome.ServerRequest.SendCommand(HubInstance.hubIdentifier, selected_channel.Id, command.Command, value, ref response))
                ShowServerError(this, response);
        }

        private void btnPropertiesUpdate_Click(object sender, EventArgs e) => getPropertiesToolStripMenuItem_Click(sender, e);

        private void btnPropertiesSave_Click(object sender, EventArgs e) => ApplyParameters();

        #endregion

        #region property bag

        private void AddToBag(ref PropertyBag pb, PropertySpec propertySpec)
        {
            // A null spec, as AddExtendedParameter returns for a missing element, adds nothing to
            // the bag.
            if (propertySpec != null)
                pb.Properties.Add(propertySpec);
        }

        /// <summary>
        /// A server parameter as a grid property: a value list or a boolean becomes a drop-down of
        /// ValuesParameter, any other type a free value. With a group index the section and name
        /// carry the 1-based group number, as AddLinkedChannelProperty does.
        /// </summary>
        private PropertySpec AddExtendedParameter(ExtendedParameterElement extendedParameter, int groupIndex = -1)
        {
            if (extendedParameter?.ParameterElement == null)
                return null;
            ParameterElement element = extendedParameter.ParameterElement;
            string name = element.Id;
            string section = element.GroupName ?? SysGWSmartHomeCustomLanguages.configuration;
            // The group number makes names unique when one parameter id appears in several groups.
            // With groupIndex 0 the name is "id|1" and the section is "configuration - 1".
            if (groupIndex != -1)
            {
                section = SysGWSmartHomeCustomLanguages.configuration + " - " + (groupIndex + 1).ToString();
                name = name + "|" + (groupIndex + 1).ToString();
            }
            PropertySpec spec;
            // A value list takes precedence over the boolean type. The boolean flag only tells
            // each value how to read itself.
            if (element.Values != null && element.Values.Count > 0)
            {
                ValuesParameter[] values = element.Values.Select(v => new ValuesParameter(v.Key, v.Value, element.Type == "BOOLEAN/0x10")).ToArray();
                spec = new PropertySpec(name, typeof(Array), section, element.Name ?? element.Id, element.Description, null, values, typeof(DropDownUITypeEditor), typeof(ValuesTypeConverter));
            }
            else if (element.Type == "BOOLEAN/0x10")
                spec = new PropertySpec(name, typeof(Array), section, element.Name ?? element.Id, element.Description, null, GetBooleanValues().ToArray(), typeof(DropDownUITypeEditor), typeof(ValuesTypeConverter));
            else
                spec = new PropertySpec(name, typeof(double), section, element.Name ?? element.Id, element.Description, null, null, null);
            // Tag keeps the source parameter so the edited value can be matched back to it.
            spec.Tag = extendedParameter;
            return spec;
        }

        /// <summary>A value of the configurator's own (not a server parameter), kept in the property's Tag.</summary>
        private PropertySpec AddCustomParameter(ValuesParameter value, string name, string section, string displayName, string description, List<ValuesParameter> values, Type editorType, Type converterType)
        {
            return new PropertySpec(name, typeof(Array), section, displayName, description, null, values.ToArray(), editorType, converterType) { Tag = value };
        }

        private PropertySpec AddMonitoredChannelProperty(List<LoadcontrollerMonitoredChannelWrapper> channels, Type editorType)
        {
            // The same wrapper is the property's Tag, so edits made in the editor land in that
            // list.
            ListWrapper<LoadcontrollerMonitoredChannelWrapper> wrapper = new ListWrapper<LoadcontrollerMonitoredChannelWrapper>(channels);
            return new PropertySpec("loadcontrollerMonitoredChannels", typeof(ListWrapper<LoadcontrollerMonitoredChannelWrapper>),
                SysGWSmartHomeCustomLanguages.loadcontrollerMonitoredChannels_section, SysGWSmartHomeCustomLanguages.loadcontrollerMonitoredChannels_name,
                SysGWSmartHomeCustomLanguages.loadcontrollerMonitoredChannels_description, null, null, editorType) { Tag = wrapper };
        }

        /// <summary>The grid shows the bag again after an edit, so values that depend on others are read anew.</summary>
        private void UpdatePropertyVisibility()
        {
            pgProperties.Refresh();
        }

        #endregion
    }
}
