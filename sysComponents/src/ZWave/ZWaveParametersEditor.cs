/*
 * Lets the user view and edit one node's configuration parameters, and read them from or write
 * them to the node through the controller. The public `parameters`, `parent_node` and `controller`
 * fields must be set, and `SetItemsInList` called, before the form is shown, because the Shown
 * handler starts a full read at once. Picking a tree node rebuilds the right-hand panel from that
 * parameter's description and stores the parameter in the panel's Tag, which the edit handlers use
 * to write user input back into it. Full reads and writes each run on their own BackgroundWorker,
 * with the tree, panel and buttons disabled until the completion handler re-enables them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static sysComponents.SysZWaveController;
using System.Threading;
using commComponents;

namespace sysComponents.ZWave
{
    public partial class ZWaveParametersEditor : Form
    {
        /// <summary>
        /// Parameter descriptions shown in the tree and walked in enumeration order by both
        /// workers; their selectedValue and valid_data fields are where read results and user edits
        /// are kept.
        /// </summary>
        public Dictionary<int, SysZWaveParamDescription> parameters;
        /// <summary>
        /// Node whose _NodeId addresses every read and write; it must be set before any transfer
        /// starts.
        /// </summary>
        public SysZWaveNode parent_node;
        public SysZWaveController controller;

        /// <summary>
        /// Left and top margins in pixels, used by both UpdateSelection and the Resize handler so
        /// that a rebuilt panel and a resized one line up the same way.
        /// </summary>
        int padding_left = 10, padding_top = 10;

        /// <summary>
        /// Checked only in the Shown handler; while true, showing the form starts a full read from
        /// the node.
        /// </summary>
        bool need_parameter_update = true;

        /// <summary>
        /// Two separate workers so that reading and writing have their own progress and completion
        /// handlers; the click handlers check both IsBusy flags so only one runs at a time.
        /// </summary>
        BackgroundWorker parameterUpdater, parameterStorer;

        public ZWaveParametersEditor()
        {
            InitializeComponent();

            // Progress reporting is enabled because DoWork calls ReportProgress, which throws
            // InvalidOperationException when it is disabled.
            parameterUpdater = new BackgroundWorker();
            parameterUpdater.WorkerSupportsCancellation = true;
            parameterUpdater.WorkerReportsProgress = true;
            parameterUpdater.ProgressChanged += new ProgressChangedEventHandler(parameterUpdater_ProgressChanged);
            parameterUpdater.RunWorkerCompleted += new RunWorkerCompletedEventHandler(parameterUpdater_RunWorkerCompleted);
            parameterUpdater.DoWork += new DoWorkEventHandler(parameterUpdater_DoWork);

            parameterStorer = new BackgroundWorker();
            parameterStorer.WorkerSupportsCancellation = true;
            parameterStorer.WorkerReportsProgress = true;
            parameterStorer.ProgressChanged += new ProgressChangedEventHandler(parameterStorer_ProgressChanged);
            parameterStorer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(parameterStorer_RunWorkerCompleted);
            parameterStorer.DoWork += new DoWorkEventHandler(parameterStorer_DoWork);
        }

        #region Event handlers
        /// <summary>
        /// Rebuilds the tree with one top-level node per parameter, labelled as number, dash, name
        /// (for example "3 - Wake up interval"). The Tag holds the description object that
        /// UpdateSelection and the context menu cast back. It throws if `parameters` is still null.
        /// </summary>
        public void SetItemsInList()
        {
            treeView1.Nodes.Clear();
            foreach (SysZWaveParamDescription param in parameters.Values)
            {
                TreeNode item = new TreeNode(param.pNumber.ToString() + " - " + param.pName);
                item.Tag = param;
                // Each node carries the shared context menu, so its save and retrieve items act on
                // treeView1.SelectedNode.
                item.ContextMenuStrip = contextMenuStrip1;
                treeView1.Nodes.Add(item);
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateSelection();
        }

        /// <summary>
        /// Lays the panel's controls out again from the top, one under another with 10 px between
        /// them, so that wrapped text reflows at the new width. Controls are placed in the panel's
        /// collection order, which matches the order UpdateSelection added them.
        /// </summary>
        private void ZWaveParametersEditor_Resize(object sender, EventArgs e)
        {
            int current_y = padding_top;
            foreach (Control ctrl in splitContainer1.Panel2.Controls)
            {
                if (ctrl.GetType()!=typeof(CheckBox))
                {
                    // The height bound of Int32.MaxValue lets MeasureText wrap freely at the panel
                    // width, so only the height of the result matters. For example, a 300 px panel
                    // gives a 280 px wide control.
                    Size newSize = new Size(splitContainer1.Panel2.Width - 2 * padding_left, Int32.MaxValue);
                    newSize = TextRenderer.MeasureText(ctrl.Text, ctrl.Font, newSize, TextFormatFlags.WordBreak);
                    // The lower bound of font height plus 5 keeps a single-line TextBox, or an
                    // empty one, from collapsing to the text height.
                    ctrl.Size = new Size(splitContainer1.Panel2.Width - 2 * padding_left, Math.Max(ctrl.Font.Height + 5, newSize.Height + 5));
                    ctrl.Location = new Point(padding_left, current_y);
                    current_y += ctrl.Height + 10;
                }
                else
                {
                    // The measure width is 15 px narrower than the width the checkbox gets; with a
                    // 300 px panel the text wraps at 265 px while the checkbox is 280 px wide.
                    Size newSize = new Size(splitContainer1.Panel2.Width - 2 * padding_left-15, Int32.MaxValue); //-15 to account for the checkbox on the left
                    newSize = TextRenderer.MeasureText(ctrl.Text, ctrl.Font, newSize, TextFormatFlags.WordBreak);
                    ctrl.Size = new Size(splitContainer1.Panel2.Width - 2 * padding_left, newSize.Height + 5);
                    ctrl.Location = new Point(padding_left, current_y);
                    current_y += ctrl.Height + 10;
                }
                
            }
        }
        #endregion


        #region Parameters handling
        
        /// <summary>
        /// Replaces the right-hand panel with editors for the selected parameter: a wrapped
        /// description label, then either one checkbox per option or a single TextBox. It does
        /// nothing when nothing is selected, and parameter types other than the three handled get
        /// only the label. It is also called after reads and writes so the panel shows the values
        /// now held in the description.
        /// </summary>
        private void UpdateSelection()
        {
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Tag != null)
            {
                SysZWaveParamDescription param = (SysZWaveParamDescription)treeView1.SelectedNode.Tag;

                // The Tag on the panel is the shared state both edit handlers cast back to find
                // which parameter to update, so it must be set before any editor control is added
                // and can raise events.
                splitContainer1.Panel2.Tag = param;
                splitContainer1.Panel2.Controls.Clear();

                //create label for the parameter description
                Label label = new Label();
                label.Text = param.pDescription;
                label.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                label.Location = new Point(padding_left, padding_top);
                Size newSize = new Size(splitContainer1.Panel2.Width - 2 * padding_left, Int32.MaxValue);
                newSize = TextRenderer.MeasureText(label.Text, label.Font, newSize, TextFormatFlags.WordBreak);
                label.Size = new Size(splitContainer1.Panel2.Width - 2 * padding_left, newSize.Height + 5);
                splitContainer1.Panel2.Controls.Add(label);

                //create options controls
                int current_y = label.Location.Y + label.Height + 10;
                switch (param.pType)
                {
                    // Options behave like radio buttons (see option_check_CheckedChanged), but
                    // checkboxes are used so the text can wrap at the top-left check.
                    case SysZWaveParamType._selector:
                        foreach (SysZWaveParamOption option in param.pOptions)
                        {
                            CheckBox checkbox = new CheckBox();
                            checkbox.Text = option.oDescription;
                            checkbox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                            checkbox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
                            checkbox.Tag = option;
                            Size sizeNew = new Size(splitContainer1.Panel2.Width - 15 - 2 * padding_left, Int32.MaxValue);
                            sizeNew = TextRenderer.MeasureText(option.oDescription, checkbox.Font, sizeNew, TextFormatFlags.WordBreak);
                            checkbox.Size = new Size(splitContainer1.Panel2.Width - 2 * padding_left, sizeNew.Height + 5);
                            checkbox.Location = new Point(padding_left, current_y);
                            // When the last read failed or has not happened, no option is checked
                            // instead of matching against a stale selectedValue.
                            if (param.valid_data)
                            {
                                checkbox.Checked = (option.oValue == param.selectedValue);
                            }
                            else
                            {
                                checkbox.Checked = false;
                            }
                            // The handler is attached after Checked is set, so building the panel
                            // does not fire it and overwrite selectedValue.
                            checkbox.CheckedChanged += new EventHandler(option_check_CheckedChanged);
                            current_y += checkbox.Size.Height + 10;
                            splitContainer1.Panel2.Controls.Add(checkbox);
                        }
                        break;

                    case SysZWaveParamType._numeric:
                    // Numeric and constant parameters share a TextBox; constants are shown
                    // read-only so their value can be read but not edited.
                    case SysZWaveParamType._constant:
                        {
                            TextBox txt = new TextBox();
                            if (param.valid_data)
                            {
                                txt.Text = param.selectedValue.ToString();
                            }
                            else
                            {
                                txt.Text = "";
                            }
                            txt.Size = new Size(splitContainer1.Panel2.Width - 2 * padding_left, txt.Font.Height + 5);
                            txt.Location = new Point(padding_left, current_y);
                            txt.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                            // Attached after Text is assigned, for the same reason as the checkbox
                            // handler: filling the box must not feed back into the parameter.
                            txt.TextChanged += new EventHandler(option_value_TextChanged);

                            if (param.pType == SysZWaveParamType._constant)
                            {
                                txt.ReadOnly = true;
                            }

                            current_y += txt.Size.Height + 10;
                            splitContainer1.Panel2.Controls.Add(txt);
                        }
                        break;
                }
            }

        }

        
        /// <summary>
        /// Parses the typed text straight into the parameter's selectedValue. An empty box leaves
        /// the value as it was. On text that is not an int, TryParse sets selectedValue to 0 and
        /// the box is cleared. For example, "12a" gives 0 and an empty box. Clearing raises this
        /// handler again with empty text, which the IsNullOrEmpty check skips.
        /// </summary>
        void option_value_TextChanged(object sender, EventArgs e)
        {
            SysZWaveParamDescription param = (SysZWaveParamDescription)splitContainer1.Panel2.Tag;
            TextBox txt = (TextBox)sender;
            if (!String.IsNullOrEmpty(txt.Text))
            {
                if (!Int32.TryParse(txt.Text, out param.selectedValue))
                {
                    txt.Text = "";
                }
            }

        }
                
        /// <summary>
        /// Makes the option checkboxes act as a radio group: checking one takes its oValue and
        /// unchecks the rest. Unchecking the checked one re-checks the first other checkbox in the
        /// panel and takes that option's value. With a single option, unchecking leaves it
        /// unchecked and selectedValue unchanged.
        /// </summary>
        void option_check_CheckedChanged(object sender, EventArgs e)
        {
            SysZWaveParamDescription param = (SysZWaveParamDescription)splitContainer1.Panel2.Tag;
            CheckBox chk = (CheckBox)sender;
            if (chk.Checked)
            {

                param.selectedValue = ((SysZWaveParamOption)chk.Tag).oValue;
                foreach (Control ctrl in splitContainer1.Panel2.Controls)
                {
                    if (ctrl.GetType() == typeof(CheckBox))
                    {
                        CheckBox chk2 = (CheckBox)ctrl;
                        if (chk2 != chk)
                        {
                            // Detaching the handler while another checkbox is changed stops that
                            // change from running this handler again and undoing the choice just
                            // made.
                            chk2.CheckedChanged -= new EventHandler(option_check_CheckedChanged);
                            chk2.Checked = false;
                            chk2.CheckedChanged += new EventHandler(option_check_CheckedChanged);
                        }
                    }
                }
            }
            else
            {

                foreach (Control ctrl in splitContainer1.Panel2.Controls)
                {
                    if (ctrl.GetType() == typeof(CheckBox))
                    {
                        CheckBox chk2 = (CheckBox)ctrl;
                        if (chk2 != chk)
                        {
                            chk2.CheckedChanged -= new EventHandler(option_check_CheckedChanged);
                            chk2.Checked = true;
                            chk2.CheckedChanged += new EventHandler(option_check_CheckedChanged);

                            param.selectedValue = ((SysZWaveParamOption)chk2.Tag).oValue;

                            // Only the first other checkbox is re-checked, so exactly one option
                            // stays selected.
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// The first read starts here and not in the constructor, so the form and its status bar
        /// are on screen while the worker reports progress.
        /// </summary>
        private void ZWaveParametersEditor_Shown(object sender, EventArgs e)
        {
            if (need_parameter_update)
            {
                treeView1.Enabled = false;
                splitContainer1.Panel2.Enabled = false;
                startParameterUpdate();
            }
            
        }
        #endregion


        #region Commonly used methods
        /// <summary>
        /// Enables or disables both action buttons from any thread, re-entering itself on the UI
        /// thread through Invoke when called from a worker.
        /// </summary>
        private void ButtonsEnable(bool enable)
        {

            if (buttonParametersReload.InvokeRequired)
            {
                buttonParametersReload.Invoke((MethodInvoker) delegate { ButtonsEnable(enable); } );
            }
            else
            {
                buttonParametersReload.Enabled = enable;
                buttonSaveParameters.Enabled = enable;
            }
        }
        /// <summary>
        /// Reads one parameter from the node; the controller writes the value and its validity
        /// straight into the description's selectedValue and valid_data fields through the out
        /// arguments, and the return value tells whether the exchange succeeded.
        /// </summary>
        private bool updateSingleParameter(SysZWaveParamDescription param)
        {
            return controller.ControllerRetrieveParameterValue(parent_node._NodeId, param.pNumber, out param.selectedValue, out param.valid_data);
        }
        /// <summary>
        /// Writes one parameter's selectedValue to the node using its pNumber and pSize; the return
        /// value tells whether the controller reported success.
        /// </summary>
        private bool storeSingleParameter(SysZWaveParamDescription param)
        {
            return controller.ControllerStoreParameterValue(parent_node._NodeId, param.pNumber, param.pSize, param.selectedValue);
        }
        #endregion
        
        #region Update parameters from node
        /// <summary>
        /// Locks the tree, panel and buttons before starting the read so the user cannot edit
        /// values the worker is overwriting; the worker's completion handler unlocks them.
        /// RunWorkerAsync throws if the worker is already busy, which the click handlers guard
        /// against.
        /// </summary>
        void startParameterUpdate()
        {
            treeView1.Enabled = false;
            splitContainer1.Panel2.Enabled = false;
            ButtonsEnable(false);
            parameterUpdater.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread and reads each parameter in turn, skipping write-only ones but
        /// still counting them toward progress. On the first failed read it shows an error box on
        /// the UI thread and throws; BackgroundWorker catches the exception and passes it to
        /// RunWorkerCompleted as e.Error, so the remaining parameters are not read.
        /// </summary>
        void parameterUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Controls may only be touched on the UI thread, so status setup goes through Invoke.
            this.Invoke((MethodInvoker)delegate
            {
                                            statusLabel.Text = "Starting reading parameters from node....";
                                            toolStripProgressBar1.Value = 0;
                                            toolStripImage.Image = Properties.Resources.update;
                                            toolStripImage.Visible = true;
                                        });

            // A list copy lets the loop use an index into the dictionary's values.
            List<SysZWaveParamDescription> params_list = new List<SysZWaveParamDescription>(parameters.Values);
            for (int i = 0; i < parameters.Count; i++)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
                else
                {
                    SysZWaveParamDescription param = params_list[i];
                    if ((!param.write_only) && (!updateSingleParameter(param)))
                    {
                        this.Invoke((MethodInvoker)delegate { MessageBox.Show(commonDefs.main_form, "Connection with controller lost or node not on-line! Please check network connection. If the node is battery operated it may require a manual wake-up to be reachable.", "Connection lost", MessageBoxButtons.OK, MessageBoxIcon.Error); });
                        throw new Exception("Connection lost!");
                    }
                    else
                    {
                        // Percent is rounded up from the count done so far: with 3 parameters it
                        // reports 34, 67, then 100. An empty dictionary runs no loop and reports
                        // nothing.
                        worker.ReportProgress((int)Math.Ceiling((double)(i + 1) / parameters.Count * 100.0));
                    }
                }
            }
        }

        /// <summary>
        /// Updates the status text and bar with the worker's percentage, which stays within 1 to
        /// 100 and so within the progress bar's default range.
        /// </summary>
        void parameterUpdater_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate
                    {
                        statusLabel.Text = "Reading parameters from node : completion " + e.ProgressPercentage.ToString() + "%";
                        toolStripProgressBar1.Value = e.ProgressPercentage;
                    });
        }

        /// <summary>
        /// Shows the outcome of the read, with an error taking precedence over cancellation, then
        /// refreshes the open parameter's editors from the newly read values and unlocks the form.
        /// Both branches do the same work; the first just moves it onto the UI thread when the
        /// handler runs elsewhere.
        /// </summary>
        void parameterUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (e.Error != null)
                    {
                        statusLabel.Text = "Parameters update reported errors!";
                        this.toolStripImage.Image = sysComponents.Properties.Resources.no;
                        this.toolStripImage.Visible = true;
                    }
                    else if (e.Cancelled)
                    {
                        statusLabel.Text = "Parameters update cancelled!";
                        this.toolStripImage.Image = sysComponents.Properties.Resources.no;
                        this.toolStripImage.Visible = true;
                    }
                    else
                    {
                        statusLabel.Text = "Parameters update completed!";
                        toolStripProgressBar1.Value = 100;
                        this.toolStripImage.Image = sysComponents.Properties.Resources.yes;
                        this.toolStripImage.Visible = true;
                    }
                    UpdateSelection();
                    // The half-second Sleep blocks the UI thread before the progress bar is reset
                    // to 0 and the controls are re-enabled.
                    Thread.Sleep(500);
                    ButtonsEnable(true);
                    toolStripProgressBar1.Value = 0;
                    treeView1.Enabled = true;
                    splitContainer1.Panel2.Enabled = true;
                });
            }
            else
            {
                if (e.Error != null)
                {
                    statusLabel.Text = "Parameters update reported errors!";
                    this.toolStripImage.Image = sysComponents.Properties.Resources.no;
                    this.toolStripImage.Visible = true;
                }
                else if (e.Cancelled)
                {
                    statusLabel.Text = "Parameters update cancelled!";
                    this.toolStripImage.Image = sysComponents.Properties.Resources.no;
                    this.toolStripImage.Visible = true;
                }
                else
                {
                    statusLabel.Text = "Parameters update completed!";
                    toolStripProgressBar1.Value = 100;
                    this.toolStripImage.Image = sysComponents.Properties.Resources.yes;
                    this.toolStripImage.Visible = true;
                }
                UpdateSelection();
                Thread.Sleep(500);
                ButtonsEnable(true);
                toolStripProgressBar1.Value = 0;
                treeView1.Enabled = true;
                splitContainer1.Panel2.Enabled = true;
            }
        }
        #endregion

        #region Save Parameters to node
        /// <summary>
        /// Counterpart of startParameterUpdate for writing: it locks the same controls and starts
        /// the store worker, whose completion handler unlocks them.
        /// </summary>
        private void startParameterStore()
        {
            treeView1.Enabled = false;
            splitContainer1.Panel2.Enabled = false;
            ButtonsEnable(false);
            parameterStorer.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread and writes every parameter's current selectedValue to the node,
        /// write-only ones included. Progress is computed the same way as for reading. The first
        /// failed write shows an error box and throws, which ends up as e.Error in the completion
        /// handler and stops the remaining writes.
        /// </summary>
        void parameterStorer_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            this.Invoke((MethodInvoker)delegate
            {
                statusLabel.Text = "Starting storing parameters to node....";
                toolStripProgressBar1.Value = 0;
                toolStripImage.Image = Properties.Resources.update;
                toolStripImage.Visible = true;
            });

            List<SysZWaveParamDescription> params_list = new List<SysZWaveParamDescription>(parameters.Values);
            for (int i = 0; i < parameters.Count; i++)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
                else
                {
                    SysZWaveParamDescription param = params_list[i];
                    if (!storeSingleParameter(param))
                    {
                        MessageBox.Show(commonDefs.main_form, "Connection with controller lost! Please check network connection.", "Connection lost", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw new Exception("Connection lost!");
                    }
                    else
                    {
                        worker.ReportProgress((int)Math.Ceiling((double)(i + 1) / parameters.Count * 100.0));
                    }
                }
            }
        }

        void parameterStorer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate
            {
                statusLabel.Text = "Storing parameters to node : completion " + e.ProgressPercentage.ToString() + "%";
                toolStripProgressBar1.Value = e.ProgressPercentage;
            });
        }

        /// <summary>
        /// Reports the outcome of the write, always through Invoke, then redraws the open parameter
        /// and re-enables the form in the same order as after a read.
        /// </summary>
        void parameterStorer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate
            {
                if (e.Error != null)
                {
                    statusLabel.Text = "Parameters storing reported errors!";
                    this.toolStripImage.Image = sysComponents.Properties.Resources.no;
                    this.toolStripImage.Visible = true;
                }
                else if (e.Cancelled)
                {
                    statusLabel.Text = "Parameters storing cancelled!";
                    this.toolStripImage.Image = sysComponents.Properties.Resources.no;
                    this.toolStripImage.Visible = true;
                }
                else
                {
                    statusLabel.Text = "Parameters storing completed!";
                    toolStripProgressBar1.Value = 100;
                    this.toolStripImage.Image = sysComponents.Properties.Resources.yes;
                    this.toolStripImage.Visible = true;
                }
                UpdateSelection();
                Thread.Sleep(500);
                ButtonsEnable(true);
                toolStripProgressBar1.Value = 0;
                treeView1.Enabled = true;
                splitContainer1.Panel2.Enabled = true;
            });
        }
        #endregion


        /// <summary>
        /// Starts a full read only when neither worker is running, since RunWorkerAsync on a busy
        /// worker throws and a read during a write would race with it.
        /// </summary>
        private void buttonParametersReload_Click(object sender, EventArgs e)
        {
            if ((parameterUpdater != null) && (parameterUpdater.IsBusy))
            {
                return;
            }
            if ((parameterStorer != null) && (parameterStorer.IsBusy))
            {
                return;
            }
            startParameterUpdate();
        }

        /// <summary>
        /// Starts a full write under the same rule as reload: nothing happens while either worker
        /// is busy.
        /// </summary>
        private void buttonSaveParameters_Click(object sender, EventArgs e)
        {
            if ((parameterUpdater != null) && (parameterUpdater.IsBusy))
            {
                return;
            }
            if ((parameterStorer != null) && (parameterStorer.IsBusy))
            {
                return;
            }
            startParameterStore();
        }

        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            if (node != null)
            {
                SysZWaveParamDescription param = (SysZWaveParamDescription)node.Tag;
            }
        }

        /// <summary>
        /// Saves or retrieves only the selected parameter, running synchronously on the UI thread
        /// and not through the workers. After a successful retrieve, the panel is rebuilt so the
        /// editors show the new value; a save changes no displayed value, so the panel is left as
        /// it is. On failure an error box is shown and the panel is not refreshed.
        /// </summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == saveSelectedParam)
            {
                TreeNode node = treeView1.SelectedNode;
                if (node != null)
                {
                    SysZWaveParamDescription param = (SysZWaveParamDescription)node.Tag;
                    if (!storeSingleParameter(param))
                    {
                        MessageBox.Show(commonDefs.main_form, "Connection with controller lost! Please check network connection.", "Connection lost", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            else if (e.ClickedItem == retrieveSelectedParam)
            {
                TreeNode node = treeView1.SelectedNode;
                if (node != null)
                {
                    SysZWaveParamDescription param = (SysZWaveParamDescription)node.Tag;
                    if (!updateSingleParameter(param))
                    {
                        MessageBox.Show(commonDefs.main_form, "Connection with controller lost! Please check network connection.", "Connection lost", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    UpdateSelection();
                }
            }
        }


    }
}
