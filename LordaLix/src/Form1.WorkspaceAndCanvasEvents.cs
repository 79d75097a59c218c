/*
 * Loads site configuration files, switches the main form between a brickbox layout and a
 * line-editing layout, keeps the toolbar and tabs in step with the selected tab, and handles
 * callbacks raised by the elrivex component. OpenConfiguratorMainEntryPoint loads the primary
 * configuration, sends the project directory to elrivex for non-Brickbox servers, then runs
 * BuildWorkspaceUI on the UI thread, which ends in EnableInterface. Selecting a line tab that is
 * not the current line hides panel1 and asks elrivex.changeProductLine to switch.
 * Elrivex_changeLineEnded then updates currentLine, restores the tree and shows panel1 again. The
 * fields currentLine, isBrickbox, systemSelected, ChangingLine and AddingProduct carry state
 * between these handlers and callbacks.
 */
using ProjectManager.Business;
using commComponents;
using Ionic.Zip;
using Microsoft.Win32;
using LordaLix.Properties;
using sysComponents;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Utils;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Kill QtWebEngineProcessd.exe if exists.
        /// </summary>
        private void CloseQtWebEngineProcessd()
        {
            // GetProcessesByName matches the process name without its extension. When nothing
            // matches, the method returns before building the path.
            Process[] processes = Process.GetProcessesByName("QtWebEngineProcessd");
            if (processes.Length == 0) return;

            // The target is the executable beside the running assembly. Only processes started
            // from that exact file are killed, so same-named processes in other folders are left
            // running.
            string targetPath = System.IO.Path.Combine(System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location).FullName, "QtWebEngineProcessd.exe");
            foreach (var process in processes)
            {
                if (process.MainModule.FileName == targetPath)
                {
                    try
                    {
                        // A failing Kill, for example on a process that has already exited, is
                        // written to the console and the loop moves on to the next process.
                        process.Kill();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Leggo il file di configurazione del sito.
        /// </summary>
        public CfgXml ReadSiteConfiguration(string fileName)
        {
            // Unlike the ProLine and TrendLine readers below, the form itself is passed to the
            // loader here, and the caller gets the whole loaded CfgXml rather than a single
            // section.
            CfgXml cfg = new CfgXml(this);
            cfg.LoadSite(fileName);

            return cfg;
        }

        /// <summary>
        /// Returns only the UIConfiguration node of the loaded file; the CfgXml instance itself is
        /// not kept.
        /// </summary>
        public XmlNode ReadProLineConfiguration(string fileName)
        {
            CfgXml cfg = new CfgXml(null);  // Not loading any added objects
            cfg.LoadSite(fileName);

            return cfg.UIConfiguration;
        }

        /// <summary>
        /// Builds a detached TreeNode as a container, and AddUINode copies the
        /// TrendLineConfiguration content under it, so the caller works with the root's children.
        /// </summary>
        public TreeNode ReadTrendLineConfiguration(string fileName)
        {
            CfgXml cfg = new CfgXml(null);  // Not loading any added objects
            cfg.LoadSite(fileName);
            TreeNode rootTrendLine = new TreeNode();
            // Aggiunge al nodo radice (che non sarà mai visualizzato) il contenuto di tutti i nodi presenti in "trend"

            AddUINode(cfg.TrendLineConfiguration, rootTrendLine, null);

            return rootTrendLine;
        }


        /// <summary>
        /// The order matters here: the primary flash configuration is loaded from the project file
        /// first, because BuildWorkspaceUI passes its LastChild to PopupItemManager.
        /// </summary>
        internal void OpenConfiguratorMainEntryPoint()
        {

            _primaryFlashCfgFile.Load(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
            if (ServerType != ServerMgr.ServerSerialHelper.ServerType.Brickbox)
            {
                //current project directory must be sent before all other commands
                SetQtDirectoryAndEditTheme(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
            }
            // This can be called off the UI thread, so building the workspace is marshalled
            // through Invoke, because it creates and reparents controls.
            if (InvokeRequired)
            {
                Invoke((Action)(() => BuildWorkspaceUI()));
            }
            else
            {
                BuildWorkspaceUI();
            }
        }

        /// <summary>
        /// Two layouts are built. Brickbox servers get the system-tree workspace. Every other
        /// server gets the ProLine/TrendLine editor, with group and popup managers connected to
        /// elrivex and tabs and menu items matching the project's line type.
        /// </summary>
        private void BuildWorkspaceUI()
        {
            if (ServerType == ServerMgr.ServerSerialHelper.ServerType.Brickbox)
            {
                // isBrickbox is set to true before EnableInterface runs, so EnableInterface skips
                // RevertBrickWorkspace and keeps the brick layout that SetBrickWorkspace has just
                // built.
                isBrickbox = true;

                this.PopulateTrees();
                this.SetBrickWorkspace();
                this.EnableInterface();
            }
            else
            {
                this.btn_optimize_prj.Enabled = true;
                this.ExportForProLineMenuItem.Enabled = true;
                this.helpToolStripMenuItem.Enabled = true;

                // Assigning currentLine goes through its setter, which closes all arrange windows
                // when the value actually changes.
                currentLine = LineTypeEnum.ProLine;
                isBrickbox = false;
                // The group manager gets both tree views by ref, and each of its Elrivex delegates
                // is bound to the matching elrivex method, so group additions, deletions and
                // visibility changes are passed on to the editor.
                UIGroupManager = new UIComponents.UIGroups.UIGroupManager(Resources.Group_16x, ref proLineTreeView, ref trendLineTreeView);
                UIGroupManager.ElrivexAddGroupToPageInFunction = new UIComponents.UIGroups.UIGroupManager.ElrivexAddGroupToPageInFunctionDelegate(elrivex.addGroupToPageInFunction);
                UIGroupManager.ElrivexDeleteGroup = new UIComponents.UIGroups.UIGroupManager.ElrivexDeleteGroupDelegate(elrivex.removeGroup);
                UIGroupManager.ElrivexDeleteObjectsInGroup = new UIComponents.UIGroups.UIGroupManager.ElrivexDeleteObjectsInGroupDelegate(elrivex.removeObjectsFromGroup);
                UIGroupManager.ElrivexSetQtGroupVisibily = new UIComponents.UIGroups.UIGroupManager.ElrivexSetQtObjectVisibility(elrivex.changeIsHiddenOfGroup);

                // LastChild of _primaryFlashCfgFile is only meaningful after the Load in
                // OpenConfiguratorMainEntryPoint, which always runs before this method.
                PopupItemManager = new UIComponents.PopupItemManager(Resources.popup_container, proLineTreeView, _primaryFlashCfgFile.LastChild);
                PopupItemManager.SeteDelegates(elrivex.setPopupPropertyByGuid, m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate, m_addFont_delegate, m_searchObjByType_delegate, m_searchCommandDescs_delegate, m_searchStatusDescs_delegate, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
                // The undo/redo history is cleared, so operations from a previously loaded project
                // cannot be replayed on this one.
                this.ClearUndoRedoStack();

                //if the selected project is a brickbox project then remove proline tab and set current line to trendline
                if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType == LineTypeEnum.TrendLine)
                {
                    // A TrendLine project hides the editor panel here. EnableInterface applies the
                    // same rule again later.
                    panel1.Visible = false;

                    // The Contains checks make the removal idempotent, so building the workspace
                    // again for another TrendLine project does nothing when the tab is already
                    // gone.
                    if (this.InvokeRequired)
                    {
                        Invoke((Action)(() =>
                        {
                            if (mainTabControl.TabPages.Contains(interfaceProLineTabPage))
                            {
                                mainTabControl.TabPages.Remove(interfaceProLineTabPage);
                            }
                        }));
                    }
                    else
                    {
                        if (mainTabControl.TabPages.Contains(interfaceProLineTabPage))
                        {
                            mainTabControl.TabPages.Remove(interfaceProLineTabPage);
                        }
                    }

                    // The ProLine export item is taken out of the deploy drop-down for TrendLine
                    // projects. It is only removed if it is still present.
                    if (this.deployOrUploadToolStripButton.DropDownItems.Contains(ExportForProLineMenuItem))
                    {
                        if (this.InvokeRequired)
                        {
                            Invoke((Action)(() =>
                            {
                                this.deployOrUploadToolStripButton.DropDownItems.Remove(ExportForProLineMenuItem);
                            }));
                        }
                        else
                        {
                            this.deployOrUploadToolStripButton.DropDownItems.Remove(ExportForProLineMenuItem);
                        }

                    }
                }
                else
                {
                    currentLine = LineTypeEnum.ProLine;
                    // A ProLine tab removed by an earlier TrendLine project is put back at index
                    // 0, so it comes first in the tab control again.
                    if (!mainTabControl.TabPages.Contains(interfaceProLineTabPage))
                    {
                        if (this.InvokeRequired)
                        {
                            Invoke((Action)(() =>
                            {
                                mainTabControl.TabPages.Insert(0, interfaceProLineTabPage);

                            }));
                        }
                        else
                        {
                            mainTabControl.TabPages.Insert(0, interfaceProLineTabPage);
                        }
                    }

                    if (!this.deployOrUploadToolStripButton.DropDownItems.Contains(ExportForProLineMenuItem))
                    {
                        // The export item is reinserted right after exportPlantServer. If
                        // exportPlantServer is not in the list, IndexOf gives -1, pos + 1 is 0,
                        // and the item goes to the top.
                        int pos = this.deployOrUploadToolStripButton.DropDownItems.IndexOf(exportPlantServer);

                        if (this.InvokeRequired)
                        {
                            Invoke((Action)(() =>
                            {
                                this.deployOrUploadToolStripButton.DropDownItems.Insert(pos + 1, ExportForProLineMenuItem);

                            }));
                        }
                        else
                        {
                            this.deployOrUploadToolStripButton.DropDownItems.Insert(pos + 1, ExportForProLineMenuItem);
                        }
                    }
                }
                // Trees are populated only after the tab set and menu items have been adjusted for
                // the line type.
                this.PopulateTrees();

                this.EnableClipboard();
                this.EnableInterface();

                // MixedLines is true only when more than two tab pages remain. For example, three
                // pages give true, and after the ProLine page has been removed a control that had
                // three pages has two, giving false.
                commonDefs.MixedLines = mainTabControl.TabPages.Count > 2;

                // These three assignments run the SnapEnabled, SnapSize and HeaderStatus setters
                // with the values held in snapEnabled, snapSize and headerStatus, so the stored
                // settings are applied again to the new workspace.
                SnapEnabled = snapEnabled;
                SnapSize = snapSize;
                HeaderStatus = headerStatus;
            }
        }

        /// <summary>
        /// Rebuilds the working area for a brickbox. The system tree replaces m_axCtrl in panel1,
        /// the property grid alone fills Panel2, and the toolbar keeps only the actions that apply
        /// to a brickbox.
        /// </summary>
        public void SetBrickWorkspace()
        {
            if (this.InvokeRequired)
            {
                // When called off the UI thread, the method queues itself through Invoke and
                // returns, so the body below always runs on the UI thread.
                Invoke(new Action(this.SetBrickWorkspace));
                return;
            }

            isBrickbox = true;
            systemSelected = true;
            m_axCtrl.Visible = false;
            m_StatusStrip.Visible = false;

            if (panel1.Controls.Contains(m_axCtrl))
                panel1.Controls.Remove(m_axCtrl);

            // Adding systemTreeView to panel1 moves it out of its current parent, because a
            // WinForms control has only one parent. RevertBrickWorkspace moves it back to
            // systemTabPage.
            panel1.Controls.Add(systemTreeView);

            // Clearing Panel2 removes whatever it held. RevertBrickWorkspace later adds
            // splitContainer2 back there.
            workingAreaMainSplitContainer.Panel2.Controls.Clear();
            propertyGrid1.Dock = DockStyle.Fill;
            workingAreaMainSplitContainer.Panel2.Controls.Add(propertyGrid1);

            // setup Splitter
            workingAreaMainSplitContainer.SplitterDistance = workingAreaMainSplitContainer.Width / 2;

            panel1.Refresh();
            workingAreaMainSplitContainer.Panel2.Refresh();

            workingAreaMainSplitContainer.Visible = true;

            // The first three toolstrip items are left as they are and every later item is
            // enabled. The specific buttons below are then disabled again, so this loop must run
            // before those lines.
            for (int i = 3; i < mainToolStrip.Items.Count; i++)
            {
                mainToolStrip.Items[i].Enabled = true;
            }

            foreach (ToolStripItem item in addSystemItemsContextMenuStrip.Items)
            {
                // Only ToolStripMenuItem entries with a Tag are touched. The Tag is cast to
                // UIComponentPriority, so any other Tag type would throw InvalidCastException.
                // Visibility follows its showBrickbox flag.
                if (item.GetType() == typeof(ToolStripMenuItem) && item.Tag != null)
                {
                    commComponents.CustomAttributes.UIComponentPriority attr = (commComponents.CustomAttributes.UIComponentPriority)item.Tag;
                    item.Visible = attr.showBrickbox;
                }
            }

            this.addObjectToolStripButton.Enabled = false;
            this.arrangeObjectsToolStripButton.Enabled = false;
            this.copyToolStripButton.Enabled = false;
            this.pasteToolStripButton.Enabled = false;
            this.pasteToolStripSplitButton.Enabled = false;
            this.deployOrUploadToolStripButton.Enabled = true;
            this.btn_optimize_prj.Enabled = false;
            this.ExportForProLineMenuItem.Enabled = false;
            this.helpToolStripMenuItem.Enabled = false;

            // The server status indicator is refreshed for the new layout using the current
            // IsServerRunning value.
            SetOrRefreshServerStatus(IsServerRunning);
        }

        /// <summary>
        /// Reverses SetBrickWorkspace. m_axCtrl goes back into panel1, the system tree goes back to
        /// its tab page, and splitContainer2 with the search box, tab control and property grid
        /// fills Panel2 again.
        /// </summary>
        public void RevertBrickWorkspace()
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action(this.RevertBrickWorkspace));
                return;
            }

            isBrickbox = false;

            m_axCtrl.Visible = true;
            m_StatusStrip.Visible = true;

            if (!panel1.Controls.Contains(m_axCtrl))
                panel1.Controls.Add(m_axCtrl);

            systemTabPage.Controls.Add(systemTreeView);

            workingAreaMainSplitContainer.Panel2.Controls.Add(splitContainer2);
            workingAreaMainSplitContainer.Visible = true;
            // Setting the splitter is skipped while the container has no width yet, for example
            // before the first layout, so no distance is computed from a zero width.
            if (workingAreaMainSplitContainer.Width > 0)
                workingAreaMainSplitContainer.SplitterDistance = workingAreaMainSplitContainer.Width / 2;

            panel1.Refresh();
            workingAreaMainSplitContainer.Panel2.Refresh();
            // These controls are moved back into splitContainer2's panels after SetBrickWorkspace
            // reparented or cleared them. Adding a control to one of these panels takes it out of
            // its old parent.
            splitContainer2.Panel1.Controls.Add(this.searchTextBox);
            splitContainer2.Panel1.Controls.Add(this.searchLensPictureBox);
            splitContainer2.Panel1.Controls.Add(mainTabControl);
            splitContainer2.Panel2.Controls.Add(propertyGrid1);

        }

        /// <summary>
        /// Unlocks and lays out the whole interface after a project is loaded. It is wrapped in
        /// SuspendLayout/ResumeLayout so the many visibility and size changes are laid out once at
        /// the end.
        /// </summary>
        internal void EnableInterface()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => EnableInterface()));
                return;
            }

            this.SuspendLayout();

            UnlockUI();

            if (!panel1.Controls.Contains(m_axCtrl))
                panel1.Controls.Add(m_axCtrl);

            // TrendLine projects keep panel1 hidden even though m_axCtrl is added back and made
            // visible just below.
            if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType == LineTypeEnum.TrendLine)
            {
                panel1.Visible = false;
            }

            m_axCtrl.Visible = true;
            m_StatusStrip.Visible = true;

            // For line projects the brick layout is always reverted first. splitContainer2 is then
            // sized to its parent and to the main split height before its splitter is set from the
            // settings.
            if (!isBrickbox)
            {
                RevertBrickWorkspace();
                splitContainer2.Width = splitContainer2.Parent.Width;
                splitContainer2.Height = workingAreaMainSplitContainer.Height;
                ApplicationSettings.GetRightPanelSplitterDistancePercentage(out int rightPanelPercentage);
                // The stored setting is assigned straight to SplitterDistance with no conversion.
                splitContainer2.SplitterDistance = rightPanelPercentage;
            }

            // The main splitter is set to min(width - 300, 70% of width). For example, a width of
            // 1000 gives 700, 2000 gives 1400 and 800 gives 500. The right side therefore keeps at
            // least 300 pixels on narrow windows and 30% on wide ones. The cast truncates any
            // fraction.
            int splitwidth = workingAreaMainSplitContainer.Width;

            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    workingAreaMainSplitContainer.SplitterDistance = (int)Math.Min(splitwidth - 300, splitwidth * 0.7);
                }));
            }
            else
            {
                workingAreaMainSplitContainer.SplitterDistance = (int)Math.Min(splitwidth - 300, splitwidth * 0.7);
            }

            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    workingAreaMainSplitContainer.Visible = true;
                }));
            }
            else
            {
                workingAreaMainSplitContainer.Visible = true;
            }

            translatorToolStripMenuItem.Enabled = true;
            // Brickbox uses its own menu-state update and hides the status strip again, overriding
            // the Visible = true set a few lines above.
            if (isBrickbox)
            {
                UpdateMainMenuStatusForBrickBox(isBrickbox);
                m_StatusStrip.Visible = false;
            }
            else
            {
                UpdateMainMenuStatus(true);
                m_StatusStrip.Visible = true;
            }

            SetOrRefreshServerStatus(IsServerRunning);
            // The server serial is read and pushed back with the "init" tag and a true flag during
            // interface start-up.
            SetServerSerial(GetServerSerial(), "init", true);
            // Brings the lens picture box in front of its sibling controls in
            // splitContainer2.Panel1.
            searchLensPictureBox.BringToFront();
            vncConnectionToolStripMenuItem.Enabled = true;
            webPageToolStripMenuItem.Enabled = true;
            // If a SettingsForm is open, its right-panel splitter control is enabled now that the
            // panel exists.
            if (Application.OpenForms["SettingsForm"] != null)
            {
                ((SettingsForm)Application.OpenForms["SettingsForm"]).SetRightPanelDistanceNumericUpDown(true);
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// The paste button is enabled only when the clipboard manager reports something to paste
        /// and RepopulateBuffer also returns true. Both branches marshal the assignment to the UI
        /// thread when needed.
        /// </summary>
        private void EnableClipboard()
        {
            if (_clipboardManager.SomethingToPaste)
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action(() => { pasteToolStripButton.Enabled = _clipboardManager.RepopulateBuffer(); }));
                }
                else
                {
                    pasteToolStripButton.Enabled = _clipboardManager.RepopulateBuffer();
                }
            }
            else
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action(() => { pasteToolStripButton.Enabled = false; }));
                }
                else
                {
                    pasteToolStripButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Turns one context-menu item into "create group", "ungroup" or "remove group" according
        /// to allowedAction. The Tag records which action the item now stands for.
        /// </summary>
        private void UpdateCreateInterfaceGroupToolStripMenuItem(UIComponents.UIGroups.AllowedAction allowedAction)
        {
            if (allowedAction == UIComponents.UIGroups.AllowedAction.Add || allowedAction == UIComponents.UIGroups.AllowedAction.Remove || allowedAction == UIComponents.UIGroups.AllowedAction.Ungroup)
            {
                manageInterfaceGroupToolStripMenuItem.Tag = allowedAction;
                if (allowedAction == UIComponents.UIGroups.AllowedAction.Add)
                {
                    manageInterfaceGroupToolStripMenuItem.Text = MyResources.CreateInterfaceGroupToolStripMenuItemText;
                    // The previous image is disposed before a fresh one from Resources is
                    // assigned. This happens in every branch that changes the icon.
                    manageInterfaceGroupToolStripMenuItem.Image.Dispose();
                    manageInterfaceGroupToolStripMenuItem.Image = Resources.Group_16x;
                }
                else if (allowedAction == UIComponents.UIGroups.AllowedAction.Ungroup)
                {
                    // For a selected UIflashObj the text names that object through its Etichetta.
                    // Any other selected node gets the "ungroup all" text.
                    if (proLineTreeView.SelectedNode.Tag is UIComponents.UIflashObj)
                    {
                        manageInterfaceGroupToolStripMenuItem.Text = string.Format(MyResources.Ungroup, ((UIComponents.UIflashObj)proLineTreeView.SelectedNode.Tag).Etichetta);
                    }
                    else
                    {
                        manageInterfaceGroupToolStripMenuItem.Text = MyResources.UngroupAll;
                    }
                    manageInterfaceGroupToolStripMenuItem.Image.Dispose();
                    manageInterfaceGroupToolStripMenuItem.Image = Resources.Group_16_redx;
                }
                else
                {
                    manageInterfaceGroupToolStripMenuItem.Text = MyResources.RemoveGroupToolStripMenuItemText;
                    manageInterfaceGroupToolStripMenuItem.Image.Dispose();
                    manageInterfaceGroupToolStripMenuItem.Image = Resources.Group_16_redx;
                }
                manageInterfaceGroupToolStripMenuItem.Enabled = true;
                manageInterfaceGroupToolStripMenuItem.Visible = true;
            }
            else
            {
                // Any other action only disables the item. Its Text, Image, Tag and Visible stay
                // as the last accepted action left them.
                manageInterfaceGroupToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Backslashes are turned into forward slashes before the path goes to elrivex, so
        /// C:\Proj\A becomes C:/Proj/A. The current theme is sent with it, then editTheme(false,
        /// false) runs.
        /// </summary>
        private void SetQtDirectoryAndEditTheme(string projectDirectory)
        {
            elrivex.setProjectPath(projectDirectory.Replace("\\", "/"), currentTheme);
            editTheme(false, false);
        }

        private bool TryGetElriVexDllInfo()
        {
            // The four DLL fields are reset first, so any failure below leaves them at these empty
            // values.
            commonDefs.DLL_BuildDate = DateTime.MinValue;
            commonDefs.DLL_Version = string.Empty;
            commonDefs.DLL_ModuleInfo = string.Empty;
            commonDefs.DLL_Info = string.Empty;
            string errMsg = "";
            try
            {
                string firstPart = "GarvaVioCfgAx-";

                commonDefs.DLL_Info = elrivex.getDllInfo();

                if (commonDefs.DLL_Info.StartsWith(firstPart))
                {
                    // After the "GarvaVioCfgAx-" prefix is stripped, the rest is split on '-'
                    // with empty entries dropped. Exactly three fields (version, date, time) are
                    // accepted, and any other count falls through and returns false.
                    string[] info = commonDefs.DLL_Info.Replace(firstPart, string.Empty).Split(new String[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    if (info.Length == 3)
                    {
                        string version = info[0];
                        string date = info[1];
                        string timeWithDots = info[2];
                        commonDefs.DLL_Version = version;
                        // Only the part of the time before the first dot is kept, so "9:5:3.120"
                        // becomes "9:5:3". This matches the seconds field of the H:m:s format.
                        int n = timeWithDots.IndexOf(".");
                        if (n != -1)
                            timeWithDots = timeWithDots.Substring(0, n);
                        date = date + " " + timeWithDots;
                        string format = "dd/MM/yyyy H:m:s";
                        try
                        {
                            // A null provider makes ParseExact use the current culture. A failed
                            // parse is swallowed and leaves DLL_BuildDate at DateTime.MinValue,
                            // but the method still returns true.
                            commonDefs.DLL_BuildDate = DateTime.ParseExact(date, format, null);
                        }
                        catch { }
                        // The module info string combines the version with the joined
                        // date-and-time text, whether or not that text parsed.
                        commonDefs.DLL_ModuleInfo = "ElriVex UP Configurator Ax v" + version + " - " + date;
                        return true;
                    }
                    else if (System.Diagnostics.Debugger.IsAttached)
                        System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "Error: recived string from elrivex.getDllInfo() has changed format.");
                }
            }
            catch (Exception e)
            {
                // Any exception in the try block, whether from getDllInfo or from splitting its
                // text, ends in a false return.
                errMsg += Environment.NewLine + "Exception: " + e.Message;
            }

            return false;
        }

        /// <summary>
        /// The setter only acts on a real change. Assigning the value it already holds does not
        /// close the arrange windows.
        /// </summary>
        public LineTypeEnum currentLine
        {
            get => _currentLine;
            set
            {
                if (_currentLine != value)
                {
                    _currentLine = value;
                    CloseAllArrangeWindows();
                }
            }
        }

        /// <summary>
        /// Runs on every tab change. It resets search and the toolbar, then ensures the new tab's
        /// tree has a usable selection. If a line tab was chosen while another line is active, it
        /// asks elrivex to switch product line, and the switch finishes in Elrivex_changeLineEnded.
        /// </summary>
        private void mainTabControl_Selected(object sender, TabControlEventArgs e)
        {
            CloseAllArrangeWindows();

            this.SuspendLayout();

            if (saveCategoryStateEnabled)
                SaveCategoryExpandedState();

            if (SearchTextBoxHasValueToSearch)
                ResetSearchTextBoxToDefaultStatus(true);

            // The toolbar is locked or restored before the selection logic, so the system tab
            // never shows copy, paste or undo as enabled.
            UpdateToolbarForSystemTab();

            TreeNode selectedObject;
            TreeView currentTreeView;
            // TryGetFocusedTreeNode also supplies currentTreeView, which the rest of the handler
            // compares against the three tree views.
            if (TryGetFocusedTreeNode(out selectedObject, out currentTreeView))
            {
                PrepareInterfaceRightClickMenu(selectedObject);
            }

            if (currentTreeView == this.proLineTreeView)
            {
                ChangeStatusBar(true);
                SelectedTreeViewBeforSystem = proLineTreeView;
                zoomLabel.Text = viewZoom + "%";
            }
            else if (currentTreeView == this.trendLineTreeView)
            {
                // With theme 1 active, TrendLine asks to switch theme. Yes sets theme 0 and
                // reloads the page through editTheme, and sets ChangingLine so the next
                // function-changed callback is ignored once. No selects the ProLine tab again.
                if (currentTheme == 1)
                {
                    DialogResult d = MessageBox.Show(null, MyResources.LightTheme, MyResources.LightThemeCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                    if (d == DialogResult.Yes)
                    {
                        currentTheme = 0;                                 // tema standard
                        editTheme(true, true);                            // editThem() reloads the page
                        ChangingLine = true;
                    }
                    else
                    {
                        this.mainTabControl.SelectedTab = interfaceProLineTabPage;
                        // ResumeLayout runs before the early return so it stays paired with the
                        // SuspendLayout above. Setting SelectedTab raises this Selected handler
                        // again for the ProLine tab.
                        this.ResumeLayout();
                        return;
                    }
                }
                ChangeStatusBar(false);
                SelectedTreeViewBeforSystem = trendLineTreeView;
                zoomLabel.Text = viewZoom + "%";
            }

            // If nothing is selected, or a root node of a line tree is selected, the first root is
            // picked, or its first child when it has one. For the system tree the AfterSelect
            // handler is called by hand.
            if (currentTreeView.SelectedNode == null || (currentTreeView.SelectedNode.Level == 0 && currentTreeView != systemTreeView))
            {
                //Select the first node of the current treeview
                if (currentTreeView.Nodes.Count > 0)
                {
                    TreeNode newSelected = currentTreeView.Nodes[0];
                    if (newSelected.Nodes.Count > 0) //(bricks, devices)
                    {
                        newSelected = newSelected.Nodes[0];
                    }
                    currentTreeView.SelectedNode = newSelected;
                    if (currentTreeView == this.systemTreeView)
                    {
                        treeViewSystem_AfterSelect(null, null);
                    }
                }
            }
            else if (currentTreeView != this.systemTreeView)
            {
                // A level-1 node tagged with the PopupItemManager is skipped in favour of its next
                // sibling. If it is the last sibling, NextNode is null and the selection is
                // cleared.
                if (currentTreeView.SelectedNode.Level == 1 && currentTreeView.SelectedNode.Tag != null && currentTreeView.SelectedNode.Tag.GetType() == typeof(UIComponents.PopupItemManager))
                {
                    currentTreeView.SelectedNode = currentTreeView.SelectedNode.NextNode;
                }

                // When the user returns from the system tab, linesTreeViews_AfterSelect runs only
                // if the chosen tab already matches currentLine. Otherwise the line change below
                // handles the selection once elrivex finishes.
                if (systemSelected)
                {
                    systemSelected = false;
                    bool runLinesTreeViewsCode = false;
                    if (this.mainTabControl.SelectedTab == interfaceProLineTabPage && currentLine == LineTypeEnum.ProLine)
                    {
                        runLinesTreeViewsCode = true;
                    }
                    if (this.mainTabControl.SelectedTab == interfaceTrendLineTabPage && currentLine == LineTypeEnum.TrendLine)
                    {
                        runLinesTreeViewsCode = true;
                    }

                    if (runLinesTreeViewsCode)
                    {
                        this.linesTreeViews_AfterSelect(null, null);
                    }
                }
            }
            else
            {
                // Selecting the system tree marks systemSelected, so the next move back to a line
                // tab can run linesTreeViews_AfterSelect.
                systemSelected = true;
                this.treeViewSystem_AfterSelect(null, null);
            }

            if (this.mainTabControl.SelectedTab == interfaceProLineTabPage && currentLine != LineTypeEnum.ProLine)
            {
                TreeNode pro = null;

                // Looks for the first child of the ProLine root whose Tag type is exactly
                // Function_class. Subclasses do not match the GetType comparison.
                foreach (TreeNode node in proLineTreeView.Nodes[0].Nodes)
                {
                    if (node.Tag?.GetType() == typeof(UIComponents.Function_class))
                    {
                        pro = node;
                        break;
                    }
                }
                if (pro != null)
                {
                    UIComponents.Function_class new_selected_function_pro = (UIComponents.Function_class)pro.Tag;

                    // The editor panel is hidden while the product line change runs;
                    // Elrivex_changeLineEnded shows it again.
                    panel1.Visible = false;
                    elrivex.changeProductLine("pro", new_selected_function_pro.guid);
                    MemDiag.MemLog("Change line to Proline requested");
                }
            }
            // For TrendLine, the first child of the root is used and its Tag is cast to TrendLine.
            // The switch is requested only if that root has children.
            if (this.mainTabControl.SelectedTab == interfaceTrendLineTabPage && trendLineTreeView.Nodes[0].Nodes != null && trendLineTreeView.Nodes[0].Nodes.Count > 0 && currentLine != LineTypeEnum.TrendLine)
            {
                UIComponents.TrendLine new_selected_function = (UIComponents.TrendLine)trendLineTreeView.Nodes[0].Nodes[0].Tag;
                panel1.Visible = false;
                elrivex.changeProductLine("trend", new_selected_function.guid);
                MemDiag.MemLog("Change line to Trendline requested");
            }

            // An open add-objects form is reloaded with the object types available for the newly
            // selected tab.
            if (_addObjectsForm?.Visible ?? false)
            {
                _addObjectsForm.loadObjects(GetTabType(), false, GetAvailableTypes(GetTabType()));
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Disables editing buttons while the system tab is shown and restores them afterwards.
        /// _systemTabToolbarLocked makes sure the paste states are captured only once on entry and
        /// restored only once on leaving.
        /// </summary>
        private void UpdateToolbarForSystemTab()
        {
            if (isBrickbox)
                return; // brickbox always shows system tab, no toolbar update needed

            bool onSystemTab = mainTabControl.SelectedTab == systemTabPage;

            if (onSystemTab && !_systemTabToolbarLocked)
            {
                _pasteEnabledBeforeSystemTab = pasteToolStripButton.Enabled;
                _pasteSplitEnabledBeforeSystemTab = pasteToolStripSplitButton.Enabled;
                _systemTabToolbarLocked = true;

                arrangeObjectsToolStripButton.Enabled = false;
                copyToolStripButton.Enabled = false;
                pasteToolStripButton.Enabled = false;
                pasteToolStripSplitButton.Enabled = false;
                clipboardToolStripButton.Enabled = false;
                undoToolStripButton.Enabled = false;
                redoToolStripButton.Enabled = false;
            }
            else if (!onSystemTab && _systemTabToolbarLocked)
            {
                _systemTabToolbarLocked = false;

                arrangeObjectsToolStripButton.Enabled = true;
                copyToolStripButton.Enabled = true;
                pasteToolStripButton.Enabled = _pasteEnabledBeforeSystemTab;
                pasteToolStripSplitButton.Enabled = _pasteSplitEnabledBeforeSystemTab;
                clipboardToolStripButton.Enabled = true;
                // Restore based on actual stack state
                undoToolStripButton.Enabled = UndoMethods.UndoRedoManager.Instance().UndoOperationCount > 0;
                redoToolStripButton.Enabled = UndoMethods.UndoRedoManager.Instance().RedoOperationCount > 0;
            }
        }

        /// <summary>
        /// true enables the ProLine canvas controls and shows the theme and header buttons. false,
        /// used for TrendLine, disables them and hides those two buttons.
        /// </summary>
        private void ChangeStatusBar(bool v)
        {
            pageRatioButton.Enabled = v;
            intRatioButton.Enabled = v;
            intOrientationBtn.Enabled = v;
            snapGridEnableBtn.Enabled = v;
            toolStripSnapSizeTextBox.Enabled = v;
            intThemeButton.Visible = v;

            headerVisibilityButton.Visible = v;
        }

        /// <summary>
        /// Only the plant manager status label follows this flag.
        /// </summary>
        public void EditorVisibility(bool enable)
        {
            plantManagerToolStripStatusLabel.Visible = enable;
        }

        /// <summary>
        /// Finds the TrendLine guid for a selected node. Untagged nodes are followed down through
        /// their first child until a tagged node is found, and null is returned if an untagged node
        /// has no children. A TrendLine gives its own guid, a page its parent's, and a UIflashObj
        /// its grandparent's. Any other tag type throws NotImplementedException.
        /// </summary>
        private string GetDeviceGuidBySelectedObj(TreeNode selectedTreeNode)
        {
            if (selectedTreeNode.Tag == null)
            {
                if (selectedTreeNode.Nodes.Count > 0)
                {
                    selectedTreeNode = selectedTreeNode.Nodes[0];
                    return GetDeviceGuidBySelectedObj(selectedTreeNode);
                }
                else
                    return null;
            }
            if (selectedTreeNode.Tag is UIComponents.TrendLine)
            {
                return ((UIComponents.TrendLine)selectedTreeNode.Tag).guid;
            }
            else if (selectedTreeNode.Tag is UIComponents.UIflashObj)
            {
                // The cast assumes the grandparent's Tag is a TrendLine. Any other tag type there
                // would throw InvalidCastException.
                return ((UIComponents.TrendLine)selectedTreeNode.Parent.Parent.Tag).guid;
            }
            else if (selectedTreeNode.Tag is UIComponents.Pagina_class)
            {
                return ((UIComponents.TrendLine)selectedTreeNode.Parent.Tag).guid;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Checks if the 32 bit component of the UPConfigurator has been correctly registered
        /// in the Registry
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static bool IsAlreadyRegistered(string guid)
        {
            try
            {
                using (RegistryKey root = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Default))
                {
                    String key = guid;

                    RegistryKey rk = root.OpenSubKey("Wow6432Node\\CLSID\\" + key) ?? root.OpenSubKey("CLSID\\" + key);
                    if (rk != null)
                    {
                        // Only the opened subkey is disposed here. The root key is released by the
                        // using block.
                        rk.Dispose();
                        return true;
                    }

                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        private void Elrivex_fontInstalled(bool isInstalled)
        {
        }

        private void Elrivex_fromUImouseMoved(double x, double y)
        {
        }

        /// <summary>
        /// Acts only while AddingProduct is set, and the flag is cleared at once, so only the first
        /// creation callback is handled. The new function is then selected only if it belongs to
        /// the TrendLine tree.
        /// </summary>
        private void Elrivex_fromUIfuncCreated(string function_guid)
        {
            if (AddingProduct)
            {
                AddingProduct = false;
                if (TryFindNode(function_guid, out TreeNode node, out TreeView owner, out TabPage tabPage))
                {
                    if (owner.Equals(this.trendLineTreeView))
                    {
                        // BeginInvoke moves the work to the UI thread. The node is selected with
                        // EnableTreeViewSelectionEvent switched off, and
                        // Elrivex_changeLineEnded("trend") is then called directly.
                        BeginInvoke((MethodInvoker)delegate
                        {
                            EnableTreeViewSelectionEvent = false;
                            owner.SelectedNode = node;
                            EnableTreeViewSelectionEvent = true;
                            selected_function = (UIComponents.TrendLine)node.Tag;
                            Elrivex_changeLineEnded("trend");
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Finishes a product line switch requested from mainTabControl_Selected. It sets
        /// currentLine through its setter, restores the matching tree, reruns the selection handler
        /// and shows panel1 again. Any other line string only shows the panel and closes the wait
        /// form.
        /// </summary>
        private void Elrivex_changeLineEnded(string line)
        {
            if (line == "pro")
            {
                if ((this.currentLine != LineTypeEnum.ProLine))
                {
                    currentLine = LineTypeEnum.ProLine;
                }

                RestoreProLine();
                this.linesTreeViews_AfterSelect(this.proLineTreeView, null);
            }
            else if (line == "trend")
            {
                if (currentLine != LineTypeEnum.TrendLine)
                {
                    currentLine = LineTypeEnum.TrendLine;
                }

                this.RestoreTrendline();
                this.linesTreeViews_AfterSelect(this.trendLineTreeView, null);
            }
            this.panel1.Visible = true;
            // The wait form is closed with any error ignored, and it is set to null so a later
            // call does not try to close it again.
            if (wait != null)
            {
                try
                {
                    wait.Close();
                }
                catch { }
                wait = null;
            }
            MemDiag.ForceGcAndLog("Change line to " + (line == "pro" ? "Proline" : "Trendline"));
        }

        private void Elrivex_fromUIfuncDeleted(bool deleted, string function_guid)
        {
        }

        /// <summary>
        /// Remembers the current function index (1 when none is selected) and switches to function
        /// 1. It then blocks the calling thread for 5000 ms and switches back, unless the old index
        /// was already 1.
        /// </summary>
        private void Elrivex_fromUIAdvicePageReady(bool status, string guidOfFunction, int indexOfPage)
        {
            int oldFuncIndex = 1;
            if (selected_function != null)
                oldFuncIndex = selected_function.index;

            elrivex.setFunctionByIndex(1);

            System.Threading.Thread.Sleep(5000);

            if (oldFuncIndex != 1)
                elrivex.setFunctionByIndex(oldFuncIndex);
        }

        private void Elrivex_fromUICaptureScreenEndStatus(bool p0)
        {
        }

        /// <summary>
        /// Answers elrivex's request by sending the project directory and theme again through
        /// SetQtDirectoryAndEditTheme.
        /// </summary>
        private void Elrivex_fromUIRequestProjectPath()
        {
            SetQtDirectoryAndEditTheme(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
        }

        /// <summary>
        /// Passes the file name straight to elrivex with no checks.
        /// </summary>
        public void AddResourceToTable(string filename)
        {
            elrivex.addResourceToTable(filename);
        }

        /// <summary>
        /// Passes the font file, family name and index straight to elrivex's TTF installer.
        /// </summary>
        public void InstallNewFont(string filePath, string familyName, int fontIndex)
        {
            elrivex.installNewFontTTF(filePath, familyName, fontIndex);
        }

        /// <summary>
        /// Messages from elrivex are written to the console with a "QT : " prefix.
        /// </summary>
        private void Elrivex_fromUIConsoleMessage(string p_message)
        {
            Console.WriteLine("QT : " + p_message);
        }

        /// <summary>
        /// On project load, a pending line change reselects the TrendLine tree. ChangingLine stays
        /// set here and is cleared by the next function-changed callback. Otherwise the interface
        /// size is applied for any non-TrendLine project. Either way panel1 is shown on the UI
        /// thread.
        /// </summary>
        private void Elrivex_fromUIProjectLoaded()
        {
            if (ChangingLine)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.linesTreeViews_AfterSelect(this.trendLineTreeView, null);
                    this.panel1.Visible = true;
                });
            }
            else
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType != LineTypeEnum.TrendLine)
                    {
                        this.editInterfaceSize(viewSize.Width, viewSize.Height);
                        this.panel1.Visible = true;
                    }

                });
            }
            // The object list is replaced with an empty dictionary straight away on the calling
            // thread, before the queued delegate runs.
            objectList = new Dictionary<ElrivexMultiSite, (TreeNode, XmlDocument)>();
        }

        private void Elrivex_fromUICurrentSelectedFunctionChanged(string p_functId)
        {
            SelTrace("ENTER", "Elrivex_fromUICurrentSelectedFunctionChanged functId=" + p_functId + " ChangingLine=" + ChangingLine + " proLineSel=" + NodeInfo(proLineTreeView.SelectedNode) + " trendLineSel=" + NodeInfo(trendLineTreeView.SelectedNode));
            // Set by the theme switch in mainTabControl_Selected, ChangingLine swallows exactly
            // one callback and is then cleared.
            if (ChangingLine)
            {
                ChangingLine = false;
                return;
            }
            this.BeginInvoke((MethodInvoker)delegate
            {
                if (SearchTextBoxHasValueToSearch)
                    ResetSearchTextBoxToDefaultStatus(true);
                // Finds the tree node for the function guid and switches to its tab if needed.
                // Setting SelectedTab raises mainTabControl_Selected.
                if (TryFindNode(p_functId, out TreeNode node, out TreeView owner, out TabPage tabPage))
                {
                    if (tabPage != this.mainTabControl.SelectedTab)
                        this.mainTabControl.SelectedTab = tabPage;

                    if (owner.SelectedNode != node)
                    {
                        // A function with children is shown through its first page: selected_page
                        // is set from that child's Tag, and selecting the child lets the tree's
                        // own selection handling take over.
                        if (node.Nodes.Count > 0)
                        {
                            selected_page = (UIComponents.Pagina_class)node.Nodes[0].Tag;
                            owner.SelectedNode = node.Nodes[0];
                            return;
                        }
                        else
                        {
                            owner.SelectedNode = node;
                        }

                    }
                    else this.linesTreeViews_AfterSelect(null, null);

                }
            });
        }

    }
}
