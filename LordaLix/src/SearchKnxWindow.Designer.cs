namespace LordaLix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using commComponents;
    using sysComponents;
    using UIComponents;

    public class SearchKnxWindow : Form
    {
        public delegate List<IKNXObj> SearchObjectByKnxGroupDelegate(string knxGroup);

        public delegate void ResetSearchTextBoxFromForm1();
        private SearchObjectByKnxGroupDelegate SearchKnxGroup { get; }
        private ResetSearchTextBoxFromForm1 ResetSearchTextBoxOnDoubleClick { get; }
        public enum SelectableItems
        {
            SelectedUI,
            PageOrPopup,
            Function,
            SelectedSys,
            UI,
            System,
            All
        }
        private commonDefs.SelectedKnxGroupChangedDelegate SearchKnxOnTextChangedDelegate;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly IContainer components = null;

        private Button browse;
        private TextBox knxGroup;
        private Label searchTitleLabel;
        private TabControl mainTabControl;
        private TabPage searchTabPage;
        private TabPage replaceTabPage;
        private Button replaceButton;
        private Label patternLabel;
        private TextBox searchPatternTextBox;
        private Label searchMatchLabel;
        private ComboBox selectComboBox;
        private Label selectedObjectsLabel;
        private TextBox replacePatternTextBox;
        private Label replaceLabel;
        private PictureBox hintOnSearchFor;
        private PictureBox replaceUsingHint;
        private Button searchButton;

        /// <summary>
        /// This treeview show the results of search process.
        /// </summary>
        private ObjectTree SearchKnxTreeView { get; }
        /// <summary>
        /// This treeview show the results of replace process.
        /// </summary>
        private ObjectTree ReplaceKnxTreeView { get; }

        private IEnumerable<Tuple<string, Type>> InterfaceObjectsDataSource { get; }

        /// <summary>
        /// Mimic the form1's main form tab page.
        /// </summary>
        private TabControl MainFormTabControl { get; }
        private PropertyGrid MainFormPropertyGrid { get; }

        private TreeView InterfaceTreeViewProLine { get; }
        private TreeView InterfaceTreeViewTrendLine { get; }
        private TreeView SystemTreeView { get; }

        private string SelectionFormat { get; set; }
        private string NothingSelected { get; set; }

        public SearchKnxWindow()
        {
            InitializeComponent();
        }

        private ToolTip _searchForToolTip;
        private ToolTip _replaceUsingToolTip;

        public SearchKnxWindow(ImageList imageList,
                               SearchObjectByKnxGroupDelegate searchObjectByKnxGroupDelegate,
                               ResetSearchTextBoxFromForm1 resetSearchTextBoxFromForm1,
                TabControl mainFormTabControl,
                PropertyGrid mainFormPropertyGrid,
                TreeView interfaceTreeViewProLine,
                TreeView interfaceTreeViewTrendLine,
                TreeView systemTreeView)
            : this()
        {
            SetResources();
            SearchKnxGroup = searchObjectByKnxGroupDelegate;
            ResetSearchTextBoxOnDoubleClick = resetSearchTextBoxFromForm1;

            this.MainFormTabControl = mainFormTabControl;
            this.MainFormPropertyGrid = mainFormPropertyGrid;
            InterfaceTreeViewProLine = interfaceTreeViewProLine;
            InterfaceTreeViewTrendLine = interfaceTreeViewTrendLine;
            SystemTreeView = systemTreeView;

            SearchKnxTreeView = ObjectTree.GetInstance(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                                                       imageList,
                                                       new Point(10, 70),
                                                       new Size(421, 380),
                                                       Font);
            this.SearchKnxTreeView.NodeMouseDoubleClick += OnNodeMouseDoubleClick;
            searchTabPage.Controls.Add(SearchKnxTreeView);
            SearchKnxTreeView.BringToFront();

            ReplaceKnxTreeView = ObjectTree.GetInstance(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                                                        imageList,
                                                       new Point(10, 156),
                                                       new Size(421, 298),
                                                       Font);

            this.ReplaceKnxTreeView.NodeMouseDoubleClick += OnNodeMouseDoubleClick;
            
            replaceTabPage.Controls.Add(ReplaceKnxTreeView);

            object superValue = commonDefs.GetUIObjectNamesFunc.DynamicInvoke(new object[1]);
            this.InterfaceObjectsDataSource = (IEnumerable<Tuple<string, Type>>)superValue;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchKnxWindow));
            this.browse = new Button();
            this.knxGroup = new TextBox();
            this.searchTitleLabel = new Label();
            this.mainTabControl = new TabControl();
            this.searchTabPage = new TabPage();
            this.replaceTabPage = new TabPage();
            this.searchButton = new Button();
            this.replaceUsingHint = new PictureBox();
            this.hintOnSearchFor = new PictureBox();
            this.patternLabel = new Label();
            this.replacePatternTextBox = new TextBox();
            this.replaceLabel = new Label();
            this.selectedObjectsLabel = new Label();
            this.selectComboBox = new ComboBox();
            this.searchMatchLabel = new Label();
            this.searchPatternTextBox = new TextBox();
            this.replaceButton = new Button();
            this.mainTabControl.SuspendLayout();
            this.searchTabPage.SuspendLayout();
            this.replaceTabPage.SuspendLayout();
            ((ISupportInitialize)this.replaceUsingHint).BeginInit();
            ((ISupportInitialize)this.hintOnSearchFor).BeginInit();
            this.SuspendLayout();
            //
            // browse
            //
            resources.ApplyResources(this.browse, "browse");
            this.browse.Name = "browse";
            this.browse.UseVisualStyleBackColor = true;
            this.browse.Click += new EventHandler(this.browse_Click);
            //
            // knxGroup
            //
            resources.ApplyResources(this.knxGroup, "knxGroup");
            this.knxGroup.Name = "knxGroup";
            this.knxGroup.TextChanged += new EventHandler(this.knxGroup_TextChanged);
            //
            // searchTitleLabel
            //
            this.searchTitleLabel.BorderStyle = BorderStyle.None;
            this.searchTitleLabel.Cursor = Cursors.Default;
            resources.ApplyResources(this.searchTitleLabel, "searchTitleLabel");
            this.searchTitleLabel.Name = "searchTitleLabel";
            //
            // mainTabControl
            //
            this.mainTabControl.Controls.Add(this.searchTabPage);
            this.mainTabControl.Controls.Add(this.replaceTabPage);
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            //
            // searchTabPage
            //
            this.searchTabPage.Controls.Add(this.browse);
            this.searchTabPage.Controls.Add(this.searchTitleLabel);
            this.searchTabPage.Controls.Add(this.knxGroup);
            resources.ApplyResources(this.searchTabPage, "searchTabPage");
            this.searchTabPage.Name = "searchTabPage";
            this.searchTabPage.UseVisualStyleBackColor = true;
            //
            // replaceTabPage
            //
            this.replaceTabPage.Controls.Add(this.searchButton);
            this.replaceTabPage.Controls.Add(this.replaceUsingHint);
            this.replaceTabPage.Controls.Add(this.hintOnSearchFor);
            this.replaceTabPage.Controls.Add(this.patternLabel);
            this.replaceTabPage.Controls.Add(this.replacePatternTextBox);
            this.replaceTabPage.Controls.Add(this.replaceLabel);
            this.replaceTabPage.Controls.Add(this.selectedObjectsLabel);
            this.replaceTabPage.Controls.Add(this.selectComboBox);
            this.replaceTabPage.Controls.Add(this.searchMatchLabel);
            this.replaceTabPage.Controls.Add(this.searchPatternTextBox);
            this.replaceTabPage.Controls.Add(this.replaceButton);
            resources.ApplyResources(this.replaceTabPage, "replaceTabPage");
            this.replaceTabPage.Name = "replaceTabPage";
            this.replaceTabPage.UseVisualStyleBackColor = true;
            //
            // searchButton
            //
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.BackgroundImage = Properties.Resources.Search_16x;
            this.searchButton.Name = "searchButton";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            //
            // replaceUsingHint
            //
            resources.ApplyResources(this.replaceUsingHint, "replaceUsingHint");
            this.replaceUsingHint.BackgroundImage = Properties.Resources.help_button;
            this.replaceUsingHint.Name = "replaceUsingHint";
            this.replaceUsingHint.TabStop = false;
            //
            // hintOnSearchFor
            //
            this.hintOnSearchFor.BackgroundImage = Properties.Resources.help_button;
            resources.ApplyResources(this.hintOnSearchFor, "hintOnSearchFor");
            this.hintOnSearchFor.Name = "hintOnSearchFor";
            this.hintOnSearchFor.TabStop = false;
            //
            // patternLabel
            //
            resources.ApplyResources(this.patternLabel, "patternLabel");
            this.patternLabel.Name = "patternLabel";
            //
            // replacePatternTextBox
            //
            resources.ApplyResources(this.replacePatternTextBox, "replacePatternTextBox");
            this.replacePatternTextBox.Name = "replacePatternTextBox";
            //
            // replaceLabel
            //
            resources.ApplyResources(this.replaceLabel, "replaceLabel");
            this.replaceLabel.Name = "replaceLabel";
            //
            // selectedObjectsLabel
            //
            resources.ApplyResources(this.selectedObjectsLabel, "selectedObjectsLabel");
            this.selectedObjectsLabel.Cursor = Cursors.Hand;
            this.selectedObjectsLabel.ForeColor = SystemColors.HotTrack;
            this.selectedObjectsLabel.Name = "selectedObjectsLabel";
            //
            // selectComboBox
            //
            resources.ApplyResources(this.selectComboBox, "selectComboBox");
            this.selectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.selectComboBox.FormattingEnabled = true;
            this.selectComboBox.Items.AddRange(new object[]
            {
                resources.GetString("selectComboBox.Items"),
                resources.GetString("selectComboBox.Items1"),
                resources.GetString("selectComboBox.Items2"),
                resources.GetString("selectComboBox.Items3"),
                resources.GetString("selectComboBox.Items4"),
                resources.GetString("selectComboBox.Items5"),
                resources.GetString("selectComboBox.Items6")
            });
            this.selectComboBox.Name = "selectComboBox";
            this.selectComboBox.SelectedIndexChanged += new EventHandler(this.selectComboBox_SelectedIndexChanged);
            //
            // searchMatchLabel
            //
            resources.ApplyResources(this.searchMatchLabel, "searchMatchLabel");
            this.searchMatchLabel.Name = "searchMatchLabel";
            //
            // searchPatternTextBox
            //
            resources.ApplyResources(this.searchPatternTextBox, "searchPatternTextBox");
            this.searchPatternTextBox.Name = "searchPatternTextBox";
            //
            // replaceButton
            //
            resources.ApplyResources(this.replaceButton, "replaceButton");
            this.replaceButton.Name = "replaceButton";
            this.replaceButton.UseVisualStyleBackColor = true;
            this.replaceButton.Click += new EventHandler(this.replaceButton_Click);
            //
            // SearchKnxWindow
            //
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainTabControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchKnxWindow";
            this.ShowInTaskbar = false;
            this.Shown += new EventHandler(this.SearchKnxWindow_Shown);
            this.mainTabControl.ResumeLayout(false);
            this.searchTabPage.ResumeLayout(false);
            this.searchTabPage.PerformLayout();
            this.replaceTabPage.ResumeLayout(false);
            this.replaceTabPage.PerformLayout();
            ((ISupportInitialize)this.replaceUsingHint).EndInit();
            ((ISupportInitialize)this.hintOnSearchFor).EndInit();
            this.ResumeLayout(false);
        }

        internal void SetResources()
        {
            System.Resources.ResourceManager res_man = new System.Resources.ResourceManager(typeof(Properties.MyResources));

            //
            // Main form
            //
            this.Text = res_man.GetString("KnxSearch", System.Threading.Thread.CurrentThread.CurrentUICulture);

            //
            // Other controls
            //
            this.searchTitleLabel.Text = res_man.GetString("KnxGroup", System.Threading.Thread.CurrentThread.CurrentUICulture);
            browse.Text = res_man.GetString("KnxBrowse", System.Threading.Thread.CurrentThread.CurrentUICulture);
            searchTabPage.Text = res_man.GetString("Search", System.Threading.Thread.CurrentThread.CurrentUICulture);
            replaceTabPage.Text = res_man.GetString("Replace", System.Threading.Thread.CurrentThread.CurrentUICulture);
            patternLabel.Text = res_man.GetString("SearchMatch", System.Threading.Thread.CurrentThread.CurrentUICulture);
            replaceLabel.Text = res_man.GetString("ReplaceMatch", System.Threading.Thread.CurrentThread.CurrentUICulture);
            searchMatchLabel.Text = res_man.GetString("Target", System.Threading.Thread.CurrentThread.CurrentUICulture);
            this.replaceButton.Text = res_man.GetString("Replace", System.Threading.Thread.CurrentThread.CurrentUICulture);
            int saveSel = selectComboBox.SelectedIndex;
            this.selectComboBox.Items.Clear();
            this.selectComboBox.Items.Add(res_man.GetString("SelectedInterfaceObjects", System.Threading.Thread.CurrentThread.CurrentUICulture));
            this.selectComboBox.Items.Add(res_man.GetString("SelectedPages", System.Threading.Thread.CurrentThread.CurrentUICulture));
            this.selectComboBox.Items.Add(res_man.GetString("SelectedFunctions", System.Threading.Thread.CurrentThread.CurrentUICulture));
            this.selectComboBox.Items.Add(res_man.GetString("CurrentSystemObject", System.Threading.Thread.CurrentThread.CurrentUICulture));
            this.selectComboBox.Items.Add(res_man.GetString("JustInterfaceObjects", System.Threading.Thread.CurrentThread.CurrentUICulture));
            this.selectComboBox.Items.Add(res_man.GetString("JustMibeRa", System.Threading.Thread.CurrentThread.CurrentUICulture));
            this.selectComboBox.Items.Add(res_man.GetString("All", System.Threading.Thread.CurrentThread.CurrentUICulture));
            if (saveSel > -1)
                selectComboBox.SelectedIndex = saveSel;
            this.SelectionFormat = res_man.GetString("SelectedFormat", System.Threading.Thread.CurrentThread.CurrentUICulture);
            this.NothingSelected = res_man.GetString("NothingSelected", System.Threading.Thread.CurrentThread.CurrentUICulture);
            if (this._searchForToolTip != null)
                this._searchForToolTip.RemoveAll();
            this._searchForToolTip = new ToolTip();
            this._searchForToolTip.SetToolTip(this.hintOnSearchFor, res_man.GetString("SearchReplaceHint", System.Threading.Thread.CurrentThread.CurrentUICulture));
            if (this._replaceUsingToolTip != null)
                this._replaceUsingToolTip.RemoveAll();
            this._replaceUsingToolTip = new ToolTip();
            this._replaceUsingToolTip.SetToolTip(this.replaceUsingHint, res_man.GetString("ReplaceUsingHint", System.Threading.Thread.CurrentThread.CurrentUICulture));
            res_man.ReleaseAllResources();
        }

        /// <summary>
        /// Creates the search or replace result tree view.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="targetTreeView">The target tree view.</param>
        private void CreateTreeViewBySearchOrReplaceResult(ref List<IKNXObj> dataSource, TreeView targetTreeView)
        {
            foreach (IKNXObj obj in dataSource)
            {
                string objectTypeValue = obj.GetType().FullName;
                int index = targetTreeView.ImageList.Images.IndexOfKey(objectTypeValue);
                ObjectTreeNode node;
                if (!string.IsNullOrEmpty(obj.From) && !string.IsNullOrEmpty(obj.To))
                {
                    node = new ObjectTreeNode(obj.GetTreeNodeText() + " " + obj.From + " -> " + obj.To,
                        index, objectTypeValue);
                }
                else
                {
                    node = new ObjectTreeNode(obj.GetTreeNodeText(), index, objectTypeValue);
                }

                node.Tag = obj;
                node.ToolTipText = node.Text;
                targetTreeView.Nodes.Add(node);
                targetTreeView.SelectedNode = node;
                if (obj.CollObjPtr != null)
                {
                    foreach (PointerItem pi in obj.CollObjPtr.PointersCollection)
                    {
                        ObjectTreeNode pin;
                        if (pi.ContainsFromToInfo)
                            pin = new ObjectTreeNode(pi.PointerLabel + " " + pi.From + " -> " + pi.To);
                        else
                            pin = new ObjectTreeNode(pi.PointerLabel);

                        pin.BackColor = System.Drawing.Color.WhiteSmoke;
                        pin.ImageIndex = pin.SelectedImageIndex = index;
                        pin.Tag = pi;
                        targetTreeView.SelectedNode.Nodes.Add(pin);
                    }
                }
            }

            //Expand result.
            targetTreeView.ExpandAll();
        }

        private void TextChangedDelegate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(this.SearchKnxOnTextChangedDelegate);
                return;
            }

            this.knxGroup.Text = commonDefs.KnxEditorETSInstance.InstanceGroupAddress.ToString();
        }
        
        private void knxGroup_TextChanged(object sender, EventArgs e)
        {
            SearchKnxTreeView.Nodes.Clear();
            if (string.IsNullOrWhiteSpace(knxGroup.Text))
                return;
            bool isGroupName = KnxGroupBase.IsInterfaceNumberFormat(knxGroup.Text);
            string formatValue = knxGroup.Text;
            var isProperKnxGroupFormat = KNXObject.isValidKnxGroupNum(ref formatValue);
            if (!isGroupName && !isProperKnxGroupFormat)
                return;
            if (isProperKnxGroupFormat || isGroupName)
            {
                this.SearchKnxTreeView.BeginUpdate();
                var dataSource = this.SearchKnxGroup(knxGroup.Text);
                this.CreateTreeViewBySearchOrReplaceResult(ref dataSource, SearchKnxTreeView);
                this.SearchKnxTreeView.EndUpdate();
            }
        }

        
        private void OnNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            ResetSearchTextBoxOnDoubleClick();
            ObjectTreeNode objNode = (ObjectTreeNode)e.Node;
            TreeNode[] nodes = new TreeNode[0];
            GridItem item = null;
            if (objNode.Tag is IKNXObj)
            {
                IKNXObj obj = (IKNXObj)objNode.Tag;
                if (obj is UIflashObj || obj is SysGenericObj)
                {
                    if (obj is UIflashObj)
                    {
                        UIflashObj ui = (UIflashObj)obj;
                        nodes = InterfaceTreeViewProLine.Nodes.Find(ui.tr_node.Name, true);
                        if (nodes.Length == 0)
                        {
                            nodes = InterfaceTreeViewTrendLine.Nodes.Find(ui.tr_node.Name, true);
                        }
                    }
                    else
                    {
                        SysGenericObj sys = (SysGenericObj)obj;
                        MainFormTabControl.SelectedIndex = 2;
                        nodes = SystemTreeView.Nodes.Find(sys.tr_node.Name, true);
                    }
                }
            }
            else
            {
                IKNXObj parentObj = (IKNXObj)objNode.Parent.Tag;
                if (parentObj is UIflashObj || parentObj is SysGenericObj)
                {
                    if (parentObj is UIflashObj)
                    {
                        UIflashObj ui = (UIflashObj)parentObj;
                        nodes = InterfaceTreeViewProLine.Nodes.Find(ui.tr_node.Name, true);
                        if (nodes.Length == 0)
                        {
                            nodes = InterfaceTreeViewTrendLine.Nodes.Find(ui.tr_node.Name, true);
                        }
                    }
                    else
                    {
                        SysGenericObj sys = (SysGenericObj)parentObj;
                        MainFormTabControl.SelectedIndex = 2;
                        nodes = SystemTreeView.Nodes.Find(sys.tr_node.Name, true);
                    }

                    if (!(objNode.Parent.Tag is UIflashObj))
                    {
                        this.MainFormTabControl.SelectedIndex = 2;
                    }

                    commonDefs.TryFindGridItem(this.MainFormPropertyGrid, objNode?.Tag?.ToString(), out item);
                }
            }
            if (nodes.Length > 0 && nodes[0].TreeView != null)
            {
                nodes[0].TreeView.SelectedNode = nodes[0];
                if (nodes[0].TreeView == InterfaceTreeViewProLine &&
                    this.MainFormTabControl.SelectedTab != this.MainFormTabControl.TabPages[0])
                {
                    MainFormTabControl.SelectedTab = MainFormTabControl.TabPages[0];
                }
                else if (nodes[0].TreeView == InterfaceTreeViewTrendLine &&
                    this.MainFormTabControl.SelectedTab != this.MainFormTabControl.TabPages[1])
                {
                    MainFormTabControl.SelectedTab = MainFormTabControl.TabPages[1];
                }
            }

            if (item != null)
            {
                MainFormPropertyGrid.SelectedGridItem = item;
                MainFormPropertyGrid.Refresh();
            }
        }
        
        private void browse_Click(object sender, EventArgs e)
        {
            if (commonDefs.IsEtsEditorVisible)
            {
                SearchKnxOnTextChangedDelegate = TextChangedDelegate;
                commonDefs.KnxEditorETSInstance.SelectedKnxGroupChangedDelegate = SearchKnxOnTextChangedDelegate;
            }
            else if (!commonDefs.IsEtsEditorVisible)
            {
                // code for ETS Node Selection
                if (ETSStopLight.ExitIfETSNodeIsNull())
                {
                    return;
                }
                KnxGroupAddress knxEditorETS = new KnxGroupAddress();
                if (!string.IsNullOrEmpty(knxGroup.Text))
                {
                    knxEditorETS.groups.Add(KnxGroupBase.GetInstance(knxGroup.Text, null, null));
                }
                if (commonDefs.KnxEditorETSInstance != null)
                {
                    commonDefs.KnxEditorETSInstance.InstanceGroupAddress = knxEditorETS;
                }
                SearchKnxOnTextChangedDelegate = TextChangedDelegate;
                KnxWriteGroup outWrite;
                ETSStopLight.ShowWriteETSDialog(this, new KnxWriteGroup(knxGroup.Text), out outWrite, true, false);
                this.knxGroup.Text = outWrite.ToString();
            }
        }
        
        private bool IsValidPattern()
        {
            string[] tokens = searchPatternTextBox.Text.Split(new char[1] { '/' });

            return false;
        }

        internal void RefreshSelectionStatus()
        {
            bool disabled;
            object result;
            selectedObjectsLabel.Text = ((Form1)Owner).GetSelectionStatus((SelectableItems)this.selectComboBox.SelectedIndex, out disabled, out result);
            if (disabled)
            {
                searchButton.Tag = null;
                return;
            }
            searchButton.Tag = result;
        }

        private void selectComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selectComboBox.SelectedIndex > 2)
            {
                selectedObjectsLabel.Visible = (bool)((selectComboBox.SelectedIndex == 3) ? true : false);
                if (selectedObjectsLabel.Visible)
                {
                    RefreshSelectionStatus();
                }
            }
            else
            {
                selectedObjectsLabel.Visible = false;
                searchButton.Tag = null;
            }
            searchButton.Enabled = selectComboBox.SelectedIndex > -1 && selectComboBox.SelectedIndex < 3;
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            string targetPath = string.Empty;
            if (searchButton.Tag == null)
                targetPath = string.Empty;
            else if (searchButton.Tag is string)
                targetPath = searchButton.Tag.ToString();
            if (selectComboBox.SelectedIndex < 3)
            {
                bool multiselect = true;
                bool dataSourceByFunction = false;
                if (selectComboBox.SelectedIndex == 0)
                {
                    // Get all interface objects but excluding popups, pages and groups.
                    var temp = InterfaceObjectsDataSource.Select((t) => { return t.Item2.ToString(); }).ToArray();
                    var dataSource = new[]
                    {
                                "UIComponents.Pagina_class",
                                "UIComponents.PopupItem",
                                "UIComponents.UIGroups.UIGroup"
                            };
                    ObjectFinder form =
                        new ObjectFinder(multiselect, true, temp.Except(dataSource).ToArray(), null);
                    form.BuildFullTreeView(true, null);
                    if (!string.IsNullOrEmpty(targetPath))
                    {
                        form.SetCheckedData(targetPath);
                        form.RestoreCheckedObjects();
                    }
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        selectedObjectsLabel.Text = string.Format(SelectionFormat, form.SelectedObjects.Count);
                        searchButton.Tag = dataSourceByFunction ? form.StripFunctionsFromSelectedPages(form.selectedPath) : form.selectedPath;
                    }
                    else
                    {
                        selectedObjectsLabel.Text = NothingSelected;
                        searchButton.Tag = null;
                    }
                }
                else if (selectComboBox.SelectedIndex == 1)
                {
                    var temp = InterfaceObjectsDataSource.FirstOrDefault((t) => { return t.Item2.ToString() == "UIComponents.Pagina_class"; });
                    ObjectFinder form =
                        new ObjectFinder(multiselect, false, new[] { temp.Item2.ToString() }, null);
                    form.TurnStandardView(true, false, true);
                    form.MultipleObjectFinder.SelectedType = temp.Item2;
                    form.SearchMultipleObjects();
                    if (!string.IsNullOrEmpty(targetPath))
                    {
                        form.SetCheckedData(targetPath);
                        form.RestoreCheckedObjects();
                    }
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        selectedObjectsLabel.Text = string.Format(SelectionFormat, form.SelectedObjects.Count);
                        searchButton.Tag = dataSourceByFunction ? form.StripFunctionsFromSelectedPages(form.selectedPath) : form.selectedPath;
                    }
                    else
                    {
                        selectedObjectsLabel.Text = NothingSelected;
                        searchButton.Tag = null;
                    }
                }
                else
                {
                    var funcType = typeof(Function_class);
                    var trendType = typeof(TrendLine);
                    ObjectFinder form =
                        new ObjectFinder(multiselect, false, new[] { funcType.ToString(), trendType.ToString() }, null);
                    form.TurnStandardView(true, false, true);
                    form.MultipleObjectFinder.SelectedType = funcType;
                    form.SearchMultipleObjects();
                    if (!string.IsNullOrEmpty(targetPath))
                    {
                        form.SetCheckedData(targetPath);
                        form.RestoreCheckedObjects();
                    }
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        selectedObjectsLabel.Text = string.Format(SelectionFormat, form.SelectedObjects.Count);
                        searchButton.Tag = dataSourceByFunction ? form.StripFunctionsFromSelectedPages(form.selectedPath) : form.selectedPath;
                    }
                    else
                    {
                        selectedObjectsLabel.Text = NothingSelected;
                        searchButton.Tag = null;
                    }
                }
            }
            else
            {
                this.searchButton.Enabled = false;
            }
        }

        private void replaceButton_Click(object sender, EventArgs e)
        {
            ReplaceKnxTreeView.Nodes.Clear();
            ReplaceKnxLevelByInstance rep = new ReplaceKnxLevelByInstance(searchPatternTextBox.Text, replacePatternTextBox.Text);
            List<IKNXObj> dataSourceValue = new List<IKNXObj>();
            string targetPath = string.Empty;
            object rootToStart = null;
            if (selectComboBox.SelectedIndex < 3)
            {
                targetPath = searchButton.Tag?.ToString();
            }
            else if (selectComboBox.SelectedIndex == 3)
            {
                rootToStart = searchButton.Tag;
            }

            rep.PerformReplace(ref dataSourceValue, (SelectableItems)selectComboBox.SelectedIndex, targetPath, rootToStart);
            if (dataSourceValue.Count > 0)
            {
                ((Form1)commonDefs.main_form).invokePropertyGridRefresh();
                CreateTreeViewBySearchOrReplaceResult(ref dataSourceValue, ReplaceKnxTreeView);
            }
        }

        private void SearchKnxWindow_Shown(object sender, EventArgs e)
        {
            selectComboBox.SelectedIndex = 6;
        }
    }
}
