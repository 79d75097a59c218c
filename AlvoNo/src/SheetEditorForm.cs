/*
 * Hosts a logic-scheme editor made of four parts: a WPF canvas (LogicModuleContainer) inside an
 * ElementHost, a tree of the scheme's nodes and connectors, a library tree of node types that can
 * be dragged onto the canvas, and a property grid for the selection. setCurrentFilePath loads a
 * scheme file, first creating an empty file if none exists and copying a _bak backup. A one-shot
 * timer, re-armed after each run, writes unsaved edits either to a ~-prefixed recovery file or
 * back to the scheme file itself. Canvas selection changes are coalesced onto the WPF dispatcher
 * and then bound to the grid; a multi-selection is wrapped so that only properties browsable on
 * every selected type appear. Tree clicks work in the other direction and set IsSelected on the
 * view models. On close the user is asked to save or discard (discarding copies the backup back
 * over the scheme), and then the recovery file is deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Threading;
using System.Xml;
using LogicModule;
using LogicModule.Resources;
using LogicModuleUtils;
using NetworkModel;
using commComponents;

namespace AlvoNo
{
    /// <summary>
    /// currentFileName, backupFileName and recoveryFileName are set together in setCurrentFilePath.
    /// The autosave callback and both closing handlers read them, so they refer to the loaded file
    /// only once setCurrentFilePath has run.
    /// </summary>
    public class SheetEditorForm : Form
    {
        private AdornedControl.AdornedControl ctrl;
        /// <summary>
        /// The caller's scheme. setCurrentFilePath resets it and hands its network to
        /// loadSchemeXml, so the loaded content ends up in this object's network.
        /// </summary>
        public LogicScheme myScheme;
        
        private string currentFileName = "";
        /// <summary>
        /// Copy of the scheme file taken at each load. Choosing No in the closing prompt copies it
        /// back over the scheme to undo every edit since then.
        /// </summary>
        private string backupFileName = "";
        /// <summary>
        /// Autosave target when targetBackup is true. It is deleted once the form finishes closing.
        /// </summary>
        private string recoveryFileName = "";

        /// <summary>
        /// One-shot timer: save_callback disables it, saves, then re-arms it, so two runs never
        /// overlap. Closing disposes it and sets the field to null, which the callback checks
        /// before re-arming.
        /// </summary>
        System.Threading.Timer autoSave;
        /// <summary>
        /// Chooses where autosave writes: true exports to the recovery file, false saves over the
        /// scheme file itself.
        /// </summary>
        bool targetBackup;
        /// <summary>
        /// The three sort buttons are created by MyPropertyGrid.InsertDefaultSortButton, which
        /// receives these fields by ref.
        /// </summary>
        private ToolStripButton categoryButton;
        private ToolStripButton listedButton;
        private ToolStripButton alphabeticalButton;

        /// <summary>
        /// Reused buffer that holds one snapshot of the canvas selection while ApplySelectionToGrid
        /// runs.
        /// </summary>
        private readonly List<object> currentSelection = new List<object>();
        /// <summary>
        /// True while an ApplySelectionToGrid call is waiting on the dispatcher, so further
        /// selection events queue no second call.
        /// </summary>
        private bool _selectionRefreshQueued;
        /// <summary>
        /// The tree selection as it was before the current change. BeforeSelect captures it and
        /// AfterSelect reads it to clear the previous item.
        /// </summary>
        private System.Windows.Forms.TreeNode lastSelectedTreeNode;

        /// <summary>
        /// Public entry for refreshing the grid from any thread. The constructor points it at
        /// PropertyGridRefresh, which marshals the call to the UI thread.
        /// </summary>
        public commComponents.d_Refresh RefreshLogicModulePropertyGrid;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private LogicModule.LogicModuleContainer logicModuleContainer1;
        /// <summary>
        /// Scheme tree: a root with one child per node and, deeper down, the connectors;
        /// generateTreeNode fills it.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        /// <summary>
        /// Shows either the single selected object or the common-property wrappers built for a
        /// multi-selection.
        /// </summary>
        private commComponents.MyPropertyGrid propertyGrid1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// Library of node types; its named entries can be dragged onto the canvas.
        /// </summary>
        private System.Windows.Forms.TreeView treeView2;

        /// <summary>
        /// InitializeComponent must run first because every following line uses the
        /// designer-created controls. setLogicNodes and getLogicNodes are passed through to the
        /// container unchanged, and targetBackup selects the autosave destination.
        /// </summary>
        public SheetEditorForm(LogicScheme sch, bool targetBackup = true, System.Delegate setLogicNodes = null, System.Delegate getLogicNodes = null)
        {
            InitializeComponent();

            commComponents.ETSStopLight.CloseETS();

            this.myScheme = sch;
            this.logicModuleContainer1.setLogicNodes = setLogicNodes;
            this.logicModuleContainer1.getLogicNodes = getLogicNodes;

            this.logicModuleContainer1.parentForm = this;
            // Loaded fires once the WPF control is live, and the handler then enables keyboard
            // interop for its value input window.
            this.logicModuleContainer1.Loaded += logicModuleContainer1_Loaded;
            // Drops from the library tree arrive on the WPF control. elementHost1 also has
            // AllowDrop set in InitializeComponent, and the drop reaches the Drop handler only
            // with both set.
            this.logicModuleContainer1.AllowDrop = true;
            this.logicModuleContainer1.Drop += logicModuleContainer1_Drop;
            // Hands the container generateTreeNode, for adding nodes to treeView1, and the grid's
            // Refresh, for redraws.
            this.logicModuleContainer1.setDelegates(generateTreeNode, propertyGrid1.Refresh);
            // The toolbar's Simulate switches the view model; the grid and the value bar follow it.
            this.logicModuleContainer1.ViewModel.PropertyChanged += (s, e) =>
            {
                // Only the IsSimulating change is acted on; every other view-model notification
                // passes through without effect.
                if (e.PropertyName == "IsSimulating")
                {
                    updateSimStatus(this.logicModuleContainer1.ViewModel.IsSimulating);
                }
            };

            // One ImageList is shared by both trees, so icons registered on treeView1.ImageList in
            // generateNodesLibrary also serve the library in treeView2. It must be assigned before
            // that call, which dereferences it.
            ImageList imgL = new ImageList();
            imgL.ImageSize = new Size(16, 16);

            treeView1.ImageList = imgL;
            treeView2.ImageList = imgL;

            // Fills the library tree and registers the icon keys that generateTreeNode later
            // reuses for scheme nodes.
            generateNodesLibrary();
            SetupPropertyGridSortToolbar();

            // Coalesce PropertyGrid rebinding to selection change
            this.logicModuleContainer1.networkControl.SelectionChanged += networkControl_SelectionChanged;

            RefreshLogicModulePropertyGrid = new commComponents.d_Refresh(PropertyGridRefresh);
            this.FormClosing += SheetEditorForm_FormClosing;


            this.targetBackup = targetBackup;

            // The first autosave fires after 15000 ms. A period of Timeout.Infinite makes it fire
            // only once, and save_callback re-arms it each time.
            autoSave = new System.Threading.Timer(save_callback, null, 15000, Timeout.Infinite);
        }

        /// <summary>
        /// Replaces the grid's stock toolbar items with the custom sort buttons. The lambda runs
        /// when the default-order button is clicked: it sets the shared commonDefs.sortProperties
        /// flag, switches to NoSort and repaints so the grid shows properties in their declared
        /// order.
        /// </summary>
        private void SetupPropertyGridSortToolbar()
        {
            propertyGrid1.RemoveToolbarItems();

            propertyGrid1.InsertDefaultSortButton(commComponents.Properties.Resources.default_order,
                            grid =>
                            {
                                commonDefs.sortProperties = true;
                                propertyGrid1.PropertySort = PropertySort.NoSort;
                                propertyGrid1.Invalidate();
                            }, ref categoryButton, ref listedButton, ref alphabeticalButton);
            // The grid starts in NoSort, so the listed button is checked to match. The null check
            // covers the helper leaving that button unassigned.
            propertyGrid1.PropertySort = PropertySort.NoSort;
            if (listedButton != null)
            {
                listedButton.Checked = true;
            }
        }


        /// <summary>
        /// Runs on a thread-pool thread. The first Change stops the timer so a slow save cannot
        /// overlap the next tick. The save is posted to the UI thread with BeginInvoke, which
        /// returns at once, so the timer is re-armed without waiting for the save to finish.
        /// </summary>
        private void save_callback(object state)
        {
            autoSave.Change(Timeout.Infinite, Timeout.Infinite);

            // BeginInvoke throws when the form has no window handle, for example while it is being
            // disposed. The empty catch lets the callback still reach the re-arm check below.
            try
            {
                this.BeginInvoke(new Action(() =>
                {
                    // Nothing is written while XmlEdited is false, so an untouched scheme produces
                    // no recovery file and no save.
                    if (this.logicModuleContainer1.ViewModel.Network.XmlEdited)
                    {
                        if (targetBackup)
                        {
                            this.logicModuleContainer1.ViewModel.exportSchemeXml(this.recoveryFileName);
                        }
                        else
                        {
                            this.logicModuleContainer1.ViewModel.saveSchemeXml();
                        }
                    }
                }));
            }
            catch { }

            // Closing sets autoSave to null after disposing it; this check skips re-arming once
            // that has happened.
            if (autoSave != null)
            {
                autoSave.Change(15000, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Paste is enabled while this editor window is active and disabled again when it loses
        /// activation.
        /// </summary>
        private void SheetEditorForm_Activated(object sender, EventArgs e)
        {
            logicModuleContainer1.PasteButtonStatus(true);
        }

        private void SheetEditorForm_Deactivated(object sender, EventArgs e)
        {            
            logicModuleContainer1.PasteButtonStatus(false);
        }

        /// <summary>
        /// This handler is subscribed in the constructor, after the designer's SheetEditorForm_AskToSaveOnClosing,
        /// so it runs after the unsaved-changes prompt.
        /// </summary>
        private void SheetEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A cancel set by the earlier save prompt leaves the timer running and the recovery
            // file in place, because the form stays open.
            if (e.Cancel)
            {
                return;
            }
            if (commonDefs.IsEtsEditorVisible)
            {
                ETSStopLight.CloseETS();
            }

            // Stop, dispose and clear the timer, so a later save_callback sees null and does not
            // re-arm it.
            if (autoSave != null)
            {
                autoSave.Change(Timeout.Infinite, Timeout.Infinite);
                autoSave.Dispose();
                autoSave = null;
            }
            // The recovery file is deleted on every completed close, whatever the answer to the
            // save prompt was.
            if (File.Exists(this.recoveryFileName))
            {
                File.Delete(this.recoveryFileName);
            }
        }

        /// <summary>
        /// EnableModelessKeyboardInterop lets the WPF value input window, shown from this WinForms
        /// form, receive keyboard input such as typed characters.
        /// </summary>
        private void logicModuleContainer1_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ElementHost.EnableModelessKeyboardInterop(logicModuleContainer1.valueInputWidow);
        }

        /// <summary>
        /// Derives the companion paths from filePath. For D:\plant\sheet.xml the recovery file is
        /// D:\plant\~sheet.xml and the backup is D:\plant\sheet_bak.xml. Replace changes every
        /// ".xml" in the path, not only the extension.
        /// </summary>
        public void setCurrentFilePath(string filePath)
        {
            this.currentFileName = filePath;
            this.recoveryFileName = Path.Combine(Path.GetDirectoryName(filePath), "~" + Path.GetFileName(filePath));
            this.backupFileName = filePath.Replace(".xml", "_bak.xml");

            // create logic if it doesn't exist yet
            if (!File.Exists(filePath))
            {
                // The parent folder is created when missing so that the Save below can write the
                // file.
                string parentDir = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(parentDir))
                {
                    Directory.CreateDirectory(parentDir);
                }

                // A missing file is created as a minimal document with empty Nodes and Connections
                // elements, so the load below finds a parseable scheme.
                XmlDocument tmpDoc = new XmlDocument();
                tmpDoc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" ?><Document><Nodes /><Connections /></Document>");

                tmpDoc.Save(filePath);
            }

            //backup
            File.Copy(this.currentFileName, this.backupFileName, true);

            // The backup was just refreshed with overwrite enabled, so it holds the file as it was
            // at this load. reset clears the scheme before loadSchemeXml fills its network from
            // the file. parentForm is passed by ref, so the loader may reassign that field.
            myScheme.reset();
            logicModuleContainer1.ViewModel.loadSchemeXml(this.currentFileName, myScheme.network, ref logicModuleContainer1.parentForm);
        }

        /// <summary>
        /// Overwrites the current scheme file with the chosen file and reloads it.
        /// setCurrentFilePath must have run before, because currentFileName is the copy target. The
        /// reload also takes a new backup, so discarding at close returns to the imported content
        /// rather than the scheme as it was before the import.
        /// </summary>
        public void importNewScheme(string filePath)
        {
            File.Copy(filePath, this.currentFileName, true);
            setCurrentFilePath(currentFileName);
        }

        /// <summary>
        /// Builds a label from two assembly versions: this executable's and that of the assembly
        /// defining LogicCalculator.AnalogFilterComputation. The string ends with a trailing
        /// separator.
        /// </summary>
        public string GetInfoVersions()
        {
            return String.Format("ElriVex - Logic Module {0} - Logic Calculator {1} - ", Assembly.GetExecutingAssembly().GetName().Version, Assembly.GetAssembly(typeof(LogicCalculator.AnalogFilterComputation)).GetName().Version);
        }

        /// <summary>
        /// Builds the drag-and-drop library in treeView2 from the NodesInfo resources in the
        /// NetworkModel assembly. Most entries follow one pattern: the icon resource X_Tree is
        /// registered under key X, Text comes from the localized string X, and Name is the dotted
        /// type key that a drop hands to createNewNode. Group headers get no Name, which keeps
        /// treeView2_ItemDrag from dragging them. Each call appends a fresh set of groups.
        /// </summary>
        public void generateNodesLibrary()
        {
            System.Resources.ResourceManager tmpMan = new System.Resources.ResourceManager("NetworkModel.Resources.NodesInfo", typeof(NodeViewModel).Assembly);

            // Root is used by generateTreeNode for the top node of treeView1. Neither this icon
            // nor Other is attached to a library entry here.
            Image tmpImage = (Image)tmpMan.GetObject("Root");
            treeView1.ImageList.Images.Add("Root", tmpImage);

            tmpImage = (Image)tmpMan.GetObject("Other");
            treeView1.ImageList.Images.Add("Other", tmpImage);

            // INPUT node list
            tmpImage = (Image)tmpMan.GetObject("Input");
            this.treeView1.ImageList.Images.Add("Input", tmpImage);
            // Group header: a top-level node with no Name that carries the group's own icon; its
            // children are the draggable input types.
            TreeNode tmpNode = new TreeNode();
            tmpNode.Text = tmpMan.GetString("group_input");
            tmpNode.ImageKey = "Input";
            tmpNode.SelectedImageKey = "Input";
            this.treeView2.Nodes.Add(tmpNode);
            TreeNode inputNode = tmpNode;

            tmpImage = (Image)tmpMan.GetObject("Input_InternalStatus_Tree");
            this.treeView1.ImageList.Images.Add("Input_InternalStatus", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Input.InternalStatus";
            tmpNode.Text = tmpMan.GetString("Input_InternalStatus");
            tmpNode.ImageKey = "Input_InternalStatus";
            tmpNode.SelectedImageKey = "Input_InternalStatus";
            inputNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Input_KNXinput_Tree");
            this.treeView1.ImageList.Images.Add("Input_KNXinput", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Input.KNXinput";
            tmpNode.Text = tmpMan.GetString("Input_KNXinput");
            tmpNode.ImageKey = "Input_KNXinput";
            tmpNode.SelectedImageKey = "Input_KNXinput";
            inputNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Input_Number_Tree");
            this.treeView1.ImageList.Images.Add("Input_Number", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Input.Number";
            tmpNode.Text = tmpMan.GetString("Input_Number");
            tmpNode.ImageKey = "Input_Number";
            tmpNode.SelectedImageKey = "Input_Number";
            inputNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Input_SheetInput_Tree");
            this.treeView1.ImageList.Images.Add("Input_SheetInput", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Input.SheetInput";
            tmpNode.Text = tmpMan.GetString("Input_SheetInput");
            tmpNode.ImageKey = "Input_SheetInput";
            tmpNode.SelectedImageKey = "Input_SheetInput";
            inputNode.Nodes.Add(tmpNode);


            // OUTPUT node list
            tmpImage = (Image)tmpMan.GetObject("Output");
            this.treeView1.ImageList.Images.Add("Output", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Text = tmpMan.GetString("group_output");
            tmpNode.ImageKey = "Output";
            tmpNode.SelectedImageKey = "Output";
            this.treeView2.Nodes.Add(tmpNode);
            TreeNode outputNode = tmpNode;

            // Output.Command and Output.KNXoutput have no icons of their own. They reuse the icons
            // registered under the Input_InternalStatus and Input_KNXinput keys in the input
            // section.
            tmpNode = new TreeNode();
            tmpNode.Name = "Output.Command";
            tmpNode.Text = tmpMan.GetString("Output_Command");
            tmpNode.ImageKey = "Input_InternalStatus";
            tmpNode.SelectedImageKey = "Input_InternalStatus";
            outputNode.Nodes.Add(tmpNode);

            tmpNode = new TreeNode();
            tmpNode.Name = "Output.KNXoutput";
            tmpNode.Text = tmpMan.GetString("Output_KNXoutput");
            tmpNode.ImageKey = "Input_KNXinput";
            tmpNode.SelectedImageKey = "Input_KNXinput";
            outputNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Output_SheetOutput_Tree");
            this.treeView1.ImageList.Images.Add("Output_SheetOutput", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Output.SheetOutput";
            tmpNode.Text = tmpMan.GetString("Output_SheetOutput");
            tmpNode.ImageKey = "Output_SheetOutput";
            tmpNode.SelectedImageKey = "Output_SheetOutput";
            outputNode.Nodes.Add(tmpNode);


            // ANALOG node list
            tmpImage = (Image)tmpMan.GetObject("Analog");
            this.treeView1.ImageList.Images.Add("Analog", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Text = tmpMan.GetString("group_analog");
            tmpNode.ImageKey = "Analog";
            tmpNode.SelectedImageKey = "Analog";
            this.treeView2.Nodes.Add(tmpNode);
            TreeNode analogNode = tmpNode;

            tmpImage = (Image)tmpMan.GetObject("Analog_Comparator_Tree");
            this.treeView1.ImageList.Images.Add("Analog_Comparator", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.Comparator";
            tmpNode.Text = tmpMan.GetString("Analog_Comparator");
            tmpNode.ImageKey = "Analog_Comparator";
            tmpNode.SelectedImageKey = "Analog_Comparator";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_PIDController_Tree");
            this.treeView1.ImageList.Images.Add("Analog_PIDController", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.PIDController";
            tmpNode.Text = tmpMan.GetString("Analog_PIDController");
            tmpNode.ImageKey = "Analog_PIDController";
            tmpNode.SelectedImageKey = "Analog_PIDController";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_PWM_Tree");
            this.treeView1.ImageList.Images.Add("Analog_PWM", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.PWM";
            tmpNode.Text = tmpMan.GetString("Analog_PWM");
            tmpNode.ImageKey = "Analog_PWM";
            tmpNode.SelectedImageKey = "Analog_PWM";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_Ramp_Tree");
            this.treeView1.ImageList.Images.Add("Analog_Ramp", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.Ramp";
            tmpNode.Text = tmpMan.GetString("Analog_Ramp");
            tmpNode.ImageKey = "Analog_Ramp";
            tmpNode.SelectedImageKey = "Analog_Ramp";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_RangeVerif_Tree");
            this.treeView1.ImageList.Images.Add("Analog_RangeVerif", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.RangeVerif";
            tmpNode.Text = tmpMan.GetString("Analog_RangeVerif");
            tmpNode.ImageKey = "Analog_RangeVerif";
            tmpNode.SelectedImageKey = "Analog_RangeVerif";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_TimeFilterNode_Tree");
            this.treeView1.ImageList.Images.Add("Analog_TimeFilterNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.TimeFilterNode";
            tmpNode.Text = tmpMan.GetString("Analog_TimeFilterNode");
            tmpNode.ImageKey = "Analog_TimeFilterNode";
            tmpNode.SelectedImageKey = "Analog_TimeFilterNode";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_ThresholdFilterNode_Tree");
            this.treeView1.ImageList.Images.Add("Analog_ThresholdFilterNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.ThresholdFilterNode";
            tmpNode.Text = tmpMan.GetString("Analog_ThresholdFilterNode");
            tmpNode.ImageKey = "Analog_ThresholdFilterNode";
            tmpNode.SelectedImageKey = "Analog_ThresholdFilterNode";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_ThermostatAuto_Tree");
            this.treeView1.ImageList.Images.Add("Analog_ThermostatAuto", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.ThermostatAuto";
            tmpNode.Text = tmpMan.GetString("Analog_ThermostatAuto");
            tmpNode.ImageKey = "Analog_ThermostatAuto";
            tmpNode.SelectedImageKey = "Analog_ThermostatAuto";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_ThermostatSetpoint_Tree");
            this.treeView1.ImageList.Images.Add("Analog_ThermostatSetpoint", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.ThermostatSetpoint";
            tmpNode.Text = tmpMan.GetString("Analog_ThermostatSetpoint");
            tmpNode.ImageKey = "Analog_ThermostatSetpoint";
            tmpNode.SelectedImageKey = "Analog_ThermostatSetpoint";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_ThermostatSetpointReverse_Tree");
            this.treeView1.ImageList.Images.Add("Analog_ThermostatSetpointReverse", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.ThermostatSetpointReverse";
            tmpNode.Text = tmpMan.GetString("Analog_ThermostatSetpointReverse");
            tmpNode.ImageKey = "Analog_ThermostatSetpointReverse";
            tmpNode.SelectedImageKey = "Analog_ThermostatSetpointReverse";
            analogNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Analog_MultiThreshold_Tree");
            this.treeView1.ImageList.Images.Add("Analog_MultiThreshold", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Analog.MultiThreshold";
            tmpNode.Text = tmpMan.GetString("Analog_MultiThreshold");
            tmpNode.ImageKey = "Analog_MultiThreshold";
            tmpNode.SelectedImageKey = "Analog_MultiThreshold";
            analogNode.Nodes.Add(tmpNode);

             
            // COUNTER node list
            tmpImage = (Image)tmpMan.GetObject("Counter_UpDownCounter_Tree");
            // The counter header reuses the UpDownCounter icon. That icon is registered here once
            // and used again by the Counter.UpDownCounter child below without a second load.
            this.treeView1.ImageList.Images.Add("Counter_UpDownCounter", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Text = tmpMan.GetString("group_counter");
            tmpNode.ImageKey = "Counter_UpDownCounter";
            tmpNode.SelectedImageKey = "Counter_UpDownCounter";
            this.treeView2.Nodes.Add(tmpNode);
            TreeNode counterNode = tmpNode;

            tmpImage = (Image)tmpMan.GetObject("Counter_TimeCounter_Tree");
            this.treeView1.ImageList.Images.Add("Counter_TimeCounter", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Counter.TimeCounter";
            tmpNode.Text = tmpMan.GetString("Counter_TimeCounter");
            tmpNode.ImageKey = "Counter_TimeCounter";
            tmpNode.SelectedImageKey = "Counter_TimeCounter";
            counterNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Counter_StatCounter_Tree");
            this.treeView1.ImageList.Images.Add("Counter_StatCounter", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Counter.StatCounter";
            tmpNode.Text = tmpMan.GetString("Counter_StatCounter");
            tmpNode.ImageKey = "Counter_StatCounter";
            tmpNode.SelectedImageKey = "Counter_StatCounter";
            counterNode.Nodes.Add(tmpNode);

            tmpNode = new TreeNode();
            tmpNode.Name = "Counter.UpDownCounter";
            tmpNode.Text = tmpMan.GetString("Counter_UpDownCounter");
            tmpNode.ImageKey = "Counter_UpDownCounter";
            tmpNode.SelectedImageKey = "Counter_UpDownCounter";
            counterNode.Nodes.Add(tmpNode);

            // LOGIC node list
            tmpImage = (Image)tmpMan.GetObject("Logic_AndNode_Tree");
            // As with counters, the logic header's icon is the AndNode icon, which the
            // Logic.AndNode child reuses.
            this.treeView1.ImageList.Images.Add("Logic_AndNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Text = tmpMan.GetString("group_logic");
            tmpNode.ImageKey = "Logic_AndNode";
            tmpNode.SelectedImageKey = "Logic_AndNode";
            this.treeView2.Nodes.Add(tmpNode);
            TreeNode logicNode = tmpNode;

            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.AndNode";
            tmpNode.Text = tmpMan.GetString("Logic_AndNode");
            tmpNode.ImageKey = "Logic_AndNode";
            tmpNode.SelectedImageKey = "Logic_AndNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_FilterNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_FilterNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.FilterNode";
            tmpNode.Text = tmpMan.GetString("Logic_FilterNode");
            tmpNode.ImageKey = "Logic_FilterNode";
            tmpNode.SelectedImageKey = "Logic_FilterNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_IfNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_IfNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.IfNode";
            tmpNode.Text = tmpMan.GetString("Logic_IfNode");
            tmpNode.ImageKey = "Logic_IfNode";
            tmpNode.SelectedImageKey = "Logic_IfNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_LatchingRelayNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_LatchingRelayNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.LatchingRelayNode";
            tmpNode.Text = tmpMan.GetString("Logic_LatchingRelayNode");
            tmpNode.ImageKey = "Logic_LatchingRelayNode";
            tmpNode.SelectedImageKey = "Logic_LatchingRelayNode";
            logicNode.Nodes.Add(tmpNode);

            
            tmpImage = (Image)tmpMan.GetObject("Logic_LogicMatrixNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_LogicMatrixNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.LogicMatrixNode";
            tmpNode.Text = tmpMan.GetString("Logic_LogicMatrixNode");
            tmpNode.ImageKey = "Logic_LogicMatrixNode";
            tmpNode.SelectedImageKey = "Logic_LogicMatrixNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_NandNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_NandNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.MemoryNode";
            tmpNode.Text = tmpMan.GetString("Logic_MemoryNode");
            tmpNode.ImageKey = "Logic_MemoryNode";
            tmpNode.SelectedImageKey = "Logic_MemoryNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_LogicMemoryNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_MemoryNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.NandNode";
            tmpNode.Text = tmpMan.GetString("Logic_NandNode");
            tmpNode.ImageKey = "Logic_NandNode";
            tmpNode.SelectedImageKey = "Logic_NandNode";
            logicNode.Nodes.Add(tmpNode);
      
            tmpImage = (Image)tmpMan.GetObject("Logic_NorNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_NorNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.NorNode";
            tmpNode.Text = tmpMan.GetString("Logic_NorNode");
            tmpNode.ImageKey = "Logic_NorNode";
            tmpNode.SelectedImageKey = "Logic_NorNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_NotNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_NotNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.NotNode";
            tmpNode.Text = tmpMan.GetString("Logic_NotNode");
            tmpNode.ImageKey = "Logic_NotNode";
            tmpNode.SelectedImageKey = "Logic_NotNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_OrNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_OrNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.OrNode";
            tmpNode.Text = tmpMan.GetString("Logic_OrNode");
            tmpNode.ImageKey = "Logic_OrNode";
            tmpNode.SelectedImageKey = "Logic_OrNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_PulseRelayNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_PulseRelayNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.PulseRelayNode";
            tmpNode.Text = tmpMan.GetString("Logic_PulseRelayNode");
            tmpNode.ImageKey = "Logic_PulseRelayNode";
            tmpNode.SelectedImageKey = "Logic_PulseRelayNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_XandNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_XandNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.XandNode";
            tmpNode.Text = tmpMan.GetString("Logic_XandNode");
            tmpNode.ImageKey = "Logic_XandNode";
            tmpNode.SelectedImageKey = "Logic_XandNode";
            logicNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Logic_XorNode_Tree");
            this.treeView1.ImageList.Images.Add("Logic_XorNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Logic.XorNode";
            tmpNode.Text = tmpMan.GetString("Logic_XorNode");
            tmpNode.ImageKey = "Logic_XorNode";
            tmpNode.SelectedImageKey = "Logic_XorNode";
            logicNode.Nodes.Add(tmpNode);

            // MATH node list
            tmpImage = (Image)tmpMan.GetObject("Math_AbsNode_Tree");
            // The math header borrows the AbsNode icon, and the Math.AbsNode child reuses it.
            this.treeView1.ImageList.Images.Add("Math_AbsNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Text = tmpMan.GetString("group_math");
            tmpNode.ImageKey = "Math_AbsNode";
            tmpNode.SelectedImageKey = "Math_AbsNode";
            this.treeView2.Nodes.Add(tmpNode);
            TreeNode mathNode = tmpNode;

            tmpNode = new TreeNode();
            tmpNode.Name = "Math.AbsNode";
            tmpNode.Text = tmpMan.GetString("Math_AbsNode");
            tmpNode.ImageKey = "Math_AbsNode";
            tmpNode.SelectedImageKey = "Math_AbsNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_AddNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_AddNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.AddNode";
            tmpNode.Text = tmpMan.GetString("Math_AddNode");
            tmpNode.ImageKey = "Math_AddNode";
            tmpNode.SelectedImageKey = "Math_AddNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_AvgNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_AvgNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.AvgNode";
            tmpNode.Text = tmpMan.GetString("Math_AvgNode");
            tmpNode.ImageKey = "Math_AvgNode";
            tmpNode.SelectedImageKey = "Math_AvgNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_DivideNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_DivideNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.DivideNode";
            tmpNode.Text = tmpMan.GetString("Math_DivideNode");
            tmpNode.ImageKey = "Math_DivideNode";
            tmpNode.SelectedImageKey = "Math_DivideNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_ExpressionNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_ExpressionNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.ExpressionNode";
            tmpNode.Text = tmpMan.GetString("Math_ExpressionNode");
            tmpNode.ImageKey = "Math_ExpressionNode";
            tmpNode.SelectedImageKey = "Math_ExpressionNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_LinearCombNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_LinearCombNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.LinearCombNode";
            tmpNode.Text = tmpMan.GetString("Math_LinearCombNode");
            tmpNode.ImageKey = "Math_LinearCombNode";
            tmpNode.SelectedImageKey = "Math_LinearCombNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_MaxNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_MaxNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.MaxNode";
            tmpNode.Text = tmpMan.GetString("Math_MaxNode");
            tmpNode.ImageKey = "Math_MaxNode";
            tmpNode.SelectedImageKey = "Math_MaxNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_MinNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_MinNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.MinNode";
            tmpNode.Text = tmpMan.GetString("Math_MinNode");
            tmpNode.ImageKey = "Math_MinNode";
            tmpNode.SelectedImageKey = "Math_MinNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_MultiNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_MultiNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.MultiNode";
            tmpNode.Text = tmpMan.GetString("Math_MultiNode");
            tmpNode.ImageKey = "Math_MultiNode";
            tmpNode.SelectedImageKey = "Math_MultiNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_PowNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_PowNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.PowNode";
            tmpNode.Text = tmpMan.GetString("Math_PowNode");
            tmpNode.ImageKey = "Math_PowNode";
            tmpNode.SelectedImageKey = "Math_PowNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_LogarithmNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_LogarithmNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.LogarithmNode";
            tmpNode.Text = tmpMan.GetString("Math_LogarithmNode");
            tmpNode.ImageKey = "Math_LogarithmNode";
            tmpNode.SelectedImageKey = "Math_LogarithmNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_RemainderNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_RemainderNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.RemainderNode";
            tmpNode.Text = tmpMan.GetString("Math_RemainderNode");
            tmpNode.ImageKey = "Math_RemainderNode";
            tmpNode.SelectedImageKey = "Math_RemainderNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_RoundNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_RoundNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.RoundNode";
            tmpNode.Text = tmpMan.GetString("Math_RoundNode");
            tmpNode.ImageKey = "Math_RoundNode";
            tmpNode.SelectedImageKey = "Math_RoundNode";
            mathNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Math_SubtractNode_Tree");
            this.treeView1.ImageList.Images.Add("Math_SubtractNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Math.SubtractNode";
            tmpNode.Text = tmpMan.GetString("Math_SubtractNode");
            tmpNode.ImageKey = "Math_SubtractNode";
            tmpNode.SelectedImageKey = "Math_SubtractNode";
            mathNode.Nodes.Add(tmpNode);

            // TIMER node list
            tmpImage = (Image)tmpMan.GetObject("Timer_OnOffDelay_Tree");
            // The timer header borrows the OnOffDelay icon, and the Timer.OnOffDelay child added
            // after PulseGenerator reuses it.
            this.treeView1.ImageList.Images.Add("Timer_OnOffDelay", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Text = tmpMan.GetString("group_timer");
            tmpNode.ImageKey = "Timer_OnOffDelay";
            tmpNode.SelectedImageKey = "Timer_OnOffDelay";
            this.treeView2.Nodes.Add(tmpNode);
            TreeNode timerNode = tmpNode;

            tmpImage = (Image)tmpMan.GetObject("Timer_PulseGenerator_Tree");
            this.treeView1.ImageList.Images.Add("Timer_PulseGenerator", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Timer.PulseGenerator";
            tmpNode.Text = tmpMan.GetString("Timer_PulseGenerator");
            tmpNode.ImageKey = "Timer_PulseGenerator";
            tmpNode.SelectedImageKey = "Timer_PulseGenerator";
            timerNode.Nodes.Add(tmpNode);

            tmpNode = new TreeNode();
            tmpNode.Name = "Timer.OnOffDelay";
            tmpNode.Text = tmpMan.GetString("Timer_OnOffDelay");
            tmpNode.ImageKey = "Timer_OnOffDelay";
            tmpNode.SelectedImageKey = "Timer_OnOffDelay";
            timerNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Timer_Random_Tree");
            this.treeView1.ImageList.Images.Add("Timer_Random", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Timer.Random";
            tmpNode.Text = tmpMan.GetString("Timer_Random");
            tmpNode.ImageKey = "Timer_Random";
            tmpNode.SelectedImageKey = "Timer_Random";
            timerNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Timer_PulseAt_Tree");
            this.treeView1.ImageList.Images.Add("Timer_PulseAt", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Timer.PulseAt";
            tmpNode.Text = tmpMan.GetString("Timer_PulseAt");
            tmpNode.ImageKey = "Timer_PulseAt";
            tmpNode.SelectedImageKey = "Timer_PulseAt";
            timerNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Timer_Stairwell_Tree");
            this.treeView1.ImageList.Images.Add("Timer_Stairwell", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Timer.Stairwell";
            tmpNode.Text = tmpMan.GetString("Timer_Stairwell");
            tmpNode.ImageKey = "Timer_Stairwell";
            tmpNode.SelectedImageKey = "Timer_Stairwell";
            timerNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Timer_Stopwatch_Tree");
            this.treeView1.ImageList.Images.Add("Timer_Stopwatch", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Timer.Stopwatch";
            tmpNode.Text = tmpMan.GetString("Timer_Stopwatch");
            tmpNode.ImageKey = "Timer_Stopwatch";
            tmpNode.SelectedImageKey = "Timer_Stopwatch";
            timerNode.Nodes.Add(tmpNode);


            tmpImage = (Image)tmpMan.GetObject("Timer_WipingRelay_Tree");
            this.treeView1.ImageList.Images.Add("Timer_WipingRelay", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Timer.WipingRelay";
            tmpNode.Text = tmpMan.GetString("Timer_WipingRelay");
            tmpNode.ImageKey = "Timer_WipingRelay";
            tmpNode.SelectedImageKey = "Timer_WipingRelay";
            timerNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Timer_TimeConverter_Tree");
            this.treeView1.ImageList.Images.Add("Timer_TimeConverter", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Timer.TimeConverter";
            tmpNode.Text = tmpMan.GetString("Timer_TimeConverter");
            tmpNode.ImageKey = "Timer_TimeConverter";
            tmpNode.SelectedImageKey = "Timer_TimeConverter";
            timerNode.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Timer_TimeConverter_Tree");
            this.treeView1.ImageList.Images.Add("Timer_DateConverter", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Timer.DateConverter";
            tmpNode.Text = tmpMan.GetString("Timer_DateConverter");
            tmpNode.ImageKey = "Timer_DateConverter";
            tmpNode.SelectedImageKey = "Timer_DateConverter";
            timerNode.Nodes.Add(tmpNode);

            // SCRIPTING node list
            tmpImage = (Image)tmpMan.GetObject("Scripting_Tree");
            // Scripting, Sheet and Comment are added directly at the top level with a Name set, so
            // unlike group headers they can be dragged themselves. The scripting icon resource is
            // Scripting_Tree, outside the X_Tree naming pattern.
            this.treeView1.ImageList.Images.Add("Scripting_ScriptingNode", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Scripting.ScriptingNode";
            tmpNode.Text = tmpMan.GetString("ScriptingNode");
            tmpNode.ImageKey = "Scripting_ScriptingNode";
            tmpNode.SelectedImageKey = "Scripting_ScriptingNode";
            this.treeView2.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Sheet_Sheet_Tree");
            this.treeView1.ImageList.Images.Add("Sheet_Sheet", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Sheet.Sheet";
            tmpNode.Text = tmpMan.GetString("Sheet_Sheet");
            tmpNode.ImageKey = "Sheet_Sheet";
            tmpNode.SelectedImageKey = "Sheet_Sheet";
            this.treeView2.Nodes.Add(tmpNode);

            tmpImage = (Image)tmpMan.GetObject("Comment_Comment_Tree");
            this.treeView1.ImageList.Images.Add("Comment_Comment", tmpImage);
            tmpNode = new TreeNode();
            tmpNode.Name = "Comment.Comment";
            tmpNode.Text = tmpMan.GetString("Comment_Comment");
            tmpNode.ImageKey = "Comment_Comment";
            tmpNode.SelectedImageKey = "Comment_Comment";
            this.treeView2.Nodes.Add(tmpNode);

            //Sortare 
            treeView2.TreeViewNodeSorter = new NodeSorter();
            // The displayed order comes from NodeSorter, not from the order in which groups and
            // entries were added above.
            treeView2.Sort();
        }

        // Create Logic node based on list
        public void generateTreeNode(NodeViewModel nodeAdded)
        {
            // Called through the delegate given to the container for each node placed in the
            // scheme. The root is created on the first call and expanded. Each added node's own
            // refTreeNode becomes a child of the root at level 1, the level treeView1_AfterSelect
            // treats as a node.
            if (treeView1.Nodes.Count == 0)
            {
                TreeNode tmpNode = new TreeNode();
                tmpNode.Text = Translations.TreeNode_Root_Label;
                treeView1.Nodes.Add(tmpNode);
                tmpNode.ImageKey = "Root";
                tmpNode.SelectedImageKey = "Root";
                tmpNode.Expand();
            }
            // An icon missing from the shared list is loaded from resource nodeRefKey + "_Tree"
            // and stored under nodeRefKey. For "Math_AddNode" the library has already registered
            // the key, so nothing is loaded. A key the library never registered costs one resource
            // lookup, only on its first use.
            if (!treeView1.ImageList.Images.ContainsKey(nodeAdded.nodeRefKey))
            {
                System.Resources.ResourceManager tmpMan = new System.Resources.ResourceManager("NetworkModel.Resources.NodesInfo", typeof(NodeViewModel).Assembly);

                Image tmpImage = (Image)tmpMan.GetObject(nodeAdded.nodeRefKey + "_Tree");
                treeView1.ImageList.Images.Add(nodeAdded.nodeRefKey, tmpImage);
            }

            // refTreeNode belongs to the view model. This method only attaches it, so its Tag and
            // children are whatever the view model gave it.
            treeView1.Nodes[0].Nodes.Add(nodeAdded.refTreeNode);
        }

        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Runs before the selection changes, so SelectedNode here is still the previous item.
            lastSelectedTreeNode = treeView1.SelectedNode;
        }

        /// <summary>
        /// Selecting in treeView1 drives the canvas: the clicked node or connector gets IsSelected,
        /// and the previously selected item is cleared so one node and at most one of its
        /// connectors stay selected. Levels follow the tree built by generateTreeNode: 0 is the
        /// root, 1 a node, and 3 a connector whose grandparent is its node.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Brings the scheme tab forward whenever its selection changes.
            if (tabControl1.SelectedTab != tabPage1)
            {
                tabControl1.SelectTab(tabPage1);
            }

            bool flag_Multiselect;

            // Each node must have only one child selected
            if (!logicModuleContainer1.networkControl.BlockNodeSingleSel && (lastSelectedTreeNode != null))
            {
                // Clearing is skipped when the container's BlockNodeSingleSel is set or when
                // nothing was selected before. IsSelected is read and written through reflection,
                // so any Tag type with such a property works, and a Tag without one is left alone.
                if ((e.Node.Level == 1) || (e.Node.Level == 3))
                {
                    if (lastSelectedTreeNode.Tag != null)
                    {
                        Object lastObj = lastSelectedTreeNode.Tag;
                        PropertyInfo lastObjSelectedProp = lastObj.GetType().GetProperty("IsSelected");
                        if (lastObjSelectedProp != null)
                        {
                            // Only an item that is still selected needs clearing.
                            if (Boolean.Parse(lastObjSelectedProp.GetValue(lastObj, null).ToString()))
                            {
                                // the nodes are from different block
                                if ((lastSelectedTreeNode.Level == 1) && (e.Node.Level == 3))
                                {
                                    // Moving from a node to one of its own connectors keeps the
                                    // node selected, while a connector under a different node
                                    // clears it. Example: with node A selected, clicking A's
                                    // connector keeps A; clicking B's connector deselects A.
                                    if (e.Node.Parent.Parent != lastSelectedTreeNode)
                                    {
                                        lastObjSelectedProp.SetValue(lastObj, false, null);
                                    }
                                }
                                else
                                {
                                    // Every other pairing clears the previous item. When both are
                                    // connectors on different nodes, the old connector's node is
                                    // cleared too, so going from a connector of A to one of B
                                    // leaves neither A nor that connector selected.
                                    lastObjSelectedProp.SetValue(lastObj, false, null);
                                    // the nodes are from different block
                                    if (lastSelectedTreeNode.Level == 3 && e.Node.Level == 3 && (e.Node.Parent.Parent != lastSelectedTreeNode.Parent.Parent))
                                    {
                                        Object tmpObj = lastSelectedTreeNode.Parent.Parent.Tag;
                                        PropertyInfo tmpProp = tmpObj.GetType().GetProperty("IsSelected");
                                        if (tmpProp != null)
                                        {
                                            tmpProp.SetValue(tmpObj, false, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }            
            // Counted after the clearing above, so it reflects the canvas selection as it now
            // stands. With more than one item selected, the grid is left to ApplySelectionToGrid
            // and its combined view.
            flag_Multiselect = (logicModuleContainer1.networkControl.SelectedNodes.Count > 1);

            // Node
            if (e.Node.Level == 1)
            {
                // A node click flags the node selected if needed and expands its subtree so its
                // connectors are visible.
                NodeViewModel tmpNode = (NodeViewModel)e.Node.Tag;
                if (!tmpNode.IsSelected)
                {
                    tmpNode.IsSelected = true;
                }
                e.Node.ExpandAll();
                if (!flag_Multiselect)
                {
                    propertyGrid1.SelectedObject = tmpNode;
                }
                logicModuleContainer1.deactivateInputValueBar();

            }
            // Connector
            else if (e.Node.Level == 3)
            {
                // The parent node is flagged before the connector, so here a connector is never
                // selected without its node.
                ConnectorViewModel tmpConnector = (ConnectorViewModel)e.Node.Tag;
                if (!tmpConnector.IsSelected)
                {
                    if (!tmpConnector.ParentNode.IsSelected)
                    {
                        tmpConnector.ParentNode.IsSelected = true;
                    }
                    tmpConnector.IsSelected = true;
                }
                e.Node.Expand();
                if (!flag_Multiselect)
                {
                    propertyGrid1.SelectedObject = e.Node.Tag;
                }
                
                // These are the same three input kinds that updateSimStatus checks; the two lists
                // must match for the value bar to behave the same in both places.
                if (tmpConnector.ParentNode.nodeRefKey == "Input_KNXinput" || tmpConnector.ParentNode.nodeRefKey == "Input_InternalStatus" || tmpConnector.ParentNode.nodeRefKey == "Input_SheetInput")
                {
                    logicModuleContainer1.activateInputValueBar(tmpConnector);
                }
                else
                {
                    logicModuleContainer1.deactivateInputValueBar();
                }
            }
            // nothing is selected
            else
            {
                // The root or any level-2 item clears the grid unless several items are selected
                // on the canvas.
                if (!flag_Multiselect)
                {
                    propertyGrid1.SelectedObject = null;                    
                }
                logicModuleContainer1.deactivateInputValueBar();
            }
        }

        private void networkControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ScheduleSelectionRefresh();
        }

        /// <summary>
        /// Coalesces bursts of selection events: a single user gesture can raise SelectionChanged
        /// several times, and only the first queues a call. Background priority runs it after
        /// pending input and rendering on the WPF dispatcher, so it reads the selection once it has
        /// settled.
        /// </summary>
        private void ScheduleSelectionRefresh()
        {
            if (_selectionRefreshQueued)
                return;
            _selectionRefreshQueued = true;

            // Defer heavy PG rebinding until after selection UI settles
            this.logicModuleContainer1.networkControl.Dispatcher.BeginInvoke(
                new Action(ApplySelectionToGrid),
                System.Windows.Threading.DispatcherPriority.Background);
        }

        private void ApplySelectionToGrid()
        {
            // The flag is cleared first, so a selection change raised while this method runs
            // queues a fresh pass instead of being lost. The handle check covers a form that
            // closed between queueing and running.
            _selectionRefreshQueued = false;

            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
                return;

            // Any exception while binding is swallowed, so a failed bind does not escape the
            // dispatcher callback.
            try
            {
                var list = this.logicModuleContainer1.networkControl.SelectedNodes;

                // materialize once
                currentSelection.Clear();
                foreach (var o in list) currentSelection.Add(o);

                // 2+ selections: wrap each object with a filter that exposes only
                // properties that are browsable for EVERY selected node.
                if (currentSelection.Count > 1)
                {
                    // Only NodeViewModel and ConnectorViewModel members are wrapped; other
                    // selected objects are left out of the grid. Example: two AndNodes and one
                    // connector show only the properties that both the AndNode type and the
                    // connector type expose as browsable.
                    var commonVisible = ComputeCommonVisibleProps(currentSelection);
                    var wrappers = new List<object>(currentSelection.Count);
                    foreach (var o in currentSelection)
                    {
                        if (o is NodeViewModel || o is ConnectorViewModel)
                            wrappers.Add(new CommonPropsTypeDescriptor(o, commonVisible));
                    }

                    // SelectedObject is cleared before SelectedObjects is assigned, so no single
                    // object stays bound. A RebuildItems failure is swallowed, and the value bar
                    // is hidden because it applies to only one connector.
                    propertyGrid1.SelectedObject = null;
                    propertyGrid1.SelectedObjects = wrappers.ToArray();
                    // Force the grid to rebuild its items
                    try { propertyGrid1.RebuildItems(); } catch { }
                    this.logicModuleContainer1.deactivateInputValueBar();
                    return;
                }
                // Single selection path
                else if (currentSelection.Count == 1)
                {
                    // With one item, an unflagged node is handed to its IsSelected setter and the
                    // method returns. A node already flagged, a connector, or any other object is
                    // bound directly.
                    var selected = currentSelection[0];
                    var selectedNode = selected as NodeViewModel;
                    if (selectedNode != null && !selectedNode.IsSelected)
                    {
                        selectedNode.IsSelected = true; // will update tree & grid
                        return;
                    }
                    else
                    {
                        propertyGrid1.SelectedObject = selected;
                    }
                }                
                else
                {
                    // An empty selection clears the grid and hides the value bar.
                    propertyGrid1.SelectedObject = null;
                    this.logicModuleContainer1.deactivateInputValueBar();
                }
            }
            catch { }
        }


        // ===============================================================
        //  Multi-selection common-Browsable filter
        //  When 2+ nodes are selected, each selection member is wrapped
        //  with a CommonPropsTypeDescriptor that only exposes the properties
        //  visible on every selected type.
        // ===============================================================

        private static PropertyDescriptorCollection GetVmProperties(object o)
        {
            // Both view model types supply their own GetProperties. Any other object yields null,
            // which ComputeCommonVisibleProps skips.
            var nvm = o as NodeViewModel;
            if (nvm != null) return nvm.GetProperties();
            var cvm = o as ConnectorViewModel;
            if (cvm != null) return cvm.GetProperties();
            return null;
        }

        // For each selected type: reset every [Browsable] flag to its declared default,
        // let the node update its property editor, and collect the names that remain
        // browsable. The result is the intersection over all types. The original
        // flags are restored afterwards.
        private HashSet<string> ComputeCommonVisibleProps(System.Collections.IList selection)
        {
            // BrowsableAttribute keeps its value in a private field named browsable, and the field
            // is located by reflection because Browsable has no setter. If the runtime has no such
            // field, no flag is changed and the intersection uses the flags as they stand.
            var browsableValueField = typeof(BrowsableAttribute)
                .GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic);
            HashSet<string> intersection = null;
            var processedTypes = new HashSet<Type>();
            var originalFlags = new Dictionary<BrowsableAttribute, bool>();

            foreach (var o in selection)
            {
                if (!(o is NodeViewModel) && !(o is ConnectorViewModel)) continue;
                var t = o.GetType();
                // Each type is processed once, however many of its instances are selected; three
                // OrNodes and one AddNode make two passes.
                if (!processedTypes.Add(t)) continue;

                var props = GetVmProperties(o);
                if (props == null) continue;

                foreach (PropertyDescriptor pd in props)
                {
                    // Descriptors without a BrowsableAttribute are neither reset nor recorded.
                    var attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
                    if (attr == null) continue;
                    if (browsableValueField == null) continue;

                    // Keyed by attribute instance, so an attribute shared by several descriptors
                    // is recorded once. The value stored is the declared default, not the flag's
                    // current value.
                    if (!originalFlags.ContainsKey(attr))
                        originalFlags[attr] = DeclaredBrowsableDefault(t, pd.Name);
                    browsableValueField.SetValue(attr, originalFlags[attr]);
                }

                // Refresh the node's visible props without invoking its grid refresh delegate.
                InvokeUpdatePropertyEditorSuppressed(o);

                // Names are compared ordinally. The first type's set becomes the running
                // intersection and each later type narrows it. Example: {Name, Inputs, Precision}
                // and {Name, Inputs, Invert} leave {Name, Inputs}.
                var visibleNames = new HashSet<string>(StringComparer.Ordinal);
                foreach (PropertyDescriptor pd in GetVmProperties(o))
                {
                    if (pd.IsBrowsable)
                        visibleNames.Add(pd.Name);
                }

                if (intersection == null) intersection = visibleNames;
                else intersection.IntersectWith(visibleNames);
            }

            // restore every flag we flipped
            if (browsableValueField != null)
            {
                // The values written back are the declared defaults held in originalFlags. After
                // this loop each touched flag holds its declared value, whatever a node's update
                // had set before the call.
                foreach (var kvp in originalFlags)
                    browsableValueField.SetValue(kvp.Key, kvp.Value);
            }

            // If the selection holds no view model, the result is an empty set, and any wrappers
            // built from it expose no properties.
            return intersection ?? new HashSet<string>(StringComparer.Ordinal);
        }

        // Returns the declared [Browsable] value for a given property name.
        // Properties without an explicit Browsable attribute default to true.
        private static bool DeclaredBrowsableDefault(Type type, string propName)
        {
            // Looks up the public instance CLR property and reads its BrowsableAttribute,
            // inherited ones included. A descriptor with no matching CLR property, such as one
            // supplied only by a custom GetProperties, counts as browsable.
            var pi = type.GetProperty(propName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            if (pi == null) return true;
            var eb = (BrowsableAttribute)Attribute.GetCustomAttribute(pi, typeof(BrowsableAttribute));
            return eb == null || eb.Browsable;
        }

        // Calls the node's updatePropertyEditorWhenSelected() with its grid refresh
        // delegate detached, and restores the delegate afterwards.
        private static void InvokeUpdatePropertyEditorSuppressed(object o)
        {
            // Detaching m_property_grid_refresh keeps the update from refreshing the grid while
            // the flags are in their temporary state. The finally block restores the delegate even
            // if the update throws, and the connector branch below does the same.
            var nvm = o as NodeViewModel;
            if (nvm != null)
            {
                var prevDelegate = nvm.m_property_grid_refresh;
                nvm.m_property_grid_refresh = null;
                try
                {
                    nvm.updatePropertyEditorWhenSelected();
                }
                finally
                {
                    nvm.m_property_grid_refresh = prevDelegate;
                }
                return;
            }
            var cvm = o as ConnectorViewModel;
            if (cvm != null)
            {
                var prevDelegate = cvm.m_property_grid_refresh;
                cvm.m_property_grid_refresh = null;
                try
                {
                    cvm.updatePropertyEditorWhenSelected();
                }
                finally
                {
                    cvm.m_property_grid_refresh = prevDelegate;
                }
                return;
            }
        }



        private void PropertyGrid1_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            // With several objects, PropertyGrid.SelectedObject returns the first of
            // SelectedObjects, which here is a wrapper. It is unwrapped so the helper receives the
            // real view model along with the new item's value and descriptor.
            object selObj = propertyGrid1.SelectedObject;
            var commonWrapper = selObj as CommonPropsTypeDescriptor;
            if (commonWrapper != null) selObj = commonWrapper.RealObject;
            commonDefs.TryRefreshKnxEditorFormAfterSelectedGridItemChangedFromLogicModule(selObj, e.NewSelection.Value, e.NewSelection.PropertyDescriptor);
        }

        private void propertyGrid1_SelectedObjectsChanged(object sender, EventArgs e)
        {
            // Wrappers are skipped because their view models were already updated while
            // ComputeCommonVisibleProps ran.
            if (propertyGrid1.SelectedObject is CommonPropsTypeDescriptor)
            {
                return;
            }
            if (propertyGrid1.SelectedObject != null)
            {
                // IsSubclassOf is false for the base type itself, so only derived view models are
                // updated; an object of exactly NodeViewModel or ConnectorViewModel is shown
                // without the call.
                if (propertyGrid1.SelectedObject.GetType().IsSubclassOf(typeof(NodeViewModel)))
                {
                    ((NodeViewModel)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                }
                else if (propertyGrid1.SelectedObject.GetType().IsSubclassOf(typeof(ConnectorViewModel)))
                {
                    ((ConnectorViewModel)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                }
            }
        }

        //logic modules from the treeview2 library

        private void treeView2_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only named entries start a drag; group headers have an empty Name. The TreeNode
            // itself is the drag payload.
            if ((e.Item.GetType() == typeof(TreeNode)) && (!string.IsNullOrEmpty(((TreeNode)e.Item).Name)))
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        private void logicModuleContainer1_Drop(object sender, System.Windows.DragEventArgs e)
        {
            // Drops are ignored while simulating, so no node is created during a run.
            if (!logicModuleContainer1.ViewModel.IsSimulating)
            {
                 
                // The WinForms drag stores the TreeNode under its full type name, which is the
                // format string read here; any other dropped data is ignored.
                TreeNode m_node = e.Data.GetData("System.Windows.Forms.TreeNode") as TreeNode;
                if (m_node == null)
                {
                    return;
                }
                  
                // computeDropPosition converts the cursor position, taken relative to the
                // container, into the point where the new node is placed. The entry's Name, for
                // example "Math.AddNode", selects the node type.
                System.Windows.Point p = logicModuleContainer1.computeDropPosition(e.GetPosition(logicModuleContainer1));
                  
                logicModuleContainer1.ViewModel.createNewNode(m_node.Name, p.X, p.Y, ref this.logicModuleContainer1.parentForm);
            }


        }

        /// <summary>
        /// Wired in InitializeComponent. Simulation is stopped first, so the save or discard works
        /// on a stopped scheme. With no unsaved edits no prompt appears and the backup file is left
        /// on disk.
        /// </summary>
        private void SheetEditorForm_AskToSaveOnClosing(object sender, FormClosingEventArgs e)
        {
            if (logicModuleContainer1.ViewModel.IsSimulating)
            {
                logicModuleContainer1.ViewModel.IsSimulating = false;
            }
            if (logicModuleContainer1.ViewModel.Network.XmlEdited)
            {                
                // Configure the message box to be displayed
                string messageBoxText = Translations.UnsavedChangesMessage;
                string caption = Translations.UnsavedChangesTitle;

                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show(messageBoxText, caption, System.Windows.MessageBoxButton.YesNoCancel);
                switch (result)
                {
                    case System.Windows.MessageBoxResult.Yes:
                        // delete the backup file after saving
                        logicModuleContainer1.ViewModel.saveSchemeXml();
                        File.Delete(this.backupFileName);
                        break;
                    case System.Windows.MessageBoxResult.No:
                        // copy backup if discards all changes
                        File.Copy(this.backupFileName, this.currentFileName, true);
                        File.Delete(this.backupFileName);
                        break;
                    // Cancel is also returned when the box is closed with its close button, and it
                    // keeps the form open. SheetEditorForm_FormClosing then sees e.Cancel and
                    // leaves autosave and the recovery file as they are.
                    case System.Windows.MessageBoxResult.Cancel:
                        e.Cancel = true;
                        break;
                }                
            }
        }

        /// <summary>
        /// Called when the view model's IsSimulating changes, and the grid is disabled during
        /// simulation. The value bar changes only when exactly one canvas item is selected and
        /// treeView1 shows a connector of one of the input kinds: starting simulation shows the bar
        /// for that connector and stopping hides it. In every other case the bar is left as it was.
        /// </summary>
        public void updateSimStatus(Boolean isSimulating)
        {
            propertyGrid1.Enabled = !isSimulating;
            if (logicModuleContainer1.networkControl.SelectedNodes.Count == 1)
            {
                if ((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Level == 3))
                {
                    ConnectorViewModel tmpConnector = (ConnectorViewModel)treeView1.SelectedNode.Tag;
                    if (tmpConnector.ParentNode.nodeRefKey == "Input_KNXinput" || tmpConnector.ParentNode.nodeRefKey == "Input_InternalStatus" || tmpConnector.ParentNode.nodeRefKey == "Input_SheetInput")
                    {
                        if (isSimulating)
                        {
                            logicModuleContainer1.activateInputValueBar(tmpConnector);
                        }
                        else
                        {
                            logicModuleContainer1.deactivateInputValueBar();
                        }
                    }
                }
                
            }            
        }

        private void PropertyGridRefresh()
        {
            // Calls from other threads, such as those through RefreshLogicModulePropertyGrid, are
            // marshalled with the blocking Invoke. The recursive call then runs on the UI thread,
            // where InvokeRequired is false.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    PropertyGridRefresh();
                }));
                return;
            }

            propertyGrid1.Refresh();
        }

        /// <summary>
        /// The autosave timer is disposed in SheetEditorForm_FormClosing, not here.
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
        /// Designer layout. splitContainer1 holds the WPF canvas through elementHost1 in one panel
        /// and splitContainer2 in the other. splitContainer2 holds the tab control with both trees
        /// and the property grid, and sizes and positions come from the form's resources. The event
        /// wiring here happens before the constructor's own subscriptions, so these handlers run
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetEditorForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.logicModuleContainer1 = new LogicModule.LogicModuleContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.propertyGrid1 = new commComponents.MyPropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.elementHost1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // elementHost1
            // 
            this.elementHost1.AllowDrop = true;
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.logicModuleContainer1;
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.propertyGrid1);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.treeView1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.Name = "treeView1";
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.treeView2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // treeView2
            // 
            resources.ApplyResources(this.treeView2, "treeView2");
            this.treeView2.Name = "treeView2";
            this.treeView2.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView2_ItemDrag);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ControlDark;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propertyGrid1.ToolbarVisible = true;
            this.propertyGrid1.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.PropertyGrid1_SelectedGridItemChanged);
            this.propertyGrid1.SelectedObjectsChanged += new System.EventHandler(this.propertyGrid1_SelectedObjectsChanged);
            // 
            // SheetEditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SheetEditorForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SheetEditorForm_AskToSaveOnClosing);
            this.Activated += new System.EventHandler(this.SheetEditorForm_Activated);
            this.Deactivate += new System.EventHandler(this.SheetEditorForm_Deactivated);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
