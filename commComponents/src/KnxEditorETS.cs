/*
 * Lets the user pick KNX group addresses for one read or write property by browsing group-address
 * trees copied from shared state in commonDefs. The private constructor registers the form in
 * commonDefs, builds the designer controls and fills the tabs: the primary tree goes on tabPage1
 * and each secondary interface gets its own tab. The public constructors choose the read or write
 * view and store Tag; Draw then hosts a single- or multi-group control on the right and selects
 * the tree node that matches the current address. Selecting a tree node copies its address into
 * the hosted control, and a double-click commits it through setButton_Click, which writes the
 * result back through Tag's PropertyDescriptor or, when Tag is null, into base.Tag. RefreshDraw
 * reuses an open form for another property.
 */
using Pulsar.UI.Controls.Knx;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting.Messaging;

namespace commComponents
{
    public partial class KnxEditorETS : Form
    {
        /// <summary>
        /// Every helper finds the hosted user control with Controls[HOSTED_CONTROL_NAME], so Draw
        /// must give this name to the control it adds. The Freeze setter and the address and
        /// data-source helpers expect such a control to be present.
        /// </summary>
        private const string HOSTED_CONTROL_NAME = "HostedKnxControl";
        /// <summary>
        /// Key of the blank cover panel that OnRefreshStarted adds and OnRefreshCompleted removes
        /// while Draw rebuilds the right side.
        /// </summary>
        private const string TEMPORANY_PANEL_NAME = "TemporanyPanel";
        /// <summary>
        /// Group object being edited; its groups list is changed in place. setButton_Click and Draw
        /// cast it to KnxWriteGroup or KnxReadGroup according to KnxEditorView, so the two must
        /// always be set together.
        /// </summary>
        public KnxGroupAddress InstanceGroupAddress;
        /// <summary>
        /// Chooses the write or read layout in Draw and the commit path in setButton_Click.
        /// RefreshDraw compares against it to decide whether it may skip redrawing.
        /// </summary>
        internal KnxUtils.KnxProperty KnxEditorView { get; set; }
        /// <summary>
        /// Hides Control.Tag. When null, setButton_Click returns its result through base.Tag;
        /// otherwise Item2 sets the value on Item1.
        /// </summary>
        public Tuple<object, PropertyDescriptor> Tag;
        public bool isSearch = false;
        /// <summary>
        /// When true, a double-click in the read view does not replace the multi-group list with
        /// the clicked address.
        /// </summary>
        public bool isLogic= false;
        /// <summary>
        /// Only read inside the Load handler, so the caller must set it before the form is shown.
        /// </summary>
        public bool isMultisite = false;
        public commonDefs.SelectedKnxGroupChangedDelegate SelectedKnxGroupChangedDelegate;

        private bool _freeze;

        /// <summary>
        /// Set to true by ShowBlockDialog while its message box is open, so the user cannot change
        /// the address or the tab underneath it.
        /// </summary>
        public bool Freeze
        {
            get
            {
                return _freeze;
            }
            set
            {
                _freeze = value;
                // Disables the hosted control rather than the whole form, so the right panel stays
                // visible but inert.
                this.knxControlContainerPanel.Controls[HOSTED_CONTROL_NAME].Enabled = !value;
                this.tabControl.Enabled = !value;
            }
        }

        /// <summary>
        /// commonDefs.KnxEditorETSInstance is set before any control exists.
        /// AfterInitializeComponent must run after InitializeComponent because it fills the
        /// designer's tree, tab control and project buttons.
        /// </summary>
        private KnxEditorETS()
        {
            commonDefs.KnxEditorETSInstance = this;
            InitializeComponent();
            AfterInitializeComponent();
        }

        /// <summary>
        /// The chained private constructor has already built the trees when the null check throws.
        /// </summary>
        private KnxEditorETS(KnxGroupAddress knxGroupAddress) : this()
        {
            InstanceGroupAddress = knxGroupAddress;

            if (InstanceGroupAddress == null)
                throw new Exception("Input KNX Group have to specify generic properties.");
        }

        /// <summary>
        /// KnxEditorView and Tag must be set before Draw, which reads both to build the hosted
        /// control and find the current node.
        /// </summary>
        public KnxEditorETS(KnxWriteGroup knxWriteGroup, Tuple<object, PropertyDescriptor> tag) : this(knxWriteGroup)
        {
            KnxEditorView = KnxUtils.KnxProperty.Write;
            Tag = tag;
            Draw();
        }

        public KnxEditorETS(KnxReadGroup knxReadGroup, Tuple<object, PropertyDescriptor> tag) : this(knxReadGroup)
        {
            KnxEditorView = KnxUtils.KnxProperty.Read;
            Tag = tag;
            Draw();
        }

        /// <summary>
        /// Has an empty body; calling it changes nothing.
        /// </summary>
        public void SetResources()
        {
        }

