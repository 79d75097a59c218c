using CustomFontDialog;
using commComponents;
using commComponents.CustomAttributes;
using LordaLix.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using UIComponents;

using sysComponents;
using Utils;

namespace LordaLix
{
    public class AddObjForm : System.Windows.Forms.Form
    {
        #region Attributes Definition
        /// <summary>
        /// Caches the list of available objects loaded when the window is opened.
        /// By caching the list of objects, searching becomes simpler and more efficient
        /// since it is not necesary to query again the assemblies to retrieve its objects;
        /// instead, the filtering can be performed on this same list.
        /// </summary>
        Hashtable _objsBackup;

        /// <summary>
        /// Caches the last tab shown in the window, in order to avoid a bug where
        /// the "All Objects" tab would be shown always when the window is updated
        /// because the user clicked on the "Open in new window" option for interface objects.
        /// It also makes the search process more efficient.
        /// </summary>
        TabTypeEnum _tabType;
        #endregion

        #region Constructors
        public AddObjForm()
        {
            InitializeComponent();

            AfterInitializeComponent();
        }
        #endregion
        #region Methods and Functions
        internal void SetResources()
        {
            ResetSearchTextBox();
            loadObjects(_tabType, false, _objsBackup);
        }

        /// <summary>
        /// This method is a helper when it isn't feasible or possible
        /// to modify the structure and the controls in the designer.
        /// </summary>
        private void AfterInitializeComponent()
        {
            var resource = new ResourceManager(typeof(Properties.MyResources));
            this.searchTextBox.TextChanged -= new System.EventHandler(this.searchTextBox_TextChanged);
            this.searchTextBox.Text = resource.GetString("SearchObjectHint", Thread.CurrentThread.CurrentUICulture);
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
        }

