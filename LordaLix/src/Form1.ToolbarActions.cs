/*
 * Partial Form1 code behind the main window's toolbar buttons, menus, tree clicks and property
 * grid, all of which act on shared window state. Most handlers first ask TryGetFocusedTreeNode for
 * the focused tree and node, then work on that node's Tag, or on the SysComp stored in the Tag of
 * the system tree's root node. Project and snapshot handlers write the static
 * RuntimeCurrentLoadedProjectInfo fields and refresh the title bar. Drop-down menus for logic
 * schemes and sites are rebuilt each time they open. The three interface-type list methods resolve
 * type names against the assembly that defines UIflashObj.
 */
#region References

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using commComponents;
using CustomFontDialog;
using Ionic.Zip;
using LordaLix.Clipboard;
using LordaLix.Properties;
using LordaLix.TranslatorTool;
using sysComponents;
using AlvoNo;
using TitleBar;
using UIComponents;
using UIComponents.UIGroups;
using UndoMethods;
using Utils;
using TreeView = System.Windows.Forms.TreeView;

#endregion

namespace LordaLix
{
    public partial class Form1 : Form
    {
        #region Private Methods

        /// <summary>
        ///     After setting a known value, register a common "Undo" object to revert to the last value.
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="component"></param>
        /// <param name="value"></param>
        private void SetValueRestore(object instance, object component, object value)
        {
            try
            {
                // The grid's change handler is detached while the value is set from code, so this
                // write is not recorded a second time as a user edit; it is attached again only
                // after the undo record is pushed and the grid is refreshed.
                propertyGrid1.PropertyValueChanged -= propertyGrid1_PropertyValueChanged;
                // Store previous value
                var tobeChanged = component as PropertyInfo;
                // The current value is captured before the write so the undo action can put it
                // back. If component is not a PropertyInfo, tobeChanged is null, and the exception
                // this causes is handled by the catch below.
                var previousValue = tobeChanged.GetValue(instance);
                // Update to the new value
                tobeChanged.SetValue(instance, value);
                //save the record
                this.PushUndo(new UndoRedoOperation<PropertyInfo>(
                    (redoGridItemValue) => { SetValueRestore(instance, redoGridItemValue, previousValue); }),
                    tobeChanged,
                    String.Empty);
                PropertyGridRefresh();
                    
                propertyGrid1.PropertyValueChanged += propertyGrid1_PropertyValueChanged;
            }
            catch (Exception e)
            {
                // Failures are shown only while a debugger is attached; in a normal run they are
                // swallowed and the property keeps whatever state the failure left.
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(commonDefs.main_form,
                        @"restoreSetValue exception component: " + component + @" value: " + value + @" - " + e.Message);
                }
            }
        }


        /// <summary>
        /// Sets the grid background from the boolean that just changed: an old value of false means
        /// the option was switched on, which gives light yellow, and anything else gives white.
        /// e.OldValue must be a boxed bool or the cast throws.
        /// </summary>
        private void SetRuntimeView(PropertyValueChangedEventArgs e)
        {
            if ((bool)e.OldValue == false)
            {
                propertyGrid1.ViewBackColor = Color.LightYellow;
            }
            else
            {
                propertyGrid1.ViewBackColor = Color.White;
            }
        }

        /// <summary>
        /// Shows a gray hint text while the search box is empty and unfocused. On focus the hint is
        /// removed, but only if the box still holds exactly that hint, so text the user typed is
        /// kept.
        /// </summary>
        private void searchTextBox_Enter(object sender, EventArgs e)
        {
            TextBox searchTextBox = sender as TextBox;
            if (searchTextBox.Text == MyResources.SearchHint)
            {
                searchTextBox.ForeColor = Color.Black;
                // TextChanged is detached while the hint is removed, so clearing the box does not
                // start a search with an empty query.
                searchTextBox.TextChanged -= searchTextBox_TextChanged;
                searchTextBox.Text = string.Empty;
                searchTextBox.TextChanged += searchTextBox_TextChanged;
            }
        }

        /// <summary>
        /// Puts the gray hint back when focus leaves a box that is empty or whitespace. The handler
        /// is detached around the write so the hint text is never searched for.
        /// </summary>
        private void searchTextBox_Leave(object sender, EventArgs e)
        {
            TextBox searchTextBox = sender as TextBox;
            if (String.IsNullOrWhiteSpace(searchTextBox.Text))
            {
                searchTextBox.ForeColor = Color.Gray;
                searchTextBox.TextChanged -= searchTextBox_TextChanged;
                searchTextBox.Text = MyResources.SearchHint;
                searchTextBox.TextChanged += searchTextBox_TextChanged;
            }
        }