        /// <summary>
        /// Adds one tab per node when both flags are true. The tab's Name is taken from node.Tag
        /// and plays two roles: treeView_AfterSelect appends it to addresses, and
        /// FindKnxGroupInControls looks tabs up by "-" plus InterfaceNumber. For example, a tab
        /// named "-2" turns 1/2/3 into "1/2/3-2" and is the tab found for InterfaceNumber 2.
        /// </summary>
        private void AddSecondaryInterfaces(bool secondaryInterfacesEnabled, bool hasSecondaryInterfaces, List<TreeNode> secondaryInterfaces)
        {
            if (secondaryInterfacesEnabled && hasSecondaryInterfaces)
            {
                foreach (TreeNode ifaceEtsNode in secondaryInterfaces)
                {
                    // Each interface tree shares imageList1 and the same select and double-click
                    // handlers as mainTreeView, so all tabs behave alike.
                    TreeView ifaceEtsTreeView = new TreeView
                    {
                        Name = ifaceEtsNode.Text,
                        HideSelection = false,
                        Dock = DockStyle.Fill,
                        ImageList = imageList1,
                        TreeViewNodeSorter = new NodeSorter()
                    };
                    ifaceEtsTreeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
                    ifaceEtsTreeView.DoubleClick += new EventHandler(treeView_DoubleClick);
                    // TreeNode.Clone copies the whole subtree. A node that already belongs to
                    // another tree cannot be added here, and expanding the copy leaves the shared
                    // commonDefs node unchanged.
                    ifaceEtsTreeView.Nodes.Add((TreeNode)ifaceEtsNode.Clone());

                    ifaceEtsTreeView.ExpandAll();

                    string intfNumb = ifaceEtsNode.Tag.ToString();
                    // The tab's Name is the interface suffix described above, and its Text is the
                    // node's text.
                    TabPage ifaceEtsTabPage = new TabPage(ifaceEtsNode.Text) { Name = intfNumb };

                    ifaceEtsTabPage.Controls.Add(ifaceEtsTreeView);
                    this.tabControl.TabPages.Add(ifaceEtsTabPage);
                }
            }
        }

        /// <summary>
        /// Removes tabPage1 when commonDefs.ets_node is null or has no children;
        /// FindKnxGroupInControls checks for that with tabControl.Contains. Otherwise mainTreeView
        /// gets a clone of the node. buttonMainProject.Tag then receives {-1, clone,
        /// SecondaryInterfaces}, the same three-slot layout given to site buttons ({site index,
        /// site node, site secondary list or null}), which buttonProject_MouseClick reads as
        /// info[0..2]. Site buttons are only built in the Load handler, when isMultisite is true
        /// and site_ets_node is not null, and flpProjects is shown only in that case.
        /// </summary>
        private void AfterInitializeComponent()
        {
            if (commonDefs.ets_node is null || commonDefs.ets_node?.Nodes?.Count == 0)
                tabControl.TabPages.Remove(this.tabPage1);
            else
            {
                object nodecloned = commonDefs.ets_node.Clone();
                this.mainTreeView.TreeViewNodeSorter = new NodeSorter();
                TreeNode newNode = (TreeNode)nodecloned;
                this.mainTreeView.Nodes.Add(newNode);
                buttonMainProject.Tag = new object[] { -1, newNode, commonDefs.SecondaryInterfaces };
                newNode.ExpandAll();
            }
            bool secondaryInterfacesEnabled = commonDefs.SecondaryInterfacesEnabled;
            bool HasSecondaryInterfaces = commonDefs.SecondaryInterfaces?.Count > 0;
            AddSecondaryInterfaces(secondaryInterfacesEnabled, HasSecondaryInterfaces, commonDefs.SecondaryInterfaces);

            // The flag is set by the caller after construction, so site buttons are built on Load.
            this.Load += (sender, args) =>
            {
            if (isMultisite)
            {
                if (commonDefs.site_ets_node != null)
                    foreach (int item in commonDefs.site_ets_node.Keys)
                    {
                        RadioButton buttonMainEtsTabSite = new RadioButton();
                        buttonMainEtsTabSite.Appearance = Appearance.Button;
                        buttonMainEtsTabSite.AutoSize = true;
                        buttonMainEtsTabSite.FlatAppearance.BorderSize = 0;
                        buttonMainEtsTabSite.FlatAppearance.BorderColor = Color.DimGray;
                        buttonMainEtsTabSite.FlatAppearance.CheckedBackColor = Color.FromArgb(215, 215, 215);
                        buttonMainEtsTabSite.FlatAppearance.MouseDownBackColor = Color.FromArgb(200, 200, 200);
                        buttonMainEtsTabSite.FlatAppearance.MouseOverBackColor = Color.FromArgb(230, 230, 230);
                        buttonMainEtsTabSite.FlatStyle = FlatStyle.Flat;
                        buttonMainEtsTabSite.Name = "buttonEtsProject" + item.ToString();
                        buttonMainEtsTabSite.Size = new Size(75, 23);
                        buttonMainEtsTabSite.Text = commonDefs.site_ets_node[item].Item1;
                        buttonMainEtsTabSite.UseVisualStyleBackColor = true;
                        buttonMainEtsTabSite.MouseClick += new MouseEventHandler(this.buttonProject_MouseClick);
                        buttonMainEtsTabSite.CheckedChanged += new EventHandler(this.buttonMainProject_CheckedChanged);

                        object secondaryInterface = null;
                        if (commonDefs.site_2nd_node != null)
                            secondaryInterface = commonDefs.site_2nd_node[item].Item2;

                        buttonMainEtsTabSite.Tag = new object[] { item, commonDefs.site_ets_node[item].Item2, secondaryInterface };
                        buttonMainEtsTabSite.MouseClick += new MouseEventHandler(this.buttonProject_MouseClick);
                        flpProjects.Controls.Add(buttonMainEtsTabSite);
                    }
                flpProjects.Visible = true;
            }
            };
        }

