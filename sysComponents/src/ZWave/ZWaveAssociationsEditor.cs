/*
 * Lets the user view and edit one Z-Wave node's association groups. SetItemsInList builds a tree
 * from the associations dictionary, and selecting a group fills two checked lists whose ticks edit
 * that group's _AssociatedNodes and _AssociatedNodesMulti sets in memory. Reading from the device,
 * storing to it and clearing it each run on their own BackgroundWorker, which walks every
 * association and reports percent progress to the tool strip. Each run disables the tree, the
 * right panel and the buttons first, and its completion handler re-enables them and refreshes the
 * selected group's lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;
using System.Threading;
using System.Resources;

namespace sysComponents.ZWave
{
    public partial class ZWaveAssociationsEditor : Form
    {
        /// <summary>
        /// Association groups of parent_node, keyed by int. SetItemsInList builds the tree from
        /// this dictionary, and the three workers walk it. The workers also edit the sets held on
        /// these objects, so the same objects are shared with the controller calls.
        /// </summary>
        public Dictionary<int, SysZWaveController.SysZWaveAssociation> associations;
        /// <summary>
        /// Node whose associations are edited. Its id is passed to every controller call, it is
        /// left out of the checked lists, and its names go into the window title. It must be set
        /// before SetItemsInList runs or the form is shown.
        /// </summary>
        public SysZWaveController.SysZWaveNode parent_node;
        /// <summary>
        /// Controller used for every device read, store and clear. It also supplies _temp_nodes for
        /// the checked lists, and it is itself added as the first list entry, standing for node id
        /// 1.
        /// </summary>
        public SysZWaveController controller;

        /// <summary>
        /// Reads each association's member sets from the device. It is started by the Shown event
        /// and by the Reload button.
        /// </summary>
        private System.ComponentModel.BackgroundWorker associationUpdater;
        /// <summary>
        /// Writes each association's current member sets to the device. It is started by the Save
        /// button.
        /// </summary>
        private System.ComponentModel.BackgroundWorker associationStorer;
        /// <summary>
        /// Empties each association's member sets locally and on the device. It is started by the
        /// Clear button.
        /// </summary>
        private System.ComponentModel.BackgroundWorker associationClearer;

        /// <summary>
        /// Margins in pixels around the description label and tab control inside the right split
        /// panel, shared by the resize and selection layout code.
        /// </summary>
        int padding_left = 10;
        int padding_top = 10;

        /// <summary>
        /// When true, showing the form starts a read from the device. Nothing in this class sets it
        /// to false.
        /// </summary>
        bool need_parameter_update = true;

        public ZWaveAssociationsEditor()
        {
            // Designer controls must exist before the handlers below are attached to them.
            InitializeComponent();
            // All three workers are set up the same way. Cancellation is enabled and checked once
            // per association in DoWork, and progress reporting feeds the status label and
            // progress bar.
            associationUpdater = new System.ComponentModel.BackgroundWorker();
            associationUpdater.WorkerSupportsCancellation = true;
            associationUpdater.WorkerReportsProgress = true;
            associationUpdater.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(associationUpdater_ProgressChanged);
            associationUpdater.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(associationUpdater_RunWorkerCompleted);
            associationUpdater.DoWork += new System.ComponentModel.DoWorkEventHandler(associationUpdater_DoWork);

            associationStorer = new System.ComponentModel.BackgroundWorker();
            associationStorer.WorkerSupportsCancellation = true;
            associationStorer.WorkerReportsProgress = true;
            associationStorer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(associationStorer_ProgressChanged);
            associationStorer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(associationStorer_RunWorkerCompleted);
            associationStorer.DoWork += new System.ComponentModel.DoWorkEventHandler(associationStorer_DoWork);

            associationClearer = new System.ComponentModel.BackgroundWorker();
            associationClearer.WorkerSupportsCancellation = true;
            associationClearer.WorkerReportsProgress = true;
            associationClearer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(associationClearer_ProgressChanged);
            associationClearer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(associationClearer_RunWorkerCompleted);
            associationClearer.DoWork += new System.ComponentModel.DoWorkEventHandler(associationClearer_DoWork);

            // These handlers write straight into the selected association's sets, so unticking a
            // box takes effect in memory before any Save.
            checkedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(checkedListBox_ItemCheck);
            checkedListBoxMulti.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(checkedListBoxMulti_ItemCheck);
        }

        /// <summary>
        /// Fills the title and tree from associations and parent_node. It must be called after both
        /// are assigned. It appends to the current title, so each call adds another suffix.
        /// </summary>
        public void SetItemsInList()
        {
            if (parent_node.name != null)
                this.Text += " - " + parent_node._NodeId.ToString() + " : " + parent_node.name + " - " + parent_node.ProductName;
            else
                this.Text += " - " + parent_node._NodeId.ToString() + " : " +parent_node.ProductName;
            
            // Endpoint folders are created lazily, one per distinct nonzero _Endpoint, and the
            // dictionary lets later associations on the same endpoint reuse the folder.
            treeView1.Nodes.Clear();
            Dictionary<int, TreeNode> endpoint_nodes = new Dictionary<int, TreeNode>();
            foreach (SysZWaveController.SysZWaveAssociation association in associations.Values)
            {
                // Endpoint 0 associations go directly at the tree root. The others go under an
                // "Endpoint n" folder that has no Tag, so selecting the folder hides the editor.
                if (association._Endpoint != 0)
                {
                    TreeNode in_node;
                    if (endpoint_nodes.ContainsKey(association._Endpoint))
                        in_node = endpoint_nodes[association._Endpoint];
                    else
                    {
                        in_node = new TreeNode("Endpoint " + association._Endpoint.ToString());
                        treeView1.Nodes.Add(in_node);
                        endpoint_nodes[association._Endpoint] = in_node;
                    }
                    // The display number is _Id modulo 1000. For example, _Id 2003 gives j = 2 and
                    // i = 3, so the node reads "3 - description"; j is only used to get i.
                    int j = association._Id / 1000;
                    int i = association._Id - j*1000;
                    TreeNode association_node = new TreeNode(i.ToString() + " - " + association._Description);
                    // The Tag carries the association object itself. UpdateSelection and the
                    // ItemCheck handlers cast it back, so only association nodes may have a Tag.
                    association_node.Tag = association;

                    in_node.Nodes.Add(association_node);
                }
                else
                {
                    // Root-level groups show the full _Id, unreduced.
                    TreeNode association_node = new TreeNode(association._Id.ToString() + " - " + association._Description);
                    association_node.Tag = association;
                    treeView1.Nodes.Add(association_node);
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateSelection();
        }

        /// <summary>
        /// Relayouts the right panel on form resize. The description label spans the panel width
        /// minus both margins, and its height is the word-wrapped text height plus 5, but never
        /// less than one line plus 5. The tab control fills the remaining height below, with a 10
        /// pixel gap. For example, a 273 pixel wide panel gives a 253 pixel wide label.
        /// </summary>
        private void ZWaveParametersEditor_Resize(object sender, EventArgs e)
        {
            int vertical_panel_position = padding_top;
            // A height of int.MaxValue leaves MeasureText free to wrap to as many lines as the
            // text needs within the given width.
            Size valuelabel_size = new Size(splitContainer1.Panel2.Width - 2 * padding_left, int.MaxValue);
            valuelabel_size = TextRenderer.MeasureText(descriptionLabel.Text, descriptionLabel.Font, valuelabel_size, TextFormatFlags.WordBreak);
            descriptionLabel.Size = new Size(splitContainer1.Panel2.Width - 2 * padding_left, Math.Max(descriptionLabel.Font.Height + 5, valuelabel_size.Height + 5));
            descriptionLabel.Location = new Point(padding_left, vertical_panel_position);
            vertical_panel_position += descriptionLabel.Height + 10;

            tabControl1.Size = new Size(splitContainer1.Panel2.Width - 2 * padding_left,
                                               splitContainer1.Panel2.Height - vertical_panel_position - padding_top);
            tabControl1.Location = new Point(padding_left, vertical_panel_position);

        }

        /// <summary>
        /// Rebuilds the right panel for the selected tree node. It does nothing when no node is
        /// selected, and it hides the editor when the node is an endpoint folder, which has no Tag.
        /// </summary>
        private void UpdateSelection()
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Tag != null)
                {
                    SysZWaveController.SysZWaveAssociation association = (SysZWaveController.SysZWaveAssociation)treeView1.SelectedNode.Tag;
                    descriptionLabel.Visible = true;
                    checkedListBox.Visible = true;
                    descriptionLabel.Text = association._Description;
                    descriptionLabel.Anchor = AnchorStyles.Left|AnchorStyles.Top|AnchorStyles.Right;
                    descriptionLabel.Location = new Point(padding_left, padding_top);
                    Size valuelabel_size = new Size(splitContainer1.Panel2.Width - 2 * padding_left, int.MaxValue);
                    valuelabel_size = TextRenderer.MeasureText(descriptionLabel.Text, descriptionLabel.Font, valuelabel_size, TextFormatFlags.WordBreak);
                    // Unlike the resize handler, there is no minimum height here, so an empty
                    // description yields a label about 5 pixels tall.
                    descriptionLabel.Size = new Size(splitContainer1.Panel2.Width - 2 * padding_left, valuelabel_size.Height+5);
                    int tab_y = descriptionLabel.Location.Y + descriptionLabel.Height + 10;
                    tabControl1.Location = new Point(padding_left, tab_y);
                    
                    // The list is cleared before refilling, so switching groups never keeps
                    // entries from the previous group.
                    checkedListBox.Items.Clear();
                    
                    // The controller is entry 0 and is ticked when node id 1 is in the set. The
                    // ItemCheck handlers map the controller back to id 1 the same way.
                    if (association._AssociatedNodes.Contains(1))
                        checkedListBox.Items.Add(controller, true);
                    else
                        checkedListBox.Items.Add(controller, false);
                    // Every other known node is listed except the edited node itself, ticked when
                    // its NodeID is already in the group.
                    foreach (SysZWaveController.SysZWaveNode node in controller._temp_nodes.Values)
                        if (node._NodeId != parent_node._NodeId)
                        {
                            if (association._AssociatedNodes.Contains(node.NodeID))
                                checkedListBox.Items.Add(node, true);
                            else
                                checkedListBox.Items.Add(node, false);
                        }

                    // The multi-instance tab is filled by the same rules, but from
                    // _AssociatedNodesMulti.
                    checkedListBoxMulti.Items.Clear();

                    if (association._AssociatedNodesMulti.Contains(1))
                        checkedListBoxMulti.Items.Add(controller, true);
                    else
                        checkedListBoxMulti.Items.Add(controller, false);
                    foreach (SysZWaveController.SysZWaveNode node in controller._temp_nodes.Values)
                        if (node._NodeId != parent_node._NodeId)
                        {
                            if (association._AssociatedNodesMulti.Contains(node.NodeID))
                                checkedListBoxMulti.Items.Add(node, true);
                            else
                                checkedListBoxMulti.Items.Add(node, false);
                        }
                }
                else
                {
                    descriptionLabel.Visible = false;
                    checkedListBox.Visible = false;
                }
            }
        }

        /// <summary>
        /// Toggles the Reload, Save and Clear buttons together. If called off the UI thread, it
        /// re-invokes itself there through Invoke and returns, so the property writes below only
        /// ever run on the UI thread.
        /// </summary>
        private void ButtonsEnable(bool enable)
        {
            if (buttonAssociationReload.InvokeRequired)
            {
                buttonAssociationReload.Invoke((MethodInvoker)delegate() { this.ButtonsEnable(enable); });
                return;
            }
            buttonAssociationReload.Enabled = enable;
            buttonSave.Enabled = enable;
            buttonClear.Enabled = enable;
        }

        /// <summary>
        /// ItemCheck fires before the box's state changes, so e.NewValue is the state being
        /// applied. It assumes the selected tree node is an association, which holds whenever the
        /// list has been filled.
        /// </summary>
        private void checkedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            SysZWaveController.SysZWaveAssociation association = (SysZWaveController.SysZWaveAssociation)treeView1.SelectedNode.Tag;
            object node_ref = checkedListBox.Items[e.Index];
            int node_id = 0;
            // The controller entry has no _NodeId of its own, so it is recorded as id 1.
            if (node_ref.GetType() == typeof(SysZWaveController))
                node_id = 1;
            else
                node_id = ((SysZWaveController.SysZWaveNode)(node_ref))._NodeId;

            if (e.NewValue == CheckState.Checked)
            {
                // The Contains checks keep the set free of duplicates and make repeated ticks or
                // unticks harmless.
                if (!association._AssociatedNodes.Contains(node_id))
                    association._AssociatedNodes.Add(node_id);
            }
            else
            {
                if (association._AssociatedNodes.Contains(node_id))
                    association._AssociatedNodes.Remove(node_id);
            }
        }

        /// <summary>
        /// Same mapping as the single-instance handler, but it adds to and removes from
        /// _AssociatedNodesMulti.
        /// </summary>
        private void checkedListBoxMulti_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            SysZWaveController.SysZWaveAssociation association = (SysZWaveController.SysZWaveAssociation)treeView1.SelectedNode.Tag;
            object node_ref = checkedListBox.Items[e.Index];
            int node_id = 0;
            if (node_ref.GetType() == typeof(SysZWaveController))
                node_id = 1;
            else
                node_id = ((SysZWaveController.SysZWaveNode)(node_ref))._NodeId;

            if (e.NewValue == CheckState.Checked)
            {
                if (!association._AssociatedNodesMulti.Contains(node_id))
                    association._AssociatedNodesMulti.Add(node_id);
            }
            else
            {
                if (association._AssociatedNodesMulti.Contains(node_id))
                    association._AssociatedNodesMulti.Remove(node_id);
            }
        }

        /// <summary>
        /// Reads the associations from the device as soon as the form first appears, when
        /// need_parameter_update is set.
        /// </summary>
        private void ZWaveParametersEditor_Shown(object sender, EventArgs e)
        {
            if (need_parameter_update)
                startAssociationUpdate();
        }

        private void updateSingleAssociation(SysZWaveController.SysZWaveAssociation association)
        {
            // Both sets are passed by ref, so this call can fill or replace the sets stored on the
            // association. It runs on the worker thread.
            controller.ControllerRetrieveAssociationsValue(parent_node._NodeId, association._Id, ref association._AssociatedNodes, ref association._AssociatedNodesMulti);
        }

        private void storeSingleAssociation(SysZWaveController.SysZWaveAssociation association)
        {
            // Sends the association's current sets to the device for parent_node. The sets are
            // passed by ref, as for the read.
            controller.ControllerStoreAssociationsValue(parent_node._NodeId, association._Id, ref association._AssociatedNodes, ref association._AssociatedNodesMulti);
        }

        private void clearSingleAssociation(SysZWaveController.SysZWaveAssociation association)
        {
            // The local sets are emptied before the device call. The tree and panel are disabled
            // during the run, so no ItemCheck edits can race with this worker.
            association._AssociatedNodes.Clear();
            association._AssociatedNodesMulti.Clear();
            controller.ControllerClearAssociationsValue(parent_node._NodeId, association._Id);
        }

        /// <summary>
        /// Locks the tree, the editor panel and the buttons so the user cannot change the selection
        /// or tick boxes while the worker reads into the shared sets. The completion handler undoes
        /// this.
        /// </summary>
        private void startAssociationUpdate()
        {
            treeView1.Enabled = false;
            splitContainer1.Panel2.Enabled = false;
            ButtonsEnable(false);
            associationUpdater.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a pool thread. Status updates go through Invoke, and each association is read in
        /// dictionary order, with a cancellation check before each one.
        /// </summary>
        private void associationUpdater_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            this.Invoke((MethodInvoker)delegate()
            {
                statusLabel.Text = "Starting reading associations from node....";
                this.toolStripProgressBar1.Value = 0;
                this.toolStripImage.Image = global::sysComponents.Properties.Resources.update;
                this.toolStripImage.Visible = true;
            });

            // The loop indexes a snapshot list, because a dictionary's Values collection has no
            // indexer.
            List<SysZWaveController.SysZWaveAssociation> association_list = new List<SysZWaveController.SysZWaveAssociation>(associations.Values);
            for (int i = 0; i < associations.Count; i++)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                SysZWaveController.SysZWaveAssociation association = association_list[i];
                updateSingleAssociation(association);
                Console.WriteLine("i = " + i.ToString());
                // Progress is rounded up, so it is 100 only after the last item. With 3
                // associations it reports 34, 67 and 100.
                worker.ReportProgress((int)Math.Ceiling(((double)(i + 1) / (double)associations.Count) * 100));
            }
        }

        /// <summary>
        /// When the worker is started from the UI thread, BackgroundWorker raises this event there
        /// already, so the InvokeRequired branch only matters when it is started from elsewhere.
        /// </summary>
        private void associationUpdater_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    statusLabel.Text = "Reading associations from node : completion " + e.ProgressPercentage.ToString() + "%";
                    this.toolStripProgressBar1.Value = e.ProgressPercentage;
                });
                return;
            }
            statusLabel.Text = "Reading associations from node : completion " + e.ProgressPercentage.ToString() + "%";
            this.toolStripProgressBar1.Value = e.ProgressPercentage;
        }


        /// <summary>
        /// Shows cancelled, error or success status, then refreshes the selected group's lists from
        /// the updated sets. It waits half a second on the UI thread before resetting the bar and
        /// re-enabling the controls.
        /// </summary>
        private void associationUpdater_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    // Cancellation is tested first, so a run that was both cancelled and failed
                    // shows as cancelled.
                    if (e.Cancelled)
                    {
                        statusLabel.Text = "Associations update cancelled!";
                        this.toolStripImage.Image = global::sysComponents.Properties.Resources.no;
                        this.toolStripImage.Visible = true;
                    }
                    else if (e.Error != null)
                    {
                        statusLabel.Text = "Associations update reported errors!";
                        this.toolStripImage.Image = global::sysComponents.Properties.Resources.no;
                        this.toolStripImage.Visible = true;
                    }
                    else
                    {
                        statusLabel.Text = "Associations update completed!";
                        this.toolStripProgressBar1.Value = 100;
                        this.toolStripImage.Image = global::sysComponents.Properties.Resources.yes;
                        this.toolStripImage.Visible = true;
                    }
                    UpdateSelection();
                    Thread.Sleep(500);
                    ButtonsEnable(true);
                    this.toolStripProgressBar1.Value = 0;
                    treeView1.Enabled = true;
                    splitContainer1.Panel2.Enabled = true;
                });
                return;
            }

            if (e.Cancelled)
            {
                statusLabel.Text = "Associations update cancelled!";
                this.toolStripImage.Image = global::sysComponents.Properties.Resources.no;
                this.toolStripImage.Visible = true;
            }
            else if (e.Error != null)
            {
                statusLabel.Text = "Associations update reported errors!";
                this.toolStripImage.Image = global::sysComponents.Properties.Resources.no;
                this.toolStripImage.Visible = true;
            }
            else
            {
                statusLabel.Text = "Associations update completed!";
                this.toolStripProgressBar1.Value = 100;
                this.toolStripImage.Image = global::sysComponents.Properties.Resources.yes;
                this.toolStripImage.Visible = true;
            }
            UpdateSelection();
            Thread.Sleep(500);
            ButtonsEnable(true);
            this.toolStripProgressBar1.Value = 0;
            treeView1.Enabled = true;
            splitContainer1.Panel2.Enabled = true;
        }


        /// <summary>
        /// Same locking as the read, so the sets being written cannot change mid-store.
        /// </summary>
        private void startAssociationStore()
        {
            treeView1.Enabled = false;
            splitContainer1.Panel2.Enabled = false;
            ButtonsEnable(false);
            associationStorer.RunWorkerAsync();
        }

        /// <summary>
        /// Writes each association to the device in dictionary order, with a cancellation check
        /// before each one and progress reported as in the read.
        /// </summary>
        private void associationStorer_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            this.Invoke((MethodInvoker)delegate()
            {
                statusLabel.Text = "Starting storing associations to node....";
                this.toolStripProgressBar1.Value = 0;
                this.toolStripImage.Image = global::sysComponents.Properties.Resources.update;
                this.toolStripImage.Visible = true;
            });
            List<SysZWaveController.SysZWaveAssociation> association_list = new List<SysZWaveController.SysZWaveAssociation>(associations.Values);
            for (int i = 0; i < associations.Count; i++)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                SysZWaveController.SysZWaveAssociation association = association_list[i];
                storeSingleAssociation(association);
                Console.WriteLine("i = " + i.ToString());
                worker.ReportProgress((int)Math.Ceiling(((double)(i + 1) / (double)associations.Count) * 100));
            }
        }

        /// <summary>
        /// These handlers always use Invoke, which simply runs the delegate directly when already
        /// on the UI thread.
        /// </summary>
        private void associationStorer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate()
            {
                statusLabel.Text = "Storing associations to node : completion " + e.ProgressPercentage.ToString() + "%";
                this.toolStripProgressBar1.Value = e.ProgressPercentage;
            });
        }

        /// <summary>
        /// Same outcome reporting, refresh and re-enable sequence as the read's completion handler,
        /// for the store run.
        /// </summary>
        private void associationStorer_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate()
            {
                if (e.Cancelled)
                {
                    statusLabel.Text = "Associations store cancelled!";
                    this.toolStripImage.Image = global::sysComponents.Properties.Resources.no;
                    this.toolStripImage.Visible = true;
                }
                else if (e.Error != null)
                {
                    statusLabel.Text = "Associations store reported errors!";
                    this.toolStripImage.Image = global::sysComponents.Properties.Resources.no;
                    this.toolStripImage.Visible = true;
                }
                else
                {
                    statusLabel.Text = "Associations store completed!";
                    this.toolStripProgressBar1.Value = 100;
                    this.toolStripImage.Image = global::sysComponents.Properties.Resources.yes;
                    this.toolStripImage.Visible = true;
                }
                UpdateSelection();
                Thread.Sleep(500);
                ButtonsEnable(true);
                this.toolStripProgressBar1.Value = 0;
                treeView1.Enabled = true;
                splitContainer1.Panel2.Enabled = true;

            });
        }


        /// <summary>
        /// Same locking as the read. The clearing worker empties the shared sets that the checked
        /// lists show.
        /// </summary>
        private void startAssociationClear()
        {
            treeView1.Enabled = false;
            splitContainer1.Panel2.Enabled = false;
            ButtonsEnable(false);
            associationClearer.RunWorkerAsync();
        }

        /// <summary>
        /// Clears each association in dictionary order, with the same cancellation checks and
        /// progress formula as the other workers.
        /// </summary>
        private void associationClearer_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            this.Invoke((MethodInvoker)delegate()
            {
                statusLabel.Text = "Starting clearing associations to node....";
                this.toolStripProgressBar1.Value = 0;
                this.toolStripImage.Image = global::sysComponents.Properties.Resources.update;
                this.toolStripImage.Visible = true;
            });
            List<SysZWaveController.SysZWaveAssociation> association_list = new List<SysZWaveController.SysZWaveAssociation>(associations.Values);
            for (int i = 0; i < associations.Count; i++)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                SysZWaveController.SysZWaveAssociation association = association_list[i];
                clearSingleAssociation(association);
                Console.WriteLine("i = " + i.ToString());
                worker.ReportProgress((int)Math.Ceiling(((double)(i + 1) / (double)associations.Count) * 100));
            }
        }

        private void associationClearer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate()
            {
                statusLabel.Text = "Clearing associations of node : completion " + e.ProgressPercentage.ToString() + "%";
                this.toolStripProgressBar1.Value = e.ProgressPercentage;
            });
        }

        /// <summary>
        /// After clearing, UpdateSelection redraws the selected group with every box unticked,
        /// since the sets are now empty.
        /// </summary>
        private void associationClearer_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate()
            {
                if (e.Cancelled)
                {
                    statusLabel.Text = "Associations clearing cancelled!";
                    this.toolStripImage.Image = global::sysComponents.Properties.Resources.no;
                    this.toolStripImage.Visible = true;
                }
                else if (e.Error != null)
                {
                    statusLabel.Text = "Associations clear reported errors!";
                    this.toolStripImage.Image = global::sysComponents.Properties.Resources.no;
                    this.toolStripImage.Visible = true;
                }
                else
                {
                    statusLabel.Text = "Associations clear completed!";
                    this.toolStripProgressBar1.Value = 100;
                    this.toolStripImage.Image = global::sysComponents.Properties.Resources.yes;
                    this.toolStripImage.Visible = true;
                }
                UpdateSelection();
                Thread.Sleep(500);
                ButtonsEnable(true);
                this.toolStripProgressBar1.Value = 0;
                treeView1.Enabled = true;
                splitContainer1.Panel2.Enabled = true;

            });
        }

        /// <summary>
        /// Ignores the click while a read or store is in progress. A BackgroundWorker cannot be
        /// started again while it is busy.
        /// </summary>
        private void buttonAssociationReload_Click(object sender, EventArgs e)
        {
            if (associationUpdater != null)
                if (associationUpdater.IsBusy)
                    return;

            if (associationStorer != null)
                if (associationStorer.IsBusy)
                    return;
            startAssociationUpdate();
        }

        /// <summary>
        /// Same busy checks as Reload, then writes the edited sets to the device.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (associationUpdater != null)
                if (associationUpdater.IsBusy)
                    return;

            if (associationStorer != null)
                if (associationStorer.IsBusy)
                    return;
            startAssociationStore();
        }

        /// <summary>
        /// Same busy checks as Reload, then clears every association on the device and in memory.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            if (associationUpdater != null)
                if (associationUpdater.IsBusy)
                    return;

            if (associationStorer != null)
                if (associationStorer.IsBusy)
                    return;
            startAssociationClear();
        }
    }
}