        /// <summary>
        /// The lens icon runs the same search as typing, using the current contents of
        /// searchTextBox.
        /// </summary>
        private void searchLensPictureBox_Click(object sender, EventArgs e)
        {
            searchTextBox_TextChanged(searchTextBox, new EventArgs());
        }


        /// <summary>
        /// Keeps one help window. A new one is created only when none exists or the old one was
        /// disposed by closing; otherwise the existing window is shown, or brought forward if it is
        /// already visible.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_deployHelp == null || _deployHelp?.IsDisposed == true)
            {
                _deployHelp = WinFactoryManager.CreateNewWindow<DeployHelp>(this);
            }

            if (_deployHelp.Visible)
            {
                _deployHelp.Activate();
            }
            else
            {
                _deployHelp.Show();
            }
        }

        #endregion

        #region Translator

        /// <summary>
        /// Opens translation dialogs for the focused tree node. The main menu item handles any Tag
        /// that implements ITranslatableComponent. Context menu callers handle only buttons,
        /// through their ExtraText, and feedback objects, through per-state or visual-state text.
        /// </summary>
        private void translationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // main
            if (sender == translationsToolStripMenuItem)
            {
                TreeNode focusedNode;
                TreeView focusedTree;
                // The returned bool is ignored here; the null check on focusedNode below does the
                // same job.
                TryGetFocusedTreeNode(out focusedNode, out focusedTree);
                if (focusedNode != null)
                {
                    if (focusedNode.Tag is ITranslatableComponent)
                    {
                        TranslatorDialog dlgForm = new TranslatorDialog(focusedNode.Tag as ITranslatableComponent);
                        dlgForm.ShowDialog();
                    }
                }
            }
            else
            {
                TreeNode focusedNode;
                TreeView focusedTree;
                // In the context menu branch focusedNode is used without a null check, so this
                // path needs a focused node.
                TryGetFocusedTreeNode(out focusedNode, out focusedTree);
                //  handle context menu calls
                if (focusedNode.Tag is UIGenericButton)
                {
                    TranslatorDialog dlgForm = new TranslatorDialog(
                        (focusedNode.Tag as UIGenericButton).ExtraText);
                    dlgForm.ShowDialog();
                }
                else if (focusedNode.Tag is UIGenericFeedback)
                {
                    UIGenericFeedback boundObject = focusedNode.Tag as UIGenericFeedback;
                    // State translations are only available for the text graphic type; other
                    // types get a warning.
                    if (boundObject.gr_type != UIGenericFeedbackGrType.Text)
                    {
                        // Both strings are looked up for the current UI culture so the warning
                        // matches the interface language.
                        string msgBoxMessage = _resourceManager.GetString("ChangeGenericFeedbackGraphicType",
                            System.Threading.Thread.CurrentThread.CurrentUICulture);
                        string msgBoxCaption = _resourceManager.GetString("MessageBox_warning",
                            System.Threading.Thread.CurrentThread.CurrentUICulture);

                        MessageBox.Show(this, msgBoxMessage, msgBoxCaption, MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // The grid's selected item decides the scope. If the user is on the states
                        // list, every state gets its own dialog; otherwise only the visual state's
                        // text is opened.
                        if (propertyGrid1.SelectedGridItem.Value as List<UIGenericFeedbackState> != null)
                        {
                            bool isFirst = true;
                            Point ancestorPoint = System.Drawing.Point.Empty;
                            // The dialogs are modeless (Show, not ShowDialog) so all states can be
                            // edited side by side, and they are cascaded so they do not stack
                            // exactly on top of each other.
                            foreach (UIGenericFeedbackState state in boundObject.states)
                            {
                                TranslatorDialog dlgForm =
                                    new TranslatorDialog(state.ExtraText);
                                // The first dialog keeps its default start position. Each later
                                // dialog is placed 25 pixels right and down from the one before
                                // it: if the first lands at (100,100), the second goes to
                                // (125,125) and the third to (150,150).
                                if (!isFirst)
                                {
                                    dlgForm.StartPosition = FormStartPosition.Manual;
                                    if (ancestorPoint != Point.Empty)
                                    {
                                        // calculate next available point
                                        Point newPoint =
                                            new Point(ancestorPoint.X + 25,
                                                ancestorPoint.Y + 25);
                                        dlgForm.Location = newPoint;
                                    }
                                }
                                else
                                {
                                    isFirst = false;
                                }

                                // Setting the owner keeps each modeless dialog above the main
                                // window and ties it to that window's lifetime.
                                dlgForm.Owner = this;
                                dlgForm.Show();
                                // The location is read after Show, when the window has its real
                                // position, so the next dialog cascades from where this one
                                // appeared.
                                ancestorPoint = dlgForm.Location;
                            }
                        }
                        else
                        {
                            TranslatorDialog dlgForm =
                                new TranslatorDialog(boundObject.visu_state.ExtraText);
                            dlgForm.ShowDialog();
                        }
                    }
                }
            }
        }

        #endregion Translator

        #region ----- [ ToolBarButtons && ContextMenu] -----

        private void importEtsToolStripButton_Click(object sender, EventArgs e)
        {
            // Reuse the same logic as importEtsObjectsUIMenuItem_Click
            // This ensures both buttons do exactly the same thing
            importEtsObjectsUIMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Builds ImportableLogicalFunction objects from the last analysis result and opens the ETS
        /// import dialog, preselected for the current function, page and line type.
        /// </summary>
        private void importEtsObjectsUIMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing has been analyzed yet, so the user is told and no dialog opens.
                if (commonDefs.LastAnalyzedFunctions == null || commonDefs.LastAnalyzedFunctions.Count == 0)
                {
                    MessageBox.Show(
                        this,
                        _resourceManager.GetString("strImportEtsObjectsUI_err"),
                        _resourceManager.GetString("Import ETS"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }

                List<ImportableLogicalFunction> functions = new List<ImportableLogicalFunction>();
                // Each analyzed item is read through reflection by property name, so any object
                // type with matching properties can be used. Plain copies are built so the dialog
                // does not depend on the item's own types.
                foreach (var f in commonDefs.LastAnalyzedFunctions)
                {
                    try
                    {
                        Type fType = f.GetType();
                        PropertyInfo nameProp = fType.GetProperty("Name");
                        PropertyInfo typeProp = fType.GetProperty("Type");
                        PropertyInfo confidenceProp = fType.GetProperty("Confidence");
                        PropertyInfo gaProp = fType.GetProperty("GroupAddresses");
                        PropertyInfo masterProp = fType.GetProperty("IsMasterControl");

                        // Name, Type and GroupAddresses are required; an item missing any of them
                        // is skipped.
                        if (nameProp == null || typeProp == null || gaProp == null)
                            continue;

                        string name = nameProp.GetValue(f) as string;
                        string type = typeProp.GetValue(f) as string;
                        // Confidence is read with no null check on the property, so an item
                        // without it throws and the empty catch below skips the item.
                        object confidenceObj = confidenceProp.GetValue(f);
                        string confidence = "0";
                        // A double is formatted with the invariant culture, so 0.85 becomes "0.85"
                        // and not "0,85" in a comma-decimal culture. Other non-null values use
                        // their own ToString, and null keeps "0".
                        if (confidenceObj is double)
                            confidence = ((double)confidenceObj).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        else if (confidenceObj != null)
                            confidence = confidenceObj.ToString();
                        bool isMaster = false;
                        // IsMasterControl is optional and defaults to false; when it is present,
                        // its value must be a bool or the cast throws and the item is skipped.
                        if (masterProp != null)
                            isMaster = (bool)masterProp.GetValue(f);

                        // Use plain types to avoid reflection collection casting issues
                        object gaValue = gaProp.GetValue(f);
                        var ga = new ImportableLogicalFunction
                        {
                            Name = name,
                            Type = type,
                            Confidence = confidence,
                            GroupAddresses = new Dictionary<string, List<ImportableGroupAddress>>(),
                            IsMasterControl = isMaster
                        };

                        if (gaValue != null)
                        {
                            // GroupAddresses must be an IDictionary with string keys. Entries with
                            // other keys are dropped, and any other shape of value leaves the
                            // function with an empty address map.
                            var dict = gaValue as System.Collections.IDictionary;
                            if (dict != null)
                            {
                                foreach (object key in dict.Keys)
                                {
                                    string keyStr = key as string;
                                    if (keyStr == null) continue;
                                    object list = dict[key];
                                    var gaList = new List<ImportableGroupAddress>();
                                    var enumerable = list as System.Collections.IEnumerable;
                                    if (enumerable != null)
                                    {
                                        foreach (object item in enumerable)
                                        {
                                            // Null entries are skipped. Address, Name and Dpt are
                                            // each optional: a missing property gives null in the
                                            // copy, not an error.
                                            if (item == null) continue;
                                            Type itemType = item.GetType();
                                            PropertyInfo addrProp = itemType.GetProperty("Address");
                                            PropertyInfo nameProp2 = itemType.GetProperty("Name");
                                            PropertyInfo dptProp = itemType.GetProperty("Dpt");
                                            string addr = addrProp?.GetValue(item) as string;
                                            string nm = nameProp2?.GetValue(item) as string;
                                            string dpt = dptProp?.GetValue(item) as string;
                                            gaList.Add(new ImportableGroupAddress { Address = addr, Name = nm, Dpt = dpt });
                                        }
                                    }
                                    // The indexer is used instead of Add, so a repeated key would
                                    // overwrite the earlier list rather than throw.
                                    ga.GroupAddresses[keyStr] = gaList;
                                }
                            }
                        }
                        functions.Add(ga);
                    }
                    catch { }
                }
                // Every analyzed item was skipped, which is reported as a separate error.
                if (functions.Count == 0)
                {
                    MessageBox.Show(
                        this,
                        _resourceManager.GetString("strImportEtsObjectsUI_err2"),
                        _resourceManager.GetString("Import ETS"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }

                ImportEtsUI etsImportForm = new ImportEtsUI();
                etsImportForm.PopulateFunctions(functions);

                // preselect current function (if any)
                // The device list shows each device by its tree text.
                var selFuncName = (this.selected_function as UIComponents.TrendLine)?.tr_node?.Text ?? this.selected_function?.name;
                var selPageName = this.selected_page?.name;
                TreeView focusedTree;
                TreeNode dummy;
                TryGetFocusedTreeNode(out dummy, out focusedTree);

                string lineType = null;
                // ProLine is used whenever the selection is not a TrendLine, including when
                // nothing is selected, so lineType is never empty.
                if (this.selected_function != null && this.selected_function is UIComponents.TrendLine)
                    lineType = commComponents.LineTypeEnum.TrendLine.ToString();
                else
                    lineType = commComponents.LineTypeEnum.ProLine.ToString();

                // The line type goes first: choosing it reloads the functions or devices.
                if (!string.IsNullOrEmpty(lineType))
                    etsImportForm.SetSelectedLineType(lineType);

                // A page is preselected only when a function was preselected, because the page
                // list depends on the chosen function.
                if (!string.IsNullOrEmpty(selFuncName))
                {
                    etsImportForm.SetSelectedFunction(selFuncName);
                    if (!string.IsNullOrEmpty(selPageName))
                        etsImportForm.SetSelectedPage(selPageName);
                }

                etsImportForm.ShowDialog(this);
            }
            catch (Exception)
            {
                // Any failure while building or showing the dialog ends in one generic error
                // message; the exception details are not shown.
                MessageBox.Show(
                    this,
                    _resourceManager.GetString("strImportEtsObjectsUI_err3"),
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the search box before the wizard opens, then clears the wizard and restarts it at
        /// step 1, so each run begins empty. After the modal dialog closes, paste is enabled if the
        /// clipboard manager now holds live items.
        /// </summary>
        private void StartWizard()
        {
            ResetSearchTextBoxToDefaultStatus(false);
            _wizardForm.ClearAllItems();
            _wizardForm.DrawStep1();
            _wizardForm.ShowDialog();
            if (_clipboardManager.ClipboardLiveItems.Count > 0)
            {
                pasteToolStripButton.Enabled = true;
            }
        }
        #endregion

        private void _wizardForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Opens settings for the loaded project's file, or with an empty path when no project
        /// directory is loaded. Settings are refused while any SheetEditorForm is open.
        /// </summary>
        private void settingsToolStripButton_Click(object sender, EventArgs e)
        {
            string strProjectFilePath;
            if (string.IsNullOrEmpty(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo
                    .CurrentLoadedProjectDirectory))
            {
                strProjectFilePath = string.Empty;
            }
            else
            {
                strProjectFilePath = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo
                    .CurrentLoadedProjectFilePath;
            }

            // Forms are matched by exact type, so a subclass of SheetEditorForm does not block
            // settings.
            IEnumerable<Form> logicForms = Application.OpenForms.OfType<Form>()
                .Where(f => f.GetType() == typeof(SheetEditorForm));
            if (logicForms.FirstOrDefault() == null)
            {
                SettingsForm.SettingsFormActivator.ShowOrBringToFronSettingsForm(this, strProjectFilePath,isBrickbox);
                // After the settings call returns, the saved property order is applied again by
                // clicking the matching grid sort button.
                switch (ApplicationSettings.GetPropertyOrder())
                {
                    case ApplicationSettings.PropertyOrder.Categorized:
                        categoryButton.PerformClick();
                        break;
                    case ApplicationSettings.PropertyOrder.Listed:
                        listedButton.PerformClick();
                        break;
                    case ApplicationSettings.PropertyOrder.Alphabetical:
                        alphabeticalButton.PerformClick();
                        break;
                }
            }
            else
            {
                MessageBox.Show(this, MyResources.SettingsUnavailableLogicModule,
                    MyResources.SettingsUnavailableLogicModule_caption, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Skipped in brickbox mode; title bar errors during resize are ignored so a resize can
        /// never fail.
        /// </summary>
        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            if (isBrickbox) return;
            try
            {
                this.pulsarTitleBar.UpdateIcons();
                this.pulsarTitleBar.UpdateSplitContainers();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Any click shows the node's Tag in the property grid. A right click also selects the node
        /// first, because WinForms does not move the selection on right click, and the menu is
        /// built for that node before it is shown.
        /// </summary>
        private void trendLineTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            propertyGrid1.SelectedObject = e.Node.Tag;
            if (e.Button == MouseButtons.Right)
            {
                trendLineTreeView.SelectedNode = e.Node;
                PrepareInterfaceRightClickMenu(e.Node);
                // e.Location is relative to the tree, so it is converted to screen coordinates for
                // the context menu.
                treeUIMenu.Show(trendLineTreeView.PointToScreen(e.Location));
            }
        }


        private void kingToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the opened project's name, settings path, comment, theme, snap and header values
        /// into runtime state and the title bar.
        /// </summary>
        private void SetCurrentOpenProjectInfo(ProjectManager.Business.Project project)
        {
            ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName = project.Name;
            // The project's settings file is the file cfg.xml in its directory.
            ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.OpeningProjectFilePath =
                Path.Combine(project.FullDirectoryPath, "cfg.xml");
            ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();
            UpdateTitleBarTextAndTaskBar(project.Name);
            ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedComment = project.Comment;
            currentTheme = project.Theme;
            snapSize = project.SnapSize;
            snapEnabled = project.SnapEnabled;
            headerStatus = project.Header;
            ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory =
                project.FullDirectoryPath;
        }


        private void duplicateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DuplicateMainEntryPoint();
        }

        /// <summary>
        /// Makes the focused TrendLine the system's server. Only level-one nodes are handled, and
        /// their Tag is cast straight to TrendLine.
        /// </summary>
        private void setAsServerMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode focusedNode;
            TreeView focusedTree;
            if (TryGetFocusedTreeNode(out focusedNode, out focusedTree))
            {
                if (focusedNode.Level == 1)
                {
                    var chTrend = (TrendLine)focusedNode.Tag;
                    // A TrendLine without a valid serial cannot become the server.
                    if (!chTrend.Serial.IsValid())
                    {
                        MessageBox.Show(
                            commonDefs.main_form,
                            MyResources.MessageBox_SerialEmptyContent,
                            MyResources.MessageBox_SerialEmptyCaption,
                            MessageBoxButtons.OK);
                        return;
                    }

                    // The system tree's first root node always holds the SysComp that stores the
                    // server serial.
                    SysComp chSysComp = (SysComp)systemTreeView.Nodes[0].Tag;
                    // If a server serial is already set, the user must confirm before it is
                    // replaced.
                    if (chSysComp.server_serial.IsValid())
                    {
                        if (MessageBox.Show(
                                commonDefs.main_form,
                                MyResources.MessageBox_DataAlreadyThereWarningContent,
                                MyResources.MessageBox_DataAlreadyThereWarningCaption,
                                MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    chSysComp.server_serial = chTrend.Serial;
                }
            }
        }


        /// <summary>
        /// Set current opened snapshot as the opened project deleting all the xml and directories and copying from the snaphosts one. Then update the main data structures.
        /// </summary>
        /// <param name="snapshot"></param>
        private bool SetCurrentOpenSnapshotProjectInfo(ProjectManager.Business.Snapshot snapshot)
        {
            // result stays false until the reload below succeeds, so it is still false when it is
            // passed to the copy call.
            bool result = false;
            try
            {
                // delete all project data
                foreach (string file in Directory.GetFiles(snapshot.OwnProjectInstance.FullDirectoryPath))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                    } // could fail if some files locked by other proc
                }

                foreach (string subDir in Directory.GetDirectories(snapshot.OwnProjectInstance.FullDirectoryPath))
                {
                    // exclude snapshot folder
                    if (new DirectoryInfo(subDir).Name.ToLower() != "snapshots")
                    {
                        try
                        {
                            Directory.Delete(subDir, true);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            // Copy the snapshot in the right position after deleting all the content
            DirectoryCopy.CopyExecute(
                snapshot.FullDirectoryPath,
                snapshot.OwnProjectInstance.FullDirectoryPath,
                true,
                result,
                new[] { Path.Combine(snapshot.OwnProjectInstance.FullDirectoryPath,"snapshots") });
            // The project is reloaded from disk together with its snapshots; result is true only
            // if that reload returns a project.
            var project = ProjectManager.Business.ProjectManager.ProjectManagerActivator
                .ProjectManagerUniqueInstanceSharedObject
                .GetProjectAndSnapshots(snapshot.OwnProjectInstance.FullDirectoryPath, true);

            result = project != null;
            if (project != null)
            {
                // The old project instance in the shared list is replaced with the reloaded one,
                // and the runtime info is pointed at it.
                ProjectManager.Business.StoredProjectsShared.StoredProjects.Remove(snapshot.OwnProjectInstance);
                ProjectManager.Business.StoredProjectsShared.StoredProjects.Add(project);
                ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.OpeningProjectFilePath =
                    project.ProjectFilePath;
                ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();
                ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory =
                    project.FullDirectoryPath;
                ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject = project;
                ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName = project.Name;
                // The title uses the name of the project that owns the snapshot.
                UpdateTitleBarTextAndTaskBar(snapshot.OwnProjectInstance.Name);
            }

            return result;
        }

        private void deployOrUploadToolStripButton_DropDownOpening(object sender, EventArgs e)
        {
            // Export for TrendLine is offered only while the TrendLine root node has at least one
            // child.
            ExportForTrendLineMenuItem.Visible = trendLineTreeView.Nodes[0].Nodes.Count > 0;
        }
        /// <summary>
        /// Returns display name and type pairs for the allowed interface object types. Type names
        /// are resolved in the assembly that defines UIflashObj, and a name that is not found
        /// becomes a null entry. A null array gives no allowed types, but it does add Group.
        /// </summary>
        public List<Tuple<string, Type>> GetInterfaceObjectNamesByTypeCultureBased(string[] allowedTypesString)
        {
            Assembly sourceAssembly = Assembly.GetAssembly(typeof(UIflashObj));

            Type[] allowedTypes = allowedTypesString == null
                ? new Type[] { }
                : allowedTypesString.Select(s => sourceAssembly.GetType(s)).ToArray();

            List<Tuple<string, Type>> references = new List<Tuple<string, Type>>();

            GetObjectNames(sourceAssembly, allowedTypes, availableUITypes, ref references);
            GetObjectNames(sourceAssembly, allowedTypes, availableUIWidgetTypes, ref references);

            // add custom Interface object types
            if (references.Count == 0)
            {
                foreach (var t in allowedTypes)
                {
                    if (t == typeof(Function_class))
                    {
                        references.Add(Tuple.Create("Function", t));
                    }

                    if (t == typeof(TrendLine))
                    {
                        references.Add(Tuple.Create("Function device", t));
                    }
                }
            }

            // add custom Interface object group types
            if (allowedTypesString == null || (allowedTypesString.Length != 0 || allowedTypesString == null))
            {
                if (allowedTypesString == null)
                {
                    references.Add(Tuple.Create("Group", typeof(UIGroup)));
                }
                else if (allowedTypesString.Contains(typeof(UIGroup).ToString()))
                {
                    references.Add(Tuple.Create("Group", typeof(UIGroup)));
                }
            }

            return references;
        }




        /// <summary>
        /// ProLine variant: it reads only the standard UI types, with no widget types and no
        /// Function or device fallback. Group is added under the same rule as the general method.
        /// </summary>
        public List<Tuple<string,Type>> GetInterfaceObjectNamesByTypeCultureBasedProLine(string[] allowedTypesString)
        {
            Assembly sourceAssembly = Assembly.GetAssembly(typeof(UIflashObj));

            Type[] allowedTypes = new Type[] { };

            if (allowedTypesString != null)
            {
                allowedTypes = allowedTypesString.Select(s => sourceAssembly.GetType(s)).ToArray();
            }

            List<Tuple<string, Type>> references = new List<Tuple<string, Type>>();

            GetObjectNames(sourceAssembly, allowedTypes, availableUITypes, ref references);

            // add custom Interface object group types
            if (allowedTypesString == null || (allowedTypesString.Length != 0 || allowedTypesString == null))
            {
                if (allowedTypesString == null)
                {
                    references.Add(Tuple.Create("Group", typeof(UIGroup)));
                }
                else if (allowedTypesString.Contains(typeof(UIGroup).ToString()))
                {
                    references.Add(Tuple.Create("Group", typeof(UIGroup)));
                }
            }

            return references;
        }


        /// <summary>
        /// TrendLine variant: it reads only widget types and never adds Group. Null input gives no
        /// allowed types.
        /// </summary>
        public List<Tuple<string, Type>> GetInterfaceObjectNamesByTypeCultureBasedTrendLine(string[] allowedTypesString)
        {
            Assembly sourceAssembly = Assembly.GetAssembly(typeof(UIflashObj));
            Type[] allowedTypes = new Type[] { };

            if (allowedTypesString != null)
            {
                allowedTypes = allowedTypesString.Select(s => sourceAssembly.GetType(s)).ToArray();
            }

            List<Tuple<string, Type>> references = new List<Tuple<string, Type>>();

            GetObjectNames(sourceAssembly, allowedTypes, availableUIWidgetTypes, ref references);

            return references;
        }

        /// <summary>
        /// The menu is rebuilt each time it opens, so it always shows the current schemes. There is
        /// one item per scheme of every logic module found under the system root, and the scheme is
        /// kept in the Tag for the click handler.
        /// </summary>
        private void logicToolStripButton_DropDownOpening(object sender, EventArgs e)
        {
            logicToolStripButton.DropDownItems.Clear();
            List<object> logicModules =
                ((SysComp)systemTreeView.Nodes[0].Tag).searchObjByType(typeof(SysLogicModule),
                    true);
            foreach (SysLogicModule logicModule in logicModules)
            {
                foreach (SysLogicScheme scheme in logicModule.schemes)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(scheme.name, null, logicScheme_Click);
                    
                                item.Image = LordaLix.Properties.Resources.logicmodule;
                    item.Tag = scheme;
                    logicToolStripButton.DropDownItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Opens the editing form of the scheme stored in the clicked item's Tag, owned by the main
        /// form.
        /// </summary>
        private void logicScheme_Click(object sender, EventArgs e)
        {
            (((ToolStripMenuItem)sender).Tag as SysLogicScheme).ShowEditingForm(commonDefs.main_form);
        }

        /// <summary>
        /// Site import is not offered while the system tree has focus. Otherwise the site submenu
        /// is hidden and emptied, then refilled with one item per site only when the system has a
        /// multisite object.
        /// </summary>
        private void pasteToolStripSplitButton_DropDownOpening(object sender, EventArgs e)
        {
            TreeView focusedTree;
            TreeNode focusedSelectedNode;
            TryGetFocusedTreeNode(out focusedSelectedNode, out focusedTree);

            if (focusedTree == systemTreeView)
            {
                MessageBox.Show(commonDefs.main_form, "Switch to proline or trendline view", "Multisite",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            SysComp sysComp = (SysComp)systemTreeView.Nodes[0].Tag;

            importSiteToolStripButton.Visible = false;
            importSiteToolStripButton.DropDownItems.Clear();
            // The system component's type search is passed as the lookup function used to find the
            // multisite object.
            SysElrivexMultiSite multisite =
                ElrivexMultisiteUtility.GetElrivexMultisite(sysComp.searchObjByType);
            if (multisite != null)
            {
                importSiteToolStripButton.Visible = true;
                foreach (ElrivexMultiSite site in multisite.sites)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(site.site_name);
                    item.Tag = site;
                    item.Click += siteClick;
                    importSiteToolStripButton.DropDownItems.Add(item);
                }
            }
        }
    }
}