        /// <summary>
        /// Builds the hosted control. The write view gets a single-address control. The read view
        /// gets the multi-group list when multiGroup is true, otherwise the single control with no
        /// internal-use option. Draw then selects the tree node for the current address.
        /// </summary>
        private void Draw()
        {
            #region Create Control

            Control knxHostedControl;

            // These wrappers call the handlers with null sender and args; each handler reached
            // this way uses only form state.
            Action setButtonAction = new Action(() => setButton_Click(null, null));
            Action addButtonAction = new Action(() => addButton_Click(null, null));
            Action editButtonAction = new Action(() => editButton_Click(null, null));
            Action addressesListBoxSelectedValueChangedAction = new Action(() => addressesListBox_SelectedValueChanged(null, null));
            Action removeButtonAction = new Action(() => removeButton_Click(null, null));

            if (KnxEditorView == KnxUtils.KnxProperty.Write)
            {
                // internalUse is null when internal_enabled is false, otherwise the group's
                // current internal_use value.
                knxHostedControl = new KnxSingleGroupUserControl(
                    address: InstanceGroupAddress.ToString(),
                    internalUse: ((KnxWriteGroup)InstanceGroupAddress).internal_enabled ? (bool?)((KnxWriteGroup)InstanceGroupAddress).internal_use : null,
                    setButtonAction
                );
            }
            else
            {
                if (((KnxReadGroup)InstanceGroupAddress).multiGroup)
                {
                    // The list holds the read group's current groups as objects; GetDataSource
                    // converts them back to KnxGroupBase.
                    knxHostedControl = new KnxMultiGroupUserControl(
                        dataSource: InstanceGroupAddress.groups.OfType<object>().ToList(),
                        setButtonAction: () => setButton_Click(null, null),
                        addButtonAction: () => addButton_Click(null, null),
                        editButtonAction: () => editButton_Click(null, null),
                        removeButtonAction: () => removeButton_Click(null, null),
                        addressesListChangedAction: () => addressesListBox_SelectedValueChanged(null, null)
                    );
                }
                else
                {
                    knxHostedControl = new KnxSingleGroupUserControl(
                        InstanceGroupAddress.ToString(),
                        internalUse: null,
                        setButtonAction: () => setButton_Click(null, null));
                }
            }

            // The name must be set before the control is added, so the lookups by
            // HOSTED_CONTROL_NAME find it.
            knxHostedControl.Name = HOSTED_CONTROL_NAME;
            knxHostedControl.Dock = DockStyle.Fill;
            this.SuspendLayout();
            this.knxControlContainerPanel.Controls.Add(knxHostedControl);
            this.ResumeLayout();

            #endregion

            #region FindKnxGroupInControls

            // These initial objects are placeholders; the out parameters of FindKnxGroupInControls
            // overwrite them.
            var foundTreeNodes = new TreeNode[] { };
            var found = false;
            var ownKnxGroupTabPage = new TabPage();
            var ownKnxGroupTreeView = new TreeView();
            var ownKnxGroupTreeNode = new TreeNode();

            if (KnxEditorView == KnxUtils.KnxProperty.Read)
            {
                if (InstanceGroupAddress.groups.Count > 0)
                {
                    // Tries each group in order and stops at the first one found in a tree, so
                    // with groups A and B where only B appears, B is selected.
                    foreach (KnxGroupBase group in InstanceGroupAddress.groups)
                    {
                        found = FindKnxGroupInControls(
                            selectedItem: group,
                            ownKnxGroupTabPage: out ownKnxGroupTabPage,
                            ownKnxGroupTreeView: out ownKnxGroupTreeView,
                            foundTreeNode: out ownKnxGroupTreeNode
                        );
                        if (found)
                            break;
                    }
                }
            }
            else
            {
                // The write view only ever holds one address, so only the first group is looked
                // up.
                if (InstanceGroupAddress.groups.Count > 0)
                {
                    found = FindKnxGroupInControls(
                        selectedItem: InstanceGroupAddress.groups.FirstOrDefault(),
                        ownKnxGroupTabPage: out ownKnxGroupTabPage,
                        ownKnxGroupTreeView: out ownKnxGroupTreeView,
                        foundTreeNode: out ownKnxGroupTreeNode
                    );
                }
            }

            if (found)
            {
                this.SuspendLayout();
                // Setting SelectedNode raises treeView_AfterSelect, which copies the node's
                // address (with any tab suffix) into the text box.
                ownKnxGroupTreeView.SelectedNode = ownKnxGroupTreeNode;

                // Collapses the sibling branches so the selected address's path is the only
                // expanded branch.
                RefreshCollapsedStatus(ownKnxGroupTreeView.SelectedNode);

                ownKnxGroupTreeView.SelectedNode.EnsureVisible();
                ownKnxGroupTreeView.Focus();

                // Changing the tab raises tabControl_SelectedIndexChanged, which updates
                // commonDefs.selectedSecondaryInterface.
                if (ownKnxGroupTabPage != tabControl.SelectedTab)
                    tabControl.SelectedTab = ownKnxGroupTabPage;

                this.ActiveControl = ownKnxGroupTreeView;

                this.ResumeLayout();
            }

            #endregion
        }

