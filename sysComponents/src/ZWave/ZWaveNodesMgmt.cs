/*
 * Windows Forms editor for a Z-Wave controller's node list. It shows the nodes in
 * controller._temp_nodes as a four-level tree (controller, node, device type, command instances),
 * binds the selected entry to a property grid, and sends controller commands from right-click
 * menus. Inclusion and exclusion start through a countdown pop-up, and the controller's status
 * replies are written back into adding_node and removing_node, which UpdateButtons turns into menu
 * captions and the timer's state. Longer node commands run on a BackgroundWorker while a waiting
 * pop-up is shown. A static update path reads a release description, compares versions, downloads
 * a zip, extracts it and hands zwavedb.db to the controller's database class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using sysComponents.ZWaveController;
using commComponents;
using Ionic.Zip;
using System.Runtime.Remoting;


namespace sysComponents.ZWave
{
    public partial class ZWaveNodesMgmt : Form
    {
        #region variables
        /// <summary>
        /// Must be assigned before the form is shown. The Shown handler skips all loading when it
        /// is null, and most other handlers use it without a check.
        /// </summary>
        public SysZWaveController controller;
        /// <summary>
        /// Address of the release description that DownloadDatabaseUpdateXml fetches and parses for
        /// the version, installer path and date.
        /// </summary>
        private static string xmlFileUrl = "https://updates.example/apps/last_version_cfg_zwavedb.xml";
        /// <summary>
        /// Local copy of that release description. It is overwritten on each check and then read
        /// back with an XmlReader.
        /// </summary>
        private static string xmlFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Elrivex" + Path.DirectorySeparatorChar + "GarvaVioConfigurator" + Path.DirectorySeparatorChar + "last_ver_zwavedb.xml";
        /// <summary>
        /// Destination of the downloaded database zip. Both the synchronous and the asynchronous
        /// download paths extract from this path afterwards.
        /// </summary>
        private static string temp_dbFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Elrivex" + Path.DirectorySeparatorChar + "GarvaVioConfigurator" + Path.DirectorySeparatorChar + "temp_db.zip";
        /// <summary>
        /// Scratch folder that is deleted and recreated before every extraction, so no file from an
        /// earlier archive is left over. IsSafeArchive also uses it as the root that entries must
        /// stay under.
        /// </summary>
        private static string extract_path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Elrivex" + Path.DirectorySeparatorChar + "GarvaVioConfigurator" + Path.DirectorySeparatorChar + "extract_db_path";
        /// <summary>
        /// True while inclusion is treated as running. A click sets it, and askAddNodeStatus
        /// confirms or clears it from the controller's replies.
        /// </summary>
        internal bool adding_node = false;
        internal bool removing_node = false;
        #endregion

        public ZWaveNodesMgmt()
        {
            InitializeComponent();
        }

        #region Tree View Events

        /// <summary>
        /// The controller and device-type entries carry no Tag, so selecting them empties the grid.
        /// Node and command-instance entries show their SysZWave object.
        /// </summary>
        void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            propertyGrid.SelectedObject = treeView1.SelectedNode.Tag;
            PropertyGridRefresh();
        }

        delegate void d_refresh();

        /// <summary>
        /// Looks up a public method named updateProperties on the object's runtime type and calls
        /// it with no arguments when one exists. This lets each shown type refresh its own values
        /// before the grid reads them. The method found must take no parameters.
        /// </summary>
        void refreshPropertyGridElements(Object obj)
        {
            var mi = obj.GetType().GetMethod("updateProperties");
            //get me the function
            if (mi != null)
            {
                mi.Invoke(obj, null);
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it queues the refresh with BeginInvoke
        /// and returns without waiting for it.
        /// </summary>
        public void PropertyGridRefresh()
        {
            if (propertyGrid.InvokeRequired == true)
            {
                propertyGrid.BeginInvoke(new d_refresh(invokePropertyGridRefresh));
            }
            else
            {
                this.invokePropertyGridRefresh();
            }
        }

        public void invokePropertyGridRefresh()
        {
            // Reassigning the current object and then calling Refresh makes the grid show values
            // that changed since it was last bound.
            propertyGrid.SelectedObject = propertyGrid.SelectedObject;
            propertyGrid.Refresh();
        }

        #endregion Tree View Events

        #region utility functions

        /// <summary>
        /// Rebuilds the whole tree from controller._temp_nodes. Level 0 is the single controller
        /// entry, level 1 holds one entry per node, level 2 the node's specific device type, and
        /// level 3 its command instances. The click and menu handlers depend on these levels, for
        /// example when they reach a node from a command instance through Parent.Parent.
        /// </summary>
        private void PopulateList()
        {
            treeView1.Nodes.Clear();
            TreeNode tn_controller = new TreeNode("Controller");
            treeView1.Nodes.Add(tn_controller);
            tn_controller.ImageIndex = 0;
            tn_controller.SelectedImageIndex = 0;
            tn_controller.StateImageIndex = 0;
            foreach (SysZWaveController.SysZWaveNode node in controller._temp_nodes.Values)
            {
                TreeNode exp = new TreeNode("Id: " + node.NodeID.ToString() + " Product: " + node.ManufacturerName + " - " + node.ProductCode + " - " + node.ProductName);
                exp.Tag = node;
                // An inactive node gets image 6 whatever its connection state. An active node gets
                // 2 when connected and 1 otherwise.
                if (node.is_active)
                {
                    if (node.is_connected)
                    {
                        exp.ImageIndex = 2;
                        exp.StateImageIndex = 2;
                        exp.SelectedImageIndex = 2;
                    }
                    else
                    {
                        exp.ImageIndex = 1;
                        exp.StateImageIndex = 1;
                        exp.SelectedImageIndex = 1;
                    }
                }
                else
                {
                    exp.ImageIndex = 6;
                    exp.StateImageIndex = 6;
                    exp.SelectedImageIndex = 6;
                }
                tn_controller.Nodes.Add(exp);
                TreeNode type = new TreeNode();
                // The text comes from casting SpecificType2Byte to DeviceSpecificType. A value
                // with no matching enum member prints as its number.
                type.Text = ((DeviceSpecificType)node.SpecificType2Byte).ToString();
                exp.Nodes.Add(type);
                // A node with no command instance list still gets its device-type entry, just
                // without children.
                if (node._CommandInstances != null)
                {
                    foreach (SysZWaveController.SysZWaveCommandInstance instance in node._CommandInstances)
                    {
                        TreeNode pg_instance = new TreeNode(instance.ToString());
                        pg_instance.Tag = instance;
                        type.Nodes.Add(pg_instance);
                        // Only the listed instance ids get their own icon. Any other id keeps the
                        // tree's default image.
                        switch (instance.CommandInstanceId)
                        {
                            case 37:
                            case 38:
                                pg_instance.ImageIndex = 3;
                                pg_instance.StateImageIndex = 3;
                                pg_instance.SelectedImageIndex = 3;
                                break;
                            case 48:
                            case 156:
                                pg_instance.ImageIndex = 4;
                                pg_instance.StateImageIndex = 4;
                                pg_instance.SelectedImageIndex = 4;
                                break;
                            case 49:
                            case 50:
                                pg_instance.ImageIndex = 5;
                                pg_instance.StateImageIndex = 5;
                                pg_instance.SelectedImageIndex = 5;
                                break;
                            case 64:
                            case 66:
                            case 67:
                                pg_instance.ImageIndex = 8;
                                pg_instance.StateImageIndex = 8;
                                pg_instance.SelectedImageIndex = 8;
                                break;
                        }
                    }
                }
            }
            tn_controller.Expand();
        }

        /// <summary>
        /// Polls the controller's inclusion state and maps the reply onto adding_node, using its
        /// first character. For "3" the reply is split on '|': "3|5|1" gives ["3","5","1"] and
        /// shows "Adding new node : 5", while "3|5|0" shows "Added new node : 5" and clears the
        /// flag. "1" keeps the flag set, and any other first character clears it.
        /// </summary>
        private void askAddNodeStatus()
        {
            Console.WriteLine("AskAddNodeStatus");
            string response;
            if (controller.ControllerQueryAddNode(out response) == true)
            {
                Good(null);
                Console.WriteLine("AskAddNodeStatus result : " + response);
                // The reply must hold at least one character, since Substring(0, 1) throws on an
                // empty string.
                string sel_string = response.Substring(0, 1);
                switch (sel_string)
                {
                    case "3":
                        adding_node = true;
                        string[] array = response.Split(new string[] { "|" }, StringSplitOptions.None);
                        // With fewer than three fields, the flag stays set and the label is not
                        // changed here.
                        if (array.Length > 2)
                        {
                            switch (array[2])
                            {
                                case "1":
                                    statusLabel.Text = "Adding new node : " + array[1];
                                    break;
                                case "0":
                                    statusLabel.Text = "Added new node : " + array[1];
                                    adding_node = false;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "1":
                        adding_node = true;
                        break;
                    default:
                        adding_node = false;
                        break;
                }
                // Runs after every successful reply so that the menu captions and the timer follow
                // the flag just set.
                UpdateButtons();
            }
            else
            {
                // On a failed query the flag keeps its previous value and only the status bar
                // changes.
                Error("Error updating server status : " + controller.GetLastErrorText());
            }
        }

        /// <summary>
        /// Uses the same reply format as askAddNodeStatus, applied to removal and removing_node.
        /// </summary>
        private void askRemoveNodeStatus()
        {
            Console.WriteLine("AskRemoveNodeStatus");
            string response;
            if (controller.ControllerQueryRemoveNode(out response) == true)
            {
                Good(null);
                Console.WriteLine("AskRemoveNodeStatus result : " + response);
                string sel_string = response.Substring(0, 1);
                switch (sel_string)
                {
                    case "3":
                        removing_node = true;
                        string[] array = response.Split(new string[] { "|" }, StringSplitOptions.None);
                        if (array.Length > 2)
                        {
                            switch (array[2])
                            {
                                case "1":
                                    statusLabel.Text = "Removing node : " + array[1];
                                    break;
                                case "0":
                                    statusLabel.Text = "Removed node : " + array[1];
                                    removing_node = false;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "1":
                        removing_node = true;
                        break;
                    default:
                        removing_node = false;
                        break;
                }
                UpdateButtons();
            }
            else
            {
                Error("Error updating server status : " + controller.GetLastErrorText());
            }
        }

        /// <summary>
        /// Given to the inclusion/exclusion pop-up as its completion action, which may run off the
        /// UI thread. Invoke moves the work onto the UI thread and blocks until it is done. Both
        /// statuses are re-read before the node list is reloaded.
        /// </summary>
        private void updateAfterPopUp()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(updateAfterPopUp));
                return;
            }
            UpdateNodeAddRemoveStatus();
            askUpdateNodeList();
        }

        /// <summary>
        /// Asks the controller to reload its nodes and rebuilds the tree only on success. On
        /// failure the old tree stays and the status bar shows the controller's last error.
        /// </summary>
        private void askUpdateNodeList()
        {
            Transitioning("Updating node list...");
            if (controller.ControllerRetrieveNodes() == true)
            {
                PopulateList();
                Good("Node list retrieved");
            }
            else
            {
                Error("Error updating node list : " + controller.GetLastErrorText());
            }
        }

        //INTERFACE refresher - keep!
        private delegate void delegateUpdateToolbar(String msg);

        /// <summary>
        /// Transitioning, Error and Good each marshal themselves onto the UI thread with a blocking
        /// Invoke. Each one then sets the status text and swaps the status icon to update, no or
        /// yes.
        /// </summary>
        private void Transitioning(String text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new delegateUpdateToolbar(Transitioning), new object[] { text });
                return;
            }
            statusLabel.Text = text;
            toolStripLabel1.Image = global::sysComponents.Properties.Resources.update;
        }

        private void Error(String text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new delegateUpdateToolbar(Error), new object[] { text });
                return;
            }
            statusLabel.Text = text;
            toolStripLabel1.Image = global::sysComponents.Properties.Resources.no;
        }

        private void Good(String text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new delegateUpdateToolbar(Good), new object[] { text });
                return;
            }
            // Good(null) only switches the icon and keeps the current status text, as the status
            // polls use it.
            if (text != null) statusLabel.Text = text;
            toolStripLabel1.Image = global::sysComponents.Properties.Resources.yes;
        }

        #endregion

        /// <summary>
        /// The title gets the database info once, and the tree is filled synchronously. The two
        /// status polls run on a thread-pool task, so this handler returns without waiting for the
        /// controller.
        /// </summary>
        private void ZWaveNodesMgmt_Shown(object sender, EventArgs e)
        {
            if (controller != null)
            {
                this.Text = this.Text + " [db: " + SysZWaveController.SysZWaveDatabase.GetDBInfo() + "]";
                PopulateList();
                Task.Factory.StartNew(() =>
                {
                    this.UpdateNodeAddRemoveStatus();
                });
            }
        }

        /// <summary>
        /// Inclusion is queried before exclusion, and each query ends in UpdateButtons.
        /// </summary>
        private void UpdateNodeAddRemoveStatus()
        {
            this.askAddNodeStatus();
            this.askRemoveNodeStatus();
        }

        /// <summary>
        /// Commits the session. The saved collection is cleared first, so it ends up holding
        /// exactly the nodes shown in the tree, each marked inactive. The pending collection is
        /// then emptied and the saved one is written to XML before the form closes.
        /// </summary>
        private void saveNodes_Click(object sender, EventArgs e)
        {
            controller._nodes.Clear();
            foreach (SysZWaveController.SysZWaveNode node in controller._temp_nodes.Values)
            {
                controller._nodes.Add(node._NodeId, node);
                node.is_active = false;
            }
            controller._temp_nodes.Clear();
            controller.saveNodesToXml();
            Close();
        }

        /// <summary>
        /// Derives the menu captions and the timer's state from the two flags. When both are true,
        /// the removal text is written last and stays on the label. The timer runs while either
        /// flag is set.
        /// </summary>
        private void UpdateButtons()
        {
            if (adding_node == true)
            {
                addNodeToolStripMenuItem.Text = "Stop node acquisition";
                statusLabel.Text = "Started node acquisition : press the button on the device to add";
            }
            else
            {
                addNodeToolStripMenuItem.Text = "Start node acquisition";
            }
            if (removing_node == true)
            {
                removeNodeToolStripMenuItem.Text = "Stop node exclusion";
                statusLabel.Text = "Started node exclusion : press the button on the device to remove";
            }
            else
            {
                removeNodeToolStripMenuItem.Text = "Start node esclusion";
            }
            if (adding_node == true || removing_node == true)
            {
                timer1.Enabled = true;
            }
            else
            {
                timer1.Enabled = false;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The right-click menu depends on the tree level: 0 opens the controller menu, 1 the node
        /// menu and 3 the command menu. Only at level 3 does the clicked entry become the selection
        /// that the command handlers read. Binary switch and basic instances get on/off only,
        /// multilevel switches also get the dim value box, and other instance types open no menu.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.Node.Level == 3)
                {
                    treeView1.SelectedNode = e.Node;
                    var type = e.Node.Tag.GetType();
                    if (type == typeof(SysZWaveCommandInstanceSwitchBinary) || type == typeof(SysZWaveCommandInstanceBasic))
                    {
                        turnOff.Enabled = true;
                        turnOn.Enabled = true;
                        setDimmValue.Enabled = false;
                        dimmValueText.Enabled = false;
                        contextMenuCommandInstances.Show(Control.MousePosition);
                    }
                    else if (type == typeof(SysZWaveCommandInstanceSwitchMultilevel))
                    {
                        turnOff.Enabled = true;
                        turnOn.Enabled = true;
                        setDimmValue.Enabled = true;
                        dimmValueText.Enabled = true;
                        contextMenuCommandInstances.Show(Control.MousePosition);
                    }
                }
                else if (e.Node.Level == 0)
                {
                    contextMenuController.Show(Control.MousePosition);
                }
                else if (e.Node.Level == 1)
                {
                    contextMenuNode.Show(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// Sends a set command to the selected command instance, taking the node from the tree
        /// entry two levels up. Instance id 38 is sent "99", and every other id is sent "1".
        /// </summary>
        private void turnOn_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            if (node != null && node.Level == 3)
            {
                SysZWaveController.SysZWaveCommandInstance instance = (SysZWaveController.SysZWaveCommandInstance)node.Tag;
                SysZWaveController.SysZWaveNode sysNode = (SysZWaveController.SysZWaveNode)node.Parent.Parent.Tag;
                if (instance.CommandInstanceId == 38)
                {
                    controller.ControllerSendCommandClassSet(sysNode._NodeId, instance._CommandInstanceId, instance._EndPointId, "99");
                }
                else
                {
                    controller.ControllerSendCommandClassSet(sysNode._NodeId, instance._CommandInstanceId, instance._EndPointId, "1");
                }
            }
        }

        /// <summary>
        /// Same lookup as turnOn_Click, always sending "0".
        /// </summary>
        private void turnOff_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            if (node != null && node.Level == 3)
            {
                SysZWaveController.SysZWaveCommandInstance instance = (SysZWaveController.SysZWaveCommandInstance)node.Tag;
                SysZWaveController.SysZWaveNode sysNode = (SysZWaveController.SysZWaveNode)node.Parent.Parent.Tag;
                controller.ControllerSendCommandClassSet(sysNode._NodeId, instance._CommandInstanceId, instance._EndPointId, "0");
            }
        }

        /// <summary>
        /// The text box content goes to the controller unchanged. Only an empty box is rejected
        /// here.
        /// </summary>
        private void setDimmValue_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(dimmValueText.Text))
            {
                TreeNode node = treeView1.SelectedNode;
                if (node != null && node.Level == 3)
                {
                    SysZWaveController.SysZWaveCommandInstance instance = (SysZWaveController.SysZWaveCommandInstance)node.Tag;
                    SysZWaveController.SysZWaveNode sysNode = (SysZWaveController.SysZWaveNode)node.Parent.Parent.Tag;
                    controller.ControllerSendCommandClassSet(sysNode._NodeId, instance._CommandInstanceId, instance._EndPointId, dimmValueText.Text);
                }
            }
        }

        private void closeWithoutSavingBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Starts inclusion through a pop-up, passing true and 120, with this form as owner. The
        /// flag is set before the pop-up starts so that UpdateButtons shows the stop caption. When
        /// inclusion is already flagged, the click only refreshes the captions.
        /// </summary>
        private void addNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (adding_node == false)
            {
                ZWaveNodeIncRemPopUp pop_up = new ZWaveNodeIncRemPopUp();
                pop_up.ActionWhenTerminated = this.updateAfterPopUp;
                pop_up.ctrl = controller;
                adding_node = true;
                pop_up.SetTimerAndStart(true, 120, this);
            }
            UpdateButtons();
        }

        /// <summary>
        /// Exclusion works like inclusion, with false passed to the pop-up. A second click asks the
        /// controller to stop, and the flag is cleared only when the controller reports success.
        /// </summary>
        private void removeNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (removing_node == false)
            {
                ZWaveNodeIncRemPopUp pop_up = new ZWaveNodeIncRemPopUp();
                pop_up.ActionWhenTerminated = this.updateAfterPopUp;
                pop_up.ctrl = controller;
                removing_node = true;
                pop_up.SetTimerAndStart(false, 120, this);
            }
            else
            {
                if (controller.ControllerStopRemoveNode() == true)
                {
                    statusLabel.Text = "Node removing stopped!";
                    removing_node = false;
                }
            }
            UpdateButtons();
        }

        private void checkNetworkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            controller.ControllerReadNetworkAgain();
        }

        private void healNetworkMenuItem_Click(object sender, EventArgs e)
        {
            controller.startHealing();
        }

        private void nodeReadBtn_Click(object sender, EventArgs e)
        {
            askUpdateNodeList();
        }

        /// <summary>
        /// After an edit the grid is rebound through PropertyGridRefresh, so other values the
        /// edited object changed are shown as well.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            PropertyGridRefresh();
        }

        /// <summary>
        /// Each time the bound object changes, its updateProperties method, if present, runs before
        /// the grid shows it.
        /// </summary>
        private void propertyGrid_SelectedObjectsChanged(object sender, EventArgs e)
        {
            if (propertyGrid.SelectedObject != null)
                refreshPropertyGridElements(propertyGrid.SelectedObject);
        }

        private void factoryResetMenuItem_Click(object sender, EventArgs e)
        {
            controller.ControllerFactoryReset();
        }

        /// <summary>
        /// Soft reset runs through the same worker pop-up as the node commands. The node id
        /// argument is 0 because no node is involved.
        /// </summary>
        private void softResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text_to_show_on_success = null;
            string text_to_show_in_popup = "Going to restart controller..";
            LaunchWorkerWithPopUp(controller.ControllerSoftReset, 0,
                text_to_show_in_popup, text_to_show_on_success);
        }

        private void toolStripProgressBar1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Acts only when a level-1 (node) entry is selected and ignores anything else. The null
        /// success text is replaced in BackgroundWorkerTask with whatever the controller call fills
        /// in.
        /// </summary>
        private void rediscoverNode_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 1)
                {
                    SysZWaveController.SysZWaveNode node = (SysZWaveController.SysZWaveNode)treeView1.SelectedNode.Tag;
                    int nodeID = node.NodeID;
                    string text_to_show_on_success = null;
                    string text_to_show_in_popup = "Going to discover node " + nodeID;
                    LaunchWorkerWithPopUp(controller.RediscoverNode, nodeID,
                        text_to_show_in_popup, text_to_show_on_success);
                }
            }
        }

        private void pingNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 1)
                {
                    SysZWaveController.SysZWaveNode node = (SysZWaveController.SysZWaveNode)treeView1.SelectedNode.Tag;
                    int nodeID = node.NodeID;
                    string text_to_show_on_success = null;
                    string text_to_show_in_popup = "Going to ping node " + nodeID;
                    LaunchWorkerWithPopUp(controller.PingNode, nodeID,
                        text_to_show_in_popup, text_to_show_on_success);
                }
            }
        }

        /// <summary>
        /// Common shape of the controller calls run in the background: a node id in, a text filled
        /// in through ref, and a Boolean result.
        /// </summary>
        private delegate Boolean launcherDelegate(int nodeID, ref string text_to_show);
        
        /// <summary>
        /// Runs a controller call on a BackgroundWorker while a waiting pop-up is shown. Everything
        /// travels in one object array: [0] the call, [1] the node id, [2] the success text and [3]
        /// the pop-up. The worker starts before the pop-up is configured and started, so the call
        /// may already be running when the pop-up appears.
        /// </summary>
        private void LaunchWorkerWithPopUp(launcherDelegate work_del, int nodeID, 
            string text_to_show_in_popup, string text_to_show_on_success)
        {
            ZWaveCommandWaitingPopUp pop_up = new ZWaveCommandWaitingPopUp();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += BackgroundWorkerTask;
            worker.RunWorkerCompleted += BackgroundWorkerEnded;
            worker.RunWorkerAsync(new Object[] { work_del, nodeID, text_to_show_on_success, pop_up });
            pop_up.SetMainText(text_to_show_in_popup);
            pop_up.SetTimerAndStart(10 * 1000);
        }

        /// <summary>
        /// Runs on a worker thread. The text starts as an empty string, so the call always gets a
        /// non-null ref. Whatever the call writes replaces slot 2, and the same array becomes the
        /// Result that BackgroundWorkerEnded unpacks.
        /// </summary>
        private void BackgroundWorkerTask(Object o, DoWorkEventArgs arg)
        {
            Object[] objs = (Object[])arg.Argument;
            launcherDelegate work_del = (launcherDelegate)objs[0];
            string text_to_show_on_success = "";
            work_del((int)objs[1], ref text_to_show_on_success);
            objs[2] = text_to_show_on_success;
            arg.Result = objs;
        }

        /// <summary>
        /// Raised through the synchronization context that RunWorkerAsync captured, here the UI
        /// thread. The pop-up can therefore be told directly that the task finished, with the text
        /// from slot 2.
        /// </summary>
        private void BackgroundWorkerEnded(Object o, RunWorkerCompletedEventArgs arg)
        {
            Console.WriteLine("BG Worker Ended!");
            Object[] objs = (Object[])arg.Result;
            ZWaveCommandWaitingPopUp pop_up = (ZWaveCommandWaitingPopUp)objs[3];
            Console.WriteLine("pop_up is null ? " + (pop_up == null).ToString());
            pop_up.CompletedTask((string)objs[2]);
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The routing view gets the controller before UpdateAndShow, which it needs to read the
        /// routes.
        /// </summary>
        private void showRoutingTableMenuItem_Click(object sender, EventArgs e)
        {
            ZWaveRoutings popup = new ZWaveRoutings();
            popup.ctrl = this.controller;
            popup.UpdateAndShow(this);
        }

        private void restartNeighborDiscoveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 1)
                {
                    SysZWaveController.SysZWaveNode node = (SysZWaveController.SysZWaveNode)treeView1.SelectedNode.Tag;
                    int nodeID = node.NodeID;
                    string text_to_show_on_success = null;
                    string text_to_show_in_popup = "Going to rediscover node neighbors " + nodeID;
                    LaunchWorkerWithPopUp(controller.ControllerNodeNeighborsUpdate, nodeID,
                        text_to_show_in_popup, text_to_show_on_success);
                }
            }
        }

        private void removeNodeFromController_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 1)
                {
                    SysZWaveController.SysZWaveNode node = (SysZWaveController.SysZWaveNode)treeView1.SelectedNode.Tag;
                    int nodeID = node.NodeID;
                    string text_to_show_on_success = null;
                    string text_to_show_in_popup = "Going to remove failed node " + nodeID;
                    LaunchWorkerWithPopUp(controller.ControllerRemoveFailedNode, nodeID,
                        text_to_show_in_popup, text_to_show_on_success);
                }
            }
        }

        /// <summary>
        /// Checks for a newer database release. With a form, it asks the user through message boxes
        /// and starts an asynchronous download whose progress and completion go to that form. With
        /// null, it asks nothing and downloads, extracts and installs synchronously through
        /// FileDownload. An empty download path means the release check failed.
        /// </summary>
        public static void updateDatabase(ZWaveNodesMgmt form)
        {
            DateTime current;
            string version_string;
            SysZWaveController.SysZWaveDatabase.GetDBInfo2(out current, out version_string);
            // current_version stays null when the installed database reports no version. In that
            // case any release with a path is offered, whatever its number.
            Version current_version = null;
            if (!string.IsNullOrEmpty(version_string))
                current_version = new Version(version_string);
            // Overwritten by the out parameter. When the release description has no version, it
            // comes back as 0.0, which is never greater than a parsed installed version: installed
            // 1.4 against 0.0 gives "No updated version available!".
            Version release_version = new Version();
            DateTime release;
            string path;
            DownloadDatabaseUpdateXml(out release, out release_version, out path);
            if (form != null)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    if (current_version != null)
                    {
                        // Version compares component by component, so 2.10 counts as newer than
                        // 2.9.
                        if (release_version > current_version)
                        {
                            var result = MessageBox.Show(commonDefs.main_form, "New Z-Wave database version available : " + release_version
                                + " Do you want to download it?",
                                    "Download new version?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            // Only Yes starts the download. No and Cancel both keep the current
                            // database.
                            if (result == DialogResult.Yes)
                            {
                                FileDownload(path, ZWaveNodesMgmt.temp_dbFile, form);
                            }
                        }
                        else
                        {
                            MessageBox.Show(commonDefs.main_form, "No updated version available!", "Z-Wave database update", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        var result = MessageBox.Show(commonDefs.main_form, "New Z-Wave database version available : " + release_version
                            + " Do you want to download it?",
                                "Download new version?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            FileDownload(path, ZWaveNodesMgmt.temp_dbFile, form);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(commonDefs.main_form, "Error contacting server: Please retry later",
                        "Z-Wave database update", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            else
            {
                // Without a form the same decisions are made without asking, and a failed check
                // does nothing.
                if (!string.IsNullOrEmpty(path))
                {
                    if (current_version != null)
                    {
                        if (release_version > current_version)
                        {
                            FileDownload(path, ZWaveNodesMgmt.temp_dbFile, form);
                        }
                    }
                    else
                    {
                        FileDownload(path, ZWaveNodesMgmt.temp_dbFile, form);
                    }
                }
            }
        }

        private void databaseUpdateMenuItem_Click(object sender, EventArgs e)
        {
            updateDatabase(this);
        }

        /// <summary>
        /// Fetches url into dest_file. With a form, the download is asynchronous and extraction
        /// happens later in form.Completed. Without one, it blocks, then extracts the archive from
        /// temp_dbFile and installs zwavedb.db itself. Extraction always reads temp_dbFile rather
        /// than dest_file, so every caller here passes temp_dbFile. Any exception from downloading
        /// or extracting stops in the empty catch and does not reach the caller.
        /// </summary>
        public static void FileDownload(string url, string dest_file, ZWaveNodesMgmt form)
        {
            try
            {
                WebClient MyWebClient = new WebClient();
                if (form != null)
                {
                    MyWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(form.Completed);
                    MyWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(form.ProgressChanged);
                    MyWebClient.DownloadFileAsync(new Uri(url), dest_file);
                }
                else
                {
                    MyWebClient.DownloadFile(new Uri(url), dest_file);
                    if (System.IO.Directory.Exists(extract_path))
                    {
                        System.IO.Directory.Delete(extract_path, true);
                    }
                    System.IO.Directory.CreateDirectory(extract_path);
                    using (ZipFile zip_file = new ZipFile(temp_dbFile))
                    {
                        // If any entry would resolve outside the extraction folder, nothing is
                        // extracted. zwavedb.db is then missing, so the "corrupted" message is
                        // shown instead of installing.
                        if (IsSafeArchive(zip_file))
                            zip_file.ExtractAll(extract_path, ExtractExistingFileAction.OverwriteSilently);
                        if(File.Exists(extract_path + Path.DirectorySeparatorChar + "zwavedb.db"))
                        {
                            SysZWaveController.SysZWaveDatabase.replaceDBFile(extract_path + Path.DirectorySeparatorChar + "zwavedb.db");
                        }
                        else
                        {
                            MessageBox.Show(commonDefs.main_form, "Downloaded file is corrupted", "Error downloading ZWave Database", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on each progress event of the asynchronous download. The title shows the
        /// percentage, for example "ZWave Nodes Manager [Downloading db: 42%]".
        /// </summary>
        public void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                int value = e.ProgressPercentage;
                SetTitleText("ZWave Nodes Manager [Downloading db: " + value + "%]");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finishes the asynchronous download. A cancelled or failed transfer only shows a message.
        /// Otherwise the extraction folder is recreated, the archive is extracted when
        /// IsSafeArchive accepts it, zwavedb.db is installed, and the title and tree are refreshed.
        /// Any exception on the way is swallowed by the empty catch.
        /// </summary>
        public void Completed(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled || e.Error != null)
                {
                    MessageBox.Show(commonDefs.main_form, "Problem downloading Update!");
                    return;
                }
                SetTitleText("ZWave Nodes Manager [Download completed] - Elaborating...");
                if (System.IO.Directory.Exists(extract_path))
                {
                    System.IO.Directory.Delete(extract_path, true);
                }
                System.IO.Directory.CreateDirectory(extract_path);
                using (ZipFile zip_file = new ZipFile(temp_dbFile))
                {
                    if (IsSafeArchive(zip_file))
                        zip_file.ExtractAll(extract_path, ExtractExistingFileAction.OverwriteSilently);
                    if (File.Exists(extract_path + Path.DirectorySeparatorChar + "zwavedb.db"))
                    {
                        SysZWaveController.SysZWaveDatabase.replaceDBFile(extract_path + Path.DirectorySeparatorChar + "zwavedb.db");
                    }
                    else
                    {
                        MessageBox.Show(commonDefs.main_form, "Downloaded file is corrupted", "Error downloading ZWave Database", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    }
                }
                SetTitleText("ZWave Nodes Manager  [db: " + SysZWaveController.SysZWaveDatabase.GetDBInfo() + "]");
                PopulateList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves every entry name against extract_path and accepts the archive only if each
        /// result starts with that folder's full path, compared without case. The root ends in a
        /// separator, so a sibling folder whose name only begins with the same text fails.
        /// GetFullPath removes ".." segments first, so "../x.db" resolves to the parent folder and
        /// is rejected. An archive with no entries is accepted.
        /// </summary>
        private static bool IsSafeArchive(ZipFile zip_file)
        {
            string root = Path.GetFullPath(extract_path + Path.DirectorySeparatorChar);
            foreach (ZipEntry entry in zip_file)
            {
                string target = Path.GetFullPath(Path.Combine(extract_path, entry.FileName));
                if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Uses a blocking Invoke when called off the UI thread, reusing the one-string delegate of
        /// the status helpers.
        /// </summary>
        private void SetTitleText(string text)
        {
            if(this.InvokeRequired == true)
            {
                this.Invoke(new delegateUpdateToolbar(SetTitleText), text);
            }
            else
            {
                this.Text = text;
            }
        }

        /// <summary>
        /// Downloads the release description and reads it with a forward-only XmlReader, whose root
        /// element must be appinfo. The name of the element last opened is remembered, and each
        /// text node is assigned by that name: &lt;version&gt;2.1&lt;/version&gt; gives Version
        /// 2.1, &lt;installer&gt; the download path and &lt;date&gt; the release date. Any
        /// exception, including a version string Version cannot parse, ends the reading, and the
        /// values read until then are returned. The defaults are 0.0, DateTime.MinValue and an
        /// empty path.
        /// </summary>
        private static void DownloadDatabaseUpdateXml(out DateTime releaseDate, out Version releaseVersion, out string downloadPath)
        {
            WebClient MyWebClient = new WebClient();
            Version ver = new Version();
            DateTime rel_date = DateTime.MinValue;
            string path = String.Empty;
            try
            {
                MyWebClient.DownloadFile(xmlFileUrl, xmlFile);
                String currentElement = "";
                XmlReader xReader = XmlReader.Create(xmlFile);
                xReader.MoveToContent();
                if (xReader.NodeType == XmlNodeType.Element && xReader.Name == "appinfo")
                {
                    while (xReader.Read())
                    {
                        if (xReader.NodeType == XmlNodeType.Element)
                            currentElement = xReader.Name;
                        else
                        {
                            if (xReader.NodeType == XmlNodeType.Text && xReader.HasValue)
                            {
                                switch (currentElement)
                                {
                                    case "version":
                                        ver = new Version(xReader.Value);
                                        break;
                                    case "installer":
                                        path = xReader.Value;
                                        break;
                                    case "date":
                                        // A date that fails to parse leaves rel_date at
                                        // DateTime.MinValue, because TryParse sets its out value
                                        // to MinValue on failure.
                                        DateTime.TryParse(xReader.Value, out rel_date);
                                        break;
                                }
                            }
                        }
                    }
                }
                xReader.Close();
            }
            catch
            {
            }
            // The outputs are assigned after the try, so the method returns normally and fills
            // them even when the download or the parse failed.
            releaseDate = rel_date;
            releaseVersion = ver;
            downloadPath = path;
        }
    }
}