        /// <summary>
        /// This event is triggered when the user types a character while
        /// the form is open without having had the keyboard focus on the search text box;
        /// the search expression is set to an empty string, the existing character
        /// is assigned to the text box, and focus is set to it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddObjForm_KeyDown(object sender, KeyEventArgs e)
        {
            if(!searchTextBox.Focused)
            {
                // Keys.A to Keys.Z and Keys.D0 to Keys.D9 share their values with uppercase ASCII.
                // For example, Keys.A is 65, which gives 'A'. The <= Keys.Z check leaves out the
                // numpad and other higher codes. KeyPreview lets the form see the key first.
                var letter = (char)(int)e.KeyCode;
                if(e.KeyCode <= Keys.Z && Char.IsLetterOrDigit(letter))
                {
                    var resource = new ResourceManager(typeof(Properties.MyResources));
                    // When the hint is still shown, clear it first so the letter doesn't get
                    // appended to the hint.
                    if(searchTextBox.Text == resource.GetString("SearchObjectHint"))
                    {
                        searchTextBox_Enter(searchTextBox, new EventArgs());
                    }
                    searchTextBox.Text += letter;
                    // Put the caret after the new character so typing continues at the end.
                    searchTextBox.SelectionLength = 0;
                    searchTextBox.SelectionStart = searchTextBox.Text.Length;
                    searchTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// Executes when the user double-clicks on an element of the list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ListView_ItemActivate(object sender, EventArgs e)
        {
            ListView listView = (ListView)sender;
            ListViewItem selectedItem = null;
            if(listView.SelectedItems.Count > 0)
            {
                selectedItem = listView.SelectedItems[0];
            }

            if(selectedItem != null)
            {
                // The Tag was set in loadObjects as { Type, priority }.
                object[] tag = (object[])selectedItem.Tag;

                switch(_tabType)
                {
                    case TabTypeEnum.ProLine:
                    case TabTypeEnum.TrendLine:
                        // Pages and popups are added as containers by type name. Every other
                        // interface object is added by assembly-qualified name.
                        if(((Type)tag[0]).AssemblyQualifiedName == typeof(Pagina_class).AssemblyQualifiedName ||
                            (Type)tag[0] == typeof(PopupItem))
                        {
                            ((Form1)commonDefs.main_form).AddContainer(((Type)tag[0]).Name, null);
                        }
                        else
                        {
                            ((Form1)commonDefs.main_form).AddInterfaceObject(((Type)tag[0]).AssemblyQualifiedName);
                        }
                        break;

                    case TabTypeEnum.System:
                        ((Form1)commonDefs.main_form).addObject((Type)tag[0]);
                        break;

                    default:
                        break;
                }

                ((Form1)commonDefs.main_form).Focus();

                // Whether the window closes after adding depends on a user setting. Otherwise it
                // stays open so more objects can be added.
                if(ApplicationSettings.GetCloseAddObjectWindowOnDoubleClick())
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Executes when the user focuses the search text box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void searchTextBox_Enter(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            if(textBox.Text == Properties.MyResources.SearchObjectHint)
            {
                textBox.ForeColor = Color.Black;
                // Clearing the hint must not trigger TextChanged, which would reload the list and
                // put the hint back.
                textBox.TextChanged -= new System.EventHandler(this.searchTextBox_TextChanged);
                textBox.Text = String.Empty;
                textBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
                textBox.SelectionStart = 0;
                textBox.SelectionLength = 0;
                textBox.Focus();
            }
        }

        /// <summary>
        /// Executes when the user moves out of the search text box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void searchTextBox_Leave(object sender, EventArgs e)
        {
            if(String.IsNullOrWhiteSpace((sender as TextBox).Text))
            {
                ResetSearchTextBox();
            }
        }

        /// <summary>
        /// Executes when the search text box emits change values;
        /// when there's no search expression, the list shows all the objects,
        /// otherwise it shows only those that contain the search expression.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            var searchArg = searchTextBox.Text;
            if(String.IsNullOrWhiteSpace(searchArg))
            {
                // An empty or whitespace search reloads the full cache. The hint text is put back
                // only when the box doesn't have focus; otherwise the Leave handler restores it.
                loadObjects(_tabType, searchTextBox.Focused, _objsBackup);
                if(!searchTextBox.Focused)
                {
                    ResetSearchTextBox();
                }
            }
            else
            {
                var filteredObjects = new Hashtable();
                foreach(DictionaryEntry entry in _objsBackup)
                {
                    var data = (object[])entry.Value;
                    // Only the string form of the second element is searched, ignoring case.
                    // Entries with fewer than two elements never match.
                    if(data.Length > 1 && data[1].ToString().IndexOf(searchArg, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        filteredObjects.Add(entry.Key, entry.Value);
                    }
                }
                loadObjects(_tabType, true, filteredObjects);
            }
        }

        /// <summary>
        /// This method is called when the search expression must be reset.
        /// </summary>
        private void ResetSearchTextBox()
        {
            var resource = new ResourceManager(typeof(Properties.MyResources));
            var resourceSearchText = resource.GetString("SearchObjectHint", Thread.CurrentThread.CurrentUICulture);
            // Only reset when the hint isn't already shown, so repeated calls don't re-fire the
            // handler swap or steal focus again.
            if(resourceSearchText != searchTextBox.Text)
            {
                // Detach TextChanged so that writing the hint doesn't run a search for the hint
                // text.
                searchTextBox.TextChanged -= new System.EventHandler(this.searchTextBox_TextChanged);
                searchTextBox.Text = resourceSearchText;
                searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
                searchTextBox.ForeColor = Color.Gray;
                searchTextBox.SelectionStart = 0;
                searchTextBox.SelectionLength = 0;
                searchTextBox.Focus();
            }
        }

        /// <summary>
        /// This method is called when the objects to add must be loaded.
        /// </summary>
        /// <param name="tabType"></param>
        public void loadObjects(TabTypeEnum tabType, bool isFiltering, Hashtable objectsCollection)
        {
            // Stored so that SetResources and later search rebuilds reuse the same tab type.
            _tabType = tabType;

            // Only an unfiltered load replaces the cache. A filtered load keeps the full set, so
            // clearing the search can restore everything.
            if(!isFiltering)
            {
                _objsBackup = objectsCollection;
                ResetSearchTextBox();
            }

            // Tabs are rebuilt from scratch on every load: first "All objects", then one tab per
            // group.
            this.tabControl.TabPages.Clear();

            var imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(32, 32);

            var allObjectsTab = new TabPage(commComponents.Properties.Resources.AllObjects);
            this.tabControl.TabPages.Add(allObjectsTab);

            var allObjectsListView = new ListView();
            // Kept hidden while its items are added and reordered, and shown only at the end.
            allObjectsListView.Visible = false;
            allObjectsTab.Controls.Add(allObjectsListView);
            allObjectsListView.MultiSelect = false;
            allObjectsListView.Dock = DockStyle.Fill;
            allObjectsListView.View = View.LargeIcon;
            allObjectsListView.LargeImageList = imageList;
            allObjectsListView.DoubleClick += new EventHandler(ListView_ItemActivate);
            allObjectsListView.Activation = ItemActivation.Standard;

            // Only the interface (ProLine, TrendLine) and System tab types set the assembly and group resources used
            // below.
            Assembly localAssembly = null;
            ResourceManager enumResource = null;
            switch(_tabType)
            {
                case TabTypeEnum.ProLine:
                case TabTypeEnum.TrendLine:
                    localAssembly = Assembly.GetAssembly(typeof(UIComponents.UIflashObj));
                    enumResource = new ResourceManager("UIComponents.Resources.UIflashObj", localAssembly);
                    this.Text = Properties.MyResources.AddObjectUiElements;
                    break;

                case TabTypeEnum.System:
                    localAssembly = Assembly.GetAssembly(typeof(sysComponents.SysComp));
                    enumResource = new ResourceManager("sysComponents.Resources.SysComp", localAssembly);
                    this.Text = Properties.MyResources.AddObjectSystemElements;
                    break;
            }

            var enumGroups = new List<ListViewGroup>();
            foreach(var obj in objectsCollection.Values)
            {
                // Each value is an object[] whose first element is a Type. The SysComp base type
                // itself is never listed.
                Type t = (Type)((object[])obj)[0];
                if(t == typeof(sysComponents.SysComp))
                {
                    continue;
                }

                // Every type in the collection must carry UIComponentPriority, otherwise indexing
                // [0] throws.
                var compPriority = (UIComponentPriority)t.GetCustomAttributes(typeof(UIComponentPriority), false)[0];

                var resource = new ResourceManager(t.Namespace + ".Resources." + t.Name, localAssembly);

                ListViewGroup group = null;
                for(int i = 0; i < enumGroups.Count; i++)
                {
                    if(((string)enumGroups[i].Tag) == compPriority.group.ToString())
                    {
                        group = enumGroups[i];
                        break;
                    }
                }
                if(group == null)
                {
                    // The group header comes from the key "group_<number>_description", for
                    // example "group_60_description".
                    group = new ListViewGroup(enumResource.GetString("group_" + compPriority.group.ToString() + "_description"));
                    group.Name = compPriority.group.ToString();
                    group.Tag = compPriority.group.ToString();
                    enumGroups.Add(group);
                }

                // Images are keyed by the type's full name and added only once per type.
                if(imageList.Images[t.FullName] == null)
                {
                    imageList.Images.Add(t.FullName, (Image)resource.GetObject("default_img_32"));
                }
                var lvi = new ListViewItem((resource.GetString("object_description")));
                lvi.ImageKey = t.FullName;
                lvi.Group = group;
                lvi.Tag = new object[] { t, compPriority.priority };

                allObjectsListView.Items.Add(lvi);
            }

            switch(_tabType)
            {
                case TabTypeEnum.ProLine:
                case TabTypeEnum.TrendLine:
                    enumGroups.Sort(new ListViewUIGroupSorter());

                    break;

                case TabTypeEnum.System:
                    enumGroups.Sort(new ListViewSysGroupSorter());

                    break;

                default:
                    break;
            }

            // Move group "110" in front of all the other ones, before the list holds them: mono's
            // list view fails to lay out its items when a group holding some is removed.
            var otherGroup = enumGroups.Find(g => g.Name == "110");
            // The group's Name was set to its number. This runs after sorting, so "110" ends up
            // first whatever the sorter decided.
            if(otherGroup != null)
            {
                enumGroups.Remove(otherGroup);
                enumGroups.Insert(0, otherGroup);
            }

            allObjectsListView.Groups.Clear();
            allObjectsListView.Groups.AddRange(enumGroups.ToArray());

            foreach(ListViewGroup group in allObjectsListView.Groups)
            {
                var groupTab = new TabPage(group.Header);
                this.tabControl.TabPages.Add(groupTab);

                var groupListView = new ListView();

                groupListView.MultiSelect = false;
                groupListView.Dock = DockStyle.Fill;
                groupListView.View = View.LargeIcon;
                groupListView.LargeImageList = imageList;
                groupListView.DoubleClick += new EventHandler(ListView_ItemActivate);
                groupListView.Activation = ItemActivation.Standard;
                groupTab.Controls.Add(groupListView);

                var groupItems = new List<ListViewItem>();

                // Walk backwards so that each index stays valid while the items are removed from
                // the all-objects list. In group "100", containers and popups are inserted at the
                // front and the rest are appended. For example, [A, P, B] with P a container
                // becomes [P, B, A].
                for(int i = group.Items.Count - 1; i >= 0; i--)
                {
                    var tag = (group.Items[i].Tag as object[])[0] as Type;

                    bool isAllTab = group.Tag.ToString() == "100";
                    bool isContainerOrPopup = tag == typeof(Pagina_class) || tag == typeof(PopupItem);
                    if(isAllTab && isContainerOrPopup)
                    {
                        groupItems.Insert(0, group.Items[i]);
                        allObjectsListView.Items.Remove(group.Items[i]);
                    }
                    else
                    {
                        groupItems.Add(group.Items[i]);
                        allObjectsListView.Items.Remove(group.Items[i]);
                    }
                }

                // Group "100" keeps the container-first order built above. Every other group is
                // ordered by priority.
                if(group.Tag.ToString() != "100")
                {
                    groupItems.Sort(new ListViewItemSorter());
                }

                foreach(var groupItem in groupItems)
                {
                    // Re-adding the items in groupItems order is what reorders the all-objects
                    // list, since a group shows its items in the order they were added.
                    allObjectsListView.Items.Add(groupItem);
                    group.Items.Add(groupItem);
                    // A ListViewItem can belong to only one ListView, so the group tab gets a
                    // copy. The copy shares the same Tag, so ListView_ItemActivate reads the same
                    // Type from either tab.
                    var clonedItem = new ListViewItem(groupItem.Text, groupItem.ImageKey);
                    clonedItem.Tag = groupItem.Tag;
                    groupListView.Items.Add(clonedItem);
                }
            }

            allObjectsListView.Visible = true;

            if(isFiltering)
            {
                searchTextBox.Focus();
            }
        }

        public override string ToString()
        {
            // The title up to the first '-', trimmed. For example, "Add objects - System" gives
            // "Add objects".
            return this.Text.Split('-')[0].Trim();
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.PictureBox searchLensPictureBox;
        private System.Windows.Forms.TextBox searchTextBox;

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddObjForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.searchLensPictureBox = new System.Windows.Forms.PictureBox();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.searchLensPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // searchLensPictureBox
            // 
            resources.ApplyResources(this.searchLensPictureBox, "searchLensPictureBox");
            this.searchLensPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.searchLensPictureBox.Image = Properties.Resources.Search_16x;
            this.searchLensPictureBox.Name = "searchLensPictureBox";
            this.searchLensPictureBox.TabStop = false;
            // 
            // searchTextBox
            // 
            resources.ApplyResources(this.searchTextBox, "searchTextBox");
            this.searchTextBox.ForeColor = System.Drawing.Color.Gray;
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
            this.searchTextBox.Enter += new System.EventHandler(this.searchTextBox_Enter);
            this.searchTextBox.Leave += new System.EventHandler(this.searchTextBox_Leave);
            // 
            // AddObjForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.searchLensPictureBox);
            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.tabControl);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddObjForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddObjForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.searchLensPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

    /// <summary>
    /// Implements the sorter for the list view groups; the compared strings
    /// are numbers casted to strings (the tag of the group), and this means that the 
    /// number wasn't establishing the differences correctly, 288, for example will appear
    /// before 60, and that's the use of this sorter.
    /// </summary>
    public class ListViewUIGroupSorter : IComparer<ListViewGroup>
    {
        public int Compare(ListViewGroup x, ListViewGroup y)
        {
            if(x.Tag == y.Tag)
            {
                return 0;
            }

            // "100" always sorts first and "20" always sorts last. The rest are ordered by their
            // numeric value. For example, 20, 288, 100, 60 becomes 100, 60, 288, 20.
            if((string)x.Tag == "100")
            {
                return -1;
            }
            if((string)y.Tag == "100")
            {
                return 1;
            }

            if((string)x.Tag == "20")
            {
                return 1;
            }
            if((string)y.Tag == "20")
            {
                return -1;
            }

            var r = 0;
            {
                // The tags must be numeric strings, or int.Parse throws.
                var x0 = int.Parse((string)x.Tag);
                var y0 = int.Parse((string)y.Tag);
                r = (x0 - y0);
            }
            return r;
        }
    }

    public class ListViewSysGroupSorter : IComparer<ListViewGroup>
    {
        public int Compare(ListViewGroup x, ListViewGroup y)
        {
            var r = 0;
            {
                // Numeric order rather than string order, so "60" comes before "288".
                var x0 = int.Parse((string)x.Tag);
                var y0 = int.Parse((string)y.Tag);
                r = (x0 - y0);
            }
            return r;
        }
    }

    /// <summary>
    /// Implements the sorter for the list items; the items are ordered
    /// by the priority stored in their tag.
    /// </summary>
    public class ListViewItemSorter : IComparer<ListViewItem>
    {
        public int Compare(ListViewItem x, ListViewItem y)
        {
            // The second element of the Tag must be a boxed int priority. Lower values come first.
            var x0 = (int)((object[])x.Tag)[1];
            var y0 = (int)((object[])y.Tag)[1];
            var r = (x0 - y0);
            return r;
        }
    }
}
