/*
 * Main editor window: the constructor reads per-user registry settings (GUID, last use,
 * update-check flags), loads or creates cfgPath.xml, builds helper forms and a five-panel status
 * bar, loads the Flash player and prepares the delegates handed to pages and components. Recursive
 * helpers walk the interface tree (treeView1) and the system tree (treeViewSystem, sysNode),
 * matching node Tags by type, KNX group or an index path. The update check passes
 * CheckApplicationVersion and WriteUpdateInfo to CheckForUpdate as callbacks; the flow runs
 * showVersionDialog, then saveZipFile, then download progress reported back to WriteUpdateInfo.
 * Methods that may be called from worker threads re-invoke themselves on the UI thread before
 * touching controls.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Flash.External;
using System.Xml;
using commComponents;
using sysComponents;
using System.Xml.Linq;
using System.Threading;
using Communication;
using System.Runtime.InteropServices;
using serverMgmt;
using UIComponents;
using PulsarWeb;
using LordaLix.Properties;
using Tester;
using System.Web;
using Ionic.Zip;
using UndoMethods;
using Microsoft.Win32;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared server kind; WizardCompleted sends the Flash setup calls only when this is not
        /// Gateway.
        /// </summary>
        public static SysServerType server_type;
        public Form1()
        {

            current_instance = "";

            // Takes the parent of the working directory, not of the executable. Working directory
            // C:\App\bin gives C:\App\pianta\Base.swf.
            this.swfPath = Directory.GetParent(Directory.GetCurrentDirectory()).ToString()
                    + Path.DirectorySeparatorChar + "pianta" + Path.DirectorySeparatorChar + "Base.swf";

            regPath = "Software\\Elrivex\\Configurator";
            last_ver_checked = "";
            // Registers this form as the static main form before anything else is built, so
            // objects created below can already reach it.
            SysGenericObj.MainForm = this;
            // localDir must exist before cfgPath.xml is loaded from it or saved into it further
            // down.
            if (!Directory.Exists(localDir))
            {
                Directory.CreateDirectory(localDir);
            }
            // Any registry failure is swallowed. Fields not yet set keep their defaults:
            // last_ver_checked stays empty and block_check_ver stays false.
            try
            {
                start_up_time = DateTime.Now;
                // CreateSubKey opens the key if it exists and creates it otherwise, so the reads
                // below work on first run too.
                RegistryKey HKCU_mysoft = Registry.CurrentUser.CreateSubKey(regPath);
                object guid_value = HKCU_mysoft.GetValue("GUID");
                if (guid_value != null)
                    my_guid = HKCU_mysoft.GetValue("GUID").ToString();
                else
                {
                    // The GUID is generated once and stored, so later runs read back the same
                    // value.
                    my_guid = System.Guid.NewGuid().ToString();
                    HKCU_mysoft.SetValue("GUID", my_guid);
                }
                object last_use_value = HKCU_mysoft.GetValue("LastUse");

                if (last_use_value != null)
                {
                    try
                    {
                        // An unparseable LastUse falls back to the start-up time, the same value
                        // used when the entry is missing.
                        last_use_time = DateTime.Parse(HKCU_mysoft.GetValue("LastUse").ToString());
                    }
                    catch
                    {
                        last_use_time = start_up_time;
                    }
                }
                else
                    last_use_time = start_up_time;
                if (HKCU_mysoft.GetValue("LastVersionChecked") != null)
                {
                    last_ver_checked = HKCU_mysoft.GetValue("LastVersionChecked").ToString();
                }
                if (HKCU_mysoft.GetValue("BlockCheckVersion") != null)
                {
                    // Convert.ToBoolean accepts "True"/"False" in any case; any other text throws
                    // and lands in the outer catch, leaving block_check_ver false.
                    block_check_ver = Convert.ToBoolean(HKCU_mysoft.GetValue("BlockCheckVersion").ToString());
                }

            }
            catch { }
            commonDefs.main_form = this;
            string path = localDir + "\\cfgPath.xml";
            mRecreateAllExecutableResources();
            pathFile = new XmlDocument();
            // When cfgPath.xml is missing, an empty cfg_files root is created and saved right
            // away, so the file exists on the next start.
            if (File.Exists(path))
            {
                pathFile.Load(path);
            }
            else
            {

                pathFile.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><cfg_files></cfg_files>");
                pathFile.Save(path);
            }

            flashCfgFile = new cfgXml(this);

            // Node changes in the configuration are reported through this callback to
            // flash_cfg_NodeChanged.
            flashCfgFile.nodeAction = new cfgXml.nodeActionDetected(flash_cfg_NodeChanged);

            //Form nascosta di funzionalità
            formOpen = new Open(this);
            this.formOpen.Closed += new EventHandler(formOpen_Closed);
            formNew = new ProjectWizard(this);

            // The controls used from here on (toolStrip1, m_statusBar, Flash, panel1,
            // splitContainer1) are only touched after this call.
            InitializeComponent();
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);
            }
            //Form ridimensionata
            this.WindowState = FormWindowState.Maximized;

            // Disables every toolbar item from index 2 up to, but not including, the last one.
            // With 10 items, indices 2 to 8 are disabled while 0, 1 and 9 stay enabled.
            for (int i = 2; i < this.toolStrip1.Items.Count - 1; i++)
            {
                this.toolStrip1.Items[i].Enabled = false;
            }

            this.Text = applName;
            this.KeyPreview = true;

            StatusBarPanel m_folderOpenedPanel = new StatusBarPanel();
            m_folderOpenedPanel.Text = global::LordaLix.Properties.MyResources.BottomPanel_server_not_running;
            m_folderOpenedPanel.Icon = global::LordaLix.Properties.MyResources.server_off;
            m_folderOpenedPanel.AutoSize = StatusBarPanelAutoSize.Contents;
            // Tag false goes with the "server not running" text and icon set above.
            m_folderOpenedPanel.Tag = false;

            StatusBarPanel m_compiledHtmlUpToDate = new StatusBarPanel();
            m_compiledHtmlUpToDate.Text = "";
            m_compiledHtmlUpToDate.AutoSize = StatusBarPanelAutoSize.Contents;

            StatusBarPanel m_generalMessagePanel = new StatusBarPanel();
            m_generalMessagePanel.Text = "";
            m_generalMessagePanel.AutoSize = StatusBarPanelAutoSize.Spring;

            StatusBarPanel m_serverMgrPanel = new StatusBarPanel();
            m_serverMgrPanel.Text = "";

            // Builds a 20x20 icon from the bitmap with white made transparent. The finally block
            // disposes the bitmap even if icon creation throws.
            Bitmap icon_bitmap = global::LordaLix.Properties.MyResources.servers;
            try
            {
                icon_bitmap.MakeTransparent(Color.White);
                IntPtr Hicon = icon_bitmap.GetHicon();
                Icon icon_icon = Icon.FromHandle(Hicon);
                m_serverMgrPanel.Icon = new Icon(icon_icon, 20, 20);
            }
            finally
            {
                if (icon_bitmap != null)
                    icon_bitmap.Dispose();
            }

            m_serverMgrPanel.AutoSize = StatusBarPanelAutoSize.Contents;
            // String Tags identify the server and language panels apart from their position.
            m_serverMgrPanel.Tag = "server_conn";

            StatusBarPanel languageMessagePanel = new StatusBarPanel();
            languageMessagePanel.Text = global::LordaLix.Properties.MyResources.Language_name;
            languageMessagePanel.Icon = new Icon(global::LordaLix.Properties.MyResources.flag, 24, 20);
            languageMessagePanel.AutoSize = StatusBarPanelAutoSize.Contents;
            languageMessagePanel.Tag = "language";

            // Add order fixes the indices: setTextToServerMgrPanel writes Panels[3], which is
            // m_serverMgrPanel, the fourth panel added.
            m_statusBar.Panels.Add(m_folderOpenedPanel);
            m_statusBar.Panels.Add(m_compiledHtmlUpToDate);
            m_statusBar.Panels.Add(m_generalMessagePanel);
            m_statusBar.Panels.Add(m_serverMgrPanel);
            m_statusBar.Panels.Add(languageMessagePanel);

            updateTextForInterface();
            reloadResourcesSysAndUI();
            // The player stays hidden while it is attached as panel1's child and loaded.
            this.Flash.Visible = false;
            this.panel1.child = this.Flash;
            loadFlash();
            this.panel1.Refresh();
            this.splitContainer1.Panel1.Refresh();
            this.splitContainer1.Refresh();

            // m_call_delegate forwards to proxy.Call. These delegates reach pages through
            // initWithDelegate and components through setDelegatesToUIComp.
            this.m_call_delegate = new d_Call(this.proxy.Call);
            this.m_refresh_delegate = new d_Refresh(this.PropertyGridRefresh);
            this.m_searchObjByType_delegate = new d_searchObjByType(this.getObjectsInProjectsOfType);
            this.m_validateNewFile_delegate = new d_validateNewFile(this.flashCfgFile.validateNewFile);

            selected_function = new Function_class();
            selected_page = new Pagina_class();
            // The initial page gets null where setDelegatesToUIComp passes currentDir.
            selected_page.initWithDelegate(this.m_call_delegate, this.m_refresh_delegate,
                this.m_validateNewFile_delegate, this.m_searchObjByType_delegate, this.m_searchCommandDescs_delegate, this.m_searchStatusDescs_delegate, null);
            selected_objs = new List<UIflashObj>();
            obj_to_copy_bis = new List<object>();
            // The update check starts at construction; any failure is ignored and startup
            // continues.
            try
            {
                // Passes the running assembly's version plus two callbacks: one for download
                // progress and messages, one to compare against the downloaded version info.
                checkClass = new CheckForUpdate(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version,
                    new CheckForUpdate.WriteMessageDel(WriteUpdateInfo), CheckApplicationVersion);
                checkClass.OnDownloadXml();
            }
            catch { }
            this.Visible = false;

            // Undo/redo buttons follow the manager's stacks through these events.
            UndoRedoManager.Instance().RedoStackStatusChanged += new UndoRedoManager.OnStackStatusChanged(Form1_RedoStackStatusChanged);
            UndoRedoManager.Instance().UndoStackStatusChanged += new UndoRedoManager.OnStackStatusChanged(Form1_UndoStackStatusChanged);
            // The server manager form is owned by this window, reports its text through
            // setTextToServerMgrPanel and starts searching for servers in the background.
            serverMgrFrm = new ServerMgr.ServerMgrForm();
            this.serverMgrFrm.setDataToMainForm = new ServerMgr.ServerMgrForm.setDataToMainFormDelegate(this.setTextToServerMgrPanel);
            this.serverMgrFrm.parent = this;
            serverMgrFrm.Owner = this;

            this.serverMgrFrm.SearchServersBackground();
        }

        /// <summary>
        /// Undo is enabled exactly while the undo stack has items.
        /// </summary>
        void Form1_UndoStackStatusChanged(bool hasItems)
        {
            undoBtn.Enabled = hasItems;
        }

        void Form1_RedoStackStatusChanged(bool hasItems)
        {
            redoBtn.Enabled = hasItems;
        }
        /// <summary>
        /// Lets showVersionDialog call itself again on the UI thread.
        /// </summary>
        internal delegate void showDialogVersDel(DownloadedVersionInfo versionInfo);
        /// <summary>
        /// Invoke blocks the calling thread until the dialog path has run on the UI thread.
        /// Answering Yes starts the zip download through saveZipFile. Exceptions are swallowed.
        /// </summary>
        public void showVersionDialog(DownloadedVersionInfo version_info)
        {
            try
            {
                if (InvokeRequired)
                {
                    showDialogVersDel d = new showDialogVersDel(showVersionDialog);
                    Invoke(d, new object[] { version_info });
                }
                else
                {
                    VersionMessage vMess = new VersionMessage(version_info.latestVersion.ToString(), version_info.releaseNotes, regPath);
                    vMess.TopMost = true;
                    if (vMess.ShowDialog(this) == DialogResult.Yes)
                        saveZipFile();
                }
            }
            catch { }
        }

        //Check for application updates
        public void CheckApplicationVersion(DownloadedVersionInfo version_info)
        {
            try
            {
                // The dialog appears only when a newer version exists and either it differs from
                // the last checked version or blocking is off. Running 1.2, latest 1.3,
                // last_ver_checked "1.3" and block_check_ver true shows nothing; with
                // block_check_ver false it shows the dialog.
                if (version_info.latestVersion != null && System.Reflection.Assembly.GetEntryAssembly().GetName().Version < version_info.latestVersion)
                {
                    if (last_ver_checked != version_info.latestVersion.ToString() || !block_check_ver)
                    {
                        showVersionDialog(version_info);
                    }

                }

            }
            catch { }
        }

        /// <summary>
        /// Safe to call from any thread: off the UI thread it re-invokes itself through the status
        /// bar and returns. Writes the panel at index 3 and ignores any exception.
        /// </summary>
        public void setTextToServerMgrPanel(string text)
        {
            if (m_statusBar.InvokeRequired)
            {
                ServerMgr.ServerMgrForm.setDataToMainFormDelegate d = new ServerMgr.ServerMgrForm.setDataToMainFormDelegate(setTextToServerMgrPanel);
                m_statusBar.Invoke(d, new object[] { text });
                return;
            }
            try
            {
                StatusBarPanel temp_server_panel = m_statusBar.Panels[3];
                temp_server_panel.Text = text;
            }
            catch
            { }
        }

        /// <summary>
        /// Re-invokes itself on the UI thread, then asks where to save the update archive,
        /// defaulting to the desktop.
        /// </summary>
        private void saveZipFile()
        {
            if (InvokeRequired)
            {
                Invoke(new executeUIAction(saveZipFile));
                return;
            }
            SaveFileDialog svDialog = new SaveFileDialog();
            svDialog.FileName = "elrivexcfg.zip";
            svDialog.DefaultExt = "*.zip";
            svDialog.Filter = "ZIP files|*.zip|" + MyResources.Tutti_i_file + " (*.*)|*.*";
            svDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (svDialog.ShowDialog() == DialogResult.OK)
            {
                // Remembered so WriteUpdateInfo can open this same archive once the download ends.
                installer_path = svDialog.FileName;
                checkClass.FileDownload(svDialog.FileName);
            }
        }

        //Application update
        public void WriteUpdateInfo(string msg, short progress)
        {
            // The progress window is created on the first callback of a download.
            if (m_download_updates == null)
            {
                m_download_updates = new ProgressMessage();
                m_download_updates.openWindow();
            }
            // A progress of 200 marks completion; any other value is shown as a percentage, so 45
            // displays "Download... 45%".
            if (progress != 200)
            {
                m_download_updates.reportProgress("Download... " + progress + "%");
            }
            else
            {
                m_download_updates.closeWindow();
                // A non-empty msg on completion means the download failed and is shown as an
                // error.
                if (msg != "")
                {
                    System.Windows.Forms.MessageBox.Show(msg, MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show(MyResources.Downl_comp,
                        MyResources.MessageBox_warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        String path = System.IO.Path.GetTempPath();
                        using (ZipFile zip = new ZipFile(installer_path))
                        {
                            // Extracts into the temp folder and overwrites existing files, then
                            // looks for setup.exe at the top level of the archive.
                            zip.ExtractAll(path, ExtractExistingFileAction.OverwriteSilently);
                            if (System.IO.File.Exists(path + System.IO.Path.DirectorySeparatorChar + "setup.exe"))
                            {
                                // Application.Exit asks the message loops to close and then
                                // returns, so this code keeps running: it waits five seconds and
                                // then starts the extracted setup.exe.
                                System.Windows.Forms.Application.Exit();
                                System.Threading.Thread.Sleep(5000); //Process sleep.
                                System.Diagnostics.Process p = new System.Diagnostics.Process();
                                p.StartInfo.FileName = path + System.IO.Path.DirectorySeparatorChar + "setup.exe";
                                p.Start();

                            }
                            else
                                MessageBox.Show("Setup.exe not found.", MyResources.MessageBox_error,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                }

            }
        }

        public List<IKNXObj> getObjectsByGroup(string knxGroup)
        {
            List<IKNXObj> res_list = new List<IKNXObj>();
            // Requires a group of at least 5 characters: "1/2/3" is searched, while "1/2", null or
            // empty return an empty list.
            if (knxGroup != null && knxGroup != "" && knxGroup.Length >= 5)
            {
                // System matches are added before interface matches.
                searchObjectsByGroup(treeViewSystem.Nodes[0], knxGroup, ref res_list, true);
                searchObjectsByGroup(treeView1.Nodes[0], knxGroup, ref res_list, false);
            }
            return res_list;
        }

        /// <summary>
        /// Depth-first walk that adds matching Tags to objList. It keeps descending whether or not
        /// the current node matched.
        /// </summary>
        void searchObjectsByGroup(TreeNode nodeToCheck, string knxGroup, ref List<IKNXObj> objList, bool isSystem)
        {
            if (nodeToCheck.Tag != null)
            {
                if (isSystem)
                {
                    // In the system tree only SysGenericObj Tags are tested.
                    if (nodeToCheck.Tag is SysGenericObj && ((IKNXObj)nodeToCheck.Tag).HasKNXGroup(knxGroup))
                    {
                        objList.Add((IKNXObj)nodeToCheck.Tag);
                    }
                }
                else
                {
                    if (nodeToCheck.Tag is UIflashObj)
                    {
                        // On interface nodes, an exception from the cast or from HasKNXGroup just
                        // skips that node.
                        try
                        {
                            if (((IKNXObj)nodeToCheck.Tag).HasKNXGroup(knxGroup))
                                objList.Add((IKNXObj)nodeToCheck.Tag);
                        }
                        catch { }
                    }


                }
            }
            foreach (TreeNode childNode in nodeToCheck.Nodes)
            {
                searchObjectsByGroup(childNode, knxGroup, ref objList, isSystem);
            }
        }

        /// <summary>
        /// Looks only under sysNode. Intercom accounts and devices are not tree nodes; they are
        /// taken from the first SysPBX found. With no PBX the list stays empty.
        /// </summary>
        public List<object> getObjectsInProjectsOfType(Type type, bool in_sys)
        {
            List<object> resList = new List<object>();
            if (type != null)
            {
                if (type == typeof(SysIntercomAccount))
                {
                    searchObjectsInProjectIteration(ref resList, typeof(SysPBX), sysNode);
                    if (resList != null && resList.Count > 0)
                    {
                        // resList is replaced, so callers get the PBX's users, not the PBX itself.
                        List<SysIntercomAccount> pbxAccounts = ((SysPBX)resList[0]).users;
                        resList = new List<object>();
                        foreach (SysIntercomAccount account in pbxAccounts)
                        {
                            resList.Add(account);
                        }
                    }
                }
                else
                {
                    if (type == typeof(SysIntercomDevice))
                    {
                        searchObjectsInProjectIteration(ref resList, typeof(SysPBX), sysNode);
                        if (resList != null && resList.Count > 0)
                        {
                            List<SysIntercomDevice> pbxDevices = ((SysPBX)resList[0]).devices;
                            resList = new List<object>();
                            foreach (SysIntercomDevice device in pbxDevices)
                            {
                                resList.Add(device);
                            }
                        }
                    }
                    else
                    {
                        searchObjectsInProjectIteration(ref resList, type, sysNode);
                    }
                }
            }
            return resList;
        }

        /// <summary>
        /// Compares exact runtime types with GetType(), so a Tag of a derived type does not match.
        /// A null type matches nothing.
        /// </summary>
        void searchObjectsInProjectIteration(ref List<object> m_list, Type type, TreeNode node)
        {
            if (node.Tag != null && node.Tag.GetType() == type)
                m_list.Add(node.Tag);
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Tag != null && childNode.Tag.GetType() == type)
                {
                    m_list.Add(childNode.Tag);
                }
                if (childNode.Nodes.Count > 0)
                {
                    searchObjectsInProjectIteration(ref m_list, type, childNode);
                }
            }
        }

        /// <summary>
        /// Maps each voice-control system type to the UI type it drives. For any other caller
        /// searchType stays null and the result is empty.
        /// </summary>
        public List<object> searchUIObjectsByType(object caller)
        {
            Type searchType = null;
            if (caller.GetType() == typeof(SysVoiceCLight))
                searchType = typeof(UILampada);
            else
                if (caller.GetType() == typeof(SysVoiceCShutter))
                    searchType = typeof(UIRoller);
                else
                    if (caller.GetType() == typeof(SysVoiceCThermo))
                        searchType = typeof(UIComfort);
                    else
                        if (caller.GetType() == typeof(SysVoiceCScene))
                            searchType = typeof(UIScenery);
                        else
                            if (caller.GetType() == typeof(SysVoiceCBlind))
                                searchType = typeof(UIBlinds);
            List<object> resList = new List<object>();
            // Searches the whole interface tree from its root.
            searchObjectsInProjectIteration(ref resList, searchType, treeView1.Nodes[0]);

            return resList;
        }

        /// <summary>
        /// Resolves a "function|page|object" path. "2|0|5" takes the root's child at position 2,
        /// the page under it whose index is 0, and the object of the mapped type whose XML index
        /// attribute is "5".
        /// </summary>
        public UIflashObj getUIObjectByPath(string path, object caller)
        {
            Type searchType = null;
            if (caller.GetType() == typeof(SysVoiceCLight))
            {

                searchType = typeof(UILampada);
            }
            else
                if (caller.GetType() == typeof(SysVoiceCShutter))
                    searchType = typeof(UIRoller);
                else
                    if (caller.GetType() == typeof(SysVoiceCThermo))
                        searchType = typeof(UIComfort);
                    else
                        if (caller.GetType() == typeof(SysVoiceCScene))
                            searchType = typeof(UIScenery);
                        else
                            if (caller.GetType() == typeof(SysVoiceCBlind))
                                searchType = typeof(UIBlinds);

            string[] pathArray = path.Split('|');
            // Paths with fewer than three segments return null.
            if (pathArray.Length < 3)
                return null;

            // The first segment is a child position under the root and must parse as an integer.
            // Pages and objects are matched by their stored index values.
            Function_class temp_func = (Function_class)treeView1.Nodes[0].Nodes[int.Parse(pathArray[0])].Tag;
            if (temp_func != null)
            {
                foreach (TreeNode ch in temp_func.tr_node.Nodes)
                {
                    Pagina_class temp_page = (Pagina_class)ch.Tag;
                    if (temp_page.index.ToString() == pathArray[1])
                    {
                        List<object> resList = new List<object>();
                        searchObjectsInProjectIteration(ref resList, searchType, temp_page.tr_node);
                        foreach (UIflashObj temp_obj in resList)
                        {
                            // The first matching object is returned; no match anywhere gives null.
                            if (temp_obj.my_node.Attributes["index"].Value == pathArray[2])
                            {
                                return temp_obj;
                            }
                        }
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// Same delegates as the initial page, but with the current project directory.
        /// </summary>
        public void setDelegatesToUIComp(GenericComponent obj)
        {
            obj.initWithDelegate(this.m_call_delegate, this.m_refresh_delegate,
                this.m_validateNewFile_delegate, this.m_searchObjByType_delegate, this.m_searchCommandDescs_delegate, this.m_searchStatusDescs_delegate, currentDir);
        }

        public TreeNode retrieveSelNode()
        {
            return currSelTnNode;
        }

        /// <summary>
        /// Acts only when the wizard produced a project type. It clears the objects, points
        /// fileCfgLoaded at cfg.xml in currentDir, builds a new configuration and refills the tree.
        /// </summary>
        public void WizardCompleted()
        {
            if (formNew.type != null)
            {
                cancAllObj();
                fileCfgLoaded = currentDir + "\\cfg.xml";
                flashCfgFile.newCfg();
                populateTree();
                if (server_type != SysServerType.Gateway)
                {
                    // Tells the Flash side the project directory, then sends "go".
                    this.proxy.Call("setCurrentDir", new object[] { currentDir });
                    this.proxy.Call("go", new object[0]);
                }
            }
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bridge to the Flash player; m_call_delegate and WizardCompleted both call through it.
        /// </summary>
        public ExternalInterfaceProxy proxy;
        public cfgXml flashCfgFile;
        private arrForm2 formArr;
        private AddObjForm formAddObj;
        private Open formOpen;
        private ProjectWizard formNew;
        private ServerMgr.ServerMgrForm serverMgrFrm;
        private bool appReady;
        private bool swfReady;
        private OpenFileDialog openFileDialog1;
        private MenuItem primo_piano;
        private MenuItem secondo_piano;
        private MenuItem avanti;
        private MenuItem indietro;
        private StatusBar m_statusBar;
        private System.Windows.Forms.Timer autoSave;
        private string current_instance;
        private string swfPath;
        private IForcePlayer Flash;
        private ImageList icone32X32;
        private SplitContainer splitContainer1;
        private Home home;
        private Function_class selected_function;
        private Pagina_class selected_page;
        private UIflashObj selected_obj;
        private List<UIflashObj> selected_objs;
        private FolderBrowserDialog folderBrowserDialog1;
        private bool player;
        private string regPath;
        /// <summary>
        /// Static document for cfgPath.xml, loaded or created in the constructor.
        /// </summary>
        public static XmlDocument pathFile;
        private ImageList treeViewIcons;
        private ContextMenu levelMenu1;
        private SplitContainer splitContainer2;
        public TreeView treeView1;
        private PropertyGrid propertyGrid1;
        private ContextMenuStrip exportMenu;
        private ToolStripMenuItem exportTouchScreen;
        private ToolStripMenuItem exportProjectBtn;
        private TabControl tabControl1;
        private TabPage interface_tab;
        private TabPage system_tab;
        public TreeView treeViewSystem;
        private ContextMenuStrip treeSysMenu;
        private ToolStripMenuItem sysMenuAdd;
        public TreeNode currSelTnNode;
        public TreeNode sysNode;
        /// <summary>
        /// Hashtable keyed by subgroup, kept for the system tree.
        /// </summary>
        private Hashtable available_sysNode_subgroups;
        private d_Call m_call_delegate;
        private d_Refresh m_refresh_delegate;
        private d_searchObjByType m_searchObjByType_delegate;
        private ContextMenuStrip addMenu2;
        private ContextMenuStrip sysLevel0Add;
        private Hashtable availableUITypes;
        private ContextMenuStrip treeUIMenu;
        private ToolStripMenuItem addUImenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem copyUImenuItem;
        private ToolStripMenuItem pasteUImenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private Hashtable availableSysTypes;
        private SaveFileDialog saveFileDialog1;
        private object obj_to_copy;
        private List<object> obj_to_copy_bis;
        private int align_x_value;
        private int align_y_value;
        /// <summary>
        /// Per-user GUID read from or written to the registry in the constructor.
        /// </summary>
        public static string my_guid;
        private DateTime last_use_time;
        private DateTime start_up_time;
        private d_validateNewFile m_validateNewFile_delegate;
        private d_searchCommandDescs m_searchCommandDescs_delegate;
        private d_searchStatusDescs m_searchStatusDescs_delegate;
        private ToolStripMenuItem btn_optimize_prj;
        /// <summary>
        /// Web server instance and its URL, kept with the form.
        /// </summary>
        private WebServer m_webserver;
        private string webserver_url;
        private string page_description;
        private string page_dafault_label;
        private Tester.Tester my_tester;
        private PanelExt panel1;
        private ToolStripMenuItem exportAndroid;
        private bool disable_Tab_treeview_check;
        private BackgroundWorker openBackWork;
        private WaitDialog wait;
        private IntDownloadForm m_download_form;
        private IntUploadForm m_upload_form;
        private ProgressMessage m_download_updates;
        /// <summary>
        /// Update checker created in the constructor; saveZipFile calls its FileDownload.
        /// </summary>
        private CheckForUpdate checkClass;
        /// <summary>
        /// Read from BlockCheckVersion; when true, a version already recorded in last_ver_checked
        /// is not offered again.
        /// </summary>
        private bool block_check_ver;
        private string last_ver_checked;
        /// <summary>
        /// Save path chosen in saveZipFile and opened as a zip in WriteUpdateInfo.
        /// </summary>
        private string installer_path;
        private string curr_lang;
        private int obj_counter;
        private int progress_counter;
        private ToolStripSeparator menuItem1;
        private ToolStripSeparator menuItem2;
        private ToolStripMenuItem exportServerFile;
        private BackgroundWorker langBackWork;
        private System.Windows.Forms.Timer autoSaveMess;
        private ContextMenuStrip sysNodeMenu;
        private ToolStripMenuItem duplicate;
        private ContextMenuStrip downloadMenu;
        private ToolStripMenuItem exportForIOS;
        private ToolStripMenuItem exportForAndroid;
        #region Declaration
        ColorDialog colorDialog1;
        ToolStripMenuItem deleteObjectToolStripMenuItem;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem addETSLabelToObjectToolStripMenuItem;
        ToolStripMenuItem addTextLabelWithObjectNameToolStripMenuItem;
        ToolStripMenuItem removeObjectToolStripMenuItem;
        ToolStripMenuItem selectAllObjectsToolStripMenuItem;
        ToolStripMenuItem arrangeToolStripMenuItem;
        ToolStripMenuItem bringForwardToolStripMenuItem;
        ToolStripMenuItem bringToFrontToolStripMenuItem;
        ToolStripMenuItem sendBackwardToolStripMenuItem;
        ToolStripMenuItem sendToBackToolStripMenuItem;
        ToolStripMenuItem spaceHorizontalToolStripMenuItem;
        ToolStripMenuItem spaceVerticalToolStripMenuItem;
        ToolStripMenuItem alignBottomToolStripMenuItem;
        ToolStripMenuItem alignLeftToolStripMenuItem;
        ToolStripMenuItem alignMiddleToolStripMenuItem;
        ToolStripMenuItem alignRightToolStripMenuItem;
        ToolStripMenuItem alignTopToolStripMenuItem;
        ToolStripMenuItem alignCenterToolStripMenuItem;
        ToolStripSeparator toolStripSeparator4;
        ToolStripSeparator toolStripSeparator5;
        ToolStripSeparator toolStripSeparator6;
        ToolStripLabel toolStripSelectedObj;
        ToolStripSeparator toolStripSeparator7;
        /// <summary>
        /// Public flag, false by default.
        /// </summary>
        public bool cancClosing = false;
        #endregion
        private ToolStripButton newBtn;
        private ToolStripButton exportBtn;
        private ToolStrip toolStrip1;
        private ToolStripButton openBtn;
        private ToolStripButton saveBtn;
        private ToolStripButton closeBtn;
        private ToolStripButton renameBtn;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton addBtn;
        private ToolStripButton delObjBtn;
        private ToolStripButton moveBtn;
        private ToolStripButton arrBtn;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton copyBtn;
        private ToolStripButton pasteBtn;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton searchBtn;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton testBtn;
        private ToolStripButton demoBtn;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton undoBtn;
        private ToolStripButton redoBtn;
        private ToolStripButton serverManBtn;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem exportPlantServer;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem exportCloud;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton help_btn;
        /// <summary>
        /// Online help window kept by the form.
        /// </summary>
        public OnlineHelp online_help_form;
    }

}
