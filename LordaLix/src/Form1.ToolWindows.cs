/*
 * Main-window code for the tool windows, the status-strip and main-toolbar buttons, startup
 * project opening, project tidy-up and renaming. Toolbar and status-strip click handlers dispatch
 * on the clicked item to Show… methods. Each Show… method keeps one instance of its window in a
 * field, creates it when the field is null or disposed, and otherwise brings it forward. Project
 * state is read and written through RuntimeCurrentLoadedProjectInfo, _primaryFlashCfgFile and the
 * shared project-manager instance. Reopening a project goes through
 * CloseConfiguratorMainEntryPoint and then ChangeAndOpenWorkingDirectory, in that order.
 */
#define DEBUG_DEVICES_BIT
#define DEBUG_DEVICES_ETH
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using commComponents;
using Utils;
using System.Xml;
using System.Text;
using PulsarWeb;
using commComponents.GlobalizedPropertyGrid;
using UIComponents;
using ProjectManager;
using ProjectManager.Business;
using System.Diagnostics;
using Microsoft.Win32;
using CalnoVio.UI;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using ServerMgr;
using System.Diagnostics.Eventing.Reader;
using System.Collections.Generic;
using LordaLix.Clipboard;
using System.Windows.Forms.Layout;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;
using CustomFontDialog;
using ServerMgr.UOdefsServer;
using LordaLix.TranslatorTool;
using LordaLix.TranslatorTool.Culture;
using AlvoNo;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using LordaLix.Properties;
using LordaLix.Updater;
using ClipboardManager = LordaLix.Clipboard.ClipboardManager;
using Screen = System.Windows.Forms.Screen;
using getfiles_handler = ServerMgr.ServerMgrForm.getfiles_handler;
using send_file_handler = ServerMgr.ServerMgrForm.send_file_handler;

