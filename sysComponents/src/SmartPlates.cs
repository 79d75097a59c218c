/*
 * Shows a hub's smart plates in two trees, configured and unconfigured, and lets the user find
 * plates by localizing or by typed ID, configure, edit, remove them, and open alarm settings. On
 * load, CompileDriversList fetches two JSON arrays of IDs from the server and matches them to the
 * hub's channels. AddNodes turns channels into tree nodes whose Tag carries the channel, and the
 * AfterSelect handlers copy that channel into edit_driver or new_driver, which the button handlers
 * act on. Localizing runs two System.Threading timers, one polling the hub's log and one ending
 * the session; their callbacks run off the UI thread and post control changes with BeginInvoke.
 * Configure and Edit open a Siblings dialog modally, and when it reports success the plate moves
 * between lists and the viewer reloads its configuration.
 */
using System;
using System.Collections.Generic;
using Zenbeto.HappyHome20;
using Zenbeto.HappyHome20.ObjModel;
using ObjModel = Zenbeto.HappyHome20.ObjModel;
using Newtonsoft.Json;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;

namespace sysComponents
{
    public class SmartPlates : Form
    {

        #region "Variable Declaration"

        /// <summary>
        /// Every server request, channel lookup and configuration reload in this form goes through
        /// the viewer's HubInstance.
        /// </summary>
        GWSmartHomeViewer viewer;

        /// <summary>
        /// Filled by CompileDriversList and kept in step with tvConfiguredDrivers by the two Move
        /// methods; ConfigureDriver and the alarm dialog read it.
        /// </summary>
        List<ObjModel.FunctionChannel> configured_smartplate = null;
        List<ObjModel.FunctionChannel> unconfigured_smartplate = null;
        /// <summary>
        /// Channel of the selected configured node, read by Edit and Remove; null until a node
        /// there is selected, and reset to null after a removal.
        /// </summary>
        ObjModel.FunctionChannel edit_driver = null;
        /// <summary>
        /// Channel waiting to be configured, set by selecting an unconfigured node or by a typed
        /// ID; cleared after a successful configure.
        /// </summary>
        ObjModel.FunctionChannel new_driver = null;

        #region drivers localization

        /// <summary>
        /// Written on the UI thread and read on the poll timer's thread to decide whether polling
        /// continues.
        /// </summary>
        bool isLocalizing;
        
        /// <summary>
        /// Polls the hub's localize log, first every second, then as a one-shot re-armed by each
        /// poll.
        /// </summary>
        System.Threading.Timer localizeLog;
        /// <summary>
        /// Ends the localize session after the same time that was sent to the hub.
        /// </summary>
        System.Threading.Timer localizeDuration;
        #endregion

        /// <summary>
        /// True while the ID text box replaces the unconfigured tree; ConfigureDriver then takes
        /// the typed text instead of the tree selection.
        /// </summary>
        bool InsertingEnabled;

        #endregion

        #region class constructors
        public SmartPlates(GWSmartHomeViewer viewer)
        {
            InitializeComponent();

            this.viewer = viewer;
            // Both timers start disabled (-1 is Timeout.Infinite) and are armed only when
            // localizing starts.
            localizeDuration = new System.Threading.Timer(new TimerCallback(LocalizeEnded), null, -1, -1);
			localizeLog = new System.Threading.Timer(new TimerCallback(LocalizeCallback), null, -1, -1);
        }

        #endregion

        #region form load event
        /// <summary>
        /// Only the configured tree is filled here; the unconfigured tree stays empty until a
        /// localize result, a typed ID or a removal adds to it.
        /// </summary>
        private void SmartPlates_Load(object sender, EventArgs e)
        {
            CompileDriversList();

            if (configured_smartplate != null) {
                tvConfiguredDrivers.Nodes.AddRange(AddNodes(configured_smartplate).ToArray<TreeNode>());				
            } 


        }
        #endregion

        #region button actions