        /// <summary>
        /// Finds the tree node for a group address. A group with an interface is searched in the
        /// matching secondary tab; any other group is searched in tabPage1. TreeNodeCollection.Find
        /// with true matches node Name across all depths, so node names must equal the group's
        /// Address text; the first match is used. On failure it returns false, with new empty
        /// objects in the out parameters.
        /// </summary>
        private bool FindKnxGroupInControls(KnxGroupBase selectedItem, out TabPage ownKnxGroupTabPage, out TreeView ownKnxGroupTreeView, out TreeNode foundTreeNode)
        {
            ownKnxGroupTabPage = new TabPage();
            ownKnxGroupTreeView = new TreeView();
            foundTreeNode = new TreeNode();
            bool result = false;

            string groupAddress = selectedItem.Address;

            if (selectedItem.HasInterface)
            {
                // For InterfaceNumber 1 the key becomes "-1", which must equal a tab Name set by
                // AddSecondaryInterfaces.
                string tabTabName = selectedItem.InterfaceNumber.ToString();
                tabTabName = "-" + tabTabName;

                if (tabControl.TabPages.ContainsKey(tabTabName))
                {
                    ownKnxGroupTabPage = tabControl.TabPages[tabTabName];
                    // Relies on the tree being the first control of the tab, as
                    // AddSecondaryInterfaces builds it.
                    ownKnxGroupTreeView = (TreeView)ownKnxGroupTabPage.Controls[0];
                    TreeNode[] foundTreeNodes = ownKnxGroupTreeView.Nodes.Find(groupAddress, true);
                    result = foundTreeNodes.Length > 0;
                    if (result)
                        foundTreeNode = foundTreeNodes[0];
                }
                else
                    result = false;
            }
            else
            {
                // tabPage1 is absent when there was no primary tree, and then nothing can be found
                // for a group without an interface.
                if (tabControl.Contains(tabPage1))
                {
                    ownKnxGroupTabPage = tabPage1;
                    ownKnxGroupTreeView = mainTreeView;
                    TreeNode[] foundTreeNodes = ownKnxGroupTreeView.Nodes.Find(groupAddress, true);
                    result = foundTreeNodes.Length > 0;
                    if (result)
                        foundTreeNode = foundTreeNodes[0];
                }
                else
                    result = false;
            }

            return result;
        }