namespace LordaLix
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Trims the project in three steps. First the config file drops unused resources for the
        /// valid multi-site names and files. Then the "remotes" folder is tidied according to
        /// whether any SysIRTrans object exists under sysNode. Finally, only when a marker file
        /// exists under common application data or a debugger is attached, object GUIDs in groups
        /// are refreshed, and on success the project is saved, closed and reopened.
        /// </summary>
        public void ExecuteProjectOptimization()
        {
            _primaryFlashCfgFile.OptimizeResources(GetValidMultiSiteNames(), GetValidMultiSiteFiles());

            List<object> knxIRs = new List<object>();

            // The list is filled through ref with every object of the listed types found below
            // sysNode; an empty list means the system tree holds no such object.
            searchObjectsInProjectIteration(ref knxIRs, new Type[] { typeof(sysComponents.SysIRTrans) }, sysNode);

            if (knxIRs.Count == 0)
            {
                if (Directory.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "remotes"))
                {
                    // The recursive flag deletes the folder with all its contents; without it
                    // Directory.Delete throws on a non-empty folder.
                    Directory.Delete(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "remotes", true);
                }
            }
            else
            {
                if (Directory.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "remotes"))
                {
                    // Despite its name, this array holds every file directly in the folder,
                    // whatever its extension; subfolders are neither listed nor touched.
                    string[] pngFiles = Directory.GetFiles(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "remotes");

                    for (int i = 0; i < pngFiles.Length; i++)
                    {
                        // The comparison is exact and case-sensitive, and the extension includes
                        // the dot: "a.rem" is kept, while "a.REM" and "a.png" are deleted.
                        if (Path.GetExtension(pngFiles[i]) != ".rem")
                        {
                            File.Delete(pngFiles[i]);
                        }
                    }
                }
            }

            string ziPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Elrivex" + Path.DirectorySeparatorChar + "BelriVo" + Path.DirectorySeparatorChar + "dorvador.txt";

            if (File.Exists(ziPath) || System.Diagnostics.Debugger.IsAttached)
            {
                // The save-and-reload sequence runs only when this call returns true; on false the
                // project stays open as it is.
                if (UIGroupManager.RefreshGuidOfObjectsInGroup(proLineTreeView.Nodes[0]))
                {
                    // The project is captured before closing so the same instance can be handed
                    // back to the project manager for reopening.
                    Project project = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject;
                    // Saving comes before CloseConfiguratorMainEntryPoint, so the refreshed GUIDs
                    // are on disk when the project is reopened from its file.
                    _primaryFlashCfgFile.Save(project.ProjectFilePath);
                    RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();
                    CloseConfiguratorMainEntryPoint(true);
                    ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(project);
                    OpenConfiguratorMainEntryPoint();
                }
            }
        }

        /// <summary>
        /// Status-strip click dispatcher; each label maps to one action, and labels not listed here
        /// do nothing.
        /// </summary>
        private void windowBottonStatusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == serverStatusToolStripStatusLabel || e.ClickedItem == genericMessagesToolStripStatusLabel)
            {
                // The URL is copied only while the server runs and the URL is set; otherwise the
                // click has no effect.
                if (IsServerRunning && !string.IsNullOrEmpty(webserver_url))
                {
                    try
                    {
                        // Any exception from the clipboard, such as another process holding it
                        // open, is swallowed, so a failed copy is silent.
                        System.Windows.Forms.Clipboard.SetText(webserver_url);
                    }
                    catch
                    {
                    }
                }
            }
            else if (e.ClickedItem == serverManagerToolStripStatusLabel)
            {
                ShowServerManagementWindow();
            }
            else if (e.ClickedItem == updatesToolStripStatusLabel)
            {
                // The pending balloon tip is dismissed first so it doesn't stay over the updates
                // window.
                DismissUpdateBalloonToolTip();
                ShowUpdatesWindow();
            }
            else if (e.ClickedItem == plantManagerToolStripStatusLabel)
            {
                ShowPlantManagementWindow();
            }
            else if (e.ClickedItem == VPNtoolStripStatusLabel)
            {
                // The VPN label is inert until the cloud user has logged in.
                if (!cloud_manager.User.IsLoggedIn) return;

                // Launching the external remote client takes priority; the VPN install dialog is
                // reached only when no client executable is found.
                string remoteClientPath = FindCalnoVioExe();
                if (!string.IsNullOrEmpty(remoteClientPath) && File.Exists(remoteClientPath))
                {
                    string serial = GetServerSerial();
                    string currentUiCultureName = Thread.CurrentThread.CurrentUICulture?.Name ?? ENGLISH_CULTURE;
                    // Quotes are stripped from the serial so it stays a single quoted argument:
                    // serial AB"C1 with culture it-IT gives "ABC1" --from-configurator --hide-user
                    // --lang it-IT. Without a serial only the switches are passed.
                    string args = !string.IsNullOrWhiteSpace(serial)
                        ? $"\"{serial.Replace("\"", string.Empty)}\" --from-configurator --hide-user --lang {currentUiCultureName}"
                        : $"--from-configurator --hide-user --lang {currentUiCultureName}";
                    try
                    {
                        // On success or on failure the method returns at the end of this block, so
                        // the install dialog and the not-found message are skipped.
                        Process.Start(remoteClientPath, args);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this,
                            "Failed to start Elrivex Remote Client:\n" + ex.Message,
                            "Elrivex Remote Client",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    return;
                }

                // When either the VPN software or its virtual network adapter is missing, the
                // install dialog is shown and the status refreshed; the not-found message appears
                // only when both are present.
                if (!VpnManager.IsSoftEtherInstalled() || !VpnManager.IsVirtualNicCreated())
                {
                    using (SoftEtherInstallForm form = new SoftEtherInstallForm())
                        form.ShowDialog(this);
                    UpdateVpnStatus();
                    return;
                }

                MessageBox.Show(this,
                    "Elrivex Remote Client was not found.\nPlease make sure Elrivex Remote Client is installed on this computer.",
                    "Elrivex Remote Client",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Searches for the client executable and returns the first existing path, or null. For
        /// each of the two key names, HKCU is checked before HKLM, and "InstallPath" wins over
        /// "Path". Then come 64-bit and x86 Program Files, the application folder, and finally
        /// Release and Debug build folders four levels above it. Any exception ends the search with
        /// null.
        /// </summary>
        private string FindCalnoVioExe()
        {
            try
            {
                string[] registryKeys = new string[]
                {
                    @"Software\Elrivex\RemoteClient",
                    @"Software\Elrivex\Elrivex Remote Client"
                };

                foreach (string key in registryKeys)
                {
                    using (RegistryKey userKey = Registry.CurrentUser.OpenSubKey(key))
                    {
                        // "as string" yields null for a missing value or a non-string value type;
                        // a missing key makes userKey null, so both reads give null.
                        string path = userKey?.GetValue("InstallPath") as string ?? userKey?.GetValue("Path") as string;
                        // A registry value may name the executable itself or the folder that holds
                        // it; a folder is only accepted if CalnoVio.exe exists inside it.
                        if (!string.IsNullOrEmpty(path) && File.Exists(path))
                            return path;
                        if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                        {
                            string candidate = Path.Combine(path, "CalnoVio.exe");
                            if (File.Exists(candidate))
                                return candidate;
                        }
                    }

                    using (RegistryKey machineKey = Registry.LocalMachine.OpenSubKey(key))
                    {
                        string path = machineKey?.GetValue("InstallPath") as string ?? machineKey?.GetValue("Path") as string;
                        if (!string.IsNullOrEmpty(path) && File.Exists(path))
                            return path;
                        if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                        {
                            string candidate = Path.Combine(path, "CalnoVio.exe");
                            if (File.Exists(candidate))
                                return candidate;
                        }
                    }
                }

                // ProgramW6432 names the 64-bit Program Files folder even for a 32-bit process on
                // 64-bit Windows; where it is unset, the special-folder path is used instead.
                string programFiles = Environment.GetEnvironmentVariable("ProgramW6432");
                if (string.IsNullOrEmpty(programFiles))
                    programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                string candidateInstalled = Path.Combine(programFiles, @"Elrivex\Elrivex Remote Client\CalnoVio.exe");
                if (File.Exists(candidateInstalled))
                    return candidateInstalled;

                string candidateInstalledX86 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), @"Elrivex\Elrivex Remote Client\CalnoVio.exe");
                if (File.Exists(candidateInstalledX86))
                    return candidateInstalledX86;

                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                string localCandidate = Path.Combine(baseDir, "CalnoVio.exe");
                if (File.Exists(localCandidate))
                    return localCandidate;

                // Four parent steps are resolved against the base directory: C:\a\b\c\d\e\ becomes
                // C:\a\CalnoVio\CalnoVio\bin\Release\CalnoVio.exe. The Release build is preferred
                // over the Debug one.
                string repoReleaseCandidate = Path.GetFullPath(Path.Combine(baseDir, @"..\..\..\..\CalnoVio\CalnoVio\bin\Release\CalnoVio.exe"));
                if (File.Exists(repoReleaseCandidate))
                    return repoReleaseCandidate;

                string repoDebugCandidate = Path.GetFullPath(Path.Combine(baseDir, @"..\..\..\..\CalnoVio\CalnoVio\bin\Debug\CalnoVio.exe"));
                if (File.Exists(repoDebugCandidate))
                    return repoDebugCandidate;
            }
            catch
            {
            }

            // Reached when no candidate exists or when the search threw; callers treat null or
            // empty as "client not installed".
            return null;
        }

        private void vpnStatusTimer_Tick(object sender, EventArgs e)
        {
            // Refreshes the VPN label on every timer tick, so its state follows changes made
            // outside the application.
            UpdateVpnStatus();
        }

        private void panel1_Scroll(object sender, ScrollEventArgs e)
        {
            // The control's scroll offset follows the panel's AutoScrollPosition, which WinForms
            // reports as negative coordinates.
            m_axCtrl.AutoScrollOffset = panel1.AutoScrollPosition;
            // Refresh is queued rather than called directly, so it runs after the scroll event
            // completes and paints with the offset just set.
            panel1.BeginInvoke(new repaintDel(Refresh));
        }

        /// <summary>
        /// Startup hook: the splash screen is closed and the title bar state applied, then at most
        /// one project is opened by the first matching branch. All openings are queued with
        /// BeginInvoke, so they run after OnLoad has returned.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            SplashScreenElrivex.CloseForm(this);

            pulsarTitleBar.ChangeWindowState();

            ApplicationSettings.OnStartupOpen openOnStartUp = ApplicationSettings.GetStartUpOpenSetting();
            // A project file given on the command line is imported and opened first, as one that
            // another start hands over. Else a leftover temporary backup takes priority over the
            // startup setting. If one exists, its project is registered and opened, and the "last
            // opened project" option is ignored.
            if (Program.open_file)
            {
                // Opened from the message loop, once the window's handle is made.
                BeginInvoke(new Action(() => ShowMe(Program.file_to_open)));
            }
            else if (_primaryFlashCfgFile.ControlTempBackupFile(out string projectFilePath))
            {
                // Opened from the message loop, as a file given on the command line is.
                BeginInvoke(new Action(() =>
                {
                    // The backup's folder, not its file, identifies the project; a null result
                    // means nothing is opened and no message is shown.
                    string directory = Path.GetDirectoryName(projectFilePath);
                    Project project = ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.GetProjectAndSnapshots(directory, true);

                    if (project != null)
                    {
                        // The recovered project is added to the stored list before it is opened,
                        // so the project manager can find it there.
                        StoredProjectsShared.StoredProjects.Add(project);
                        ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(project);
                    }
                }));
            }
            else if (openOnStartUp == ApplicationSettings.OnStartupOpen.LastOpenProject)
            {
                if (ApplicationSettings.TryGetStartupProject(out string startupProjectFilePath))
                {
                    FileInfo startupFileInfo = new FileInfo(startupProjectFilePath);
                    // The stored project is matched by exact path string; a project that is not in
                    // the stored list is skipped without any message.
                    Project startupProject = StoredProjectsShared.StoredProjects.FirstOrDefault(p => p.ProjectFilePath == startupProjectFilePath);
                    if (startupProject != null)
                    {
                        int id = default;
                        string name = default;
                        string path = default;
                        string comment = default;
                        Version version = default;
                        LineTypeEnum currentLine = default;
                        int projectmode = default;
                        bool isBrickbox = default;
                        bool assignedRangesToRooms = default;
                        int defaultTemplate = default;
                        DateTime lastWrite = default;
                        string hash = default;
                        string errorMessage = default;
                        // This call validates the project file before opening. Of its outputs only
                        // errorMessage is used afterwards, for the failure dialog.
                        if (RuntimeCurrentLoadedProjectInfo.GetBasicsProjectInformations
                            (
                            false,
                            startupProject.ProjectFilePath,
                            out id,
                            out name,
                            out path,
                            out comment,
                            out version,
                            out currentLine,
                            out projectmode,
                            out isBrickbox,
                            out assignedRangesToRooms,
                            out defaultTemplate,
                            out lastWrite,
                            out hash,
                            out errorMessage)
                            )
                        {
                            // Opened from the message loop, as a file given on the command line is.
                            BeginInvoke(new Action(() =>
                            {
                                // Project info is set before the working directory changes,
                                // matching the order used for a project passed on the command
                                // line.
                                ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SetProjectInfoAfterStartWithArguments(startupProject, false);
                                ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(startupProject);
                            }));
                        }
                        else
                        {
                            // The caption is looked up in the resources for the current UI
                            // culture, while the body is the error text returned by the check
                            // above.
                            string errorText = _resourceManager.GetString("ErrorProcessingCap", Thread.CurrentThread.CurrentUICulture);
                            MessageBox.Show(this, errorMessage, errorText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a rename: the new name, comment and directory are written both to the project
        /// instance and to the runtime project info. A move then reopens the project, or starts the
        /// background reload. The method must stay public and keep its name, because
        /// OpenOrBringToFrontProjectManager looks it up by reflection with
        /// GetMethod("AfterRename").
        /// </summary>
        public void AfterRename(DialogResult result, Project editedProjectInstace, string previousProjectDirectoryPath, string newProjectDirectoryPath, string newProjectName, string newProjectDescription)
        {
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject = editedProjectInstace;
            editedProjectInstace.Name = newProjectName;
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName = newProjectName;
            editedProjectInstace.Comment = newProjectDescription;
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedComment = newProjectDescription;
            // update current structure descriptor path (folder editted)
            editedProjectInstace.FullDirectoryPath = newProjectDirectoryPath;
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory = newProjectDirectoryPath;
            RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();

            XmlDocument docWritten = new XmlDocument();
            // A "comments" attribute in the saved project file overrides the description just
            // assigned from the dialog.
            docWritten.Load(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
            if (docWritten.DocumentElement.Attributes["comments"] != null)
            {
                RuntimeCurrentLoadedProjectInfo.CurrentLoadedComment = docWritten.DocumentElement.Attributes["comments"].Value;
            }

            // With an unchanged directory nothing more happens; the project stays open under its
            // new name.
            if (previousProjectDirectoryPath != newProjectDirectoryPath)
            {
                if (result == DialogResult.Yes)
                {
                    // On Yes the configurator is closed and the edited project reopened through
                    // the project manager; the return skips the background reload.
                    CloseConfiguratorMainEntryPoint(false);
                    ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject = editedProjectInstace;
                    ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject);
                    return;
                }
                // Any other result with a changed directory starts the background worker;
                // RunWorkerAsync throws InvalidOperationException if that worker is still busy.
                openBackWork.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Pushes the popup's fields to the object with the popup's guid as five string properties:
        /// numbers through ToString (a width of 320 becomes "320"), and the close flag as "1" or
        /// "0".
        /// </summary>
        private void EditPopupUi(PopupItem popupItem)
        {
            elrivex.setPopupPropertyByGuid(popupItem.guid, "label", popupItem.name);
            elrivex.setPopupPropertyByGuid(popupItem.guid, "width", popupItem.Width.ToString());
            elrivex.setPopupPropertyByGuid(popupItem.guid, "height", popupItem.Height.ToString());
            elrivex.setPopupPropertyByGuid(popupItem.guid, "s_close", popupItem.ShowClose ? "1" : "0");
            elrivex.setPopupPropertyByGuid(popupItem.guid, "bg_color", popupItem.BackgroundColor.ToString());
        }

        /// <summary>
        /// Main-toolbar dispatcher. The property-grid click handler always runs first, even for
        /// disabled items; disabled items then do nothing. Undo/redo, deploy/upload and export are
        /// handled by their own handlers and ignored here.
        /// </summary>
        private void mainToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            OnClickEventWhenPropertyGridIsSelected(null, null);

            var selectedItem = e.ClickedItem;
            if (!selectedItem.Enabled)
            {
                return;
            }
            if (selectedItem == openProjectManagerToolStripSplitButton)
            {
                OpenOrBringToFrontProjectManager();
            }
            else if (selectedItem == saveProjectToolStripButton)
            {
                Save();
            }
            else if (selectedItem == addObjectToolStripButton)
            {
                ShowAddObjectsWindow(GetTabType());
            }
            else if (selectedItem == deleteObjectsToolStriptButton)
            {
                CancelObjects();
            }
            else if (selectedItem == arrangeObjectsToolStripButton)
            {
                ShowArrangeObjectsWindow();
            }
            else if (selectedItem == undoToolStripButton || selectedItem == redoToolStripButton)
            {
                // Handled in undo/redo methods.
            }
            else if (selectedItem == copyToolStripButton)
            {
                copyUImenuItem_Click(copyToolStripButton, new EventArgs());
            }
            else if (selectedItem == pasteToolStripSplitButton)
            {
                // The split button and the plain paste button share one handler; only the sender
                // passed along differs.
                pasteUImenuItem_Click(pasteToolStripSplitButton, new EventArgs());
            }
            else if (selectedItem == pasteToolStripButton)
            {
                pasteUImenuItem_Click(pasteToolStripButton, new EventArgs());
            }
            else if (selectedItem == clipboardToolStripButton)
            {
                ShowClipboardWindow();
            }
            else if (selectedItem == searchKnxToolStriptButton)
            {
                ShowSearchToolWindow();
            }
            else if (selectedItem == deployOrUploadToolStripButton || selectedItem == exportToolStriptButton)
            {
                // Handled in button click event.
            }
            else if (selectedItem == translatorToolStripButton)
            {
                ShowTranslatorWindow();
            }
            else if (selectedItem == userToolStripButton && !cloud_manager.User.IsLoggedIn)
            {
                // Login runs on the thread pool so the window stays responsive. Result is read
                // only after the task has finished, and the UI update is marshalled back with
                // Invoke because continuations run off the UI thread. A click while logged in does
                // nothing here.
                Task.Run(() => cloud_manager.Login()).ContinueWith(loginTask =>
                {
                    if (loginTask.Result)
                    {
                        Invoke(new Action(() =>
                        {
                            // Update UI based on cloud connection.
                            SetCloudUI();
                            cloud_manager.GetProjectsWithRetry();
                        }));
                    }
                });
            }
        }

        /// <summary>
        /// Chooses the object category for the add window. Example: a brickbox project on the
        /// trend-line tab gives System, and a non-brickbox project on any tab other than system or
        /// trend line gives ProLine.
        /// </summary>
        private TabTypeEnum GetTabType()
        {
            if (mainTabControl.SelectedTab != systemTabPage && !isBrickbox)
            {
                if (mainTabControl.SelectedTab != interfaceTrendLineTabPage)
                {
                    return TabTypeEnum.ProLine;
                }
                else
                {
                    return TabTypeEnum.TrendLine;
                }
            }
            else
            {
                return TabTypeEnum.System;
            }
        }

        /// <summary>
        /// Keeps a single project manager window, found in Application.OpenForms by the name
        /// "OpenWindow". A new window receives a wizard starter, the close callback and the
        /// AfterRename method; an existing one is restored if minimized and brought forward. The
        /// flag also closes that window's wait dialog when it is visible.
        /// </summary>
        private void OpenOrBringToFrontProjectManager(bool closeWaitDialogFromExternal = false)
        {
            MethodInfo afterRenameMethod = this.GetType().GetMethod("AfterRename");

            OpenWindow openWindow = (OpenWindow)Application.OpenForms[nameof(OpenWindow)];
            if (openWindow == null || openWindow?.IsDisposed == true)
            {
                openWindow = WinFactoryManager.CreateNewWindow<OpenWindow>(this
                    , new Action(() => { StartWizard(); })
                    , new Func<bool, bool>(CloseConfiguratorMainEntryPoint)
                    , afterRenameMethod);
                openWindow.Show();
                openWindow.BringToFront();
                // The Closed handler is attached only when the window is created, so each window
                // instance has one subscription.
                openWindow.Closed += new EventHandler(formOpen_Closed);
            }
            else
            {
                if (openWindow.WindowState == FormWindowState.Minimized)
                {
                    openWindow.WindowState = FormWindowState.Normal;
                }

                openWindow.BringToFront();
            }

            if (closeWaitDialogFromExternal)
            {
                if (openWindow.WaitDialog?.Visible == true)
                {
                    openWindow.WaitDialog.Close();
                }
            }
        }

        /// <summary>
        /// Opens the add-objects window for a tab category; without a loaded project name it does
        /// nothing. An active search filter is cleared first.
        /// </summary>
        void ShowAddObjectsWindow(TabTypeEnum tabType)
        {
            if (string.IsNullOrWhiteSpace(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName))
            {
                return;
            }

            // Close filtered search selection.
            if (SearchTextBoxHasValueToSearch)
            {
                ResetSearchTextBoxToDefaultStatus(true);
            }

            // The null-conditional makes the first test true exactly when the field is null; a
            // disposed form is replaced too, and a live one is only activated.
            if (_addObjectsForm?.IsDisposed == null || _addObjectsForm.IsDisposed)
            {
                // An empty trend-line tree needs a device before objects can be added, so the user
                // must pick one. Cancelling the picker opens no window.
                if ((tabType == TabTypeEnum.TrendLine) && (trendLineTreeView.Nodes[0].Nodes.Count == 0))
                {
                    TrendLineProductTypes elrivex_device = default;

                    DialogResult pickerResult = commComponents.TrendLineDevicePickerForm.ShowPicker(this, out elrivex_device);
                    if (pickerResult != DialogResult.OK)
                    {
                        return;
                    }

                    commComponents.commonDefs.addDeviceDelegate.Invoke((int)elrivex_device, trendLineTreeView, "MenuItemClick", 0);
                    // Pending messages are processed so the device added by the delegate appears
                    // in the tree before the node count is checked again.
                    Application.DoEvents();
                    if (trendLineTreeView.Nodes[0].Nodes.Count == 0)
                    {
                        return;
                    }
                }

                _addObjectsForm = WinFactoryManager.CreateNewWindow<AddObjForm>(this);
                _addObjectsForm.loadObjects(tabType, false, GetAvailableTypes(tabType));
                _addObjectsForm.Show();
            }
            else
            {
                _addObjectsForm.Activate();
            }
        }

        /// <summary>
        /// Maps a tab category to its hashtable of addable types; any unlisted value falls back to
        /// the UI types.
        /// </summary>
        private Hashtable GetAvailableTypes(TabTypeEnum tabType)
        {
            switch (tabType)
            {
                case TabTypeEnum.ProLine:
                    return availableUITypes;

                case TabTypeEnum.TrendLine:
                    return availableUIWidgetTypes;

                case TabTypeEnum.System:
                    return availableSysTypes;

                default:
                    return availableUITypes;
            }
        }

        private void ShowRenameCurrentProjectWindow()
        {
            // The project is captured before the dialog so AfterRename receives the instance that
            // was loaded when renaming began.
            Project editedProjectInstace = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject;

            DialogResult renameDialogResult = RenameForm.RenameFormActivator.ShowRenameDialog(
                this,
                RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory,
                RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName,
                RuntimeCurrentLoadedProjectInfo.CurrentLoadedComment,
                true,
                new Func<bool, bool>(CloseConfiguratorMainEntryPoint),
                out string newProjectName,
                out string newProjectDescription,
                out string newProjectDirectoryPath
            );

            // Only Yes and No apply the rename; any other result, such as Cancel, discards the
            // dialog's output.
            if (renameDialogResult == DialogResult.Yes || renameDialogResult == DialogResult.No)
            {
                AfterRename(renameDialogResult, editedProjectInstace, editedProjectInstace.FullDirectoryPath, newProjectDirectoryPath, newProjectName, newProjectDescription);
            }
        }

        /// <summary>
        /// Three arrange windows are cached: landscape and portrait for ProLine, chosen by
        /// viewInLandscape, and one for TrendLine. Each is recreated when null or disposed,
        /// activated when visible and shown otherwise. Other line types open nothing.
        /// </summary>
        private void ShowArrangeObjectsWindow()
        {
            if (currentLine == LineTypeEnum.ProLine)
            {
                if (viewInLandscape)
                {
                    if (_landscapeArrangeForm == null || _landscapeArrangeForm.IsDisposed)
                    {
                        _landscapeArrangeForm = WinFactoryManager.CreateNewWindow<arrForm2>(this, this);
                    }

                    if (_landscapeArrangeForm.Visible)
                    {
                        _landscapeArrangeForm.Activate();
                    }
                    else
                    {
                        _landscapeArrangeForm.Show();
                    }
                }
                else
                {
                    if (_prolinePortraitArrangeForm == null || _prolinePortraitArrangeForm.IsDisposed)
                    {
                        _prolinePortraitArrangeForm = WinFactoryManager.CreateNewWindow<ArrFormProlinePortrait>(this, this);
                    }

                    if (_prolinePortraitArrangeForm.Visible)
                    {
                        _prolinePortraitArrangeForm.Activate();
                    }
                    else
                    {
                        _prolinePortraitArrangeForm.Show();
                    }
                }
            }
            else if (currentLine == LineTypeEnum.TrendLine)
            {
                if (_portraitArrangeForm == null || _portraitArrangeForm.IsDisposed)
                {
                    _portraitArrangeForm = WinFactoryManager.CreateNewWindow<ArrFormPortrait>(this, this);
                }

                if (_portraitArrangeForm.Visible)
                {
                    _portraitArrangeForm.Activate();
                }
                else
                {
                    _portraitArrangeForm.Show();
                }
            }
        }

        private void ShowClipboardWindow()
        {
            if ((_clipboardUI == null) || _clipboardUI.IsDisposed)
            {
                // The clipboard window gets the shared clipboard manager and the paste button, so
                // the two stay tied to the same clipboard.
                _clipboardUI = WinFactoryManager.CreateNewWindow<ClipboardUI>(this, _clipboardManager, pasteToolStripButton);
                _clipboardUI.Show();
            }
            else
            {
                _clipboardUI.Activate();
            }
        }

        private void ShowSearchToolWindow()
        {
            if (_searchKnxGroupForm == null || _searchKnxGroupForm?.IsDisposed == true)
            {
                // The search window searches by group through getObjectsByGroup and can reset this
                // form's search box through the callback; it also receives the tab control, the
                // property grid and all three tree views.
                _searchKnxGroupForm = WinFactoryManager.CreateNewWindow<SearchKnxWindow>(this,
                    treeViewIcons,
                    new SearchKnxWindow.SearchObjectByKnxGroupDelegate(getObjectsByGroup),
                    new SearchKnxWindow.ResetSearchTextBoxFromForm1(() =>
                    {
                        ResetSearchTextBoxToDefaultStatus(true);
                    }),
                    mainTabControl,
                    propertyGrid1,
                    proLineTreeView,
                    trendLineTreeView,
                    systemTreeView);

                _searchKnxGroupForm.Show();
            }

            // A window created just above is already visible at this point, so it is also
            // activated.
            if (_searchKnxGroupForm.Visible)
            {
                _searchKnxGroupForm.Activate();
            }
            else
            {
                _searchKnxGroupForm.Show();
            }
        }

        /// <summary>
        /// Null-safe: when the search window has never been opened, or is hidden, the selection is
        /// not refreshed.
        /// </summary>
        private void RefreshSelectionStatusIfShowSearchToolWindowIsVisible()
        {
            if (_searchKnxGroupForm?.Visible == true)
            {
                _searchKnxGroupForm.RefreshSelectionStatus();
            }
        }

        /// <summary>
        /// Shows the translator modally and writes the languages back only if they changed. The
        /// wait dialog covers reading the project languages and building the form; it is refreshed
        /// and brought to front because the UI thread stays busy until it closes.
        /// </summary>
        private void ShowTranslatorWindow()
        {
            WaitDialog waitDialog = new WaitDialog();
            waitDialog.Show(this);
            waitDialog.Refresh();
            waitDialog.BringToFront();

            _primaryFlashCfgFile.TryGetProjectLanguages(out int defaultLanguage, out int[] customLanguages);
            TranslatorForm translatorForm = WinFactoryManager.CreateNewWindow<TranslatorForm>(
                this,
                defaultLanguage,
                customLanguages,
                SelectedTreeViewBeforSystem,
                translatorToolStripButton,
                new TreeViewEventHandler(linesTreeViews_AfterSelect),
                new Action<bool>(s => UpdateWorkingAreaAndTreeStatus(s)),
                new Func<FunctionBaseClass>(GetLastSelectedFunction),
                new Func<Pagina_class>(GetLastSelectedPage),
                new Func<UIflashObj>(GetLastSelectedObject));

            waitDialog.Close();

            translatorForm.ShowDialog();

            // Languages are compared as integers parsed from their XML form; -1 stands for "no
            // default language", so removing the default counts as a change.
            int currentDefaultLanguage = translatorForm.LanguagesDataSet.DefaultLanguage != null ? int.Parse(translatorForm.LanguagesDataSet.DefaultLanguage.ToXml()) : -1;
            int[] currentCustomLanguages = translatorForm.LanguagesDataSet.CustomLanguages.Select(cl => int.Parse(cl.ToXml())).ToArray();

            bool modifiedDefaultLanguage = defaultLanguage != currentDefaultLanguage;
            // The comparison is order-sensitive: {1, 2} against {2, 1} counts as modified and
            // rewrites the project languages.
            bool modifiedCustomLanguages = !customLanguages.SequenceEqual(currentCustomLanguages);
            if (modifiedDefaultLanguage || modifiedCustomLanguages)
            {
                _primaryFlashCfgFile.SetProjectLanguages(translatorForm.LanguagesDataSet.DefaultLanguage?.ToXml(),
                    translatorForm.LanguagesDataSet.CustomLanguages.Select(cl => cl.ToXml()));

                // The project is marked as modified only when the languages were written back.
                MarkProjectAsModified();
            }

            waitDialog.Dispose();
        }

        private void ShowVPN()
        {
        }

        /// <summary>
        /// Opens the system graphic editor modally for the object in sysNode's Tag, which must be a
        /// GlobalizedObject. Without sysNode nothing happens.
        /// </summary>
        private void ShowPlantManagementWindow()
        {
            if (sysNode != null)
            {
                object selectedObject = sysNode.Tag;
                PropertyDescriptorCollection propertyDescriptors = ((GlobalizedObject)selectedObject).GetProperties();

                // The object is passed by ref together with its property descriptors, so the
                // editor works on the same instance that the property grid shows.
                GraphicEditor.SystemGraphicEditorForm editor = new GraphicEditor.SystemGraphicEditorForm(ref selectedObject, propertyDescriptors)
                {
                    Owner = commonDefs.main_form,
                    TopMost = false,
                    TopLevel = true,
                    ShowInTaskbar = false
                };

                editor.ShowDialog();
                // The grid is invalidated after the editor closes so it repaints values changed in
                // the editor.
                propertyGrid1.Invalidate();
            }
        }

        private void ShowServerManagementWindow()
        {
            if (_serverManagementForm == null || _serverManagementForm?.IsDisposed == true)
            {
                _serverManagementForm = WinFactoryManager.CreateNewWindow<ServerMgrForm>(this,
                    RuntimeCurrentLoadedProjectInfo.RuntimeVersion.ToString(3));

                _serverManagementForm.setDataToMainForm = new ServerMgrForm.setDataToMainFormDelegate(SetServerManagerStatusLabelText);
                // GetEnvisionPassword is called here, and the delegate it returns is wrapped in
                // the server form's delegate type.
                _serverManagementForm.GetEnvisionPasswordDelegate = new ServerMgrForm.GetEnvisionPassword(GetEnvisionPassword());
                _serverManagementForm.parent = this;
                _serverManagementForm.Owner = this;
                _serverManagementForm.Show();
            }

            // Activate or Show is called according to the current visibility, so a hidden window
            // is shown again.
            if (_serverManagementForm?.Visible == true)
            {
                _serverManagementForm.Activate();
            }
            else if (_serverManagementForm?.Visible == false)
            {
                _serverManagementForm.Show();
            }
        }

        /// <summary>
        /// Shows details about new updates and provides options to initiate or cancel the update process.
        /// </summary>
        private void ShowUpdatesWindow()
        {
            // If there is at least one new update, instantiate and set values for the updates form.
            if (updatesForm == null || updatesForm?.IsDisposed == true)
            {
                // Without a report no form is created; when the field is still null, both checks
                // below are false and the click does nothing.
                if (checkClass.Report != null)
                {
                    // The parent culture gives the neutral language: for it-IT the code passed is
                    // "it".
                    string langCode = Thread.CurrentThread.CurrentUICulture.Parent.Name;

                    updatesForm = WinFactoryManager.CreateNewWindow<UpdatesForm>(this, langCode, checkClass.VersionInfo, checkClass.Report);
                    updatesForm.Show();

                    // The notification status is refreshed right after the form is shown, so the
                    // status label reflects that the updates were viewed.
                    UpdateNotificationStatus();
                }
            }
            if (updatesForm?.Visible == true)
            {
                updatesForm.Activate();
            }
            else if (updatesForm?.Visible == false)
            {
                updatesForm.Show();
            }
        }

        private void sysMenuAdd_Click(object sender, EventArgs e)
        {
            // Always opens the window for system objects, whichever tab is selected.
            ShowAddObjectsWindow(TabTypeEnum.System);
        }
    }
}