        /// <summary>
        /// Clearing the tree also discards any node a localize poll or a removal had put there.
        /// </summary>
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            tvUnconfiguredDrivers.Nodes.Clear();
            // Each click toggles between the ID text box and the unconfigured tree.
            InsertingEnabled = !InsertingEnabled;
			tvUnconfiguredDrivers.Visible = !InsertingEnabled;
            textBoxInsert.Visible = InsertingEnabled;
            textBoxInsert.Text = "";
            if (InsertingEnabled) textBoxInsert.Focus();
        }



        /// <summary>
        /// Localize and Insert are disabled for the whole session, so a new session can start only
        /// after InvokeStopLocalize re-enables them.
        /// </summary>
        private void buttonLocalize_Click(object sender, EventArgs e)
        {
            SysGWSmartHomeUtility.SetWaitingCursor();

            if(!isLocalizing){
                int time = 60;
                string errMsg = "";

                // On failure errMsg holds the server's message, and the localize state and buttons
                // stay unchanged.
                if (!viewer.HubInstance.GWSmartHome.ServerRequest.EnableLocalizeSmartPlate(viewer.HubInstance.hubIdentifier, time, ref errMsg))
                    SysGWSmartHomeUtility.ShowServerError(this, errMsg);
                else
                {
                    isLocalizing = true;

					textBoxInsert.Visible = false;
					tvUnconfiguredDrivers.Visible = true;
                    buttonLocalize.Enabled = false;
                    buttonLocalizeStop.Visible = true;
                    buttonInsert.Enabled = false;

                    // The same 60 s sent to the hub drives the local end: 60 * 1000 = 60000 ms.
                    // The period repeats, but StopLocalize disables the timer on its first tick.
                    localizeDuration.Change(time * 1000, time * 1000);
                    // The first poll runs one second after start; LocalizeCallback then replaces
                    // the period with one-shot re-arming.
                    localizeLog.Change(1000, 1000);


                }

            }

            SysGWSmartHomeUtility.SetDefaultCursor();
        }

        /// <summary>
        /// Only the duration timer is disabled here; the poll timer stops because its callback
        /// checks isLocalizing. ConfigureDriver calls this even when no session is running, and
        /// then it only restores the buttons.
        /// </summary>
        private void StopLocalize()
        {
            localizeDuration.Change(-1, -1);
            isLocalizing = false;
            // StopLocalize is reached from the UI thread and from the duration timer's thread-pool
            // thread, so control changes are posted to the UI thread with BeginInvoke.
            this.BeginInvoke(new DelegateStopLocalize(InvokeStopLocalize));            
        }

