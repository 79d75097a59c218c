/*
 * Hosts the translation editor: a grid of translatable texts per language, run by
 * DataGridController, beside a clone of the project tree, run by TreeViewController, with a top
 * menu to apply, add, set as default, cancel, import and export languages. The constructor builds
 * the language dataset and both controllers, wires the menus, places their controls and then
 * matches the selection to the source tree; after that the form reads the dataset back through the
 * grid's Tag. Applying or disabling a language rewrites the trees between HoldSelectedNode and
 * ResetSelectedNode, which pause tree selection handling and then restore the earlier selection.
 * Static members let other code apply a language, or build the apply menu, without opening the
 * form.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using commComponents;
using ProjectManager.Business;
using Pulsar.UI.Controls.TranslatorTool;
using LordaLix.Properties;
using LordaLix.TranslatorTool.Culture;
using LordaLix.TranslatorTool.DataGridManager;
using LordaLix.TranslatorTool.TreeViewManager;

namespace LordaLix.TranslatorTool
{
    /// <summary>
    /// The grid has two view modes, all rows or only the rows of the selected tree node. The mode
    /// is stored in watchAllButton.Tag, not in a field of its own.
    /// </summary>
    public class TranslatorForm : Form
    {
        /// <summary>
        /// Strings are looked up in Thread.CurrentThread.CurrentUICulture on every call, so
        /// captions and messages use the UI culture in effect when an action runs, not when the
        /// form was built.
        /// </summary>
        readonly ResourceManager _resourceManager = new ResourceManager(typeof(Strings.Strings));
        /// <summary>
        /// Kept as a field, unlike the tooltips created in SetResources, because
        /// watchAllButton_Click swaps its text between the ViewAll and ViewBySelected strings on
        /// every mode change.
        /// </summary>
        readonly ToolTip _watchAllToolTip = new ToolTip();
        #region Control event members

        /// <summary>
        /// The toolbar button of the owning window. Applying a language sets its background to that
        /// culture's flag and its Tag to the applied AvailableLanguage; disabling clears both.
        /// </summary>
        private ToolStripButton _translatorToolStripButton;
        /// <summary>
        /// Called with false before a language is applied to the trees and with true afterwards,
        /// through HoldSelectedNode and ResetSelectedNode.
        /// </summary>
        private Action<bool> _updateWorkingAreaAndTreeStatus;
        /// <summary>
        /// Read by HoldSelectedNode so that the function's node can be selected again by guid after
        /// the trees are rewritten.
        /// </summary>
        private Func<UIComponents.FunctionBaseClass> _getLastSelectedFunction;
        private Func<UIComponents.Pagina_class> _getLastSelectedPage;
        /// <summary>
        /// Read only at startup. Its object's guid is looked up in the cloned tree before the code
        /// falls back to the last selected page.
        /// </summary>
        private Func<UIComponents.UIflashObj> _getLastSelectedObject;
        /// <summary>
        /// Builds the entries of the Apply, Add, SetDefault and Cancel dropdowns from the dataset.
        /// Its MoreToolStripMenuItem is the one Add entry that creates no column.
        /// </summary>
        internal MenuItemLanguageFactory MenuItemLanguageFactory = new MenuItemLanguageFactory();
        internal DataGridController DataGridController;
        /// <summary>
        /// Holds both the source tree passed to the constructor and the clone shown in mainTabPage.
        /// Nodes are matched between the two trees by Name, the key that Nodes.Find searches.
        /// </summary>
        internal TreeViewController TreeViewMigrate;
        #endregion

        /// <summary>
        /// Reading this before DataGridController is assigned throws. That is why the constructor
        /// creates the controller before the first menu update.
        /// </summary>
        internal LanguagesDataSet LanguagesDataSet => (LanguagesDataSet)DataGridController.DataGridViewControl.Tag;
        /// <summary>
        /// Tag null (the designer never sets it) gives !null = null, so the result is false. Tag
        /// true gives false. Only Tag false gives true, which means the grid is filtered to the
        /// selected node.
        /// </summary>
        internal bool IsWatchBySelectionEnabled => !(watchAllButton.Tag as bool?) ?? false;

        /// <summary>
        /// The public constructor chains to this one, so every designer control exists before the
        /// controllers are handed the buttons.
        /// </summary>
        private TranslatorForm()
        {
            InitializeComponent();
        }

        public TranslatorForm(int defaultLanguage,
                              int[] customLanguages,
                              TreeView sourceTreeView,
                              ToolStripButton translatorToolStripButton,
                              TreeViewEventHandler afterSelectEvent,
                              Action<bool> updateWorkingAreaAndTreeStatus,
                              Func<UIComponents.FunctionBaseClass> getLastSelectedFunction,
                              Func<UIComponents.Pagina_class> getLastSelectedPage,
                              Func<UIComponents.UIflashObj> getLastSelectedObject)
            : this()
        {
            // The dataset starts with the given default and custom language ids. From here on it
            // is passed to DataGridController and later read back through LanguagesDataSet.
            var languagesDataSet = new LanguagesDataSet(defaultLanguage, customLanguages);
            DataGridController = new DataGridController(this, languagesDataSet, copyButton, cutButton, pasteButton, replaceAllButton);
            // The callback lets the tree controller switch the watch button to filtered mode after
            // a node is selected. The callback marshals itself onto the UI thread when needed.
            TreeViewMigrate = new TreeViewController(this, DataGridController, sourceTreeView, afterSelectEvent, WatchAfterNodeSelectionFunction);
            _translatorToolStripButton = translatorToolStripButton;
            _updateWorkingAreaAndTreeStatus = updateWorkingAreaAndTreeStatus;
            _getLastSelectedFunction = getLastSelectedFunction;
            _getLastSelectedPage = getLastSelectedPage;
            _getLastSelectedObject = getLastSelectedObject;
            // Must run after both controllers exist: it reads LanguagesDataSet through the grid
            // and adds the grid and the cloned tree to the form.
            AfterInitializeComponent();
            // Runs after the cloned tree has been placed, because it searches and selects nodes in
            // that tree.
            FocusSelectedObjectOnStartUp();
            // The grid's default events are attached only after the startup cell selection and
            // focus are done.
            DataGridController.SetDefaultDataGridViewControlEvents();
        }

        /// <summary>
        /// Rebuilds all four dropdowns and both header displays from the current dataset, so it is
        /// called after every change to the languages, the default or the applied language. The
        /// applied language is found by comparing each language's ToXml with
        /// commonDefs.AppliedLanguageKey, checking the default language first and then the custom
        /// ones. No applied key, or no match, shows null.
        /// </summary>
        private void UpdateMenusAndTitle()
        {
            // A lambda is used because ApplyAction takes only the event arguments.
            mainTopMenu.SetEntries(MainTopMenu.DropDownEntry.Apply, this.MenuItemLanguageFactory.GetApplyMenuEntries(LanguagesDataSet), (object sender, ToolStripItemClickedEventArgs e) =>
            {              
                ApplyAction(e);
            }
            );
            // The handler goes both to the factory and to SetEntries, so items built by the
            // factory can raise it as well as the dropdown itself.
            mainTopMenu.SetEntries(MainTopMenu.DropDownEntry.Add, this.MenuItemLanguageFactory.GetAddMenuEntries(LanguagesDataSet, NewToolStripMenuItem_DropDownItemClicked), NewToolStripMenuItem_DropDownItemClicked);
            mainTopMenu.SetEntries(MainTopMenu.DropDownEntry.SetDefault, this.MenuItemLanguageFactory.GetDefaultMenuEntries(LanguagesDataSet), SetDefaultToolStripMenuItem_DropDownItemClicked);
            mainTopMenu.SetEntries(MainTopMenu.DropDownEntry.Cancel, this.MenuItemLanguageFactory.GetCancelMenuEntries(LanguagesDataSet), CancelToolStripMenuItem_DropDownItemClicked);
            mainTopMenu.UpdateDefaultLanguageDisplay(LanguagesDataSet.DefaultLanguage?.ToString());

            string appliedLanguage = null;
            if (commonDefs.HasAppliedLanguage)
            {
                var appliedKey = commonDefs.AppliedLanguageKey;

                // Example: if the default language's ToXml equals the stored key, the default's
                // ToString is shown and the custom languages are never searched.
                if (LanguagesDataSet.DefaultLanguage?.ToXml() == appliedKey)
                {
                    appliedLanguage = LanguagesDataSet.DefaultLanguage.ToString();
                }
                else
                {
                    var foundLanguage = LanguagesDataSet.CustomLanguages.FirstOrDefault(cl => cl.ToXml() == appliedKey);

                    if (foundLanguage != null)
                        appliedLanguage = foundLanguage.ToString();
                }                
            }
            mainTopMenu.UpdateAppliedLanguageDisplay(appliedLanguage);
        }

        /// <summary>
        /// Wires the menu's import, export and disable actions and builds the menus. It enables the
        /// DisableApplied entry only while a language is applied. It then puts the grid in Panel2
        /// of horizontalSplitContainer, beside the search controls in Panel1, and the cloned tree
        /// in the tab page.
        /// </summary>
        private void AfterInitializeComponent()
        {
            SetResources();

            mainTopMenu.AfterInitializeComponent(
                () =>
                {
                    ImportAction();
                },
                () =>
                {
                    ExportAction();
                },
                () =>
                {
                    DisableAppliedLanguageAction();
                });

            UpdateMenusAndTitle();
            mainTopMenu.ToggleEntry(MainTopMenu.DropDownEntry.DisableApplied, commonDefs.HasAppliedLanguage);
            horizontalSplitContainer.Panel2.Controls.Add(DataGridController.DataGridViewControl);
            mainTabPage.Controls.Add(TreeViewMigrate.ClonedTreeViewControl);
        }

        /// <summary>
        /// Sets the tooltips and button captions in the current UI culture. t1 and t2 are not kept
        /// because these tooltips never change.
        /// </summary>
        private void SetResources()
        {  
          var t1 = new ToolTip();
           t1.SetToolTip(searchButton, _resourceManager.GetString("Find", Thread.CurrentThread.CurrentUICulture));
          var t2 = new ToolTip();
           t2.SetToolTip(replaceAllButton, _resourceManager.GetString("ReplaceAll", Thread.CurrentThread.CurrentUICulture));
           _watchAllToolTip.SetToolTip(watchAllButton, _resourceManager.GetString("ViewAll", Thread.CurrentThread.CurrentUICulture));
          copyButton.Text = _resourceManager.GetString("Copy", Thread.CurrentThread.CurrentUICulture);
          cutButton.Text = _resourceManager.GetString("Cut", Thread.CurrentThread.CurrentUICulture);
          pasteButton.Text = _resourceManager.GetString("Paste", Thread.CurrentThread.CurrentUICulture);
          mainTopMenu.SetResources();
        }
        /// <summary>
        /// When the source tree has no selection, the clone selects the node of the last selected
        /// object, or, if there is none, the node of the last selected page; a guid that is not
        /// found leaves the selection as it was. When the source tree has a selection, the clone
        /// node with the same Name is scrolled into view. If that node is bound to a grid row, one
        /// of the row's cells is selected and the row is scrolled into view.
        /// </summary>
        private void FocusSelectedObjectOnStartUp()
                    {
                        if (TreeViewMigrate.SourceTreeViewControl.SelectedNode == null)
                        {
                            // Holds the result of _getLastSelectedObject. The page is tried only
                            // when this is null.
                            var currentFunction = _getLastSelectedObject.Invoke();

                            if (currentFunction == null)
                            {
                                var currentPage = _getLastSelectedPage.Invoke();

                                if (currentPage != null)
                                {
                                    // Nodes.Find with true searches every descendant for nodes
                                    // whose Name equals the key; the first match is used.
                                    var treeNodePage = TreeViewMigrate.ClonedTreeViewControl.Nodes.Find(currentPage.guid, true);

                                    if (treeNodePage.Length > 0)
                                    {
                                        TreeViewMigrate.ClonedTreeViewControl.SelectedNode = treeNodePage[0];
                                        TreeViewMigrate.ClonedTreeViewControl.SelectedNode.EnsureVisible();
                                    }
                                }
                            }
                            else
                            {
                                var treeNodePage = TreeViewMigrate.ClonedTreeViewControl.Nodes.Find(currentFunction.guid, true);

                                if (treeNodePage.Length > 0)
                                {
                                    TreeViewMigrate.ClonedTreeViewControl.SelectedNode = treeNodePage[0];
                                    TreeViewMigrate.ClonedTreeViewControl.SelectedNode.EnsureVisible();
                                }
                            }
                        }
                        else
                        {
                            var treeNodes = TreeViewMigrate.ClonedTreeViewControl.Nodes.Find(TreeViewMigrate.SourceTreeViewControl.SelectedNode.Name, true);
                            if (treeNodes.Length > 0)
                            {
                                treeNodes[0].EnsureVisible();
                                if (treeNodes[0].Tag is TreeNodeBind)
                                {
                                    // A row with more than two cells gets its third cell (index 2)
                                    // selected. A shorter row falls back to its first cell.
                                    if (((TreeNodeBind)treeNodes[0].Tag).DataGridViewRow.Cells.Count > 2)
                                    {
                                        ((TreeNodeBind)treeNodes[0].Tag).DataGridViewRow.Cells[2].Selected = true;
                                    }
                                    else
                                    {
                                        ((TreeNodeBind)treeNodes[0].Tag).DataGridViewRow.Cells[0].Selected = true;
                                    }

                                    // Scrolls so that the row becomes the first displayed row, but
                                    // only when it is off screen; otherwise the view stays where
                                    // it is.
                                    if (!((TreeNodeBind)treeNodes[0].Tag).DataGridViewRow.Displayed)
                                    {
                                        ((TreeNodeBind)treeNodes[0].Tag).DataGridViewRow.DataGridView.FirstDisplayedScrollingRowIndex = ((TreeNodeBind)treeNodes[0].Tag).DataGridViewRow.Index;
                                    }

                                    TreeViewMigrate.ClonedTreeViewControl.SelectedNode = treeNodes[0];
                                    TreeViewMigrate.ClonedTreeViewControl.SelectedNode.EnsureVisible();
                                }
                            }
                        }

                        // Reached at the end of startup whichever branch ran, after all the
                        // programmatic selections above.
                        TreeViewMigrate.ToggleAfterSelectedEvent(true);
                        // Focus and then Select send keyboard input to the grid rather than to the
                        // tree.
                        DataGridController.DataGridViewControl.Focus();
                        DataGridController.DataGridViewControl.Select();
                    }


           /// <summary>
           /// Called by TreeViewController after a node is selected. When called off the UI thread,
           /// it runs itself again through Invoke, because the button must be changed on its own
           /// thread. It switches to filtered mode only from all-rows mode (Tag null or true),
           /// changing just the image and the Tag. When the view is already filtered it does
           /// nothing.
           /// </summary>
           private void WatchAfterNodeSelectionFunction()
           {
               if (InvokeRequired)
               {
                   Invoke((Action)(() => WatchAfterNodeSelectionFunction()));
                   return;
               }
 
               if (watchAllButton.Tag as bool? ?? true)
               {
                   watchAllButton.Image = Resources.filtered_display_x32;
                   watchAllButton.Tag = false;
               }
           }


        #region General Menu buttons functions


        /// <summary>
        /// Imports a CSV file picked by the user into the grid, with a wait dialog open while
        /// TryImport runs. On success the four dropdowns are rebuilt as in UpdateMenusAndTitle,
        /// without the header displays. The wait dialog is closed before either message box
        /// appears.
        /// </summary>
        private void ImportAction()
        {
            var fd = new OpenFileDialog
            {
                CheckFileExists = true,
                CheckPathExists = true,
                Filter = "CSV file (*.csv)|*.csv",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                Title = "Select Import File Name",
                ValidateNames = true
            };

            if (fd.ShowDialog() == DialogResult.OK)
            {
                var waitingDialog = new WaitDialog();
                waitingDialog.Show(this);
                waitingDialog.Refresh();

                if (DataGridController.TryImport(fd.FileName, out string errorMessage))
                {
                    mainTopMenu.SetEntries(MainTopMenu.DropDownEntry.Apply, this.MenuItemLanguageFactory.GetApplyMenuEntries(LanguagesDataSet),
                        (object sender, ToolStripItemClickedEventArgs e) =>
                        {
                            ApplyAction(e);
                        }
                        );
                    mainTopMenu.SetEntries(MainTopMenu.DropDownEntry.Add, this.MenuItemLanguageFactory.GetAddMenuEntries(LanguagesDataSet, NewToolStripMenuItem_DropDownItemClicked), NewToolStripMenuItem_DropDownItemClicked);
                    mainTopMenu.SetEntries(MainTopMenu.DropDownEntry.SetDefault, this.MenuItemLanguageFactory.GetDefaultMenuEntries(LanguagesDataSet), SetDefaultToolStripMenuItem_DropDownItemClicked);
                    mainTopMenu.SetEntries(MainTopMenu.DropDownEntry.Cancel, this.MenuItemLanguageFactory.GetCancelMenuEntries(LanguagesDataSet), CancelToolStripMenuItem_DropDownItemClicked);

                    waitingDialog.Close();

                    var importMessage = _resourceManager.GetString("ImportSuccessMessage",
                        Thread.CurrentThread.CurrentUICulture);
                    var importCap = _resourceManager.GetString("ImportCap", Thread.CurrentThread.CurrentUICulture);
                    // The ImportSuccessMessage resource is formatted with the chosen path as its
                    // only argument.
                    importMessage = string.Format(importMessage, fd.FileName);
                    MessageBox.Show(this, importMessage, importCap, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    waitingDialog.Close();

                    var importCap = _resourceManager.GetString("ImportCap", Thread.CurrentThread.CurrentUICulture);
                    MessageBox.Show(this, errorMessage, importCap, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Suggests the file name "Translations-" followed by the loaded project's name. On failure
        /// it shows the controller's message with an empty caption.
        /// </summary>
        private void ExportAction()
        {
            var fd = new SaveFileDialog()
            {
                CheckPathExists = true,
                FileName = "Translations-" + RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.Name,
                Filter = "CSV file (*.csv)|*.csv",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                Title = "Select Export File Name",
                ValidateNames = true
            };

            if (fd.ShowDialog() == DialogResult.OK)
            {
                if (DataGridController.TryExport(fd.FileName, out string errorMessage))
                {
                    var exportMessage = _resourceManager.GetString("ExportSuccessMessage", Thread.CurrentThread.CurrentUICulture);
                    exportMessage = string.Format(exportMessage, fd.FileName);
                    var exportCap = _resourceManager.GetString("ExportCap", Thread.CurrentThread.CurrentUICulture);
                    MessageBox.Show(this, exportMessage, exportCap, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, errorMessage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Applies the language stored in the clicked item's Tag. Example: clicking the language
        /// that is already applied returns before any prompt; clicking another language asks
        /// Yes/No, and only Yes rewrites the trees and the toolbar button.
        /// </summary>
        private void ApplyAction(ToolStripItemClickedEventArgs e)
        {
            // Separators raise the same ItemClicked event but carry no language.
            if (e.ClickedItem is ToolStripSeparator)
                return;

            // Intercepts Disable Applied Menu
            if (e.ClickedItem.Tag == null)
            {
                DisableAppliedLanguageAction();
                return;
            }

            var ac = (AvailableLanguage)e.ClickedItem.Tag;
            // The comparison below uses the ToXml form, the same key format that
            // UpdateMenusAndTitle matches against.
            var appliedKey = commonDefs.AppliedLanguageKey;

            // Not execute if apply language is same as applied
            if (ac.ToXml() == appliedKey)
                return;

            var applyCap = _resourceManager.GetString("ApplyCap", Thread.CurrentThread.CurrentUICulture);
            var applyMessage = _resourceManager.GetString("ApplyMessage", Thread.CurrentThread.CurrentUICulture);
            applyMessage = string.Format(applyMessage, e.ClickedItem.Text);
            var dr = MessageBox.Show(this, applyMessage, applyCap, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (dr == DialogResult.Yes)
            {
                var waitingDialog = new WaitDialog();
                waitingDialog.Show();
                waitingDialog.Refresh();

                // Saves the selection and the last function and page before the trees are
                // rewritten. ResetSelectedNode restores them afterwards.
                HoldSelectedNode(_updateWorkingAreaAndTreeStatus,
                                 _getLastSelectedFunction,
                                 _getLastSelectedPage,
                                 TreeViewMigrate.ClonedTreeViewControl,
                                 TreeViewMigrate.SourceTreeViewControl,
                                 out TreeNode previousSelectedNode,
                                 out UIComponents.FunctionBaseClass lastSelectedFunction,
                                 out UIComponents.Pagina_class lastSelectedPage);
                LanguagesDataSet.AppliedLanguage = ac;
                _translatorToolStripButton.BackgroundImage = Form1.GetSmallCultureFlag(LanguagesDataSet.AppliedLanguage.CultureInfo);
                _translatorToolStripButton.Tag = LanguagesDataSet.AppliedLanguage;
                // The language is applied to the root of the clone. When the owner is a Form1, it
                // is also applied to the root of each of that form's two other trees that has
                // nodes; empty trees are skipped because Nodes[0] would throw.
                TranslatorStaticWorkload.Apply(TreeViewMigrate.ClonedTreeViewControl.Nodes[0], ac);

                if (Owner is Form1 f1)
                {
                    if (f1.proLineTreeView.Nodes.Count > 0)
                    {
                        TranslatorStaticWorkload.Apply(f1.proLineTreeView.Nodes[0], ac);
                    }

                    if (f1.trendLineTreeView.Nodes.Count > 0)
                    {
                        TranslatorStaticWorkload.Apply(f1.trendLineTreeView.Nodes[0], ac);
                    }
                }

                UpdateMenusAndTitle();
                ResetSelectedNode(_updateWorkingAreaAndTreeStatus,
                                  previousSelectedNode,
                                  TreeViewMigrate.afterSelectTreeViewEventHandler,
                                  lastSelectedFunction,
                                  lastSelectedPage);
                // Once a language has been applied, the disable entry becomes available.
                mainTopMenu.ToggleEntry(MainTopMenu.DropDownEntry.DisableApplied, true);
                waitingDialog.Close();
            }
        }
        /// <summary>
        /// Runs the same steps as ApplyAction with null as the language and without asking for
        /// confirmation. The toolbar button and the DisableApplied entry are cleared before the
        /// trees are rewritten.
        /// </summary>
        private void DisableAppliedLanguageAction()
        {
            var waitingDialog = new WaitDialog();
            waitingDialog.Show();
            waitingDialog.Refresh();

            HoldSelectedNode(_updateWorkingAreaAndTreeStatus,
                             _getLastSelectedFunction,
                             _getLastSelectedPage,
                             TreeViewMigrate.ClonedTreeViewControl,
                             TreeViewMigrate.SourceTreeViewControl,
                             out TreeNode previousSelectedNode,
                             out UIComponents.FunctionBaseClass lastSelectedFunction,
                             out UIComponents.Pagina_class lastSelectedPage);
            LanguagesDataSet.AppliedLanguage = null;
            _translatorToolStripButton.Tag = null;
            _translatorToolStripButton.BackgroundImage = null;
            mainTopMenu.ToggleEntry(MainTopMenu.DropDownEntry.DisableApplied, false);
            TranslatorStaticWorkload.Apply(TreeViewMigrate.ClonedTreeViewControl.Nodes[0], null);

            if (Owner is Form1 f1)
            {
                if (f1.proLineTreeView.Nodes.Count > 0)
                {
                    TranslatorStaticWorkload.Apply(f1.proLineTreeView.Nodes[0], null);
                }

                if (f1.trendLineTreeView.Nodes.Count > 0)
                {
                    TranslatorStaticWorkload.Apply(f1.trendLineTreeView.Nodes[0], null);
                }
            }

            UpdateMenusAndTitle();
            ResetSelectedNode(_updateWorkingAreaAndTreeStatus,
                              previousSelectedNode,
                              TreeViewMigrate.afterSelectTreeViewEventHandler,
                              lastSelectedFunction,
                              lastSelectedPage);
            waitingDialog.Close();
        }
        /// <summary>
        /// Adds a column for the clicked language. Non-menu items and the More item are ignored.
        /// When TryCreateOrGetDataGridViewColumn returns true, the menus are rebuilt; in both
        /// outcomes the grid scrolls so that the target column comes first.
        /// </summary>
        private void NewToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if ((e.ClickedItem is ToolStripMenuItem) && e.ClickedItem != this.MenuItemLanguageFactory.MoreToolStripMenuItem)
            {
                if (DataGridController.TryCreateOrGetDataGridViewColumn(e.ClickedItem.Text, false, out DataGridViewColumn targetColumn, (AvailableLanguage)e.ClickedItem.Tag))
                {
                    UpdateMenusAndTitle();
                }

                DataGridController.DataGridViewControl.FirstDisplayedScrollingColumnIndex = targetColumn.Index;
            }
        }
        /// <summary>
        /// A null Tag removes the grid's default language. Choosing the language that is already
        /// the default closes and disposes the wait dialog and returns without touching the owner.
        /// Any other change refreshes the owner's property grid and marks the project as modified.
        /// Here the Owner is cast straight to Form1.
        /// </summary>
        private void SetDefaultToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var waitingDialog = new WaitDialog();
            waitingDialog.Show(this);
            waitingDialog.Refresh();
            // Keeps the wait dialog above this form while the grid changes.
            waitingDialog.BringToFront();

            if (e.ClickedItem.Tag == null)
            {
                DataGridController.RemoveDataGridDefaultLanguage();
            }
            else
            {
                var newDefaultAvailableLanguage = (AvailableLanguage)e.ClickedItem.Tag;

                if (newDefaultAvailableLanguage.IsDefault)
                {
                    waitingDialog.Close();
                    waitingDialog.Dispose();
                    return;
                }

                DataGridController.SetDataGridDefaultLanguage(newDefaultAvailableLanguage);
            }

            UpdateMenusAndTitle();
            ((Form1)Owner).invokePropertyGridRefresh();
            ((Form1)Owner).MarkProjectAsModified();
            waitingDialog.Close();
            waitingDialog.Dispose();
        }
        /// <summary>
        /// Removes a language column after OK is confirmed. If the language is the applied one, it
        /// is first disabled through DisableAppliedLanguageAction, so the trees stop using it
        /// before its column goes. The owner is refreshed and marked modified only when the
        /// cancelled language was the default.
        /// </summary>
        private void CancelToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var cancelMessage = _resourceManager.GetString("CancelMessage", Thread.CurrentThread.CurrentUICulture);
            cancelMessage = string.Format(cancelMessage, e.ClickedItem.Text);
            var dr = MessageBox.Show(this, cancelMessage, string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

            if (dr == DialogResult.OK)
            {
                var ac = (AvailableLanguage)e.ClickedItem.Tag;
                // Only an applied language whose key matches the cancelled one triggers the
                // disabling.
                if (commonDefs.HasAppliedLanguage && ac.ToXml() == commonDefs.AppliedLanguageKey)
                {
                    DisableAppliedLanguageAction();
                }

                // KEEP FOR GENERATING PROJECT CHANGED, IN CASE THE LANGUAGE IS DEFAULT
                var isDefaultCanceled = LanguagesDataSet.DefaultLanguage != null
                            && ac.ToXml() == LanguagesDataSet.DefaultLanguage.ToXml();
                // Runs after isDefaultCanceled has been worked out from the current default.
                DataGridController.CancelColumn(ac);

                if (isDefaultCanceled)
                {
                    // GENERATE PROJECT CHANGED
                    if (Owner is Form1 f1)
                    {
                        f1.invokePropertyGridRefresh();
                        f1.MarkProjectAsModified();
                    }
                }

                UpdateMenusAndTitle();
            }
        }
        #endregion

        #region Clipboard buttons


            /// <summary>
            /// Copy, cut and paste all act on SelectedCells[0] only, the first entry in the grid's
            /// selected-cell collection.
            /// </summary>
            private void copyButton_Click(object sender, EventArgs e)
            {
                DataGridController.Copy(DataGridController.DataGridViewControl.SelectedCells[0]);
            }

            private void cutButton_Click(object sender, EventArgs e)
            {
                DataGridController.Cut(DataGridController.DataGridViewControl.SelectedCells[0]);
            }

            private void pasteButton_Click(object sender, EventArgs e)
            {
                DataGridController.Paste(DataGridController.DataGridViewControl.SelectedCells[0]);
            }

            /// <summary>
            /// Searches the grid for the text in searchTextBox. searchTextBox.Tag holds the last
            /// text that was found.
            /// </summary>
            private void searchButton_Click(object sender, EventArgs e)
            {
                // In filtered mode the search first switches to all-rows mode through the watch
                // button, then clicks itself again, and that second run takes the unfiltered path.
                // A null Tag does not equal false, so all-rows mode searches directly.
                if ((bool?)watchAllButton.Tag == false)
                {
                    watchAllButton.PerformClick();
                    searchButton.PerformClick();
                    return;
                }

                // The same text as the last successful search continues from the last found cell's
                // row and column. New text clears the found buffer and starts at row 0, column -1,
                // before the first column. The Tag changes only on success, so after a failed new
                // search the next click starts from the top again.
                if ((searchTextBox.Tag as string) == searchTextBox.Text)
                {
                    var currentCell = DataGridController.GetLastFoundCell();
                    var rowIndex = currentCell.OwningRow.Index;
                    var columnIndex = currentCell.OwningColumn.Index;

                    if (DataGridController.TryFindValueCell(searchTextBox.Text, rowIndex, columnIndex))
                    {
                        searchTextBox.Tag = searchTextBox.Text;
                    }
                }
                else
                {
                    DataGridController.ClearFoundBuffer();

                    if (DataGridController.TryFindValueCell(searchTextBox.Text, 0, -1))
                    {
                        searchTextBox.Tag = searchTextBox.Text;
                    }
                }
            }

            private void replaceAllButton_Click(object sender, EventArgs e)
            {
                // With nothing selected there is no target, so the click does nothing.
                if (DataGridController.DataGridViewControl.SelectedCells.Count == 0)
                {
                    return;
                }

                if (sender == null) return; 

                // The replace action is read from the button's Tag. The form never sets that Tag
                // itself; the button is handed to DataGridController in the constructor.
                var rText = (OnCellSelectionReplaceAction)(sender as Button).Tag;
                DataGridController.Replace(rText, searchTextBox.Text, DataGridController.DataGridViewControl.SelectedCells);
            }

            /// <summary>
            /// Toggles between filtered mode and all-rows mode, updating the image, the tooltip
            /// text and the Tag together. In all-rows mode Tag is null or true; in filtered mode it
            /// is false.
            /// </summary>
            private void watchAllButton_Click(object sender, EventArgs e)
            {
                if ((bool?)watchAllButton.Tag ?? true)
                {
                    watchAllButton.Image = Resources.filtered_display_x32;
                    _watchAllToolTip.RemoveAll();
                    _watchAllToolTip.SetToolTip(watchAllButton, _resourceManager.GetString("ViewBySelected", Thread.CurrentThread.CurrentUICulture));

                    if (TreeViewMigrate.ClonedTreeViewControl.SelectedNode == null)
                    {
                        // With no selection, the first child of the first root is selected instead
                        // of calling Watch. This needs the root to have at least one child.
                        TreeViewMigrate.ClonedTreeViewControl.SelectedNode = TreeViewMigrate.ClonedTreeViewControl.Nodes[0].Nodes[0];
                    }
                    else
                    {
                        DataGridController.Watch(TreeViewMigrate.ClonedTreeViewControl.SelectedNode);
                    }

                    watchAllButton.Tag = false;
                }
                else
                {
                    watchAllButton.Image = Resources.display_x32;

                    // Restores every row before the Tag is set to true.
                    DataGridController.WatchAll();
                    _watchAllToolTip.RemoveAll();
                    _watchAllToolTip.SetToolTip(watchAllButton, _resourceManager.GetString("ViewAll", Thread.CurrentThread.CurrentUICulture));

                    watchAllButton.Tag = true;
                }
            }
        #endregion
        #region UpdateLanguages
        /// <summary>
        /// Applies or clears a language from code that has no form instance, bracketed by the same
        /// hold and reset steps. It writes the key straight into commonDefs.AppliedLanguageKey and
        /// applies the language to the given root only.
        /// </summary>
        internal static void Apply(ToolStripItemClickedEventArgs e,
                                   TreeViewEventHandler afterSelectEvent,
                                   Action<bool> updateWorkingAreaAndTreeStatus,
                                   Func<UIComponents.FunctionBaseClass> getLastSelectedFunction,
                                   Func<UIComponents.Pagina_class> getLastSelectedPage,
                                   TreeView clonedTreeViewControl,
                                   TreeView sourceTreeViewControl,
                                   TreeNode root,
                                   ref ToolStripButton toolStripButton)
        {
            HoldSelectedNode(updateWorkingAreaAndTreeStatus,
                             getLastSelectedFunction,
                             getLastSelectedPage,
                             clonedTreeViewControl,
                             sourceTreeViewControl,
                             out TreeNode previousSelectedNode,
                             out UIComponents.FunctionBaseClass lastSelectedFunction,
                             out UIComponents.Pagina_class lastSelectedPage);

            // A null e, or a clicked item whose Tag is not an AvailableLanguage, takes the
            // clearing path.
            if (e != null && e.ClickedItem.Tag != null && e.ClickedItem.Tag is AvailableLanguage)
            {
                var ac = (AvailableLanguage)e.ClickedItem.Tag;
                commonDefs.AppliedLanguageKey = ((AvailableLanguage)e.ClickedItem.Tag).ToXml();
                TranslatorStaticWorkload.Apply(root, ac);
                toolStripButton.BackgroundImage = Form1.GetSmallCultureFlag(ac.CultureInfo);
                toolStripButton.Tag = ac;
            }
            else
            {
                commonDefs.AppliedLanguageKey = null;
                TranslatorStaticWorkload.Apply(root, null);
                toolStripButton.BackgroundImage = null;
            }

            ResetSelectedNode(updateWorkingAreaAndTreeStatus,
                              previousSelectedNode,
                              afterSelectEvent,
                              lastSelectedFunction,
                              lastSelectedPage);
        }

        /// <summary>
        /// Builds the Apply dropdown entries from a throwaway dataset, so a menu can be offered
        /// without opening the form.
        /// </summary>
        internal static ToolStripItem[] GetMenu(int defaultLanguage, int[] customLanguages)
        {
            var localLanguagesDataSet = new LanguagesDataSet(defaultLanguage, customLanguages);
            var menuItemLanguageFactory = new MenuItemLanguageFactory();
            return menuItemLanguageFactory.GetApplyMenuEntries(localLanguagesDataSet);
        }

        /// <summary>
        /// Pauses selection handling by clearing Form1.EnableTreeViewSelectionEvent and calling
        /// updateWorkingAreaAndTreeStatus(false). It then records the clone's selected node, or the
        /// source tree's when the clone is null or has no selection, together with the last
        /// function and page.
        /// </summary>
        internal static void HoldSelectedNode(Action<bool> updateWorkingAreaAndTreeStatus,
                                              Func<UIComponents.FunctionBaseClass> getLastSelectedFunction,
                                              Func<UIComponents.Pagina_class> getLastSelectedPage,
                                              TreeView clonedTreeViewControl,
                                              TreeView sourceTreeViewControl,
                                              out TreeNode previousSelectedNode,
                                              out UIComponents.FunctionBaseClass lastSelectedFunction,
                                              out UIComponents.Pagina_class lastSelectedPage)
        {
            Form1.EnableTreeViewSelectionEvent = false;
            updateWorkingAreaAndTreeStatus(false);
            previousSelectedNode = clonedTreeViewControl?.SelectedNode;

            if (previousSelectedNode == null)
                previousSelectedNode = sourceTreeViewControl.SelectedNode;

            lastSelectedFunction = getLastSelectedFunction();
            lastSelectedPage = getLastSelectedPage();
        }

        /// <summary>
        /// Turns selection handling back on and reselects nodes by key in the tree that the saved
        /// node belongs to. The function's node is selected first, then the page's, then the saved
        /// node's, so a later match replaces an earlier one. Example: if all three are found, the
        /// saved node ends up selected; if only the function and the page are found, the page wins.
        /// updateWorkingAreaAndTreeStatus(true) runs even when no node was saved.
        /// </summary>
        internal static void ResetSelectedNode(Action<bool> updateWorkingAreaAndTreeStatus,
                                               TreeNode previousSelectedNode,
                                               TreeViewEventHandler afterSelectEvent,
                                               UIComponents.FunctionBaseClass lastSelectedFunction,
                                               UIComponents.Pagina_class lastSelectedPage)
        {
            Form1.EnableTreeViewSelectionEvent = true;
            if (previousSelectedNode != null)
            {
                // May be the clone or the source tree, depending on where HoldSelectedNode found
                // the node.
                var actualTreeView = previousSelectedNode.TreeView;

                // first try to hold function container's status
                if (lastSelectedFunction != null)
                {
                    var functionTreeNodes = actualTreeView.Nodes.Find(lastSelectedFunction.guid, true);

                    if (functionTreeNodes.Length > 0)
                        actualTreeView.SelectedNode = functionTreeNodes[0];
                }

                if (lastSelectedPage != null)
                {
                    var pageTreeNodes = actualTreeView.Nodes.Find(lastSelectedPage.guid, true);

                    if (pageTreeNodes.Length > 0)
                        actualTreeView.SelectedNode = pageTreeNodes[0];
                }

                // then hold the last selected node
                var treeNodes = actualTreeView.Nodes.Find(previousSelectedNode.Name, true);

                if (treeNodes.Length > 0)
                    actualTreeView.SelectedNode = treeNodes[0];

                // The after-select handler is called directly, once, with whatever node is
                // selected at the end.
                afterSelectEvent(actualTreeView, new TreeViewEventArgs(actualTreeView.SelectedNode));
            }

            updateWorkingAreaAndTreeStatus(true);
        }
        #endregion

        /// <summary>
        /// An arrow key pressed outside the search box moves focus to the grid first. The key is
        /// then still passed to the base handler, which processes it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Right || keyData == Keys.Down)
            {
                if (!searchTextBox.Focused)
                {
                    DataGridController.DataGridViewControl.Select();
                    DataGridController.DataGridViewControl.Focus();
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
                {
                    // Disposes the designer components only when called from Dispose, not from a
                    // finalizer.
                    if (disposing && (components != null))
                    {
                        components.Dispose();
                    }
                    base.Dispose(disposing);
                }
        #endregion

        #region WinForms generated code


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslatorForm));
                this.horizontalSplitContainer = new System.Windows.Forms.SplitContainer();
                this.searchTextBox = new System.Windows.Forms.TextBox();
                this.replaceAllButton = new System.Windows.Forms.Button();
                this.searchButton = new System.Windows.Forms.Button();
                this.rootSplitContainer = new System.Windows.Forms.SplitContainer();
                this.mainTabControl = new System.Windows.Forms.TabControl();
                this.mainTabPage = new System.Windows.Forms.TabPage();
                this.watchAllButton = new System.Windows.Forms.Button();
                this.objectTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.copyButton = new System.Windows.Forms.Button();
                this.cutButton = new System.Windows.Forms.Button();
                this.pasteButton = new System.Windows.Forms.Button();
                this.mainTopMenu = new Pulsar.UI.Controls.TranslatorTool.MainTopMenu();
                ((System.ComponentModel.ISupportInitialize)(this.horizontalSplitContainer)).BeginInit();
                this.horizontalSplitContainer.Panel1.SuspendLayout();
                this.horizontalSplitContainer.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer)).BeginInit();
                this.rootSplitContainer.Panel1.SuspendLayout();
                this.rootSplitContainer.Panel2.SuspendLayout();
                this.rootSplitContainer.SuspendLayout();
                this.mainTabControl.SuspendLayout();
                this.SuspendLayout();
                // 
                // horizontalSplitContainer
                // 
                resources.ApplyResources(this.horizontalSplitContainer, "horizontalSplitContainer");
                this.horizontalSplitContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
                this.horizontalSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
                this.horizontalSplitContainer.Name = "horizontalSplitContainer";
                // 
                // horizontalSplitContainer.Panel1
                // 
                resources.ApplyResources(this.horizontalSplitContainer.Panel1, "horizontalSplitContainer.Panel1");
                this.horizontalSplitContainer.Panel1.BackColor = System.Drawing.SystemColors.Window;
                this.horizontalSplitContainer.Panel1.Controls.Add(this.searchTextBox);
                this.horizontalSplitContainer.Panel1.Controls.Add(this.replaceAllButton);
                this.horizontalSplitContainer.Panel1.Controls.Add(this.searchButton);
                // 
                // horizontalSplitContainer.Panel2
                // 
                resources.ApplyResources(this.horizontalSplitContainer.Panel2, "horizontalSplitContainer.Panel2");
                this.horizontalSplitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
                // 
                // searchTextBox
                // 
                resources.ApplyResources(this.searchTextBox, "searchTextBox");
                this.searchTextBox.Name = "searchTextBox";
                // 
                // replaceAllButton
                // 
                resources.ApplyResources(this.replaceAllButton, "replaceAllButton");
                this.replaceAllButton.Name = "replaceAllButton";
                this.replaceAllButton.UseVisualStyleBackColor = true;
                this.replaceAllButton.Click += new System.EventHandler(this.replaceAllButton_Click);
                // 
                // searchButton
                // 
                resources.ApplyResources(this.searchButton, "searchButton");
                this.searchButton.Name = "searchButton";
                this.searchButton.UseVisualStyleBackColor = true;
                this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
                // 
                // rootSplitContainer
                // 
                resources.ApplyResources(this.rootSplitContainer, "rootSplitContainer");
                this.rootSplitContainer.BackColor = System.Drawing.SystemColors.Control;
                this.rootSplitContainer.Name = "rootSplitContainer";
                // 
                // rootSplitContainer.Panel1
                // 
                resources.ApplyResources(this.rootSplitContainer.Panel1, "rootSplitContainer.Panel1");
                this.rootSplitContainer.Panel1.Controls.Add(this.horizontalSplitContainer);
                // 
                // rootSplitContainer.Panel2
                // 
                resources.ApplyResources(this.rootSplitContainer.Panel2, "rootSplitContainer.Panel2");
                this.rootSplitContainer.Panel2.Controls.Add(this.mainTabControl);
                // 
                // mainTabControl
                // 
                resources.ApplyResources(this.mainTabControl, "mainTabControl");
                this.mainTabControl.Controls.Add(this.mainTabPage);
                this.mainTabControl.Name = "mainTabControl";
                this.mainTabControl.SelectedIndex = 0;
                // 
                // mainTabPage
                // 
                resources.ApplyResources(this.mainTabPage, "mainTabPage");
                this.mainTabPage.BackColor = System.Drawing.SystemColors.Window;
                this.mainTabPage.Name = "mainTabPage";
                // 
                // watchAllButton
                // 
                resources.ApplyResources(this.watchAllButton, "watchAllButton");
                this.watchAllButton.Image = global::LordaLix.Properties.Resources.display_x32;
                this.watchAllButton.Name = "watchAllButton";
                this.watchAllButton.UseVisualStyleBackColor = true;
                this.watchAllButton.Click += new System.EventHandler(this.watchAllButton_Click);
                // 
                // objectTypeColumn
                // 
                resources.ApplyResources(this.objectTypeColumn, "objectTypeColumn");
                this.objectTypeColumn.Name = "objectTypeColumn";
                this.objectTypeColumn.ReadOnly = true;
                // 
                // copyButton
                // 
                resources.ApplyResources(this.copyButton, "copyButton");
                this.copyButton.Name = "copyButton";
                this.copyButton.UseVisualStyleBackColor = true;
                this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
                // 
                // cutButton
                // 
                resources.ApplyResources(this.cutButton, "cutButton");
                this.cutButton.Name = "cutButton";
                this.cutButton.UseVisualStyleBackColor = true;
                this.cutButton.Click += new System.EventHandler(this.cutButton_Click);
                // 
                // pasteButton
                // 
                resources.ApplyResources(this.pasteButton, "pasteButton");
                this.pasteButton.Name = "pasteButton";
                this.pasteButton.UseVisualStyleBackColor = true;
                this.pasteButton.Click += new System.EventHandler(this.pasteButton_Click);
                // 
                // mainTopMenu
                // 
                resources.ApplyResources(this.mainTopMenu, "mainTopMenu");
                this.mainTopMenu.BackColor = System.Drawing.SystemColors.Control;
                this.mainTopMenu.Name = "mainTopMenu";
                // 
                // TranslatorForm
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
                this.BackColor = System.Drawing.SystemColors.Window;
                this.Controls.Add(this.mainTopMenu);
                this.Controls.Add(this.pasteButton);
                this.Controls.Add(this.watchAllButton);
                this.Controls.Add(this.copyButton);
                this.Controls.Add(this.cutButton);
                this.Controls.Add(this.rootSplitContainer);
                this.MinimizeBox = false;
                this.Name = "TranslatorForm";
                this.ShowInTaskbar = false;
                this.horizontalSplitContainer.Panel1.ResumeLayout(false);
                this.horizontalSplitContainer.Panel1.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.horizontalSplitContainer)).EndInit();
                this.horizontalSplitContainer.ResumeLayout(false);
                this.rootSplitContainer.Panel1.ResumeLayout(false);
                this.rootSplitContainer.Panel2.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer)).EndInit();
                this.rootSplitContainer.ResumeLayout(false);
                this.mainTabControl.ResumeLayout(false);
                this.ResumeLayout(false);

            }

        #endregion

        private System.Windows.Forms.SplitContainer horizontalSplitContainer;
        private System.Windows.Forms.DataGridViewTextBoxColumn objectTypeColumn;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button replaceAllButton;
        /// <summary>
        /// Its Tag stores the grid view mode: null or true for all rows, false for rows of the
        /// selected node only.
        /// </summary>
        private System.Windows.Forms.Button watchAllButton;
        /// <summary>
        /// Its Tag holds the last search text that matched, which searchButton_Click uses to decide
        /// whether to continue or restart.
        /// </summary>
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage mainTabPage;
        private System.Windows.Forms.Button copyButton;
        private System.Windows.Forms.Button cutButton;
        private System.Windows.Forms.Button pasteButton;
        private Pulsar.UI.Controls.TranslatorTool.MainTopMenu mainTopMenu;
        private System.Windows.Forms.SplitContainer rootSplitContainer;
    }
}