        /// <summary>
        /// Removes the hosted control before Draw runs, so Draw adds its new control under the same
        /// name without a clash. The cover panel is brought to the front to hide the empty panel in
        /// the meantime.
        /// </summary>
        private void OnRefreshStarted()
        {
            this.knxControlContainerPanel.SuspendLayout();
            this.SuspendLayout();

            if (knxControlContainerPanel.Controls.ContainsKey(HOSTED_CONTROL_NAME))
                knxControlContainerPanel.Controls.RemoveByKey(HOSTED_CONTROL_NAME);

            var rightPanel = new Panel
            {
                Dock = DockStyle.Fill,
                Name = TEMPORANY_PANEL_NAME
            };

            knxControlContainerPanel.Controls.Add(rightPanel);
            rightPanel.BringToFront();

            this.knxControlContainerPanel.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Takes the cover off once Draw has placed the new hosted control; it does nothing if the
        /// cover is gone.
        /// </summary>
        private void OnRefreshCompleted()
        {
            if (knxControlContainerPanel.Controls.ContainsKey(TEMPORANY_PANEL_NAME))
            {
                this.SuspendLayout();
                knxControlContainerPanel.Controls[TEMPORANY_PANEL_NAME].SendToBack();
                knxControlContainerPanel.Controls.RemoveByKey(TEMPORANY_PANEL_NAME);
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns without redrawing when the form is already in write view for the same target
        /// object and descriptor pair. Switching from read to write always redraws. A null group
        /// becomes a new empty KnxWriteGroup.
        /// </summary>
        internal void RefreshDraw(KnxWriteGroup knxWriteGroup, Tuple<object, PropertyDescriptor> tag)
        {
            if (KnxEditorView == KnxUtils.KnxProperty.Write)
            {
                bool compareItem1 = Tag?.Item1 == tag?.Item1;
                bool compareItem2 = Tag?.Item2 == tag?.Item2;

                //WARNING : riguarda il tab attuale
                if (compareItem1 && compareItem2)
                    return;
            }

            if (knxWriteGroup == null)
                knxWriteGroup = new KnxWriteGroup();

            // Tag, view and group are set between the two refresh calls because Draw reads all
            // three.
            OnRefreshStarted();

            Tag = tag;
            KnxEditorView = KnxUtils.KnxProperty.Write;
            InstanceGroupAddress = knxWriteGroup;
            Draw();

            OnRefreshCompleted();
        }

        /// <summary>
        /// Read-view counterpart of the method above, with the same early return and redraw
        /// sequence.
        /// </summary>
        internal void RefreshDraw(KnxReadGroup knxReadGroup, Tuple<object, PropertyDescriptor> tag)
        {
            if (KnxEditorView == KnxUtils.KnxProperty.Read)
            {
                bool compareItem1 = Tag?.Item1 == tag?.Item1;
                bool compareItem2 = Tag?.Item2 == tag?.Item2;

                //WARNING : riguarda il tab attuale
                if (compareItem1 && compareItem2)
                    return;
            }

            if (knxReadGroup == null)
                knxReadGroup = new KnxReadGroup();

            OnRefreshStarted();

            Tag = tag;
            KnxEditorView = KnxUtils.KnxProperty.Read;
            InstanceGroupAddress = knxReadGroup;
            Draw();

            OnRefreshCompleted();
        }

        /// <summary>
        /// Walks from the selected node up to the root. At each level it collapses every child that
        /// has children, except the child on the path just climbed. With root A, child B and
        /// selected C under B: C's own expandable children are collapsed, then B's children other
        /// than C, then A's children other than B. This leaves only the path to C open.
        /// </summary>
        private void RefreshCollapsedStatus(TreeNode selectedTreeNode)
        {
            TreeNode lastSelectedTreeNode = selectedTreeNode;
            TreeNode currNode = lastSelectedTreeNode;
            while (currNode != null)
            {
                foreach (TreeNode parentNode in currNode.Nodes)
                {
                    if (lastSelectedTreeNode != parentNode && parentNode.Nodes.Count > 0)
                        parentNode.Collapse();
                }

                lastSelectedTreeNode = currNode;
                if (currNode.Parent == null)
                    break;
                else
                    currNode = lastSelectedTreeNode.Parent;
            }
        }

        //letture
        private bool GetInternalUse()
        {
            // Throws for any control that is not exactly KnxSingleGroupUserControl. Only write
            // paths call it, and Draw always hosts the single control for writes.
            Control knxControl = this.knxControlContainerPanel.Controls[HOSTED_CONTROL_NAME];
            if (knxControl.GetType() == typeof(KnxSingleGroupUserControl))
            {
                return ((KnxSingleGroupUserControl)knxControl).InternalUseChecked;
            }
            else
                throw new Exception();
        }

        /// <summary>
        /// Uses an exact type check; any other hosted control is cast to KnxMultiGroupUserControl.
        /// </summary>
        private string GetCurrentAddressFromAddressTextBox()
        {
            Control knxControl = this.knxControlContainerPanel.Controls[HOSTED_CONTROL_NAME];
            if (knxControl.GetType() == typeof(KnxSingleGroupUserControl))
            {
                return ((KnxSingleGroupUserControl)knxControl).TextBoxText;
            }
            else
            {
                return ((KnxMultiGroupUserControl)knxControl).TextBoxText;
            }
        }

        /// <summary>
        /// Called after a list selection changes, to show the selected item's text in the hosted
        /// control.
        /// </summary>
        private void SetCurrentAddressInTextBox(string address)
        {
            Control knxControl = this.knxControlContainerPanel.Controls[HOSTED_CONTROL_NAME];
            if (knxControl.GetType() == typeof(KnxSingleGroupUserControl))
            {
                ((KnxSingleGroupUserControl)knxControl).TextBoxText = address;
            }
            else
            {
                ((KnxMultiGroupUserControl)knxControl).TextBoxText = address;
            }
        }

        /// <summary>
        /// Called by the tree handlers; writes the built address into whichever hosted control is
        /// present.
        /// </summary>
        private void SetCurrentAddressInAddressTextBox(string address)
        {
            Control knxControl = this.knxControlContainerPanel.Controls[HOSTED_CONTROL_NAME];
            if (knxControl.GetType() == typeof(KnxSingleGroupUserControl))
            {
                ((KnxSingleGroupUserControl)knxControl).TextBoxText = address;
            }
            else
            {
                ((KnxMultiGroupUserControl)knxControl).TextBoxText = address;
            }
        }

        /// <summary>
        /// Compares the ToString form of each entry, the same form addButton_Click uses to reject
        /// duplicates.
        /// </summary>
        private bool DataSourceContains(string value)
        {
            return GetDataSource().Any(k => k.ToString() == value);
        }

        /// <summary>
        /// Returns a new list copied from the control's DataSource, keeping only KnxGroupBase
        /// entries. Changes to it reach the control only through SetDataSource.
        /// </summary>
        private List<KnxGroupBase> GetDataSource()
        {
            return ((KnxMultiGroupUserControl)this.knxControlContainerPanel.Controls[HOSTED_CONTROL_NAME]).DataSource.OfType<KnxGroupBase>().ToList();
        }

        /// <summary>
        /// Keeps the replaced entry's position: [a, b, c] with b replaced by d gives index 1 and
        /// [a, d, c]. SetDataSource then selects the last entry, c. Nothing happens if the item is
        /// not in the list.
        /// </summary>
        private void ReplaceDataSourceSelectedItem(KnxGroupBase toReplaceAddress, KnxGroupBase newKnxGroupBaseAddress)
        {
            List<KnxGroupBase> list = GetDataSource();
            int index = list.IndexOf(toReplaceAddress);
            if (index > -1)
            {
                list.Remove(toReplaceAddress);
                list.Insert(index, newKnxGroupBaseAddress);
                SetDataSource(list);
            }
        }

        //scritture
        private void SetDataSource(List<KnxGroupBase> dataSource)
        {
            // Always selects the last entry afterwards, which is null for an empty list.
            Control knxControl = this.knxControlContainerPanel.Controls[HOSTED_CONTROL_NAME];
            ((KnxMultiGroupUserControl)knxControl).DataSource = dataSource.OfType<object>().ToList();
            ((KnxMultiGroupUserControl)knxControl).DataSourceSelectedItem = ((KnxMultiGroupUserControl)knxControl).DataSource.LastOrDefault();
        }

        /// <summary>
        /// Returns false when the list has no selected item.
        /// </summary>
        private bool TryGetDataSourceSelectedItem(out KnxGroupBase selectedItem)
        {
            object result = ((KnxMultiGroupUserControl)this.knxControlContainerPanel.Controls[HOSTED_CONTROL_NAME]).DataSourceSelectedItem;
            if (result != null)
            {
                selectedItem = (KnxGroupBase)result;
                return true;
            }
            else
            {
                selectedItem = null;
                return false;
            }
        }

        /// <summary>
        /// Only nodes at Level 3, three levels below a root, carry an address. The address is the
        /// first space-separated word of the grandparent, parent and node texts joined by "/"; for
        /// example, texts "1 x", "2 y" and "3 z" give "1/2/3".
        /// </summary>
        private void treeView_DoubleClick(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            TreeView knxEditorTreeView = (TreeView)sender;
            if (knxEditorTreeView.SelectedNode?.Level == 3)
            {
                string address = knxEditorTreeView.SelectedNode.Parent.Parent.Text.Split(' ')[0] + "/" + knxEditorTreeView.SelectedNode.Parent.Text.Split(' ')[0] + "/" + knxEditorTreeView.SelectedNode.Text.Split(' ')[0];

                TabPage tabPage = knxEditorTreeView.Parent as TabPage;

                // tabPage1 is the primary tab, whose addresses get no interface suffix.
                if (tabPage != tabPage1)
                {
                    string tabInterface = tabPage.Name;
                    address += tabInterface;
                    SetCurrentAddressInAddressTextBox(address);
                    // In the write view, setButton_Click already closes the form with OK when Tag
                    // is null; this Close covers the case with a Tag, where setButton_Click does
                    // not close.
                    if (KnxEditorView == KnxUtils.KnxProperty.Write)
                    {
                        setButton_Click(sender, null);
                        if (!this.IsDisposed && this.DialogResult != DialogResult.OK)
                            this.Close();
                    }
                    else
                    {
                        if (!isLogic)
                        {
                            // IsValidKnxAddress returns the normalised address and reports
                            // validity through valid.
                            string validAddress = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool valid, true);
                            // In a multi-group read, a double-click replaces the whole list with
                            // the clicked address before committing.
                            if (valid && ((KnxReadGroup)InstanceGroupAddress).multiGroup)
                            {
                                List<KnxGroupBase> dataSource = GetDataSource();
                                dataSource.Clear();
                                dataSource.Add(KnxGroupBase.GetInstance(validAddress));
                                SetDataSource(dataSource);
                            }
                        }

                        setButton_Click(sender, null);
                        this.Close();
                    }
                }
                else
                {
                    // Same commit sequence as for secondary tabs, without a suffix.
                    SetCurrentAddressInAddressTextBox(address);
                    if (KnxEditorView == KnxUtils.KnxProperty.Write)
                    {
                        setButton_Click(sender, null);
                        if (!this.IsDisposed && this.DialogResult != DialogResult.OK)
                            this.Close();
                    }
                    else
                    {
                        if (!isLogic)
                        {
                            string validAddress = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool valid, true);
                            if (valid && ((KnxReadGroup)InstanceGroupAddress).multiGroup)
                            {
                                List<KnxGroupBase> dataSource = GetDataSource();
                                dataSource.Clear();
                                dataSource.Add(KnxGroupBase.GetInstance(validAddress));
                                SetDataSource(dataSource);
                            }
                        }

                        setButton_Click(sender, null);
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Selection only copies the address into the text box. Nothing is committed until a
        /// double-click or the set action.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (sender == null)
                return;

            TreeView knxEditorTreeView = (TreeView)sender;
            if (knxEditorTreeView.SelectedNode?.Level == 3)
            {
                string address = knxEditorTreeView.SelectedNode.Parent.Parent.Text.Split(' ')[0] + "/" + knxEditorTreeView.SelectedNode.Parent.Text.Split(' ')[0] + "/" + knxEditorTreeView.SelectedNode.Text.Split(' ')[0];

                TabPage tabPage = knxEditorTreeView.Parent as TabPage;

                if (tabPage != tabPage1)
                {
                    string tabInterface = tabPage.Name;
                    address += tabInterface;
                    SetCurrentAddressInAddressTextBox(address);
                }
                else
                    SetCurrentAddressInAddressTextBox(address);
            }
        }

        /// <summary>
        /// Appends the text-box address only if it is valid and not already listed under the same
        /// text. SetDataSource then selects the new last entry.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            List<KnxGroupBase> dataSourceList = GetDataSource();
            string wantedAddress = GetCurrentAddressFromAddressTextBox();
            string validAddress = KnxUtils.IsValidKnxAddress(wantedAddress, out bool valid, true);
            if (valid && !dataSourceList.Any(k => k.ToString() == validAddress))
            {
                dataSourceList.Add(KnxGroupBase.GetInstance(validAddress));
                SetDataSource(dataSourceList);
            }
        }

        /// <summary>
        /// Returns early when the normalised address is already listed, which includes leaving the
        /// selected address unchanged. Otherwise it replaces the selected entry in place, but only
        /// when the address is valid.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (TryGetDataSourceSelectedItem(out KnxGroupBase selectedItem))
            {
                string validAddress = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool valid, true);
                if (DataSourceContains(validAddress))
                    return;

                KnxGroupBase newKnxGroupBaseAddress = KnxGroupBase.GetInstance(validAddress);
                if (valid)
                {
                    ReplaceDataSourceSelectedItem(selectedItem, newKnxGroupBaseAddress);
                }
            }
        }

        /// <summary>
        /// Removes the selected entry; SetDataSource then moves the selection to the new last
        /// entry.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            if (TryGetDataSourceSelectedItem(out KnxGroupBase selectedItem))
            {
                List<KnxGroupBase> list = GetDataSource();
                list.Remove(selectedItem);
                SetDataSource(list);
            }
        }