        public delegate void DelegateStopLocalize();
        /// <summary>
        /// Restores the buttons changed in buttonLocalize_Click; the tree and the text box keep the
        /// state localizing left them in.
        /// </summary>
        private void InvokeStopLocalize()
        {            
            buttonLocalizeStop.Visible = false;
            buttonLocalize.Enabled = true;
            buttonInsert.Enabled = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread when the session time set in buttonLocalize_Click has
        /// passed.
        /// </summary>
        private void LocalizeEnded(object state)
        {
            StopLocalize();
        }

        /// <summary>
        /// Each poll asks the hub for its localize log as a JSON array of channel IDs. For a log of
        /// ["X","Y"], only X is looked up, and a match replaces the whole unconfigured tree with
        /// that one plate.
        /// </summary>
        private void LocalizeCallback(object state)
        {
            try
            {
                // The poll timer is stopped before the server call and re-armed as a one-shot
                // below, so a slow poll never overlaps the next tick.
                localizeLog.Change(-1, -1);
				string str = string.Empty;
				if (viewer.HubInstance.GWSmartHome.ServerRequest.LogLocalizeSmartPlate(viewer.HubInstance.hubIdentifier, ref str))
				{
					if (!string.IsNullOrEmpty(str))
					{
						// An empty array makes plate[0] throw, and the catch below then re-arms
						// the poll.
						List<string> plate = JsonConvert.DeserializeObject<List<string>>(str);
                        List<FunctionChannel> channels = new List<FunctionChannel>();
                        // Only the first ID in the log is shown, and it is looked up among all hub
                        // channels, not just the unconfigured list.
                        string localizedPlate = plate[0];
                        

                        var c = viewer.HubInstance.GatewayHub.Channels.OfType<FunctionChannel>().Where(f => f.Id.Equals(localizedPlate)).FirstOrDefault();
                        // With no matching channel the list stays empty, and the tree keeps its
                        // previous nodes.
                        if (c != null) channels.Add(c);

						// Runs on a timer thread; the tree view is updated on the UI thread.
						if (channels.Count > 0) this.BeginInvoke(new MyDelegate(InvokeAddNodes), channels);
					}
				}

				// Re-armed only while localizing, so after StopLocalize at most the poll already
				// in progress finishes and no further poll is scheduled.
				if (isLocalizing)
				{
					localizeLog.Change(1000, -1);
				}
            }
            catch
            {
                // A failed poll is retried on the next tick while localizing.
                try { if (isLocalizing) localizeLog.Change(1000, -1); } catch { }
            }
            
        }


        public delegate void MyDelegate(List<ObjModel.FunctionChannel> channels);
        /// <summary>
        /// Replaces the tree's nodes instead of appending, so each poll shows only its latest
        /// result.
        /// </summary>
        private void InvokeAddNodes(List<ObjModel.FunctionChannel> channels)
        {
            tvUnconfiguredDrivers.Nodes.Clear();
			tvUnconfiguredDrivers.Nodes.AddRange(AddNodes(channels).ToArray());
			tvUnconfiguredDrivers.Focus();
			tvUnconfiguredDrivers.Select();
			// A single result is preselected, which fires AfterSelect and sets new_driver, so
			// Configure works without a click.
			if (tvUnconfiguredDrivers.Nodes.Count == 1)
			{
				tvUnconfiguredDrivers.SelectedNode = tvUnconfiguredDrivers.Nodes[0];
			}
		}

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            EditDriver();
        }

        /// <summary>
        /// Double-clicking an unconfigured node takes the same path through ConfigureDriver.
        /// </summary>
        private void buttonConfigure_Click(object sender, EventArgs e)
        {
            ConfigureDriver();
        }

        /// <summary>
        /// In insert mode the typed ID takes priority over any tree selection, and insert mode is
        /// left whether or not the ID matches. For a text that matches no channel, new_driver
        /// becomes null, the text box hides, and no dialog opens.
        /// </summary>
        private void ConfigureDriver()
        {       
            if (InsertingEnabled)
            {
                InsertingEnabled = false;
				tvUnconfiguredDrivers.Visible = true;
                textBoxInsert.Visible = false;

                // The typed text must match a channel Id exactly, case included, and is searched
                // among all hub channels.
                new_driver = viewer.HubInstance.GatewayHub.Channels.FirstOrDefault(c => c.Id == textBoxInsert.Text);
                // Insert cleared the tree on the click that showed the text box, so a match
                // becomes the only node there.
                if(new_driver != null) { 
					tvUnconfiguredDrivers.Nodes.AddRange(AddNodes(new List<ObjModel.FunctionChannel> { new_driver }).ToArray());
				}
            }
            
            if (new_driver != null)
            {
                // Localizing stops before the modal dialog opens, so no new results arrive while
                // it is shown.
                StopLocalize();

                // A typed ID that is already configured opens in edit mode instead of configure
                // mode.
                if (configured_smartplate.Any(c => c?.Id == new_driver.Id)) ConfigureDevice(new_driver.Id, AccessMode.edit);
                else ConfigureDevice(new_driver.Id, AccessMode.configure);

            }
        }

        /// <summary>
        /// Does nothing while no configured node has been selected.
        /// </summary>
        private void EditDriver()
        {
            if (edit_driver != null) ConfigureDevice(edit_driver.Id, AccessMode.edit);
        }

        #endregion


