/*
 * Edits an IList in a modal form with two views. The Flat view shows each item as a numbered tree
 * node and edits the selected item in a property grid. The Grid view shows one row per item and
 * one column per property. Callers set the item type, the parent and my_list, plus any text,
 * export or after-add delegates, then call Populate and show the form; Shown builds the grid
 * columns once. Add, clone, remove, move and import change my_list and the current view together,
 * so list order must match node or row order. Items are wired in by reflection on members found by
 * name, and window bounds, state and splitter position persist in static fields for the process.
 */
namespace commComponents
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml;
    using System.Reflection;
    using System.Threading;
    using System.IO;
    using GlobalizedPropertyGrid;
    using System.Drawing.Design;
    using System.Text.RegularExpressions;
    using UndoMethods;
    using Utils;
    using commComponents.Properties;


    public partial class CollectionEditorPlus : Form
    {
        /// <summary>
        /// Direction passed by the up and down buttons to SwapRow while the Grid view is active.
        /// </summary>
        public enum SwapDirection { Down, Up }
        /// <summary>
        /// Current view; Populate and nearly every button handler branch on it. RotateButton_Click
        /// flips it and swaps the visible panel, so setting it directly leaves the panels as they
        /// were.
        /// </summary>
        public AvailableVies CurrentView;
        /// <summary>
        /// When true, Populate and addButton_Click hand each item a CachedDataReference through
        /// SetCachedDataReference; imported and cloned items do not get one.
        /// </summary>
        public bool CachedDataRequired = false;
        public enum AvailableVies { Flat, Grid }
        public delegate void afterAddActionDelegate(object obj);
        /// <summary>
        /// Refresh callback stored into each item's public propEditorRefresh field by
        /// setObjRefreshDelegate; the constructor points it at PropertyGridRefresh, and the Flat
        /// view also calls it whenever the selected object changes.
        /// </summary>
        public d_Refresh propEditorRefresh;
        public delegate string getTextDelegate(object obj);
        public delegate XmlNode getXmlForExportDelegate(IList ls, XmlNode nd);
        /// <summary>
        /// Supplies the text shown after the "n-" position prefix of tree nodes and compared by the
        /// uniqueness check; while null, getText falls back to the item's type name.
        /// </summary>
        public getTextDelegate getTextDel;
        /// <summary>
        /// Invoked with the new object at the end of addButton_Click only; cloned and imported
        /// items do not trigger it.
        /// </summary>
        public afterAddActionDelegate afterAddAction;
        /// <summary>
        /// Builds the export content: it receives a copy of the list and the Elements node, and the
        /// node it returns becomes the document root. exportBtn_Click does nothing while this is
        /// null.
        /// </summary>
        public getXmlForExportDelegate getXmlForExport;
        /// <summary>
        /// Set only by the bool constructor; when true, okButton_Click refuses to close while two
        /// distinct items produce the same getText result.
        /// </summary>
        private bool _isUnique = false;
        /// <summary>
        /// Cell last clicked in the Grid view. A second click on the same current cell opens its
        /// editor, and PropertyGridRefresh reloads this cell's value from its row's object.
        /// </summary>
        private DataGridViewCell last_clicked_cell;
        /// <summary>
        /// Owns the edited list, the item type and the parent; every creation, index assignment and
        /// validation in this form goes through it.
        /// </summary>
        private CollectibleItemsFactory _collectibleItemsFactory;
        /// <summary>
        /// Raised by any remove; okButton_Click then asks the user to confirm before closing with
        /// OK.
        /// </summary>
        private bool _thereAreRemovedItems = false;

        public object TreeViewSelectedValue
        {
            // Returns the selected TreeNode itself, not the item kept in its Tag; after Populate
            // in the Grid view the tree is empty, so this is null.
            get { return treeView1.SelectedNode; }
        }

        /// <summary>
        /// The list lives in the factory, so whatever is assigned here before Populate is what the
        /// form shows, and add, clone, remove, move and import all modify this same list object in
        /// place.
        /// </summary>
        public IList my_list
        {
            get { return _collectibleItemsFactory.Items; }
            set { _collectibleItemsFactory.Items = value; }
        }

        /// <summary>
        /// Signature used to post invokePropertyGridRefresh through BeginInvoke when a refresh
        /// arrives from another thread.
        /// </summary>
        private delegate void d_refresh();

        /// <summary>
        /// Upper bound on the item count, with -1 meaning no limit. With a limit of 5 and 5 items
        /// present, add, clone and import each show a warning and add nothing.
        /// </summary>
        public int max_elements = -1;

        /// <summary>
        /// Optional veto consulted before each removal with the item about to go; returning false
        /// keeps it. Only the Func constructor assigns it, since the property has no setter.
        /// </summary>
        public Func<object, bool> BeforeRemoveAction { get; }

        public CollectionEditorPlus()
        {
            // Builds the controls first; every later step in the constructor reads or moves
            // controls created here.
            InitializeComponent();

            ETSStopLight.CloseETS();

            // Adding a control to a second collection takes it out of its first parent, so this
            // step decides the final parent of each control regardless of the designer layout.
            SetProperlyControlsHierarchy();

            SetToolTips();

            // Default result of the form; only okButton_Click sets OK, so every other way of
            // closing reports Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;
            // Must run after InitializeComponent because it sets StartPosition, Size, WindowState
            // and the splitter distance on the controls built there.
            RestoreWindowBounds();

            // The replacement font keeps the current size and is applied only when it is installed
            // on the machine.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
                this.Font = new Font("Arial Unicode MS", this.Font.Size);

            Utilities.UpdateFont(this);

            // my_list, SetObjType, SetObjParent and GetObjParent all go through this factory, so
            // it has to exist before any caller touches them.
            this._collectibleItemsFactory = new CollectibleItemsFactory();

            // Wrapping the method in a delegate lets setObjRefreshDelegate store it into each
            // item, so an item can ask this editor to refresh.
            this.propEditorRefresh = new d_Refresh(this.PropertyGridRefresh);

            // Every new editor starts in the Flat view, whatever view a previous instance ended
            // in.
            this.CurrentView = AvailableVies.Flat;
        }

        public CollectionEditorPlus(Func<object, bool> beforeRemoveAction)
            : this()
        {
            // Runs after the default constructor, so the form is fully built before the veto is
            // stored.
            BeforeRemoveAction = beforeRemoveAction;
        }

        public CollectionEditorPlus(bool isUnique)
            : this()
        {
            // Only this constructor enables the uniqueness check; no constructor sets both this
            // flag and BeforeRemoveAction.
            _isUnique = isUnique;
        }

        /// <summary>
        /// In order to avoid the designer making a mess
        /// </summary>
        private void SetProperlyControlsHierarchy()
        {
            // Re-adds the buttons and panels to the form so their parents are the ones chosen
            // here.
            this.Controls.Add(this.addButton);
            this.Controls.Add(removeButton);
            this.Controls.Add(cloneButton);
            this.Controls.Add(buttonUp);
            this.Controls.Add(buttonDown);
            this.Controls.Add(this.RotateButton);

            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.GridViewPanel);
            GridViewPanel.Controls.Add(this.DataGridView);
            // ConfirmEditLabel starts inside the tree's panel; since a control has one parent,
            // this call moves it into GridViewPanel beside the grid.
            GridViewPanel.Controls.Add(this.ConfirmEditLabel);
        }

        private void SetToolTips()
        {
            // Each button gets its own ToolTip instance; the texts come from the FunctionsDesc
            // resources.
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.addButton, FunctionsDesc.Add);

            ToolTip toolTip2 = new ToolTip();
            toolTip2.SetToolTip(this.removeButton, FunctionsDesc.Remove);

            ToolTip toolTip3 = new ToolTip();
            toolTip3.SetToolTip(this.cloneButton, FunctionsDesc.Clone);

            ToolTip toolTip4 = new ToolTip();
            toolTip4.SetToolTip(this.buttonUp, FunctionsDesc.MoveUp);

            ToolTip toolTip5 = new ToolTip();
            toolTip5.SetToolTip(this.buttonDown, FunctionsDesc.MoveDown);

            ToolTip toolTip6 = new ToolTip();
            toolTip6.SetToolTip(this.RotateButton, FunctionsDesc.ChangeView);

            ToolTip toolTip7 = new ToolTip();
            toolTip7.SetToolTip(this.exportBtn, FunctionsDesc.Export);

            ToolTip toolTip8 = new ToolTip();
            toolTip8.SetToolTip(this.importBtn, FunctionsDesc.Import);
        }

        private void AdjustColumnsWidth()
        {
            // Sums the widths of all columns; for example three columns of 100 give 300.
            float columnWidth = 0;
            foreach (DataGridViewColumn item in DataGridView.Columns)
                columnWidth = item.Width + columnWidth;
            // Only when the columns together are narrower than the visible area, such as 300
            // against 500, do they switch to Fill and stretch; wider sets keep their widths and
            // scroll.
            if (columnWidth < DataGridView.DisplayRectangle.Width)
                DataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        public void ShowImportExportBtn()
        {
            // Import and export stay hidden unless a caller asks for them here.
            this.importBtn.Visible = true;
            this.exportBtn.Visible = true;
        }

        public void SetObjParent(object obj)
        {
            // This parent is given to every added, cloned or imported item and is passed to each
            // ValidateList call.
            this._collectibleItemsFactory.ObjectParent = obj;
        }

        public object GetObjParent()
        {
            return this._collectibleItemsFactory.ObjectParent;
        }

        private void SetCachedDataReference(ref object dataReference)
        {
            // Any failure, including a type without the field, ends the method silently, so items
            // of such types get no cache.
            try
            {
                // Looks up a public field named CachedDataReference on the item type; GetField
                // returns null when there is none, and the write below then throws into the catch.
                FieldInfo field = this._collectibleItemsFactory.ObjectType.GetField("CachedDataReference");
                // The LINQ query is deferred, so the stored enumerable reads the tree's node tags
                // each time it is enumerated, not a snapshot taken at this point.
                var elements = this.treeView1.Nodes.OfType<TreeNode>().Select(tn => tn.Tag);

                field.SetValue(dataReference, elements);
            }
            catch
            {
                // Do nothing
            }
        }

        public void SetObjType(Type obj)
        {
            this._collectibleItemsFactory.ObjectType = obj;
        }

        private void BuildDataGridViewStructure()
        {
            // A throwaway instance, created without showing any form, is used only to obtain the
            // property descriptors that shape the columns; it must be a GlobalizedObject or the
            // cast throws.
            GlobalizedObject instanceObject = (GlobalizedObject)this._collectibleItemsFactory.GetNewObject(this._collectibleItemsFactory.ObjectType, this.treeView1.Nodes, false);

            var properties = instanceObject.GetProperties();
            foreach (PropertyDescriptor item in properties)
            {
                // Properties marked with IgnoreGridView get no column; all others are added in the
                // order GetProperties returns them.
                if (item.Attributes[typeof(IgnoreGridView)] == null)
                {
                    DataGridViewColumn dataGridViewColumn = GetDataGridViewColumn(item);

                    DataGridView.Columns.Add(dataGridViewColumn);

                }
            }
        }

        private DataGridViewColumn GetDataGridViewColumn(PropertyDescriptor propertyDescriptor)
        {
            // The ConverterHelper wraps the descriptor and later serves parsing, formatting and
            // editing for the whole column through the column's Tag.
            ConverterHelper converterHelper = new ConverterHelper(ref propertyDescriptor);
            converterHelper.PopulateInstance(ref this.DataGridView);

            bool isDynamicButtonEditor = false;
            List<string> valueList = new List<string>();

            // If the helper throws, valueList stays empty and the column falls through to the
            // button or text box branch.
            try
            {
                // Asks the helper for a fixed set of display values; it also reports through the
                // out parameter whether the property uses a dynamic button editor.
                valueList = converterHelper.GetPropertyValues(this._collectibleItemsFactory, treeView1.Nodes, this._collectibleItemsFactory.ObjectParent, out isDynamicButtonEditor);
            }
            catch { }

            DataGridViewColumn dataGridViewColumn;

            // A non-empty value list becomes a drop-down column; otherwise a dynamic editor gets a
            // button column, and anything else gets a plain text box column.
            if (valueList.Count > 0)
            {
                dataGridViewColumn = new DataGridViewComboBoxColumn()
                {
                    DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox,
                    FlatStyle = FlatStyle.Flat,
                };

                dataGridViewColumn.DefaultCellStyle.BackColor = Color.White;
                // Combo cells hold the display strings, so CellParsing and CellEndEdit convert
                // them back to the property type before writing to the item.
                dataGridViewColumn.ValueType = typeof(string);

                foreach (var item in valueList)
                {
                    ((DataGridViewComboBoxColumn)dataGridViewColumn).Items.Add(item.ToString());
                }
            }
            else if (isDynamicButtonEditor)
            {
                dataGridViewColumn = new DataGridViewButtonColumn();
                dataGridViewColumn.ValueType = typeof(string);
            }
            else
            {
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                // Text box cells keep the property's own type, so FillRow can store the raw
                // property value without conversion.
                dataGridViewColumn.ValueType = propertyDescriptor.PropertyType;
            }

            dataGridViewColumn.HeaderText = propertyDescriptor.DisplayName;
            dataGridViewColumn.Name = propertyDescriptor.Name;
            // Every other grid handler casts the column's Tag to ConverterHelper, so columns must
            // be created through this method.
            dataGridViewColumn.Tag = converterHelper;
            dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            return dataGridViewColumn;
        }

        private void FillRow(object instanceObject, int rowIndex)
        {

            DataGridViewRow row;

            // For a new row, -1 is passed; a temporary row is added and removed only to learn the
            // index it would take, which equals the current row count, so the final step appends.
            if (rowIndex == -1)
            {
                row = new DataGridViewRow();
                // The row's Tag carries the item; this tag passes to newRow through the clone
                // below, and every handler reads the item back from OwningRow.Tag.
                row.Tag = instanceObject;
                rowIndex = DataGridView.Rows.Add(row);
                DataGridView.Rows.Remove(DataGridView.Rows[rowIndex]);
            }
            else
            {
                row = DataGridView.Rows[rowIndex];
            }

            // The row is rebuilt as a clone and swapped in at the end, rather than edited in
            // place.
            DataGridViewRow newRow = (DataGridViewRow)row.Clone();

            foreach (DataGridViewColumn item in DataGridView.Columns)
            {
                ConverterHelper converterHelper = (ConverterHelper)item.Tag;

                PropertyDescriptor propertyDescriptor = converterHelper.PropertyDescriptor;
                DataGridViewCell cell = newRow.Cells[item.Index];

                // Each cell takes the column's value type, which for combo and button columns is
                // string, not the property type.
                cell.ValueType = item.ValueType;
                var value = propertyDescriptor.GetValue(instanceObject);
                bool isEditor = converterHelper.PropertyDescriptor.Attributes[typeof(TypeConverterAttribute)] != null;

                // When the cell type differs from the property type the value must be turned into
                // display text; otherwise the raw property value is stored.
                if (cell.ValueType != propertyDescriptor.PropertyType)
                {
                    if (converterHelper.IsDynamicDropDown)
                    {
                        // Dynamic drop-down cells show a fixed prompt on a light yellow background
                        // and keep the real value in the cell's Tag, where GetValueFromEditor
                        // reads it.
                        cell.Style.BackColor = Color.LightYellow;
                        cell.Value = "Double Click for edit";
                        cell.Tag = value;
                    }
                    else
                    {
                        // The column's converter renders the value in the current UI culture, for
                        // example an enum value into the string listed in its combo.
                        var editorText = converterHelper.Instance.ConvertTo(converterHelper.PropertyDescriptorContext, Thread.CurrentThread.CurrentUICulture, value, cell.ValueType);
                        cell.Value = editorText;
                    }
                }
                else
                    cell.Value = value;

                DataGridViewCell dataGridViewCell = (DataGridViewCell)cell.Clone();

                dataGridViewCell.Value = cell.Value;

                newRow.Cells[item.Index] = dataGridViewCell;
            }

            // Sets each cell's read-only state and background from the property's attributes
            // before the row reaches the grid.
            this.RefreshDataGridView(ref newRow);

            // An existing index replaces the row in place; an index equal to the row count, as
            // produced for new rows above, appends.
            if (DataGridView.Rows.Count > rowIndex)
            {
                DataGridView.Rows.RemoveAt(rowIndex);
                DataGridView.Rows.Insert(rowIndex, newRow);
            }
            else
                DataGridView.Rows.Add(newRow);
        }

        public void Populate()
        {
            // Both views are cleared, so the view not currently shown stays empty until the next
            // Populate.
            treeView1.Nodes.Clear();
            DataGridView.Rows.Clear();

            if (this.my_list.Count > 0)
            {
                for (int i = 0; i < this.my_list.Count; i++)
                {
                    object item = this.my_list[i];
                    // Each item gets the refresh callback before it is shown, so edits made inside
                    // an item can refresh this editor.
                    this.setObjRefreshDelegate(item, this.propEditorRefresh);

                    if(CurrentView == AvailableVies.Flat)
                    {
                        // Node text is the 1-based position plus getText, for example "3-"
                        // followed by the text of the third item.
                        TreeNode element = new TreeNode((this.treeView1.Nodes.Count + 1).ToString() + "-" + this.getText(item));
                        element.Tag = item;
                        this.treeView1.Nodes.Add(element);
                    }
                    else
                    {
                        FillRow(item, -1);
                    }

                    // The cache is handed over inside the loop, while the tree holds only the
                    // items added so far; its deferred query sees the full tree only when
                    // enumerated later.
                    if(CachedDataRequired)
                        SetCachedDataReference(ref item);
                }

                // Selecting the first node raises AfterSelect, which loads that item into the
                // property grid; an empty list selects nothing.
                if (CurrentView == AvailableVies.Flat)
                {
                    this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                }
                else
                {
                    DataGridView.Rows[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds only the tree from the given list; my_list and the grid rows are left
        /// unchanged.
        /// </summary>
        public void SetItemsInList(IList list)
        {
            this.treeView1.Nodes.Clear();
            foreach (object item in list)
            {
                TreeNode element = new TreeNode((this.treeView1.Nodes.Count + 1).ToString() + "-" + this.getText(item));
                element.Tag = item;
                this.treeView1.Nodes.Add(element);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only Tab and Shift+Tab are handled here, and only in the Flat view.
            var isTabKey = (keyData == Keys.Tab);
            var isTabRequestedBack = (keyData == (Keys.Shift | Keys.Tab));

            if (isTabKey)
            {
                if (CurrentView == AvailableVies.Flat)
                {
                    if (propertyGrid.ContainsFocus)
                    {
                        Control control = FindFocusedControl(propertyGrid);
                        // The focused control inside the property grid is checked first; when its
                        // direct base type is Control itself, Tab is not redirected to the next
                        // property.
                        if (control != null && control.GetType().BaseType != typeof(Control))
                        {
                            // On success the key is consumed; at the last property the method
                            // returns false and the code falls through to the final return.
                            if (SelectNextPropertyGridItem(true))
                            {
                                return true;
                            }
                        }
                    }
                    else if (treeView1.ContainsFocus && treeView1.SelectedNode != null)
                    {
                        TreeNode nuovoNodo = null;
                        // Tab in the tree moves to the next visible node instead of moving focus
                        // out of the tree.
                        nuovoNodo = treeView1.SelectedNode.NextVisibleNode;

                        if (nuovoNodo != null)
                        {
                            // When the next visible node sits at a shallower level, selection goes
                            // to the first child of the current node's parent instead.
                            if (nuovoNodo.Level < treeView1.SelectedNode.Level)
                            {
                                nuovoNodo = treeView1.SelectedNode.Parent.FirstNode;
                                treeView1.SelectedNode = nuovoNodo;
                                return true;
                            }
                            else
                            {
                                treeView1.SelectedNode = nuovoNodo;
                                return true;
                            }
                        }
                        else return false;
                    }
                }
            }
            else if (isTabRequestedBack && CurrentView == AvailableVies.Flat)
            {
                if (propertyGrid.ContainsFocus)
                {
                    Control control = FindFocusedControl(propertyGrid);
                    if (control != null && control.GetType().BaseType != typeof(Control))
                    {
                        if (SelectNextPropertyGridItem(false))
                        {
                            return true;
                        }
                    }
                }
                else if (treeView1.ContainsFocus && treeView1.SelectedNode != null)
                {
                    TreeNode nuovoNodo = null;
                    // Shift+Tab mirrors the Tab case, using the previous visible node.
                    nuovoNodo = treeView1.SelectedNode.PrevVisibleNode;

                    if (nuovoNodo != null)
                    {
                        if (nuovoNodo.Level < treeView1.SelectedNode.Level)
                        {
                            nuovoNodo = treeView1.SelectedNode.Parent.FirstNode;
                            treeView1.SelectedNode = nuovoNodo;
                            return true;
                        }
                        else
                        {
                            treeView1.SelectedNode = nuovoNodo;
                            return true;
                        }
                    }
                    else return false;
                }
            }

            // Keys not handled above return the result of IsInputKey for that key;
            // base.ProcessCmdKey is not called.
            return this.IsInputKey(keyData);
        }

        private bool SelectNextPropertyGridItem(bool increase)
        {
            // Without a selected property there is nothing to move from, so the key is not
            // handled.
            var currentSelectedGridItem = propertyGrid.SelectedGridItem;
            if (currentSelectedGridItem == null) return false;

            var root = currentSelectedGridItem;
            // Climbs to the root so that all properties, across categories, are in one ordered
            // list.
            while (root.GridItemType != GridItemType.Root)
                root = root.Parent;

            List<GridItem> items = new List<GridItem>();
            // Flattens the grid into display order: categories are skipped, and expanded
            // properties are followed by their children.
            FindPropertyGridItems(root, items);

            // For items [A, B, C] with B selected, Tab selects C and Shift+Tab selects A; from C,
            // Tab returns false. If the current item is absent, IndexOf gives -1, so Tab selects
            // the first item.
            var currentIdx = items.IndexOf(currentSelectedGridItem);
            if (increase)
            {
                currentIdx++;
                if (currentIdx < items.Count)
                {
                    propertyGrid.SelectedGridItem = items[currentIdx];
                    return true;
                }
            }
            else
            {
                currentIdx--;
                if (currentIdx >= 0)
                {
                    propertyGrid.SelectedGridItem = items[currentIdx];
                    return true;
                }
            }

            return false;
        }

        private void FindPropertyGridItems(GridItem item, List<GridItem> gridItems)
        {
            // Root and Category items only recurse; only Property items enter the list, and their
            // children are added only when the item is expanded, matching what the grid shows.
            switch (item.GridItemType)
            {
                case GridItemType.Root:
                case GridItemType.Category:
                    foreach (var child in item.GridItems)
                    {
                        FindPropertyGridItems((GridItem)child, gridItems);
                    }
                    break;
                case GridItemType.Property:
                    gridItems.Add(item);
                    if (item.Expanded)
                    {
                        foreach (var child in item.GridItems)
                        {
                            FindPropertyGridItems((GridItem)child, gridItems);
                        }
                    }
                    break;
            }
        }

        public static Control FindFocusedControl(Control control)
        {
            ContainerControl container = control as ContainerControl;
            // Descends through nested containers by following each ActiveControl until the control
            // is not a ContainerControl; the result can be null when a container has no active
            // control.
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }

            return control;
        }

        private object GetNewObject(Type t, bool showSonosForm)
        {
            // Passes the current tree nodes to the factory together with the flag; with the Grid
            // view active those nodes are empty.
            return this._collectibleItemsFactory.GetNewObject(t, treeView1.Nodes, showSonosForm);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // With a limit of 5 and 5 items, the warning is shown before any object is created.
            if (max_elements != -1 && my_list.Count >= max_elements)
            {
                MessageBox.Show(this, commComponents.Resources.strings.CollectionMaxNumberReached, commComponents.Resources.strings.CollectionMaxNumberReachedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Passing true lets the factory show its own form during creation, unlike the silent
            // calls used for columns and export.
            object obj = GetNewObject(this._collectibleItemsFactory.ObjectType, true);

            // A null from the factory ends the add with nothing changed.
            if (obj is null)
                return;

            setObjRefreshDelegate(obj, propEditorRefresh);

            if (this.CachedDataRequired)
                this.SetCachedDataReference(ref obj);

            // The new item's index is one past the highest index already used, not its position in
            // the list.
            setObjIndex(obj, getNextAvailableIndex());
            setObjParent(obj, _collectibleItemsFactory.ObjectParent);

            // ValidateList runs before the new object joins the list, and its result is not
            // checked here.
            this._collectibleItemsFactory.ValidateList(this._collectibleItemsFactory.ObjectParent, this._collectibleItemsFactory.Items);

            // The item goes to the end of the list, matching the node or row appended below.
            this.my_list.Add(obj);

            if (CurrentView == AvailableVies.Grid)
            {
                FillRow(obj, -1);
            }
            else
            {
                // The new node is numbered one past the current node count and is selected, which
                // loads it into the property grid.
                TreeNode element = new TreeNode((this.treeView1.Nodes.Count + 1).ToString() + "-" + this.getText(obj));
                element.Tag = obj;
                treeView1.Nodes.Add(element);
                treeView1.SelectedNode = element;
            }

            if (this.afterAddAction is not null)
                this.afterAddAction(obj);
        }

        private int getObjIndex(object obj)
        {
            return this._collectibleItemsFactory.GetObjectIndex(obj);
        }

        private void setObjIndex(object obj, int val)
        {
            this._collectibleItemsFactory.SetObjectIndex(obj, val);
        }

        private void setObjParent(object obj, object parent)
        {
            this._collectibleItemsFactory.SetObjectParent(obj, parent);
        }

        private void setObjRefreshDelegate(object obj, d_Refresh del)
        {
            FieldInfo refreshField = this._collectibleItemsFactory.ObjectType.GetField("propEditorRefresh");
            if (refreshField != null)
                refreshField.SetValue(obj, del);
        }

        private void refreshPropertyGridElements(object obj)
        {
            MethodInfo method = this._collectibleItemsFactory.ObjectType.GetMethod("updateProperties");
            if (method != null)
                method.Invoke(obj, null);
        }

        private int getNextAvailableIndex()
        {
            // Starts at -1 so an empty list yields 0; with indexes 0, 3 and 1 the result is 4, so
            // gaps are never reused.
            int res = -1;
            foreach (object obj in my_list)
            {
                int i = this.getObjIndex(obj);
                if (i > res)
                    res = i;
            }
            return res + 1;
        }

        private string getText(object obj)
        {
            if (this.getTextDel is not null)
                return this.getTextDel(obj);

            // Without getTextDel, every item shows its type name, so all items of one type look
            // alike in the tree and fail the uniqueness check.
            return obj.GetType().ToString();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The message uses commonDefs.main_form as owner rather than this form, and the form
            // stays open.
            if (_isUnique && this.ThereAreNameEquals())
            {
                MessageBox.Show(commonDefs.main_form, commComponents.Resources.strings.MyCollectionEditorNotUnique, commComponents.Resources.strings.Error_Caption);
                return;
            }

            if (_thereAreRemovedItems)
            {
                // After any removal, OK closes only when the user answers Yes to the warning.
                if (MessageBox.Show(this, Properties.FunctionsDesc.CollectionEditorCloseWarning, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
            }

            // Setting OK before Close is what lets the caller tell a confirmed edit from a
            // cancelled one.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void annullaButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private bool ThereAreNameEquals()
        {
            // Compares every pair of items, so with n items getText runs up to n squared times;
            // the first match returns true.
            foreach (object tn in this.my_list)
            {
                // Only getText output is compared, without any position prefix, in either view.
                var nText = this.getText(tn);

                foreach (object tnAux in this.my_list)
                {
                    // The reference test skips comparing an item with itself; the same object
                    // listed twice is never compared with its second entry.
                    if (tn != tnAux)
                    {
                        var nnText = this.getText(tnAux);

                        if (nText == nnText)
                            return true;
                    }
                }
            }

            return false;
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Whatever node is selected, its item becomes the property grid's object.
            propertyGrid.SelectedObject = treeView1.SelectedNode.Tag;
            // Runs the factory's list validation on each selection; its result is not used here.
            this._collectibleItemsFactory.ValidateList(this._collectibleItemsFactory.ObjectParent, this._collectibleItemsFactory.Items);
            this.PropertyGridRefresh();
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Rewrites only the selected node's text, since an edited property may change what
            // getText returns.
            this.treeView1.SelectedNode.Text = (this.treeView1.SelectedNode.Index + 1).ToString() + "-" + this.getText(this.treeView1.SelectedNode.Tag);

            // When the list fails validation after the edit, the old value is written back.
            if (!this._collectibleItemsFactory.ValidateList(this._collectibleItemsFactory.ObjectParent, this._collectibleItemsFactory.Items))
            {
                // The handler is detached while the old value is restored so that the write does
                // not re-enter this method, then attached again.
                this.propertyGrid.PropertyValueChanged -= this.propertyGrid_PropertyValueChanged;
                this.propertyGrid.SelectedGridItem.PropertyDescriptor.SetValue(this.propertyGrid.SelectedObject, e.OldValue);
                this.propertyGrid.PropertyValueChanged += this.propertyGrid_PropertyValueChanged;
            }

            // Refreshes after the edit or the restore so the grid shows what the item now holds.
            this.PropertyGridRefresh();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (CurrentView == AvailableVies.Flat)
            {
                if (treeView1.SelectedNode != null)
                {
                    // When BeforeRemoveAction answers false, the item stays in both the list and
                    // the tree.
                    if (this.BeforeRemoveAction is not null && !this.BeforeRemoveAction(treeView1.SelectedNode.Tag))
                        return;

                    // The item is removed from the list before its node, and the node is looked up
                    // again because it is read through SelectedNode.
                    this.my_list.Remove(treeView1.SelectedNode.Tag);
                    if (treeView1.SelectedNode != null)
                        treeView1.Nodes.Remove(treeView1.SelectedNode);

                    // Renumbers every remaining node, since positions after the removed one shift
                    // down by one.
                    foreach (TreeNode tn in this.treeView1.Nodes)
                    {
                        tn.Text = (tn.Index + 1).ToString() + "-" + this.getText(tn.Tag);
                    }

                    // With the last node gone, the property grid is emptied so it no longer shows
                    // the removed item.
                    if (this.treeView1.Nodes.Count == 0)
                        propertyGrid.SelectedObject = null;

                    this._thereAreRemovedItems = true;
                }
            }
            else
            {
                // In the Grid view the row of the first selected cell is removed.
                RemoveRow();

                this._thereAreRemovedItems = true;
            }
        }

        private void RemoveRow()
        {
            if (DataGridView.SelectedCells.Count > 0)
            {
                // The veto receives the item from the row's Tag; a false answer leaves both the
                // row and the list untouched.
                if (BeforeRemoveAction is not null && !BeforeRemoveAction(DataGridView.SelectedCells[0].OwningRow.Tag))
                    return;

                // The item leaves the list before its row is removed, so SelectedCells still
                // points at that row when the row is removed.
                my_list.Remove(DataGridView.SelectedCells[0].OwningRow.Tag);
                DataGridView.Rows.Remove(DataGridView.SelectedCells[0].OwningRow);
            }
        }

        public void PropertyGridRefresh()
        {
            if(this.CurrentView == AvailableVies.Flat)
            {
                // Calls may come from items on other threads, so the refresh is posted to the
                // control's thread when needed.
                if (this.propertyGrid.InvokeRequired)
                    this.propertyGrid.BeginInvoke(new d_refresh(invokePropertyGridRefresh));
                else
                    this.invokePropertyGridRefresh();
            }
            else
            {
                if (DataGridView.InvokeRequired)
                {
                    // From another thread this posts invokePropertyGridRefresh and returns without
                    // touching the grid cells.
                    DataGridView.BeginInvoke(new d_refresh(invokePropertyGridRefresh));
                    return;
                }

                // Until a cell has been clicked there is no cell to reload.
                if (last_clicked_cell == null)
                    return;
                object filterObj = last_clicked_cell.OwningRow.Tag;
                // Reads the property back from the row's item through the column's descriptor, so
                // the cell shows what the item now stores.
                object val2 = ((ConverterHelper)(last_clicked_cell.OwningColumn.Tag)).PropertyDescriptor.GetValue(filterObj);
                last_clicked_cell.Value = val2;
                // The reloaded value is committed and editing ended so that it is not treated as
                // pending input.
                DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                DataGridView.EndEdit();
            }
        }

        public void invokePropertyGridRefresh()
        {
            var gl_pg = this.propertyGrid;

            // The grid is a MyPropertyGrid, so RebuildItems is what is called.
            if (gl_pg != null)
                gl_pg.RebuildItems();
            else
            {
                this.propertyGrid.SelectedObject = this.propertyGrid.SelectedObject;
                this.propertyGrid.Refresh();
            }
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            if(this.CurrentView == AvailableVies.Flat)
            {
                if (treeView1.SelectedNode != null)
                {
                    TreeNode node = treeView1.SelectedNode;
                    // The first node cannot move up; nodes are still renumbered below.
                    if (node.Index > 0)
                    {
                        int i = node.Index - 1;
                        // The node is removed from the tree and the item from the list, then both
                        // are inserted at i, so the node at index 2 moves to 1 in both.
                        treeView1.Nodes.Remove(node);
                        this.my_list.Remove(node.Tag);
                        this.my_list.Insert(i, node.Tag);
                        treeView1.Nodes.Insert(i, node);
                        // Reselecting the moved node keeps it current, and the property grid
                        // receives its item again.
                        treeView1.SelectedNode = node;
                        treeView1.Refresh();
                    }

                    foreach (TreeNode tn in this.treeView1.Nodes)
                    {
                        tn.Text = (tn.Index + 1).ToString() + "-" + this.getText(tn.Tag);
                    }
                }
            }
            else
            {
                this.SwapRow(SwapDirection.Up);
            }
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            if(this.CurrentView == AvailableVies.Flat)
            {
                if (treeView1.SelectedNode != null)
                {
                    TreeNode node = treeView1.SelectedNode;
                    // The last node cannot move down; the move otherwise mirrors buttonUp_Click
                    // with i one higher.
                    if (node.Index < treeView1.Nodes.Count - 1)
                    {
                        int i = node.Index + 1;
                        treeView1.Nodes.Remove(node);
                        this.my_list.Remove(node.Tag);
                        this.my_list.Insert(i, node.Tag);
                        treeView1.Nodes.Insert(i, node);
                        treeView1.SelectedNode = node;
                        treeView1.Refresh();
                    }

                    foreach (TreeNode tn in this.treeView1.Nodes)
                    {
                        tn.Text = (tn.Index + 1).ToString() + "-" + this.getText(tn.Tag);
                    }
                }
            }
            else
            {
                this.SwapRow(SwapDirection.Down);
            }
        }

        /// <summary>
        /// update the properties associated with the object selected by the propertygrid
        /// </summary>
        private void propertyGrid_SelectedObjectsChanged(object sender, EventArgs e)
        {
            if(CurrentView == AvailableVies.Flat)
            {
                if (propertyGrid.SelectedObject != null)
                {
                    // The item type's updateProperties method, if present, is invoked on the new
                    // object before it is displayed.
                    refreshPropertyGridElements(propertyGrid.SelectedObject);
                    this.cloneButton.Enabled = true;
                }
                else
                    this.cloneButton.Enabled = false;

                // Calls the stored refresh delegate, which is PropertyGridRefresh unless a caller
                // replaced it.
                this.propEditorRefresh();
            }
            else
            {
                // In the Grid view clone is available only while a cell is selected.
                this.cloneButton.Enabled = !(DataGridView.SelectedCells.Count == 0);
            }
        }

        /// <summary>
        /// Importa file xml nella lista
        /// </summary>
        private void importBtn_Click(object sender, EventArgs e)
        {
            // A full list refuses the import before the file dialog opens.
            if (max_elements != -1 && my_list.Count >= max_elements)
            {
                MessageBox.Show(this, commComponents.Resources.strings.CollectionMaxNumberReached, commComponents.Resources.strings.CollectionMaxNumberReachedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            openFileDialog1.DefaultExt = "*.xml";
            openFileDialog1.Filter = "List Elements|*.xml|All files (*.*)|*.*";
            openFileDialog1.Title = "List elements import";
            openFileDialog1.FileName = "";
            // Nothing is imported when the dialog is cancelled or the chosen file no longer
            // exists.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(openFileDialog1.FileName))
                {
                    XmlDocument doc = new XmlDocument();
                    // With a null XmlResolver, the document loads without fetching any external
                    // resource it references.
                    doc.XmlResolver = null;
                    try
                    {
                        doc.Load(openFileDialog1.FileName);
                    }
                    catch (XmlException)
                    {
                        // A file that is not well-formed XML ends the import silently.
                        return;
                    }
                    // The root element must be named Elements and its Type attribute must equal
                    // the full name of the edited item type; any other file is ignored without a
                    // message.
                    if (doc.DocumentElement.Name == "Elements")
                    {
                        XmlAttribute type = doc.DocumentElement.Attributes["Type"];
                        if (type != null)
                        {
                            if (type.Value == this._collectibleItemsFactory.ObjectType.ToString())
                            {
                                // Items are read from the children of the root's first child, not
                                // from the root's own children.
                                foreach (XmlNode nd in doc.DocumentElement.FirstChild.ChildNodes)
                                {
                                    // The limit is checked before each item, so a file with 10
                                    // entries against a remaining room of 3 imports 3 and then
                                    // warns.
                                    if (max_elements != -1 && my_list.Count >= max_elements)
                                    {
                                        MessageBox.Show(this, commComponents.Resources.strings.CollectionMaxNumberReached, commComponents.Resources.strings.CollectionMaxNumberReachedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        break;
                                    }
                                    // The factory may show its creation form for every imported
                                    // element; a null result stops the import, keeping items
                                    // already added.
                                    object obj = GetNewObject(this._collectibleItemsFactory.ObjectType, true);
                                    if (obj is null)
                                        break;
                                    this.setObjRefreshDelegate(obj, this.propEditorRefresh);
                                    this.setObjParent(obj, this._collectibleItemsFactory.ObjectParent);
                                    // The item type's init method, when present, receives the XML
                                    // node and loads the item's state from it.
                                    MethodInfo method = this._collectibleItemsFactory.ObjectType.GetMethod("init");
                                    if (method != null)
                                        method.Invoke(obj, new object[] { nd });
                                    // The index is assigned after init, so a value read from the
                                    // file does not survive.
                                    this.setObjIndex(obj, this.getNextAvailableIndex());
                                    // updateAfterSystemLoadFinished, when present, runs once the
                                    // item is initialized and indexed.
                                    MethodInfo updatemethod = this._collectibleItemsFactory.ObjectType.GetMethod("updateAfterSystemLoadFinished");
                                    if (updatemethod != null)
                                        updatemethod.Invoke(obj, null);
                                    this.my_list.Add(obj);

                                    if (this.CurrentView == AvailableVies.Flat)
                                    {
                                        TreeNode element = new TreeNode((treeView1.Nodes.Count + 1).ToString() + "-" + this.getText(obj));
                                        element.Tag = obj;

                                        treeView1.Nodes.Add(element);
                                    }
                                    else
                                    {
                                        FillRow(obj, -1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// salva lista in file xml
        /// </summary>
        private void exportBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.getXmlForExport is not null)
                {
                    saveFileDialog1.FileName = "list_elements.xml";
                    saveFileDialog1.DefaultExt = "*.xml";
                    saveFileDialog1.Filter = "List elements|*.xml|All files (*.*)|*.*";
                    saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // A new list of the same runtime type as my_list is created through the
                        // factory and filled with the same items, so the delegate never receives
                        // my_list itself.
                        object obj = GetNewObject(my_list.GetType(), false);
                        IList ls = (IList)obj;
                        foreach (object element in my_list)
                            ls.Add(element);
                        XmlDocument doc = new XmlDocument();
                        // The root node carries the item type's full name, which is the Type value
                        // importBtn_Click checks on import.
                        XmlNode el = doc.CreateElement("Elements");
                        ((XmlElement)el).SetAttribute("Type", this._collectibleItemsFactory.ObjectType.ToString());
                        // The delegate may return a node other than the one passed in; whatever it
                        // returns becomes the document root.
                        el = getXmlForExport(ls, el);
                        doc.AppendChild(el);
                        // Any exception during dialog, build or save ends the export without a
                        // message.
                        doc.Save(saveFileDialog1.FileName);
                    }
                }
            }
            catch
            {
            }
        }

        private void CollectionEditorPlus_KeyDown(object sender, KeyEventArgs e)
        {
            // check if I need reset edit status
            if (propertyGrid.ContainsFocus)
            {
                // Follows the same ActiveControl chain as FindFocusedControl to reach the
                // innermost focused control of the property grid.
                Control control = propertyGrid;
                ContainerControl container = control as ContainerControl;
                while (container != null)
                {
                    control = container.ActiveControl;
                    container = control as ContainerControl;
                }

                if (control != null && control.GetType().BaseType == typeof(TextBox)) // If a text box is on focus, all shortcuts must become disabled 
                    return;
            }

            if (e.Control)
            {
                if (e.KeyCode == Keys.Z) // Ctrl+Z
                {
                    // Undo and redo go through the shared UndoRedoManager instance and run only
                    // when it reports operations available; the refresh makes the view show the
                    // restored values.
                    if (UndoRedoManager.Instance().HasUndoCollectionOperations) // If it is possible to undo
                    {
                        UndoRedoManager.Instance().Undo();
                        this.PropertyGridRefresh();
                    }
                }
                else if (e.KeyCode == Keys.Y) // Ctrl+Y
                {
                    if (UndoRedoManager.Instance().HasRedoCollectionOperations) // If it is possible to redo
                    {
                        UndoRedoManager.Instance().Redo();
                        this.PropertyGridRefresh();
                    }
                }
            }
        }

        private void cloneButton_Click(object sender, EventArgs e)
        {
            // A full list refuses the clone before anything is copied.
            if (max_elements != -1 && my_list.Count >= max_elements)
            {
                MessageBox.Show(this, commComponents.Resources.strings.CollectionMaxNumberReached, commComponents.Resources.strings.CollectionMaxNumberReachedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The source is the property grid's object in the Flat view or the selected cell's row
            // item in the Grid view; without one nothing happens.
            if (propertyGrid.SelectedObject == null && this.CurrentView == AvailableVies.Flat)
                return;

            if (DataGridView.SelectedCells.Count == 0 && CurrentView == AvailableVies.Grid)
                return;

            MethodInfo[] methods = this._collectibleItemsFactory.ObjectType.GetMethods();
            List<MethodInfo> lstMethods = methods.ToList<MethodInfo>();

            // A Clone declared by the item type itself is preferred; otherwise any public method
            // named Clone found on the type is used.
            MethodInfo method = lstMethods.FirstOrDefault(m => m.Name == "Clone" && m.DeclaringType == this._collectibleItemsFactory.ObjectType);
            MethodInfo cloneMethodWithGenerics = null;

            if (method is null)
            {
                cloneMethodWithGenerics = lstMethods.FirstOrDefault(m => m.Name == "Clone");
                // A type without any Clone method cannot be cloned, and the button does nothing.
                if (cloneMethodWithGenerics is null)
                    return;
            }

            object obj;

            if (method is null)
            {
                if (this.CurrentView == AvailableVies.Flat)
                    obj = cloneMethodWithGenerics.Invoke(propertyGrid.SelectedObject, null);
                else
                    obj = cloneMethodWithGenerics.Invoke(DataGridView.SelectedCells[0].OwningRow.Tag, null);
            }
            else
            {
                if (this.CurrentView == AvailableVies.Flat)
                    obj = method.Invoke(propertyGrid.SelectedObject, null);
                else
                    obj = method.Invoke(DataGridView.SelectedCells[0].OwningRow.Tag, null);
            }

            // A Clone that returns null adds nothing.
            if (obj is null)
                return;

            // The new index is computed before the copy joins the list, so it is one past every
            // existing index and also names the copied file below.
            int newIndex = getNextAvailableIndex();
            // All fields of the copy are fetched here but not used further in this method.
            FieldInfo[] fieldInfors = obj.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            // For items whose full type name is sysComponents.SysLogicScheme, the file behind the
            // item is copied so the clone gets its own file.
            if (obj.GetType().ToString() == "sysComponents.SysLogicScheme")
            {
                // Reads the field named there directly through reflection, including non-public
                // ones.
                FieldInfo fi = obj.GetType().GetField("<_file_path>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (fi != null)
                {
                    string path;

                    if (this.CurrentView == AvailableVies.Flat)
                        path = (string)fi.GetValue(treeView1.SelectedNode.Tag);
                    else
                        path = (string)fi.GetValue(DataGridView.SelectedCells[0].OwningRow.Tag);

                    if (!String.IsNullOrEmpty(path))
                    {
                        FileInfo origFi = new FileInfo(path);
                        var fileNameWithOutExtension = Path.GetFileNameWithoutExtension(origFi.Name);
                        var originalExtension = Path.GetExtension(origFi.Name);
                        // Digits and hyphens are stripped from the old name and the new index
                        // appended: "scheme-12.xml" with index 5 becomes "scheme5.xml" in the same
                        // folder.
                        var fileName = Regex.Replace(fileNameWithOutExtension, @"[\d-]", string.Empty) + newIndex + originalExtension;
                        FileInfo newFi = new FileInfo(Path.Combine(origFi.DirectoryName, fileName));
                        // The copy overwrites any file already at the new path; a missing source
                        // file is skipped, but the clone still gets the new path.
                        if (File.Exists(origFi.FullName))
                            File.Copy(origFi.FullName, newFi.FullName, true);
                        fi.SetValue(obj, newFi.FullName);
                    }
                    else
                        fi.SetValue(obj, null);
                }
            }
            // For items whose full type name is sysComponents.SysDBVariable, the clone receives a
            // fresh _db_id from Utilities.GenerateId instead of sharing the source's id.
            if (obj.GetType().ToString() == "sysComponents.SysDBVariable")
            {
                FieldInfo fi = obj.GetType().GetField("_db_id", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (fi != null)
                {
                    fi.SetValue(obj, Utilities.GenerateId());
                }
            }

            // When the type has a _name field, the clone's name is derived from the source's name
            // through GenericComponent.GetNewNameForNode, with an empty string for a null name.
            FieldInfo finfo = obj.GetType().GetField("_name", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            if (finfo != null)
            {
                if (this.CurrentView == AvailableVies.Flat)
                {
                    var val = finfo.GetValue(propertyGrid.SelectedObject);
                    finfo.SetValue(obj, GenericComponent.GetNewNameForNode(val == null ? string.Empty : val.ToString()));
                }
                else if (DataGridView.SelectedCells.Count > 0)
                {
                    var val = finfo.GetValue(DataGridView.SelectedCells[0].OwningRow.Tag);
                    finfo.SetValue(obj, GenericComponent.GetNewNameForNode(val == null ? string.Empty : val.ToString()));
                }
            }

            // Clones are wired like added items, with the refresh callback, the new index and the
            // editor's parent, but they get no cache reference and no afterAddAction.
            this.setObjRefreshDelegate(obj, propEditorRefresh);
            this.setObjIndex(obj, newIndex);
            this.setObjParent(obj, _collectibleItemsFactory.ObjectParent);
            
            // The clone goes to the end of the list and of the current view; it is not selected.
            my_list.Add(obj);
            if (CurrentView == AvailableVies.Flat)
            {
                TreeNode element = new TreeNode((treeView1.Nodes.Count + 1).ToString() + "-" + this.getText(obj));
                element.Tag = obj;

                treeView1.Nodes.Add(element);
            }
            else
            {
                FillRow(obj, -1);
            }
        }

        private void RotateButton_Click(object sender, EventArgs e)
        {
            if(this.CurrentView == AvailableVies.Flat)
            {
                // Switching view hides one panel and shows the other; the next Populate then fills
                // only the newly shown view.
                this.CurrentView = AvailableVies.Grid;
                this.splitContainer1.Hide();
                this.GridViewPanel.Show();
            }
            else
            {
                this.CurrentView = AvailableVies.Flat;
                this.splitContainer1.Show();
                this.GridViewPanel.Hide();
            }

            // Rebuilds the new view from my_list, so edits made in either view are visible after
            // switching.
            this.Populate();
        }

        public void SetCurrentSelectedValue(int index)
        {
            // Selects by node position; an index outside the tree's range throws, and selecting
            // raises AfterSelect, which loads the item into the property grid.
            this.treeView1.SelectedNode = this.treeView1.Nodes[index];
        }

        private void DataGridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            ConverterHelper converterHelper = (ConverterHelper)DataGridView.Columns[e.ColumnIndex].Tag;

            try
            {
                // Converts the typed value through the column's converter in the current UI
                // culture, so text such as a combo entry becomes the property's type.
                var newVal = converterHelper.Instance.ConvertFrom(converterHelper.PropertyDescriptorContext,
                                                        Thread.CurrentThread.CurrentUICulture, e.Value);

                e.Value = newVal;
                e.ParsingApplied = true;
            }
            catch(Exception ex)
            {
                // On a conversion error the user chooses Retry, which keeps the cell in edit, or
                // Cancel, which restores the old value and ends editing.
                if(MessageBox.Show(this, ex.Message, Resources.strings.CollectionEditorErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                {
                    DataGridView.CancelEdit();
                    DataGridView.EndEdit();
                }

                // Reporting the parse as not applied leaves the value to the grid's own parsing;
                // the empty DataError handler then suppresses the grid's error dialog.
                e.ParsingApplied = false;
            }
        }

        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            ConverterHelper converterHelper = (ConverterHelper)DataGridView.Columns[e.ColumnIndex].Tag;

            // Columns whose converter's ToString gives sysComponents.SysLogicSchemeConverter never
            // enter in-cell editing; all other columns may.
            if (converterHelper != null && converterHelper.Instance.ToString() == "sysComponents.SysLogicSchemeConverter")
            {
                e.Cancel = true;
                return;
            }
            else
            {
                e.Cancel = false;
            }
        }

        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var cell = DataGridView[e.ColumnIndex, e.RowIndex];

            // An empty cell writes nothing back to the item.
            if (DataGridView[e.ColumnIndex, e.RowIndex].Value == null)
                return;

            var row = cell.OwningRow;
            object instance = row.Tag;
            ConverterHelper helper = (ConverterHelper)cell.OwningColumn.Tag;

            if(helper.Instance != null)
            {
                // When the cell holds a different type than the property, such as a combo string
                // for an enum, it is converted before being written; matching types are written
                // directly.
                if(cell.Value.GetType() != helper.PropertyDescriptor.PropertyType)
                {
                    var newValue = helper.Instance.ConvertFrom(helper.PropertyDescriptorContext,
                                                    Thread.CurrentThread.CurrentUICulture, cell.Value);
                    helper.PropertyDescriptor.SetValue(instance, newValue);
                }
                else
                    helper.PropertyDescriptor.SetValue(instance, cell.Value);
            }
            else
                helper.PropertyDescriptor.SetValue(instance, cell.Value);

            // Reapplies read-only state and colors, since the new value may change which
            // properties are editable.
            RefreshDataGridView(ref row);
        }

        private void RefreshDataGridView(ref DataGridViewRow row)
        {
            GlobalizedObject obj = (GlobalizedObject)row.Tag;

            var prop2 = obj.GetProperties();

            foreach (DataGridViewColumn column in DataGridView.Columns)
            {
                PropertyDescriptor desc = ((ConverterHelper)column.Tag).PropertyDescriptor;
                // When a property has no Browsable or ReadOnly attribute, AttributeCollection
                // returns the attribute's default, so such cells count as visible and writable.
                BrowsableAttribute answer = (BrowsableAttribute)desc.Attributes[typeof(BrowsableAttribute)];
                ReadOnlyAttribute readOnly = (ReadOnlyAttribute)desc.Attributes[typeof(ReadOnlyAttribute)];

                // CellEndEdit is detached while cell state changes and attached again at the end
                // of each pass.
                DataGridView.CellEndEdit -= DataGridView_CellEndEdit;

                // Editable cells are white, or light yellow when the property has an
                // EditorAttribute, matching the prompt cells from FillRow; read-only or
                // non-browsable cells are gray.
                if (answer.Browsable && !readOnly.IsReadOnly)
                {
                    row.Cells[column.Index].ReadOnly = false;
                    if (desc.Attributes[typeof(System.ComponentModel.EditorAttribute)] == null)
                        row.Cells[column.Index].Style.BackColor = Color.White;
                    else
                        row.Cells[column.Index].Style.BackColor = Color.LightYellow;
                }
                else
                {
                    row.Cells[column.Index].ReadOnly = true;
                    row.Cells[column.Index].Style.BackColor = Color.Gray;
                }

                DataGridView.CellEndEdit += DataGridView_CellEndEdit;
            }
        }

        private void SwapRow(SwapDirection swapDirection)
        {
            int count = DataGridView.Rows.Count;
            // Works only with at least two rows and exactly one selected cell.
            if (count > 1 && DataGridView.SelectedCells.Count == 1)
            {
                int selectedRow = DataGridView.SelectedCells[0].OwningRow.Index;
                int selectedColumn = DataGridView.SelectedCells[0].ColumnIndex;
                if (swapDirection == SwapDirection.Up)
                {
                    if (selectedRow > 0)
                    {
                        // The row is cloned before removal, and the clone's Tag supplies the item
                        // for the reinsert.
                        DataGridViewRow row = (DataGridViewRow)DataGridView.Rows[selectedRow].Clone();

                        // List and grid drop the same index and receive the item at the same new
                        // index, keeping both in step; row 3 moving up lands at 2 in both.
                        my_list.RemoveAt(selectedRow);
                        DataGridView.Rows.RemoveAt(selectedRow);

                        my_list.Insert((selectedRow - 1), row.Tag);
                        DataGridView.Rows.Insert((selectedRow - 1), row);
                        // FillRow rebuilds the inserted row from its item in place, replacing the
                        // cloned cells.
                        FillRow(row.Tag, (selectedRow - 1));

                        DataGridView.ClearSelection();
                        // Selection follows the moved row in the same column, so repeated clicks
                        // keep moving it.
                        DataGridView[selectedColumn, selectedRow - 1].Selected = true;
                    }

                }
                else
                {
                    if (selectedRow < (count - 1))
                    {
                        DataGridViewRow row = (DataGridViewRow)DataGridView.Rows[selectedRow].Clone();

                        my_list.RemoveAt(selectedRow);
                        DataGridView.Rows.RemoveAt(selectedRow);

                        my_list.Insert(selectedRow + 1, row.Tag);

                        DataGridView.Rows.Insert((selectedRow + 1), row);
                        FillRow(row.Tag, (selectedRow + 1));

                        DataGridView.ClearSelection();
                        DataGridView[selectedColumn, selectedRow + 1].Selected = true;
                    }
                }
            }
        }

        private object GetValueFromEditor(DataGridViewCell dataGridViewCell, ConverterHelper converterHelper, object editorAttributeObject)
        {
            EditorAttribute editorAttribute = (EditorAttribute)editorAttributeObject;

            // Creates an instance of the type named by the EditorAttribute; if the name does not
            // resolve, Type.GetType returns null.
            object newObject = this._collectibleItemsFactory.GetNewObject(System.Type.GetType(editorAttribute.EditorTypeName), treeView1.Nodes, false);

            object editedValue;

            // An empty cell gets a fresh instance of the property type to edit; otherwise the
            // cell's value is the start value.
            if (dataGridViewCell.Value == null)
                editedValue = this._collectibleItemsFactory.GetNewObject(System.Type.GetType(converterHelper.PropertyDescriptor.PropertyType.AssemblyQualifiedName), treeView1.Nodes, false);
            else
                editedValue = dataGridViewCell.Value;


            // Dynamic drop-downs edit the real value kept in the cell's Tag, not the prompt text
            // shown in the cell.
            if (converterHelper.IsDynamicDropDown)
            {
                editedValue = dataGridViewCell.Tag;
                this._collectibleItemsFactory.GetDynamicDropDownValues(dataGridViewCell.OwningRow.Tag, editedValue, newObject, converterHelper, out var currentValue, out var valueList);
                DynamicDropDownForm dynDropDown = new DynamicDropDownForm(this._collectibleItemsFactory, converterHelper, currentValue, valueList);
                // The drop-down form opens at the mouse position and writes the value only when
                // closed with OK.
                dynDropDown.Location = Cursor.Position;

                if (dynDropDown.ShowDialog() == DialogResult.OK)
                {
                    editedValue = dynDropDown.GetValue();
                    converterHelper.PropertyDescriptor.SetValue(dataGridViewCell.OwningRow.Tag, editedValue);
                }
                dynDropDown.Dispose();
            }
            else
            {
                // The context is pointed at the row's item before the editor runs, so the editor
                // sees the right instance.
                converterHelper.PropertyDescriptorContext.SetInstance(dataGridViewCell.OwningRow.Tag);
                editedValue = ((UITypeEditor)newObject).EditValue(converterHelper.PropertyDescriptorContext, (IServiceProvider)converterHelper.PropertyDescriptorContext.GetService(typeof(DataGridView)), editedValue);

                converterHelper.PropertyDescriptor.SetValue(dataGridViewCell.OwningRow.Tag, editedValue);
            }

            // The value is read back from the item rather than returned directly, so the caller
            // shows what the property actually stored.
            return converterHelper.PropertyDescriptor.GetValue(dataGridViewCell.OwningRow.Tag);
        }

        private void DataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report index -1 and are ignored.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                if (DataGridView[e.ColumnIndex, e.RowIndex].ReadOnly)
                    return;

                // The first click on a cell only records it; a further click on the same current
                // cell opens the editor.
                if (last_clicked_cell != this.DataGridView.CurrentCell)
                {
                    last_clicked_cell = this.DataGridView.CurrentCell;
                }
                else
                {
                    ConverterHelper converterHelper = (ConverterHelper)DataGridView[e.ColumnIndex, e.RowIndex].OwningColumn.Tag;

                    // Only properties with an EditorAttribute open an editor on the second click;
                    // others edit in the cell.
                    if (converterHelper.PropertyDescriptor.Attributes[typeof(System.ComponentModel.EditorAttribute)] != null)
                    {
                        var obj = GetValueFromEditor(DataGridView[e.ColumnIndex, e.RowIndex], converterHelper, converterHelper.PropertyDescriptor.Attributes[typeof(EditorAttribute)]);

                        if (obj != null)
                        {
                            // Dynamic drop-down cells keep the new value in Tag behind the prompt
                            // text, as FillRow sets them up.
                            if (converterHelper.IsDynamicDropDown)
                            {
                                DataGridView[e.ColumnIndex, e.RowIndex].Tag = obj;
                                DataGridView[e.ColumnIndex, e.RowIndex].Value = "Double Click for edit";
                            }
                            else
                            {
                                DataGridView[e.ColumnIndex, e.RowIndex].Value = obj;
                            }


                            // Ending the edit and clearing the current cell stops the grid from
                            // keeping the cell in edit after the editor closes.
                            DataGridView.EndEdit();
                            DataGridView.CurrentCell = null;
                        }
                    }
                }
            }
        }

        private void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Combo selections are committed as soon as they change, so CellEndEdit writes them to
            // the item without the user leaving the cell.
            if (DataGridView.CurrentCell is DataGridViewComboBoxCell)
            {
                DataGridView.CurrentCell.Value = DataGridView.CurrentCell.EditedFormattedValue;
                DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                DataGridView.EndEdit();
            }
        }

        private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //Do nothing because the exception is catched in DataGridView.CellParsing
        }

        private void CollectionEditorPlus_Shown(object sender, EventArgs e)
        {
            // Columns are built here, once per form, because they need the item type, parent and
            // list set by the caller after construction.
            this.BuildDataGridViewStructure();
            this.AdjustColumnsWidth();
            ETSStopLight.CloseETS();
            // Points the shared commonDefs refresh hook at this editor while it is shown.
            commonDefs.RefreshDelegate = this.PropertyGridRefresh;

            // In the Flat view the selected item's properties are updated and shown again once the
            // form is visible.
            if (this.CurrentView == AvailableVies.Flat && this.propertyGrid.SelectedObject != null)
            {
                this.refreshPropertyGridElements(this.propertyGrid.SelectedObject);
                this.PropertyGridRefresh();
            }
        }

        private void DataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            if (DataGridView.SelectedCells.Count > 0)
            {
                var selectedCell = DataGridView.SelectedCells[0];
                object obj = selectedCell.OwningRow.Tag;
                object val = selectedCell.Value;
                ConverterHelper converterHelper = (ConverterHelper)selectedCell.OwningColumn.Tag;

                PropertyDescriptor propertyDescriptor;
                // Read-only cells pass a null descriptor, so the receiver gets no property to
                // edit.
                if (selectedCell.ReadOnly)
                    propertyDescriptor = null;
                else
                    propertyDescriptor = converterHelper.PropertyDescriptor;

                commonDefs.TryRefreshKnxEditorFormAfterSelectedGridItemChangedFromCollectionEditor(obj, val, propertyDescriptor);
            }
        }

        private void propertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            var obj = propertyGrid.SelectedObject;
            var val = e.NewSelection.Value;
            var propertyDescriptor = e.NewSelection.PropertyDescriptor;

            // Passes the selected object, the newly selected item's value and its descriptor on to
            // commonDefs.
            commonDefs.TryRefreshKnxEditorFormAfterSelectedGridItemChangedFromCollectionEditor(obj, val, propertyDescriptor);
        }

        #region persistenza dimensione e posizione della finestra

        // Salvataggio in memoria statica (valida per tutta la sessione dell'app)
        private static System.Drawing.Rectangle? _savedBounds;
        /// <summary>
        /// These statics are shared by every instance and last for the process, so each new editor
        /// reopens where the last one closed.
        /// </summary>
        private static FormWindowState _savedWindowState = FormWindowState.Normal;
        /// <summary>
        /// Null until an editor has closed; RestoreWindowBounds then applies it only when it falls
        /// within the splitter's allowed range.
        /// </summary>
        private static int? _savedSplitterDistance;

        /// <summary>
        /// Ripristina bounds, stato della finestra e distanza dello splitter
        /// dall'ultima chiusura della stessa finestra aperta nella stessa sessione.
        /// Va chiamato dopo InitializeComponent().
        /// </summary>
        private void RestoreWindowBounds()
        {
            // Before any editor has closed, the form opens centered at its designed size.
            if (!_savedBounds.HasValue)
            {
                StartPosition = FormStartPosition.CenterScreen;
                return;
            }

            bool forceCenter = false;
            // A failing settings read counts as not forced, leaving the saved position in use.
            try { forceCenter = ApplicationSettings.GetStartPosition() == ApplicationSettings.StartPosition.AlwaysCenterScreen; }
            catch { }

            var saved = _savedBounds.Value;

            // Rispetta la dimensione salvata ma non sotto il MinimumSize della finestra
            int minW = MinimumSize.Width > 0 ? MinimumSize.Width : 1000;
            // A MinimumSize of zero falls back to 1000 by 430, so a saved 800 by 600 reopens as
            // 1000 by 600.
            int minH = MinimumSize.Height > 0 ? MinimumSize.Height : 430;
            int w = Math.Max(saved.Width, minW);
            int h = Math.Max(saved.Height, minH);
            var bounds = new System.Drawing.Rectangle(saved.Location, new System.Drawing.Size(w, h));

            // The saved position is reused only when the title strip is still on some screen;
            // otherwise, or when centering is forced, the form is centered but keeps the saved
            // size.
            if (!forceCenter && IsVisibleOnAnyScreen(bounds))
            {
                StartPosition = FormStartPosition.Manual;
                Location = bounds.Location;
                Size = bounds.Size;
            }
            else
            {
                StartPosition = FormStartPosition.CenterScreen;
                Size = bounds.Size;
            }

            // A minimized state is not restored; only maximized is reapplied.
            if (_savedWindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Maximized;

            // Ripristina la distanza dello splitter se disponibile
            if (_savedSplitterDistance.HasValue && splitContainer1 != null)
            {
                try
                {
                    // The allowed range runs from Panel1MinSize to the width minus Panel2MinSize;
                    // a distance outside it, for example after the form got narrower, is skipped.
                    int minSplitter = splitContainer1.Panel1MinSize;
                    int maxSplitter = splitContainer1.Width - splitContainer1.Panel2MinSize;
                    if (_savedSplitterDistance.Value >= minSplitter && _savedSplitterDistance.Value <= maxSplitter)
                        splitContainer1.SplitterDistance = _savedSplitterDistance.Value;
                }
                catch { }
            }
        }

        /// <summary>
        /// Salva posizione, dimensione, stato e distanza dello splitter nella memoria statica.
        /// Usa RestoreBounds se la finestra è massimizzata per salvare le dimensioni "normali".
        /// </summary>
        private void SaveWindowBounds()
        {
            try
            {
                // In normal state the live bounds are saved; otherwise RestoreBounds supplies the
                // normal size so the next opening is not saved at maximized size.
                if (WindowState == FormWindowState.Normal)
                {
                    _savedBounds = this.Bounds;
                    _savedWindowState = FormWindowState.Normal;
                }
                else
                {
                    // Massimizzata o minimizzata: salva le dimensioni ripristinate
                    _savedBounds = this.RestoreBounds;
                    _savedWindowState = this.WindowState;
                }

                // Salva la posizione dello splitter
                if (splitContainer1 != null && splitContainer1.Width > 0)
                {
                    // The splitter distance is saved only when the container has a width, avoiding
                    // a value taken from a collapsed layout.
                    _savedSplitterDistance = splitContainer1.SplitterDistance;
                }
            }
            catch { /* non deve mai bloccare la chiusura */ }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call runs first so closing handlers can cancel; a cancelled close saves
            // nothing.
            base.OnFormClosing(e);
            if (!e.Cancel)
                SaveWindowBounds();
        }

        private void CollectionEditorPlus_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves again after closing, writing the same values once more.
            SaveWindowBounds();
        }

        /// <summary>
        /// Verifica che almeno 100x20 px della barra del titolo siano dentro un'area di lavoro.
        /// </summary>
        private static bool IsVisibleOnAnyScreen(System.Drawing.Rectangle bounds)
        {
            try
            {
                // Only the top strip counts, at most 40 pixels high, so a window whose title bar
                // is off-screen is treated as invisible.
                var titleRect = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, Math.Min(40, bounds.Height));
                foreach (var screen in Screen.AllScreens)
                {
                    var intersection = System.Drawing.Rectangle.Intersect(screen.WorkingArea, titleRect);
                    // A window 1000 wide at x = -950 overlaps a working area starting at 0 by 50
                    // pixels, under 100, so that screen does not count.
                    if (intersection.Width >= 100 && intersection.Height >= 20)
                        return true;
                }
            }
            catch { }
            // With no screen qualifying, or when enumerating screens fails, the caller centers the
            // window.
            return false;
        }

        #endregion
    }
}
