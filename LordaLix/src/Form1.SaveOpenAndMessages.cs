/*
 * Handles project saving, opening and the native window messages of the main form. A save writes
 * the configuration, stops autosave, updates the project timestamp and can record a screenshot. An
 * open works in three steps: formOpen_Closed disables the form and starts openBackWork. Its DoWork
 * handler loads the project off the UI thread, and RunWorkerCompleted restores the UI, selects the
 * first active function and can apply ProjectWizard settings to the system object. WndProc and
 * OnActivated turn WM_COPYDATA, WM_SHOWME and click-activation into ShowMe calls and replayed tool
 * strip clicks. The rest drives context menus, reordering of system items and arrow-key changes of
 * numeric property grid values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using commComponents;
using sysComponents;
using UIComponents;
using ServerMgr;
using System.Xml;
using LordaLix.Clipboard;
using Svg;
using LordaLix;
using ProjectManager.Business;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace LordaLix {
    public partial class Form1: Form {
        /// <summary>
        /// Does nothing unless a project is loaded. Otherwise it writes the configuration, stops
        /// autosave, stamps the project with the current time, disables the save button and, only
        /// when the screenshot setting is SaveProject, takes a screenshot.
        /// </summary>
        public void Save() {
            if (ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject != null) {
                // The XML changes are written before the temporary file is deleted, so the pending
                // changes are still on disk until the save has run.
                _primaryFlashCfgFile.SaveXmlChange();
                _primaryFlashCfgFile.deleteTmp();
                // It's very important to stop the autosave each time a save is performed.
                // Otherwise there would be useless backup even for non-new changes done by the user.
                autoSave.Stop();

                // Updating project last update
                ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.LastUpdate = DateTime.Now;
                // The in-memory LastUpdate is set first, so the timestamp update that follows
                // works from the new value.
                ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();

                // Disabling save button, the user can't save the project because there are no new changes
                saveProjectToolStripButton.Enabled = false;

                // A screenshot is taken here only in SaveProject mode, of what is shown. The
                // CloseProject mode (first function page) is handled inside
                // TakeScreenshotOfFirstFunctionPage itself.
                if (ApplicationSettings.GetTakeScreenshotsWhen() == ApplicationSettings.TakeScreenshotsWhen.SaveProject) {
                    // Take screenshot of a function
                    TakeScreenshotOfFirstFunctionPage();
                }
            }
        }
        /// <summary>
        /// This screenshot will set in the project directory as capt.png file
        /// and will save screenshot in the project number, as number_capt.png
        /// </summary>
        private void TakeScreenshotOfFirstFunctionPage() {
            // Runs on the UI thread only. Calls from another thread are re-sent through Invoke and
            // this call returns at once, so the body never runs twice.
            if (InvokeRequired) {
                Invoke(new Action(() => { TakeScreenshotOfFirstFunctionPage(); }));
                return;
            }
            // This becomes true only when a capture should be taken: either a function page was
            // navigated to in CloseProject mode, or any other mode applies and a tree node has
            // focus.
            bool imageFound = false;
            // An active search is cleared before the trees are read.
            if (SearchTextBoxHasValueToSearch) {
                ResetSearchTextBoxToDefaultStatus(true);
            }
            // If no tree node has focus, imageFound stays false and no capture is taken.
            if (TryGetFocusedTreeNode(out TreeNode selectedNode, out TreeView focusedTreeView)) {
                if (selectedNode == null) {
                    return;
                }
                // In CloseProject mode the capture must show the first page of the first active
                // function, so the code navigates there before capturing. Other modes capture
                // whatever is on screen.
                if (ApplicationSettings.GetTakeScreenshotsWhen() == ApplicationSettings.TakeScreenshotsWhen.CloseProject) {
                    bool isTheProLineTheCurrentType = false;
                    // With the system tree focused, the line is judged by the tree that was
                    // selected before it.
                    if ((focusedTreeView == systemTreeView && SelectedTreeViewBeforSystem == proLineTreeView)) {
                        isTheProLineTheCurrentType = true;
                    }
                    // Another special case, SelectedTreeViewBeforSystem could be set after check of focusedTreeView == systemTreeView
                    if (focusedTreeView == proLineTreeView) {
                        // A focused ProLine tree also selects ProLine, even when the previous
                        // check did not match.
                        isTheProLineTheCurrentType = true;
                    }
                    // Here the function root node has been selected (proline or trendline node)
                    TreeNode root = null;
                    if (isTheProLineTheCurrentType) {
                        // ProLine
                        if (proLineTreeView.Nodes.Count > 0) {
                            // The first root node of the ProLine tree is the function root. Its
                            // children are the function nodes.
                            root = proLineTreeView.Nodes[0];
                        }
                    } else {
                        // TrendLine
                        if (System.IO.File.Exists(System.IO.Path.Combine(commonDefs.curr_project_dir, "capt.png"))) {
                            // Capt already exists and is readed from UC, it's OK and at open it was done
                            return;
                        }

                        // The TrendLine path reaches here only when no capt.png exists yet in the
                        // current project directory.
                        if (trendLineTreeView.Nodes.Count > 0) {
                            root = trendLineTreeView.Nodes[0];
                        }
                    }
                    // An empty tree leaves root null, so there is nothing to capture.
                    if (root == null) {
                        return;
                    }
                    TreeNode firstFunctionNode = root.FirstNode;
                    if (firstFunctionNode == null) {
                        return;
                    }
                    // A first node without a Tag is not a function node, so no navigation happens
                    // and no capture is taken.
                    if ((firstFunctionNode.Tag) != null) {
                        int fun_index = -1;
                        // Finds the first active function that has at least one child page. Popup
                        // nodes are skipped, and every other Tag is cast to FunctionBaseClass. An
                        // active function with no pages does not end the loop, and a later active
                        // one replaces it.
                        foreach (TreeNode node in root.Nodes) {
                            if (node.Tag is PopupItemManager) {
                                continue;
                            }
                            // This cast throws if a node's Tag is neither a PopupItemManager nor a
                            // FunctionBaseClass.
                            FunctionBaseClass function = (FunctionBaseClass)node.Tag;
                            if (function.act) {
                                firstFunctionNode = node;
                                fun_index = function.index;
                            }
                            if (fun_index != -1 && firstFunctionNode.Nodes.Count > 0) {
                                // Function found, the one that the user see firstly, it should be the root bg type
                                int page_index = ((Pagina_class)firstFunctionNode.Nodes[0].Tag).index;
                                elrivex.setPageOfFunctionByIndex(fun_index, page_index);

                                // Popups are closed so the capture shows only the page.
                                elrivex.closeAllPopup();
                                imageFound = true;
                                break;
                            }
                        }
                    }
                }
                else {
                    // In any mode other than CloseProject, the capture is taken of whatever is
                    // currently displayed.
                    imageFound = true;
                }
            }
            // The clipboard manager returns the capture as a string. An empty string, whether
            // returned or produced by the catch below, means no capture, and then the project
            // screenshot is left unchanged.
            if (imageFound) {
                string captureComplete = string.Empty;
                try {
                    captureComplete = _clipboardManager.GetScreenshotComplete();
                }
                catch {
                    // If the axcontrol is still loading so _clipboardManager will be null
                    // Ignore exceptions!
                    captureComplete = string.Empty;
                }
                if (!string.IsNullOrEmpty(captureComplete)) {
                    // The capture string is handed to the shared project manager instance for the
                    // open project.
                    ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.UpdateCurrentOpenProjectScreenshot(captureComplete);
                }
            }
        }
        /// <summary>
        /// Creates a UI item page (function page) with the given name.
        /// Looks up the function by Guid first (if provided), then falls back to name.
        /// </summary>
        /// <param name="functionRef">Function reference (name + guid).</param>
        /// <param name="pageName">Name for the new page.</param>
        /// <returns>The created page object (e.g. Pagina_class), or null on failure.</returns>
        public object CreatePage(ComponentReference functionRef, string pageName) {
            // Returns null for a missing reference or an empty page name before any UI work is
            // done.
            if (functionRef == null || string.IsNullOrEmpty(pageName)) {
                return null;
            }

            // If we are on a non-UI thread, marshal the call
            if (InvokeRequired) {
                // Re-enters this same method on the UI thread through Invoke and returns its
                // result to the calling thread.
                return Invoke(new Func<ComponentReference, string, object>(CreatePage), functionRef, pageName);
            }

            // Find the function node — prefer Guid over name for stability
            TreeNode functionNode = null;
            // The Guid is tried first. The name is used only when the Guid is empty or matches no
            // node.
            if (!string.IsNullOrEmpty(functionRef.Guid)) {
                functionNode = FindFunctionNodeByGuid(functionRef.Guid);
            }
            if (functionNode == null) {
                functionNode = FindFunctionNodeByName(functionRef.Name);
            }
            // If no node matches by Guid or name, the result is null.
            if (functionNode == null) {
                return null;
            }

            // The owning tree decides which tab page is shown. A node from any other tree leaves
            // the tab unchanged, but it is still selected.
            TreeView owner = functionNode.TreeView;

            // Set it as current
            if (owner != null) {
                if (owner == proLineTreeView) {
                    mainTabControl.SelectedTab = interfaceProLineTabPage;
                } else if (owner == trendLineTreeView) {
                    mainTabControl.SelectedTab = interfaceTrendLineTabPage;
                }
                // AddContainer gets no function argument. The target function reaches it only
                // through this selection, so this step must come before the call.
                owner.SelectedNode = functionNode;
            }

            // Create the page
            InterfaceContainer newItem = AddContainer("", null);
            // For a Pagina_class the name is set and the tree text is rebuilt as
            // "<page_description> - <name>". Any other container is returned without being
            // renamed.
            if (newItem is Pagina_class) {
                Pagina_class page = (Pagina_class)newItem;
                page.name = pageName;
                if (page.tr_node != null) {
                    page.tr_node.Text = page_description + " - " + page.name;
                }
                return page;
            }

            return newItem;
        }

        /// <summary>
        /// Runs when the open dialog closes. It starts a background open only if an opening path is
        /// set, that path differs from the previously loaded one, and openBackWork is not already
        /// running.
        /// </summary>
        private void formOpen_Closed(object sender, EventArgs e) {
            try {
                if (!string.IsNullOrWhiteSpace(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.OpeningProjectFilePath)) {
                    // Equal paths mean this project is already loaded or opening, so nothing is
                    // started.
                    if (ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.PreviousLoadedProjectFilePath != ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.OpeningProjectFilePath) {
                        if (openBackWork.IsBusy) {
                            return;
                        }
                        // mark already opening (so it won't reopen from CloseConfiguratorMainEntryPoint again)
                        ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.PreviousLoadedProjectFilePath = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.OpeningProjectFilePath;

                        // The form stays disabled and the wait dialog stays up until
                        // openBackWork_RunWorkerCompleted re-enables the form and closes the
                        // dialog.
                        Cursor.Current = Cursors.WaitCursor;
                        this.Enabled = false;
                        wait = new WaitDialog();
                        wait.Owner = this;
                        wait.Show(this);
                        wait.Refresh();

                        // The image editor is created on the UI thread before the worker starts.
                        if (InvokeRequired) {
                            Invoke(new MethodInvoker(() => { createImageEditor(); }));
                        }
                        else {
                            createImageEditor();
                        }

                        openBackWork.RunWorkerAsync();
                    }
                }
            } catch (Exception ex) {
                // On any failure the disabled form, wait cursor and wait dialog would stay in
                // place, so each is restored here. Closing the dialog is guarded so that a failing
                // Close cannot stop UnlockUI.
                Console.WriteLine("formOpen_Closed failed: " + ex);
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
                if (wait != null) {
                    try {
                        wait.Close();
                    } catch { }
                    wait = null;
                }
                UnlockUI();
            }
        }

        private void openBackWork_DoWork(object sender, DoWorkEventArgs e) {
            // The argument is copied into Result so it reaches RunWorkerCompleted. There, a
            // ProjectWizard result applies wizard settings. formOpen_Closed passes no argument, so
            // from that path the result is null.
            e.Result = e.Argument;
            try {
                OpenConfiguratorMainEntryPoint();
            } catch (Exception ex) {
                Console.WriteLine("openBackWork_DoWork failed: " + ex);
                // Setting Cancel makes Cancelled true in RunWorkerCompleted, which then unlocks
                // the UI and skips page selection and the wizard step.
                e.Cancel = true;
                UnlockUI();
            }
        }

        private void openBackWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Runs on every completion, including failed and cancelled ones, so the form and
            // cursor always come back.
            this.Enabled = true;
            this.Activate();

            if (wait != null) { wait.Close(); wait = null; }

            Cursor.Current = Cursors.Default;
            // Switching AutoScroll off and on again makes the panel recompute its scroll area for
            // the newly loaded content.
            workingAreaMainSplitContainer.Panel1.AutoScroll = false;
            workingAreaMainSplitContainer.Panel1.AutoScroll = true;
            Invoke(new Action(() => {
                searchTextBox.Enabled = true;
            }));

            // An exception in DoWork shows up as Error, a caught one as Cancelled. Either way the
            // method stops here after unlocking the UI.
            if (e.Error != null || e.Cancelled) {
                UnlockUI();
                return;
            }

            // No page is selected automatically when isBrickbox is set.
            if (!isBrickbox) {
                SelectFirstVisiblePage();
            }

            // The exact type is compared, so a subclass of ProjectWizard is not applied.
            if (e.Result != null && e.Result.GetType() == typeof(ProjectWizard)) {
                ProjectWizard npw = e.Result as ProjectWizard;
                if (sysNode != null) {
                    SysComp sys = (SysComp)(sysNode.Tag);
                    // Each wizard value overwrites the system object only when it is set (not
                    // Undefined, empty or zero), so unset fields keep their loaded values.
                    // Example: extPort 0 keeps the existing ext_addr_port. time_server is the
                    // exception and is always copied.
                    if (npw.tipoServer != ServerSerialHelper.ServerType.Undefined) {
                        sys._server_type = npw.tipoServer;
                        sys.server_type = npw.tipoServer;
                    }
                    if (!String.IsNullOrEmpty(npw.numSerie))
                        sys.server_serial = npw.numSerie;
                    if (!String.IsNullOrEmpty(npw.extIPAddr))
                        sys.IP_addr = npw.extIPAddr;
                    if (npw.extPort != 0)
                        sys.ext_addr_port = npw.extPort;
                    if (!String.IsNullOrEmpty(npw.locIPAddr))
                        sys.local_IP_addr = npw.locIPAddr;
                    if (!String.IsNullOrEmpty(npw.location))
                        sys.location = npw.location;
                    if (npw.longitude != 0)
                        sys.longitude = npw.longitude;
                    if (npw.latitude != 0)
                        sys.latitude = npw.latitude;
                    sys.time_server = npw.timeServer;

                    if (npw._CfgLicense != null)
                        sys.license = npw._CfgLicense;

                    // The Privileges element under the system XML node is created if missing and
                    // emptied, then rebuilt with all groups first and then all users. The XML is
                    // updated before the in-memory privileges are replaced.
                    if (npw.projPrivileges != null) {
                        XmlDocument xmlDoc = sys.my_node.OwnerDocument;
                        XmlNode root = sys.my_node["Privileges"];
                        if (root == null) {
                            root = xmlDoc.CreateElement("Privileges");
                            sys.my_node.AppendChild(root);
                        }
                        root.RemoveAll();

                        foreach (GroupObj group in npw.projPrivileges.groups) {
                            XmlElement groupEl = xmlDoc.CreateElement("Group");
                            group.updateNode(ref groupEl);
                            root.AppendChild(groupEl);
                        }
                        foreach (UserObj user in npw.projPrivileges.users) {
                            XmlElement userEl = xmlDoc.CreateElement("User");
                            user.updateNode(ref userEl, false);
                            root.AppendChild(userEl);
                        }

                        sys.privileges = npw.projPrivileges;
                        // The wizard's reference is cleared once the privileges belong to the
                        // system object.
                        npw.projPrivileges = null;
                    }

                    // update primary flash file:
                    _primaryFlashCfgFile.Save(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
                    // Updating current loaded project timestamps
                    ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();
                    // Disabling save button, the user can't save the project because the save was done
                    saveProjectToolStripButton.Enabled = false;
                }
                // Runs even when sysNode is null and no wizard setting was applied.
                npw.ClearAllItems();
            }
        }

        /// <summary>
        /// Shows the first tab, switches the display to TrendLine when the project needs it, and
        /// selects the first active function in the focused tree.
        /// </summary>
        private void SelectFirstVisiblePage() {
            BeginCategoryStateOpenGuard();
            mainTabControl.SelectedIndex = 0;
            // The Selected handler is called directly because setting SelectedIndex to the index
            // already selected raises no selection event.
            mainTabControl_Selected(null, null);

            // Applies only when the loaded project is TrendLine and the current line is not. The
            // line is switched using the guid of the first TrendLine under the tree root, and only
            // if that node's Tag is a TrendLine.
            if (ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType == LineTypeEnum.TrendLine &&
                currentLine != LineTypeEnum.TrendLine) {
                if (trendLineTreeView.Nodes.Count > 0 &&
                    trendLineTreeView.Nodes[0].Nodes.Count > 0) {
                    TrendLine tl = trendLineTreeView.Nodes[0].Nodes[0].Tag as TrendLine;
                    if (tl != null) {
                        panel1.Visible = false;
                        elrivex.changeProductLine("trend", tl.guid);
                        Utils.MemDiag.MemLog("Change line to Trendline requested (SelectFirstVisiblePage)");
                    }
                }
            }

            TryGetFocusedTreeNode(out _, out TreeView tView);
            if (tView == null || tView.Nodes.Count == 0) {
                return;
            }
            // Selects the tree node of the first active function under the root of the focused
            // tree. If none is active, the selection is left unchanged.
            foreach (TreeNode page_name in tView.Nodes[0].Nodes) {
                FunctionBaseClass d = page_name.Tag as FunctionBaseClass;
                if (d != null && d.act) {
                    tView.SelectedNode = d.tr_node;
                    break;
                }
            }

            // The category restore is scheduled only when categories are set to expand, after the
            // guard started at the top of this method.
            if (commonDefs.expandCategories) {
                ScheduleCategoryStateRestore();
            }
        }

        /// <summary>
        /// On 64-bit, ToInt32 throws for values that do not fit in 32 bits. Going through ToInt64
        /// and an unchecked cast keeps only the low 32 bits instead.
        /// </summary>
        private static int GetIntUnchecked(IntPtr value) {
            return IntPtr.Size == 8 ? (int)value.ToInt64() : value.ToInt32();
        }
        /// <summary>
        /// Returns the low word as a signed 16-bit value. Example: 0x00010002 gives 2, and
        /// 0x0000FFFF gives -1.
        /// </summary>
        private static int Low16(IntPtr value) {
            return (short)GetIntUnchecked(value);
        }
        /// <summary>
        /// Returns the high word of the low 32 bits as a signed 16-bit value. Example: 0x00010002
        /// shifts to 1.
        /// </summary>
        private static int High16(IntPtr value) {
            return (short)((uint)GetIntUnchecked(value) >> 16);
        }
        /// <summary>
        /// When WndProc saw a click-activation, the click that activated the window is replayed on
        /// the tool strip item under the cursor, so one click both activates the window and acts on
        /// that item.
        /// </summary>
        protected override void OnActivated(EventArgs e) {
            base.OnActivated(e);
            if (handleFirstClickOnActivated) {
                Point pt = Cursor.Position;
                Point relativeClientPoint = PointToClient(pt);
                Control c = GetChildAtPoint(relativeClientPoint);
                // Descends from the form through the child control under the cursor until a
                // ToolStrip is found or no child is there. The point is converted to each
                // control's client coordinates on the way down.
                while (handleFirstClickOnActivated && c != null) {
                    ToolStrip ts = c as ToolStrip;
                    if (ts != null) {
                        handleFirstClickOnActivated = false;
                        relativeClientPoint = ts.PointToClient(pt);
                        foreach (var item in ts.Items) {
                            ToolStripItem tsItem = item as ToolStripItem;
                            if (tsItem != null) {
                                // Only the first item containing the point is used. A menu item
                                // opens its drop-down, and any other item is clicked.
                                if (tsItem.Bounds.Contains(relativeClientPoint)) {
                                    ToolStripMenuItem tsmenu = item as ToolStripMenuItem;
                                    if (tsmenu != null) {
                                        tsmenu.ShowDropDown();
                                    }
                                    else {
                                        tsItem.PerformClick();
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    else {
                        relativeClientPoint = c.PointToClient(pt);
                        c = c.GetChildAtPoint(relativeClientPoint);
                    }
                }
                // The flag is cleared even when no ToolStrip lay under the cursor, so a later
                // activation that was not a click does not replay anything.
                handleFirstClickOnActivated = false;
            }
        }
        [DebuggerStepThrough]
        protected override void WndProc(ref Message m) {
            // WM_SHOWME brings the window forward without a file. WM_ACTIVATE with WA_CLICKACTIVE
            // (value 2) in the low word of wParam marks the next OnActivated as caused by a click.
            if (m.Msg == Program.NativeMethods.WM_SHOWME) {
                ShowMe(null);
            } else if (m.Msg == 0x0006/*WM_ACTIVATE*/ && Low16(m.WParam) == 2/*WA_CLICKACTIVE*/) {
                handleFirstClickOnActivated = true;
            }

            // WM_COPYDATA carries a string in lpData. The struct is marshalled from lParam, and
            // that string is passed to ShowMe as a file to import and open.
            if (m.Msg == 0x4A/*WM_COPYDATA*/) {
                Program.NativeMethods.COPYDATASTRUCT cd;
                cd = new Program.NativeMethods.COPYDATASTRUCT();
                Type cd_type = cd.GetType();
                cd = (Program.NativeMethods.COPYDATASTRUCT)m.GetLParam(cd_type);

                ShowMe(cd.lpData);
            }
            // The base handler runs for every message, including those handled above.
            base.WndProc(ref m);
        }
        /// <summary>
        /// Restores a minimized window and raises it by switching TopMost on around Activate. If a
        /// file is given, it then imports and opens it through the project manager.
        /// </summary>
        private void ShowMe(string file) {
            if (WindowState == FormWindowState.Minimized) {
                WindowState = FormWindowState.Normal;
            }
            // get our current "TopMost" value (ours will always be false though)
            bool top = TopMost;
            // make our form jump to the top of everything
            TopMost = true;
            // set it back to whatever it was
            Activate();
            // TopMost is set back to its earlier value after activation, so the form does not stay
            // always on top.
            TopMost = top;

            if (file != null) {
                // Opening the pm, could set the application foreground on front
                OpenOrBringToFrontProjectManager(true);
                // Closing the current project is applicaable only if a project is currently loaded
                bool hasToReturn = false;
                if (ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject != null) {
                    // A true result from closing the current project stops the open here, and the
                    // loaded project stays as it is.
                    hasToReturn = CloseConfiguratorMainEntryPoint(true);
                }
                if (hasToReturn) {
                    return;
                }
                if (ProjectManager.Business.ImportBackgroundWorkerManager.ImportBackgroundWorkerActivator.TryGetImportBackgroundWorker(true, file, out ProjectManager.Business.ImportBackgroundWorkerManager importer)) {
                    // The import runs synchronously, so ImportedProjectDirectory is final when
                    // read below.
                    importer.RunWorkerSync();
                    // An empty imported directory means nothing new was imported. Only the
                    // OpenIfAlreadyExist setting still looks up and opens a project, and it passes
                    // false where a successful import passes true.
                    if (string.IsNullOrEmpty(importer.ImportedProjectDirectory)) {
                        // Any project imported, an error has been given?!
                        if (ApplicationSettings.GetOnImportAction() == ApplicationSettings.OnImport.OpenIfAlreadyExist) {
                            // PM needs to be displayed because the file doesn't exists or is not a valid TK file
                            Project p = ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.GetProjectAndSnapshots(importer.ImportedProjectDirectory, true);
                            if (p != null) {
                                ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SetProjectInfoAfterStartWithArguments(p, false);
                                ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(p);
                            }
                        }
                        // Other settings not handled here
                    }
                    else {
                        // Project imported OK, open it with the standard procedure
                        Project p = ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.GetProjectAndSnapshots(importer.ImportedProjectDirectory, true);
                        if (p != null) {
                            ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SetProjectInfoAfterStartWithArguments(p, true);
                            ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(p);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Focus moves to the ProLine tree first, so the key message is processed with that control
        /// focused.
        /// </summary>
        private void focusBackToForm1(Message m) {
            proLineTreeView.Focus();
            ProcessKeyMessage(ref m);
        }
        /// <summary>
        /// Functions with index above 20 show on the TrendLine tab. Any other index, or no selected
        /// function, shows the ProLine tab. Example: index 21 goes to TrendLine and 20 to ProLine.
        /// The tab is set only if it differs.
        /// </summary>
        private void changeLineOnClick() {
            if (selected_function != null && selected_function.index > 20) {
                if (mainTabControl.SelectedTab != interfaceTrendLineTabPage) {
                    mainTabControl.SelectedTab = interfaceTrendLineTabPage;
                }
            }
            else {
                if (mainTabControl.SelectedTab != interfaceProLineTabPage) {
                    mainTabControl.SelectedTab = interfaceProLineTabPage;
                }
            }
        }
        /// <summary>
        /// Decodes a mouse point from lParam. x is the value masked with LOW_WORD_MASK, and y is
        /// the upper 16 bits. Example: lParam 0x00C80064 gives y = 200. The point is handled as if
        /// relative to m_axCtrl.
        /// </summary>
        private void flashRightButtonNotification(Message m) {
            uint lParam = (uint)(int)m.LParam;
            int x_point = LOW_WORD_MASK & (int)lParam;
            int y_point = (int)((0xffff0000 & lParam) >> 0x10);
            Point p2 = new Point(x_point, y_point);
            rightButtonEventForFlashAndTreeView(p2, m_axCtrl);
        }
        /// <summary>
        /// Selects the clicked node and puts the selected-object label at the top of the matching
        /// menu. A ToolStripItem can belong to only one menu, so inserting it moves it from the
        /// other.
        /// </summary>
        private void PrepareSystemRightClickMenu(TreeNodeMouseClickEventArgs e) {
            systemTreeView.SelectedNode = e.Node;
            // The node's image is found by key first and by index second. If neither matches, the
            // label keeps its previous image.
            if (systemTreeView.ImageList.Images.ContainsKey(systemTreeView.SelectedNode.ImageKey)) {
                currentSystemSelectedObjectToolStripLabel.Image = systemTreeView.ImageList.Images[systemTreeView.SelectedNode.ImageKey];
            } else if (systemTreeView.SelectedNode.ImageIndex > -1) {
                currentSystemSelectedObjectToolStripLabel.Image = systemTreeView.ImageList.Images[systemTreeView.SelectedNode.ImageIndex];
            }
            currentSystemSelectedObjectToolStripLabel.Text = LordaLix.Properties.MyResources.Selected_obj + Environment.NewLine + systemTreeView.SelectedNode.Text;
            // Root nodes (level 0) get their own menu. All other nodes get the item menu, whose
            // entries depend on the node.
            if (systemTreeView.SelectedNode.Level == 0) {
                mibeRaContextMenuStrip.Items.Insert(0, currentSystemSelectedObjectToolStripLabel);
                mibeRaContextMenuStrip.Show(systemTreeView.PointToScreen(e.Location));
            } else {
                systemItemContextMenuStrip.Items.Insert(0, currentSystemSelectedObjectToolStripLabel);

                // Nodes without a Tag are not configuration items, so duplicate and delete are
                // disabled for them.
                bool isConfigItem = systemTreeView.SelectedNode.Tag != null;
                duplicateSystemItemMenuItem.Enabled = isConfigItem;
                deleteSystemItemMenuItem.Enabled = isConfigItem;

                // A move is offered only when GetSystemMoveTarget finds a valid target. Top and
                // Bottom use the same checks as Up and Down, because a nearest target exists
                // whenever a farthest one does.
                bool canMoveUp = GetSystemMoveTarget(systemTreeView.SelectedNode, SystemMoveDirection.Up) != null;
                bool canMoveDown = GetSystemMoveTarget(systemTreeView.SelectedNode, SystemMoveDirection.Down) != null;
                // The arrange menu only applies to config items stored in the shared system
                // XML document.
                arrangeSystemItemMenuItem.Visible = systemTreeView.SelectedNode.Tag is SysGenericObj;
                arrangeSystemItemMenuItem.Enabled = canMoveUp || canMoveDown;
                bringToTopSystemItemMenuItem.Enabled = canMoveUp;
                bringUpSystemItemMenuItem.Enabled = canMoveUp;
                sendDownSystemItemMenuItem.Enabled = canMoveDown;
                sendToBottomSystemItemMenuItem.Enabled = canMoveDown;
                systemItemContextMenuStrip.Show(systemTreeView.PointToScreen(e.Location));
            }
        }
        private void bringToTopSystemItemMenuItem_Click(object sender, EventArgs e) {
            MoveSystemObject(SystemMoveDirection.Top);
        }
        private void bringUpSystemItemMenuItem_Click(object sender, EventArgs e) {
            MoveSystemObject(SystemMoveDirection.Up);
        }
        private void sendDownSystemItemMenuItem_Click(object sender, EventArgs e) {
            MoveSystemObject(SystemMoveDirection.Down);
        }
        private void sendToBottomSystemItemMenuItem_Click(object sender, EventArgs e) {
            MoveSystemObject(SystemMoveDirection.Bottom);
        }
        /// <summary>
        /// Returns the sibling that a move puts the node next to, or null. Only siblings whose
        /// SysGenericObj XML node has the same XML parent count as targets. Up and Down take the
        /// nearest match, while Top and Bottom keep scanning and take the farthest.
        /// </summary>
        private TreeNode GetSystemMoveTarget(TreeNode node, SystemMoveDirection direction) {
            if (node?.Parent == null || !(node.Tag is SysGenericObj sys) || sys.my_node?.ParentNode == null) {
                return null;
            }

            // Here bottom means "scan to the end", so it is true for Top as well as Bottom.
            bool up = direction == SystemMoveDirection.Top || direction == SystemMoveDirection.Up;
            bool bottom = direction == SystemMoveDirection.Top || direction == SystemMoveDirection.Bottom;
            TreeNodeCollection siblings = node.Parent.Nodes;
            TreeNode target = null;
            int step = up ? -1 : 1;
            // Example: node at index 2 of 5 with direction Up. Scanning starts at 1 and stops at
            // the first matching sibling. With Top it goes on to index 0, and the last match
            // becomes the target.
            int index = node.Index + step;
            while (index >= 0 && index < siblings.Count) {
                SysGenericObj siblingSys = siblings[index].Tag as SysGenericObj;
                if (siblingSys?.my_node?.ParentNode == sys.my_node.ParentNode) {
                    target = siblings[index];
                    if (!bottom) {
                        break;
                    }
                }
                index += step;
            }
            return target;
        }
        /// <summary>
        /// Moves the selected system item in both the tree and the XML document, so the two orders
        /// stay the same.
        /// </summary>
        private void MoveSystemObject(SystemMoveDirection direction) {
            if (SearchTextBoxHasValueToSearch) {
                ResetSearchTextBoxToDefaultStatus(true);
            }

            TreeNode selected = systemTreeView.SelectedNode;
            TreeNode target = GetSystemMoveTarget(selected, direction);
            if (target == null) {
                return;
            }

            // The casts rely on GetSystemMoveTarget having returned non-null, which requires both
            // Tags to be SysGenericObj.
            XmlNode selectedConfigNode = ((SysGenericObj)selected.Tag).my_node;
            XmlNode targetConfigNode = ((SysGenericObj)target.Tag).my_node;
            bool up = direction == SystemMoveDirection.Top || direction == SystemMoveDirection.Up;
            // The selection event is switched off while nodes are removed and reinserted. The
            // finally block switches it back on even if a step throws.
            EnableTreeViewSelectionEvent = false;
            try {
                TreeNodeCollection siblings = selected.Parent.Nodes;
                siblings.Remove(selected);
                // target.Index is read after the removal. Example, moving down: selected at 1 and
                // target at 2. After removal the target is at 1, and inserting at 2 places the
                // selected node just after it. Moving up: selected at 2 and target at 1. Inserting
                // at 1 places it just before.
                siblings.Insert(up ? target.Index : target.Index + 1, selected);

                if (up) {
                    // Inserting a node that is already in the XML document first takes it out of
                    // its old place, so this moves the node rather than copying it.
                    selectedConfigNode.ParentNode.InsertBefore(selectedConfigNode, targetConfigNode);
                } else {
                    selectedConfigNode.ParentNode.InsertAfter(selectedConfigNode, targetConfigNode);
                }
                systemTreeView.SelectedNode = selected;
            } finally {
                EnableTreeViewSelectionEvent = true;
            }
        }
        /// <summary>
        /// Shows the interface context menu at point p, converted to screen coordinates from
        /// source.
        /// </summary>
        private void rightButtonEventForFlashAndTreeView(Point p, Control source) {
            TryGetFocusedTreeNode(out _, out TreeView tView);
            // From the system tree, the interface tree selected before it is used instead, and its
            // parent tab page is shown.
            if (tView == systemTreeView) {
                tView = SelectedTreeViewBeforSystem;
                if (tView == null) {
                    return;
                }
                mainTabControl.SelectedTab = (TabPage)tView.Parent;
            }
            if (tView == null) {
                return;
            }
            if (tView.SelectedNode != null) {
                // The menu is shown only when there is a selected node and
                // PrepareInterfaceRightClickMenu returns true.
                if (PrepareInterfaceRightClickMenu(tView.SelectedNode)) {
                    treeUIMenu.Show(source.PointToScreen(p));
                }
            }
        }
        /// <summary>
        /// Adds direction (for example +1 or -1) to the selected int or double property. Any other
        /// type, a failed parse or any exception returns false.
        /// </summary>
        private bool TryChangeSelectedGridItemValue(int direction, Control focused) {
            if (propertyGrid1.SelectedGridItem == null || propertyGrid1.SelectedGridItem.Value == null) {
                return false;
            }
            try {
                var modifySGI = propertyGrid1.SelectedGridItem;
                var d_type = modifySGI.PropertyDescriptor?.PropertyType;
                if (d_type == null) {
                    return false;
                }
                object value = null;
                // Example: an int value of 5 with direction -1 gives 4.
                if (d_type == typeof(int)) {
                    if (int.TryParse(modifySGI.Value.ToString(), out int int_val)) {
                        value = int_val + direction;
                    }
                }
                else if (d_type == typeof(double)) {
                    if (double.TryParse(modifySGI.Value.ToString(), out double double_val)) {
                        value = double_val + direction;
                    }
                }
                if (value != null) {
                    // Collects the selected item and its parents up to the top-level property.
                    // path[0] is the edited item and the last entry is the top-level property.
                    List<GridItem> path = new List<GridItem>();
                    GridItem current = modifySGI;
                    // Walk up through the property and array value levels to the top-level property.
                    while (current != null && (current.GridItemType == GridItemType.Property ||
                            current.GridItemType == GridItemType.ArrayValue)) {
                        path.Add(current);
                        current = current.Parent;
                    }
                    if (path.Count == 0) {
                        return false;
                    }
                    object rebuilt = value;
                    int count = path.Count;
                    // Writes the new value into each parent's Value and moves one level up.
                    // Example: editing X of a Point property: X is set on path[1].Value, a boxed
                    // Point, and that Point then becomes the value written for the top-level
                    // property.
                    for (int i = 0; i < count - 1; i++) {
                        object parentObj = path[i + 1].Value;
                        // A missing parent value means the change cannot be carried upward, so
                        // nothing is written at the top level.
                        if (parentObj == null) {
                            return false;
                        }
                        path[i].PropertyDescriptor.SetValue(parentObj, rebuilt);
                        rebuilt = parentObj;
                    }
                    PropertyDescriptor lastPD = path[count - 1].PropertyDescriptor;
                    // The descriptor is recognised by its type name. For a merged selection the
                    // value is written to every object in selected_objs.
                    if (lastPD.GetType().Name == "MergePropertyDescriptor") {
                        // UI-only tri-state merge: write to every selected flash object so they stay
                        // in sync. The model target is path[count-1].Value (IUIMerge.Target).
                        lastPD.SetValue(selected_objs.ToArray(), rebuilt);
                    } else {
                        // Top-level property — get the owner object
                        GridItem root = modifySGI;
                        // For an ordinary property, the value is written to the grid's root item,
                        // or to SelectedObject when the root has no value.
                        while (root.Parent != null) {
                            root = root.Parent;
                        }
                        // Fallback: GetValue may return null for top-level properties in UITypeEditor
                        // contexts; use SelectedObject directly.
                        object owner = root.Value ?? propertyGrid1.SelectedObject;
                        lastPD.SetValue(owner, rebuilt);
                    }
                    // A focused text box (or a type derived directly from TextBox) is given the
                    // new text, because the grid change alone would not update it.
                    if (focused != null) {
                        if (focused is TextBox || focused.GetType().BaseType == typeof(TextBox)) {
                            focused.Text = value.ToString();
                        }
                    }
                    propertyGrid1.Invalidate();
                    // Focus goes to the first visible, enabled editor found in the grid, or back
                    // to the caller's control if none is found.
                    Control editor = FindPropertyGridEditor(propertyGrid1);
                    if (editor != null) {
                        editor.Focus();
                    } else if (focused != null) {
                        focused.Focus();
                    }
                    return true;
                }
            }
            catch {
            }
            // Reached for unsupported types, failed parses, missing parents and any exception,
            // which is swallowed.
            return false;
        }

        /// <summary>
        /// Depth-first search: the control itself is checked before its children, and the first
        /// visible, enabled TextBox or ComboBox found is returned. A hidden or disabled editor is
        /// passed over, but its children are still searched.
        /// </summary>
        private Control FindPropertyGridEditor(Control parent) {
            if (parent == null) return null;

            if (parent.GetType().BaseType == typeof(TextBox) ||
                parent.GetType().BaseType == typeof(ComboBox) ||
                parent is TextBox ||
                parent is ComboBox) {

                if (parent.Visible && parent.Enabled) {
                    return parent;
                }
            }

            foreach (Control child in parent.Controls) {
                Control found = FindPropertyGridEditor(child);
                if (found != null) {
                    return found;
                }
            }

            return null;
        }
    }
}