        private void buttonReset_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After the user confirms, the selected plate is reset on the hub; on success the viewer
        /// reloads and the plate moves to the unconfigured tree. Nothing happens without a selected
        /// configured plate.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show(this, sysComponents.Resources.SysGWSmartHomeCustomLanguages.remove_smartplate, sysComponents.Resources.SysGWSmartHomeCustomLanguages.remove_smartplateCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if(edit_driver != null)
                {

                    SysGWSmartHomeUtility.SetWaitingCursor();

                    string err = edit_driver.Id;
					if (!viewer.HubInstance.GWSmartHome.ServerRequest.ResetSmartPlate(viewer.HubInstance.hubIdentifier, err))
						SysGWSmartHomeUtility.ShowServerError(this, err);
					else
					{
                        // The configuration is reloaded before the lists and trees are changed.
                        viewer.ReloadConfiguration(false, true, true, null, true);
                        MoveFromConfiguredToUnconfigured();
						SysGWSmartHomeUtility.SetDefaultCursor();
					}
				}
				
			}
        }


        #region events

        private void tvConfiguredDrivers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Tag holds the channel that AddNodes stored, so the cast matches every node this form
            // creates.
            edit_driver = (ObjModel.FunctionChannel)e.Node.Tag;
        }

        private void tvUnconfiguredDrivers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            new_driver = (ObjModel.FunctionChannel)e.Node.Tag;
        }

        #endregion

        #region metodi che triggherano azioni in altri file

        /// <summary>
        /// Keeps the configured list and tree in step after a removal; edit_driver must still hold
        /// the removed plate when this runs.
        /// </summary>
        private void MoveFromConfiguredToUnconfigured()
        {
            configured_smartplate.Remove(edit_driver);
            unconfigured_smartplate.Add(edit_driver);
            // Selecting the added node fires AfterSelect on the unconfigured tree, which sets
            // new_driver to the reset plate so it can be configured again at once.
            tvUnconfiguredDrivers.Nodes.AddRange(AddNodes(new List<ObjModel.FunctionChannel> { edit_driver }).ToArray());
            tvUnconfiguredDrivers.SelectedNode = tvUnconfiguredDrivers.Nodes[0];
            edit_driver = null;
            // Assumes the reset plate is the selected node of the configured tree.
            tvConfiguredDrivers.SelectedNode.Remove();
        }

        /// <summary>
        /// Called only after the Siblings dialog reports success in configure mode. Exceptions are
        /// caught and ignored, so a failure partway leaves the lists and trees as far as they got.
        /// </summary>
        private void MoveFromUnconfiguredToConfigured()
        {
            try
            {
                unconfigured_smartplate.Remove(new_driver);
                configured_smartplate.Add(new_driver);
                
                tvConfiguredDrivers.Nodes.AddRange(AddNodes(new List<ObjModel.FunctionChannel> { new_driver }).ToArray());

                // Selecting the last node fires AfterSelect, so edit_driver becomes the plate just
                // configured.
                tvConfiguredDrivers.SelectedNode = tvConfiguredDrivers.Nodes[tvConfiguredDrivers.Nodes.Count - 1];
                new_driver = null;
                // Clears the whole unconfigured tree, not only the moved node.
                tvUnconfiguredDrivers.Nodes.Clear();

            }
            catch
            {
            }
        }

        /// <summary>
        /// ShowDialog blocks until Siblings closes, and only after that is smartPlateCreated read.
        /// </summary>
        private void ConfigureDevice(string selectedDevice, AccessMode mode)
        {
            Siblings smartPlateParameters = new Siblings(viewer, selectedDevice, mode);
            smartPlateParameters.ShowDialog(this);

            // Lists and trees change only when the dialog reports success, and only configure mode
            // moves the plate.
            if (smartPlateParameters.smartPlateCreated)
            {
                if (mode == AccessMode.configure) {
                    MoveFromUnconfiguredToConfigured(); 
                }

                viewer.ReloadConfiguration(false, true, true, null, true);
            }
        }

        #endregion

        /// <summary>
        /// Makes two server calls in order, each answering with a JSON array of channel IDs.
        /// Example: configured ["A"], unconfigured ["B"] and hub channels B, A, C give configured
        /// [A] and unconfigured [B], and C appears in neither.
        /// </summary>
        private void CompileDriversList()
        {
            string str = string.Empty;
            
			// Set to an empty list before the request, so it is non-null after this method even if
			// a request fails; the unconfigured list stays null if the first request fails.
			configured_smartplate = new List<ObjModel.FunctionChannel>();
			if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetConfiguredDrivers(viewer.HubInstance.hubIdentifier, ref str))
			{
				SysGWSmartHomeUtility.ShowServerError(this, str);
				return;
			}
			// str is reused: it holds the JSON on success and the error message on failure.
			List<string> list = JsonConvert.DeserializeObject<List<string>>(str);


            
			unconfigured_smartplate = new List<ObjModel.FunctionChannel>();
			if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetUnconfiguredDrivers(viewer.HubInstance.hubIdentifier, ref str))
			{
				SysGWSmartHomeUtility.ShowServerError(this, str);
				return;
			}
			// str still holds the first answer if the second call writes nothing; on success it is
			// overwritten with the second array.
			List<string> list2 = JsonConvert.DeserializeObject<List<string>>(str);
			// Both lists follow the hub's channel order, and IDs with no matching channel are
			// dropped. A JSON "null" yields a null list, which the checks skip.
			foreach (ObjModel.FunctionChannel functionChannel in viewer.HubInstance.GatewayHub.Channels)
			{
				// A channel whose ID is in both arrays is added to both lists.
				if (list != null && list.Contains(functionChannel.Id))
				{
					configured_smartplate.Add(functionChannel);
				}
				if (list2 != null && list2.Contains(functionChannel.Id))
				{
					unconfigured_smartplate.Add(functionChannel);
				}
			}
		}

		/// <summary>
		/// Builds one flat node per channel, in input order; an empty input gives an empty list.
		/// </summary>
		private List<TreeNode> AddNodes(List<ObjModel.FunctionChannel> drivers)
        {
            List<TreeNode> nodes = new List<TreeNode>();

			foreach (ObjModel.FunctionChannel driver in drivers)
			{
				// Text is "Description - Id". Tag holds the channel, which the AfterSelect
				// handlers read back.
				TreeNode node = new TreeNode(driver.Description + " - " + driver.Id);
				node.ImageKey = "input";
				node.SelectedImageKey = "input";
				node.Tag = driver;
				nodes.Add(node);
			}
			return nodes;
		}

        private void buttonLocalizeStop_Click(object sender, EventArgs e)
        {
            // Stops the session early; the poll in progress, if any, finishes but is not re-armed.
            StopLocalize();
        }

        /// <summary>
        /// Stops any session and disposes both timers; any exception is ignored so it doesn't block
        /// the form from closing.
        /// </summary>
        private void SmartPlates_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (isLocalizing) {
                    StopLocalize();
                }

                #region stop localize timers

                if (localizeDuration != null)
                {
                    // Each timer is disabled before Dispose so no further callback is scheduled.
                    localizeDuration.Change(-1, -1);
                    localizeDuration.Dispose();
                }

                if (localizeLog != null)
                {
                    localizeLog.Change(-1, -1);
                    localizeLog.Dispose();
                }                
                
                #endregion
            }
            catch  {
            }
        }

        /// <summary>
        /// The alarm dialog receives the configured list object itself, as it stands when the
        /// button is clicked.
        /// </summary>
        private void buttonApplyAlarms_Click(object sender, EventArgs e)
        {
            AlarmStatus alarmStatus = new AlarmStatus(viewer, configured_smartplate);
            alarmStatus.ShowDialog(this);
        }

        private void tvConfiguredDrivers_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Same as the Edit button: opens the selected configured plate in edit mode.
            EditDriver();
        }

        private void tvUnconfiguredDrivers_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
             ConfigureDriver();
        }

        #region designer

        /// <summary>
        /// Designer container, released in Dispose; the two timers are not in it and are disposed
        /// in FormClosing instead.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TreeView tvConfiguredDrivers;
        private Label labelConfiguredDrivers;
        private Label labelUnconfiguredDrivers;
        private Button buttonLocalize;
        private Button buttonInsert;
        private TreeView tvUnconfiguredDrivers;
        private Button buttonConfigure;
        private Button buttonEdit;
        private Button buttonReset;
        private Button buttonLocalizeStop;
        private Button buttonAlarmsSettings;
        private Panel panelNewDrivers;
        private Panel panel1;
        private Button buttonRemove;
        private TextBox textBoxInsert;
        private Panel panelConfiguredDrivers;

        /// <summary>
        /// Releases the designer components; the localize timers are stopped and disposed by
        /// FormClosing, not here.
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
        /// Creates the controls, applies their localized layout and text from the form's resources,
        /// and wires every handler above, including Load, which runs CompileDriversList.
        /// HideSelection is false on both trees, so the selected node stays highlighted while a
        /// button has focus.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartPlates));
            this.tvConfiguredDrivers = new TreeView();
            this.labelConfiguredDrivers = new Label();
            this.labelUnconfiguredDrivers = new Label();
            this.buttonLocalize = new Button();
            this.buttonInsert = new Button();
            this.tvUnconfiguredDrivers = new TreeView();
            this.buttonConfigure = new Button();
            this.buttonEdit = new Button();
            this.buttonReset = new Button();
            this.buttonLocalizeStop = new Button();
            this.buttonAlarmsSettings = new Button();
            this.panelNewDrivers = new Panel();
            this.textBoxInsert = new TextBox();
            this.panel1 = new Panel();
            this.panelConfiguredDrivers = new Panel();
            this.buttonRemove = new Button();
            this.panelNewDrivers.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelConfiguredDrivers.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvConfiguredDrivers
            // 
            resources.ApplyResources(this.tvConfiguredDrivers, "tvConfiguredDrivers");
            this.tvConfiguredDrivers.HideSelection = false;
            this.tvConfiguredDrivers.Name = "tvConfiguredDrivers";
            this.tvConfiguredDrivers.ShowLines = false;
            this.tvConfiguredDrivers.ShowPlusMinus = false;
            this.tvConfiguredDrivers.ShowRootLines = false;
            this.tvConfiguredDrivers.AfterSelect += new TreeViewEventHandler(this.tvConfiguredDrivers_AfterSelect);
            this.tvConfiguredDrivers.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvConfiguredDrivers_NodeMouseDoubleClick);
            // 
            // labelConfiguredDrivers
            // 
            resources.ApplyResources(this.labelConfiguredDrivers, "labelConfiguredDrivers");
            this.labelConfiguredDrivers.Name = "labelConfiguredDrivers";
            // 
            // labelUnconfiguredDrivers
            // 
            resources.ApplyResources(this.labelUnconfiguredDrivers, "labelUnconfiguredDrivers");
            this.labelUnconfiguredDrivers.Name = "labelUnconfiguredDrivers";
            // 
            // buttonLocalize
            // 
            resources.ApplyResources(this.buttonLocalize, "buttonLocalize");
            this.buttonLocalize.Name = "buttonLocalize";
            this.buttonLocalize.UseVisualStyleBackColor = true;
            this.buttonLocalize.Click += new EventHandler(this.buttonLocalize_Click);
            // 
            // buttonInsert
            // 
            resources.ApplyResources(this.buttonInsert, "buttonInsert");
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new EventHandler(this.buttonInsert_Click);
            // 
            // tvUnconfiguredDrivers
            // 
            resources.ApplyResources(this.tvUnconfiguredDrivers, "tvUnconfiguredDrivers");
            this.tvUnconfiguredDrivers.HideSelection = false;
            this.tvUnconfiguredDrivers.Name = "tvUnconfiguredDrivers";
            this.tvUnconfiguredDrivers.Scrollable = false;
            this.tvUnconfiguredDrivers.ShowLines = false;
            this.tvUnconfiguredDrivers.ShowPlusMinus = false;
            this.tvUnconfiguredDrivers.ShowRootLines = false;
            this.tvUnconfiguredDrivers.AfterSelect += new TreeViewEventHandler(this.tvUnconfiguredDrivers_AfterSelect);
            this.tvUnconfiguredDrivers.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvUnconfiguredDrivers_NodeMouseDoubleClick);
            // 
            // buttonConfigure
            // 
            resources.ApplyResources(this.buttonConfigure, "buttonConfigure");
            this.buttonConfigure.Name = "buttonConfigure";
            this.buttonConfigure.UseVisualStyleBackColor = true;
            this.buttonConfigure.Click += new EventHandler(this.buttonConfigure_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
            // 
            // buttonLocalizeStop
            // 
            resources.ApplyResources(this.buttonLocalizeStop, "buttonLocalizeStop");
            this.buttonLocalizeStop.Name = "buttonLocalizeStop";
            this.buttonLocalizeStop.UseVisualStyleBackColor = true;
            this.buttonLocalizeStop.Click += new EventHandler(this.buttonLocalizeStop_Click);
            // 
            // buttonAlarmsSettings
            // 
            resources.ApplyResources(this.buttonAlarmsSettings, "buttonAlarmsSettings");
            this.buttonAlarmsSettings.Name = "buttonAlarmsSettings";
            this.buttonAlarmsSettings.UseVisualStyleBackColor = true;
            this.buttonAlarmsSettings.Click += new EventHandler(this.buttonApplyAlarms_Click);
            // 
            // panelNewDrivers
            // 
            this.panelNewDrivers.Controls.Add(this.labelUnconfiguredDrivers);
            this.panelNewDrivers.Controls.Add(this.buttonLocalizeStop);
            this.panelNewDrivers.Controls.Add(this.buttonInsert);
            this.panelNewDrivers.Controls.Add(this.buttonConfigure);
            this.panelNewDrivers.Controls.Add(this.buttonLocalize);
            this.panelNewDrivers.Controls.Add(this.tvUnconfiguredDrivers);
            this.panelNewDrivers.Controls.Add(this.textBoxInsert);
            resources.ApplyResources(this.panelNewDrivers, "panelNewDrivers");
            this.panelNewDrivers.Name = "panelNewDrivers";
            // 
            // textBoxInsert
            // 
            resources.ApplyResources(this.textBoxInsert, "textBoxInsert");
            this.textBoxInsert.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxInsert.Name = "textBoxInsert";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvConfiguredDrivers);
            this.panel1.Controls.Add(this.panelConfiguredDrivers);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panelConfiguredDrivers
            // 
            this.panelConfiguredDrivers.Controls.Add(this.labelConfiguredDrivers);
            this.panelConfiguredDrivers.Controls.Add(this.buttonAlarmsSettings);
            this.panelConfiguredDrivers.Controls.Add(this.buttonRemove);
            this.panelConfiguredDrivers.Controls.Add(this.buttonEdit);
            this.panelConfiguredDrivers.Controls.Add(this.buttonReset);
            resources.ApplyResources(this.panelConfiguredDrivers, "panelConfiguredDrivers");
            this.panelConfiguredDrivers.Name = "panelConfiguredDrivers";
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            // 
            // SmartPlates
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelNewDrivers);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmartPlates";
            this.ShowIcon = false;
            this.FormClosing += new FormClosingEventHandler(this.SmartPlates_FormClosing);
            this.Load += new EventHandler(this.SmartPlates_Load);
            this.panelNewDrivers.ResumeLayout(false);
            this.panelNewDrivers.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelConfiguredDrivers.ResumeLayout(false);
            this.panelConfiguredDrivers.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