        /// <summary>
        /// Keeps the tree in step with the list: the tree node for the selected entry is shown if
        /// one exists. Otherwise the current tab's tree loses its selection, so no other address
        /// stays highlighted.
        /// </summary>
        private void addressesListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (TryGetDataSourceSelectedItem(out KnxGroupBase selectedItem))
            {
                if (FindKnxGroupInControls(selectedItem, out TabPage tabPage, out TreeView treeView, out TreeNode treeNode))
                {
                    this.SuspendLayout();

                    if (tabControl.SelectedTab != tabPage)
                        tabControl.SelectedTab = tabPage;

                    // This raises treeView_AfterSelect, which writes the tree's address into the
                    // text box; the call at the end then overwrites it with the list entry's own
                    // text.
                    treeView.SelectedNode = treeNode;
                    treeView.SelectedNode.EnsureVisible();
                    treeView.Focus();

                    this.ActiveControl = treeView;

                    this.ResumeLayout();
                }
                else
                {
                    if (tabControl.SelectedTab != null)
                    {
                        // Assumes the tab's first control is its tree; the type check guards
                        // against anything else.
                        Control control = tabControl.SelectedTab.Controls[0];
                        if (control.GetType() == typeof(TreeView))
                        {
                            TreeView treeViewCtrl = (TreeView)control;
                            if (treeViewCtrl.SelectedNode != null)
                                treeViewCtrl.SelectedNode = null;
                        }
                    }
                }

                SetCurrentAddressInTextBox(selectedItem.ToString());
            }
        }

        /// <summary>
        /// Has two commit modes. With no Tag, only the write view does anything: it stores the
        /// group in base.Tag, sets DialogResult to OK and closes. With a Tag, the group is written
        /// through the PropertyDescriptor onto Item1 and the owner's property grid is refreshed,
        /// and the form stays open.
        /// </summary>
        private void setButton_Click(object sender, EventArgs e)
        {
            if (Tag == null)
            {
                if (KnxEditorView == KnxUtils.KnxProperty.Write)
                {
                    string validAddress = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool valid, true);
                    if (valid)
                    {
                        KnxWriteGroup knxWriteGroup = (KnxWriteGroup)InstanceGroupAddress;
                        // internal_use is only read back when the option was offered, because Draw
                        // shows the checkbox only when internal_enabled is true.
                        if (knxWriteGroup.internal_enabled)
                            knxWriteGroup.internal_use = GetInternalUse();

                        if (knxWriteGroup.groups.Count > 0)
                        {
                            // When a first entry exists, it is replaced after any "*" characters
                            // are removed from the address.
                            knxWriteGroup.groups[0] = KnxGroupBase.GetInstance(validAddress.Replace("*", string.Empty));
                        }
                        else
                        {
                            knxWriteGroup.groups.Add(KnxGroupBase.GetInstance(validAddress));
                        }

                        // base.Tag is used because this.Tag is the hiding Tuple field.
                        base.Tag = knxWriteGroup;
                        this.DialogResult = DialogResult.OK;

                        this.Close();
                    }
                }
            }
            else
            {
                Tuple<object, PropertyDescriptor> tag = this.Tag;
                object objectValue = tag.Item1;
                PropertyDescriptor propertyDescriptor = tag.Item2;

                if (KnxEditorView == KnxUtils.KnxProperty.Read)
                {
                    KnxReadGroup knxReadGroup = (KnxReadGroup)InstanceGroupAddress;
                    if (knxReadGroup.multiGroup)
                    {
                        List<KnxGroupBase> dataSource = GetDataSource();
                        // The group takes the copied list from GetDataSource as its new groups.
                        knxReadGroup.groups = dataSource;
                    }
                    else
                    {
                        // In the single read view an invalid address leaves groups unchanged, yet
                        // the group is still written back below.
                        string validAddress = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool valid, true);
                        if (valid)
                        {
                            if (knxReadGroup.groups.Count > 0)
                            {
                                knxReadGroup.groups[0] = KnxGroupBase.GetInstance(validAddress.Replace("*", string.Empty));
                            }
                            else
                            {
                                knxReadGroup.groups.Add(KnxGroupBase.GetInstance(validAddress));
                            }
                        }
                    }

                    // Writes the group object through the descriptor onto the target, then asks
                    // commonDefs to refresh the grid of this.Owner.
                    propertyDescriptor.SetValue(objectValue, knxReadGroup);
                    commonDefs.RefreshPropertyGridOfOwner(this.Owner);
                }
                else
                {
                    // In the write view the property is set only when the address is valid.
                    string validAddress = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool valid, true);
                    if (valid)
                    {
                        KnxWriteGroup knxWriteGroup = (KnxWriteGroup)InstanceGroupAddress;
                        if (knxWriteGroup.internal_enabled)
                        {
                            knxWriteGroup.internal_use = GetInternalUse();
                        }

                        if (knxWriteGroup.groups.Count > 0)
                        {
                            knxWriteGroup.groups[0] = KnxGroupBase.GetInstance(validAddress);
                        }
                        else
                            knxWriteGroup.groups.Add(KnxGroupBase.GetInstance(validAddress));

                        propertyDescriptor.SetValue(objectValue, knxWriteGroup);
                        commonDefs.RefreshPropertyGridOfOwner(this.Owner);
                    }
                }
            }
        }

        /// <summary>
        /// Freezes the editor while the user answers. Yes removes the tab control from the form,
        /// calls ETSStopLight.RefreshETS and unfreezes. No closes the form.
        /// </summary>
        public void ShowBlockDialog()
        {
            this.Freeze = true;
            DialogResult result = MessageBox.Show(this, Resources.strings.ETS_ERROR_MESSAGE, Resources.strings.ETS_ERROR_HEADER, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (result == DialogResult.Yes)
            {
                this.Controls.Remove(this.tabControl);
                ETSStopLight.RefreshETS();
                this.Freeze = false;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Shows only the first level under the root. The tree is hidden during CollapseAll and
        /// Expand so it redraws once. The earlier selection is restored only if it was at Level 1.
        /// </summary>
        private void buttonLevel1_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();

            Control c = tabControl.SelectedTab.Controls.OfType<Control>().FirstOrDefault(ctrl => ctrl.GetType() == typeof(TreeView));
            if (c != null)
            {
                TreeView tv = (TreeView)c;
                TreeNode savedTreeNode = tv.SelectedNode;
                tv.Visible = false;
                tv.CollapseAll();
                // Only the first root is expanded; each tree built here has a single root.
                tv.Nodes[0].Expand();
                tv.Focus();

                this.ActiveControl = tv;
                if (savedTreeNode != null && savedTreeNode.Level == 1)
                {
                    tv.SelectedNode = savedTreeNode;
                }

                tv.SelectedNode?.EnsureVisible();
                tv.Visible = true;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Shows two levels: the root and each of its direct children are expanded. A selection at
        /// Level 2 is restored.
        /// </summary>
        private void buttonLevel2_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();

            Control c = tabControl.SelectedTab.Controls.OfType<Control>().FirstOrDefault(ctrl => ctrl.GetType() == typeof(TreeView));
            if (c != null)
            {
                TreeView tv = (TreeView)c;
                TreeNode savedTreeNode = tv.SelectedNode;
                tv.Visible = false;
                tv.CollapseAll();
                tv.Nodes[0].Expand();
                // With three children under the root, the loop expands those three, which makes
                // their children, the second level, visible.
                for (int i = 0; i < tv.Nodes[0].Nodes.Count; i++)
                {
                    tv.Nodes[0].Nodes[i].Expand();
                }
                tv.Focus();

                this.ActiveControl = tv;
                if (savedTreeNode != null && savedTreeNode.Level == 2)
                {
                    tv.SelectedNode = savedTreeNode;
                }

                tv.SelectedNode?.EnsureVisible();
                tv.Visible = true;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Expands everything and restores any saved selection, at whatever level.
        /// </summary>
        private void buttonLevel3_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();

            Control c = tabControl.SelectedTab.Controls.OfType<Control>().FirstOrDefault(ctrl => ctrl.GetType() == typeof(TreeView));
            if (c != null)
            {
                TreeView tv = (TreeView)c;
                TreeNode savedTreeNode = tv.SelectedNode;
                tv.Visible = false;
                tv.CollapseAll();
                tv.ExpandAll();
                this.ActiveControl = tv;
                tv.Focus();
                if (savedTreeNode != null)
                {
                    tv.SelectedNode = savedTreeNode;
                }

                tv.SelectedNode?.EnsureVisible();
                tv.Visible = true;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Does the same work as buttonProject_MouseClick, but expects a Button sender whose Tag
        /// holds the three-slot project array.
        /// </summary>
        private void buttonMainProject_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            this.mainTreeView.Nodes.Clear();
            object[] info = ((object[])button.Tag);

            var node = (TreeNode)((TreeNode)info[1]).Clone();
            this.mainTreeView.Nodes.Add(node);
            node.ExpandAll();

            // Removes every tab after the first: with 4 tabs it removes indexes 3, 2 and 1 and
            // keeps index 0.
            for (int i = this.tabControl.TabPages.Count; i > 1; i--)
            {
                this.tabControl.TabPages.RemoveAt(i - 1);
            }

            bool secondaryInterfacesEnabled = commonDefs.SecondaryInterfacesEnabled;
            bool HasSecondaryInterfaces = commonDefs.SecondaryInterfaces?.Count > 0;

            if (button.Name == "buttonMainProject")
            {
                commonDefs.multisiteEnabled = false;
                AddSecondaryInterfaces(secondaryInterfacesEnabled, HasSecondaryInterfaces, commonDefs.SecondaryInterfaces);
            }
            else
            {
                commonDefs.currentLoadingMultisiteIndex = (int)info[0];
                commonDefs.multisiteEnabled = true;

                if (info[2] != null)
                {
                    List<TreeNode> ets2nd = (List<TreeNode>)info[2];
                    AddSecondaryInterfaces(true, true, ets2nd);
                }
            }
        }

        /// <summary>
        /// Clears the shared flag so that code outside the form no longer sees a site as loaded
        /// once the editor closes.
        /// </summary>
        private void KnxEditorETS_FormClosed(object sender, FormClosedEventArgs e)
        {
            commonDefs.multisiteEnabled = false;
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first tab maps to -1 and each later tab to its index minus one; with no tab
            // selected, SelectedIndex is -1, which gives -2.
            commonDefs.selectedSecondaryInterface = tabControl.SelectedIndex - 1;
        }

        /// <summary>
        /// Switches project. A fresh clone of the project's root from info[1] replaces the main
        /// tree, every tab after the first is dropped, and the secondary tabs are rebuilt. The main
        /// project uses commonDefs.SecondaryInterfaces subject to the enable flag. A site button
        /// records its index and turns multisiteEnabled on, then adds its own interface list when
        /// one exists, without checking the enable flag.
        /// </summary>
        private void buttonProject_MouseClick(object sender, MouseEventArgs e)
        {
            var button = (RadioButton)sender;
            this.mainTreeView.Nodes.Clear();
            object[] info = ((object[])button.Tag);

            // A clone is added each time, so the node kept in the button's Tag stays untouched by
            // later expansion.
            var node = (TreeNode)((TreeNode)info[1]).Clone();
            this.mainTreeView.Nodes.Add(node);
            node.ExpandAll();

            for (int i = this.tabControl.TabPages.Count; i > 1; i--)
            {
                this.tabControl.TabPages.RemoveAt(i - 1);
            }

            bool secondaryInterfacesEnabled = commonDefs.SecondaryInterfacesEnabled;
            bool HasSecondaryInterfaces = commonDefs.SecondaryInterfaces?.Count > 0;

            // The designer's button is told apart from site buttons, which are named
            // "buttonEtsProject" plus the site index.
            if (button.Name == "buttonMainProject")
            {
                commonDefs.multisiteEnabled = false;
                AddSecondaryInterfaces(secondaryInterfacesEnabled, HasSecondaryInterfaces, commonDefs.SecondaryInterfaces);
            }
            else
            {
                commonDefs.currentLoadingMultisiteIndex = (int)info[0];
                commonDefs.multisiteEnabled = true;

                if (info[2] != null)
                {
                    List<TreeNode> ets2nd = (List<TreeNode>)info[2];
                    AddSecondaryInterfaces(true, true, ets2nd);
                }
            }
        }

        /// <summary>
        /// Shows a 1-pixel border on the checked project button and none on the others.
        /// </summary>
        private void buttonMainProject_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            if (radioButton.Checked)
            {
                radioButton.FlatAppearance.BorderSize = 1;
            }
            if (!radioButton.Checked)
            {
                radioButton.FlatAppearance.BorderSize = 0;
            }
        }
    }
}
