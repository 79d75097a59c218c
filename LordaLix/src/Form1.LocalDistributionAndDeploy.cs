/*
 * Distributes the loaded project to local clients and handles the related exports. startWebServer
 * first has prepareDataForTest build a password-protected zip in the project directory, then
 * serves it on port 5050 through a WebServer. The server's client events are moved to the UI
 * thread and shown in one reused DownloadForm. A 30-minute expiry, pushed forward by connections,
 * progress and completions, is checked every second by a WinForms timer; the timer stops the
 * server once the expiry passes or once the server is no longer running. Other handlers export a
 * .srv archive, and gate a cloud upload behind configuration, save and orphaned MultiSite checks.
 */
using System;
using System.Collections;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Diagnostics.PerformanceData;
using Pulsar.UI.Controls;
using sysComponents.Support;
using UIComponents;
using CustomFontDialog;
using sysComponents;
using PulsarWeb;
using ProjectManager.Business;
using UndoMethods;
using Ionic.Zip;
using Microsoft.Win32;
using Utils;
using commComponents;
using LordaLix.TranslatorTool;
using LordaLix.TranslatorTool.Qts;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Records which tree the current distribution was built from; it is set just before the
        /// server object is created.
        /// </summary>
        private bool _isLocalDistributionForTrendLine;

        private const int QT_POPUPS_FUNCTION = 1000;

        /// <summary>
        /// Configuration object used for project languages, web resource generation and resource
        /// optimisation; every export path here dereferences it directly, so it must be loaded
        /// before any of them runs.
        /// </summary>
        private CfgXml _primaryFlashCfgFile;

        public TreeNode sysNode;
        private Hashtable availableUITypes;
        /// <summary>
        /// Current local distribution server, or null when none exists; an existing instance is
        /// killed and cleared before a new one is created.
        /// </summary>
        private PulsarWeb.WebServer m_webserver;
        /// <summary>
        /// Address shown for the server, built from the physical IP plus the same fixed port 5050
        /// used to start it.
        /// </summary>
        private string webserver_url;
        /// <summary>
        /// Device node chosen during the previous trend-line distribution, used to preselect it the
        /// next time the product dialog opens.
        /// </summary>
        private TreeNode last_product_selected;
        /// <summary>
        /// Single download dialog shared by all client events; EnsureDownloadForm creates it lazily
        /// and rebuilds it when the UI culture changes.
        /// </summary>
        private DownloadForm _intDownloadForm;
        /// <summary>
        /// Created on the first start and then reused; its tick handler enforces the expiry held in
        /// _localDistributionExpiresAt.
        /// </summary>
        private System.Windows.Forms.Timer localDistributionAutoShutdownTimer;

        /// <summary>
        /// Moves the expiry to 30 minutes from now and restarts the one-second timer, so any
        /// activity keeps the server alive. For example, a progress event at 10:00 moves shutdown
        /// to 10:30, and a later one at 10:20 moves it to 10:50.
        /// </summary>
        private void StartOrResetLocalDistributionTimer()
        {
            if (InvokeRequired)
            {
                // Requeues the call asynchronously on the UI thread, because the WinForms timer
                // must be created and started on the thread that owns the form; the caller does
                // not wait.
                BeginInvoke(new Action(StartOrResetLocalDistributionTimer));
                return;
            }
            // Any exception during the reset is swallowed, so the event handlers that call this
            // never see a failure from it.
            try
            {
                _localDistributionExpiresAt = DateTime.Now.AddMinutes(30);
                // The Tick handler is attached only when the timer is created, so it stays
                // subscribed once, however often the timer is reset.
                if (localDistributionAutoShutdownTimer == null)
                {
                    localDistributionAutoShutdownTimer = new System.Windows.Forms.Timer();
                    // The interval of 1000 ms means the status is refreshed
                    // and the expiry checked about once a second.
                    localDistributionAutoShutdownTimer.Interval = 1000;
                    localDistributionAutoShutdownTimer.Tick += (s, ev) =>
                    {
                        // Shuts down when the server has disappeared or stopped on its own, not
                        // only when the expiry is reached.
                        if (m_webserver == null || !m_webserver.IsRunning)
                        {
                            stopWebServer();
                            return;
                        }
                        if (DateTime.Now >= _localDistributionExpiresAt)
                        {
                            stopWebServer();
                            return;
                        }
                        SetOrRefreshServerStatus(true);
                    };
                }
                // Stop followed by Start restarts the interval count from now.
                localDistributionAutoShutdownTimer.Stop();
                localDistributionAutoShutdownTimer.Start();
                SetOrRefreshServerStatus(true);
            }
            catch { }
        }

        /// <summary>
        /// Builds the zip and starts serving it; returns true only when the archive was written and
        /// the server reports running. A suffix of DateTime ticks gives each run a distinct zip
        /// name, such as Project_638400000000000000.zip, and the same name is handed to the server.
        /// On every failure path stopWebServer is called.
        /// </summary>
        private bool startWebServer(bool ForTrendLine)
        {
            string uniqueSuffix = "";
            uniqueSuffix = "_" + DateTime.Now.Ticks.ToString();

            string exceptionMessage;
            // False with an empty message means the user backed out or nothing was available, so
            // no error box is shown in that case.
            bool prepareData = prepareDataForTest(ForTrendLine, uniqueSuffix, out exceptionMessage);

            if (!prepareData)
            {
                if (!string.IsNullOrWhiteSpace(exceptionMessage))
                {
                    StringBuilder exceptionMessageWithTitle = new StringBuilder();
                    exceptionMessageWithTitle.AppendLine(Properties.MyResources.Text_problem_during_export_ios);
                    exceptionMessageWithTitle.AppendLine(exceptionMessage);
                    MessageBox.Show(commonDefs.main_form, exceptionMessageWithTitle.ToString(), Properties.MyResources.Text_caution, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                stopWebServer();
                return false;
            }

            try
            {
                // Tears down any earlier server and download dialog before a new server binds the
                // port; errors during teardown are ignored.
                if (m_webserver != null)
                {
                    m_webserver.KillServer();
                    m_webserver = null;
                }

                if (_intDownloadForm != null)
                {
                    _intDownloadForm.Kill();
                    _intDownloadForm = null;
                }
            }
            catch { }

            try
            {
                //----------- Avvio del thread del server-----------------------
                this._isLocalDistributionForTrendLine = ForTrendLine;
                // The directory is passed with a trailing backslash and the file name separately;
                // the name must match the zip that prepareDataForTest just wrote with the same
                // suffix.
                m_webserver = new PulsarWeb.WebServer(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\", RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName + uniqueSuffix + ".zip", 5050, false);

                if (m_webserver == null || !m_webserver.IsRunning)
                {
                    stopWebServer();
                    MessageBox.Show(commonDefs.main_form, "Impossibile avviare il servizio sulla porta 5050.", Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                //-----------------Impostazione callback per gestione schermata di connessione nel thread dell'interfaccia--

                m_webserver.onClientConnected += new PulsarWeb.WebServer.ClientConnectedDelegate(ShowConnectionDialogWithClient);
                m_webserver.onClientDownloadProgress += OnClientDownloadProgress;
                m_webserver.onClientDownloadCompleted += OnClientDownloadCompleted;
                m_webserver.onClientDownloadError += OnClientDownloadError;
                m_webserver.onDownloadPercentageChanged += new PulsarWeb.WebServer.DownloadPercentageChanged(UpdateConnectionDialogPercentage);
                m_webserver.onDownloadError += new PulsarWeb.WebServer.DownloadError(DownloadError);
                webserver_url = NetUtils.GetPhysicalIPAddress("") + ":5050";

                // Menus, the expiry timer and the status are updated only after every handler is
                // attached and the server is known to be running.
                UpdateLocalDistributionMenuItems(true);
                StartOrResetLocalDistributionTimer();
                SetOrRefreshServerStatus(true);

                return true;
            }
            catch (Exception exp)
            {
                stopWebServer();
                MessageBox.Show(commonDefs.main_form, "Impossibile avviare il servizio di trasferimento locale: " + exp.Message, Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Returns the shared DownloadForm, creating it when it is missing or disposed. It uses
        /// synchronous Invoke, unlike the event handlers, because the caller needs the instance
        /// back. A form built under a UI culture different from the current one is killed and
        /// recreated, so its texts match the current culture.
        /// </summary>
        private DownloadForm EnsureDownloadForm()
        {
            if (InvokeRequired) return (DownloadForm)Invoke(new Func<DownloadForm>(EnsureDownloadForm));
            var uiCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture;
            // Culture and UI culture are realigned together with the process defaults, but only
            // when a default UI culture has been set and differs from the thread's.
            if (uiCulture != null && !Equals(Thread.CurrentThread.CurrentUICulture, uiCulture))
            {
                Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
            if (_intDownloadForm != null && !_intDownloadForm.IsDisposed && !Equals(_intDownloadForm.BuiltWithCulture, Thread.CurrentThread.CurrentUICulture))
            {
                _intDownloadForm.Kill();
                _intDownloadForm = null;
            }
            if (_intDownloadForm == null || _intDownloadForm.IsDisposed)
            {
                _intDownloadForm = new DownloadForm();
                _intDownloadForm.Owner = this;
            }
            else if (!Equals(_intDownloadForm.Owner, this))
            {
                _intDownloadForm.Owner = this;
            }
            return _intDownloadForm;
        }

        /// <summary>
        /// Each client event handler follows the same pattern: move to the UI thread, count the
        /// event as activity by resetting the expiry, then forward it to the download dialog keyed
        /// by client IP.
        /// </summary>
        private void ShowConnectionDialogWithClient(string client_ip)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(ShowConnectionDialogWithClient), client_ip);
                return;
            }
            StartOrResetLocalDistributionTimer();
            DownloadForm df = EnsureDownloadForm();
            if (df != null) df.AddOrUpdateClient(client_ip);
        }

        private void OnClientDownloadProgress(string client_ip, double percentage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, double>(OnClientDownloadProgress), client_ip, percentage);
                return;
            }
            StartOrResetLocalDistributionTimer();
            DownloadForm df = EnsureDownloadForm();
            if (df != null) df.UpdateClientProgress(client_ip, percentage);
        }

        private void OnClientDownloadCompleted(string client_ip)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(OnClientDownloadCompleted), client_ip);
                return;
            }
            StartOrResetLocalDistributionTimer();
            DownloadForm df = EnsureDownloadForm();
            if (df != null) df.MarkClientCompleted(client_ip);
        }

        /// <summary>
        /// Client errors do not reset the expiry, so a failing client does not keep the server
        /// running.
        /// </summary>
        private void OnClientDownloadError(string client_ip, string error_message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, string>(OnClientDownloadError), client_ip, error_message);
                return;
            }
            DownloadForm df = EnsureDownloadForm();
            if (df != null) df.MarkClientError(client_ip, error_message);
        }

        private void UpdateConnectionDialogPercentage(double percentage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<double>(UpdateConnectionDialogPercentage), percentage);
                return;
            }
            StartOrResetLocalDistributionTimer();
            DownloadForm df = EnsureDownloadForm();
            if (df != null) df.SetCurrentPercentage(percentage);
        }

        /// <summary>
        /// Server-wide error with no client address; like client errors, it leaves the expiry
        /// untouched.
        /// </summary>
        private void DownloadError()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(DownloadError)); ;
                return;
            }
            DownloadForm df = EnsureDownloadForm();
            if (df != null) df.SetError();
        }

        /// <summary>
        /// Asks which user to deploy for. It returns NoUserAvailable when privileges are null, or
        /// when the first group has no users and there are no ungrouped users; only the first group
        /// is examined. Otherwise it shows the restrictions dialog, and a Cancel result gives
        /// Cancel. Any other result gives UserSelected and remembers that user's name. The cancel
        /// message is set only when an owner handle is passed.
        /// </summary>
        private DeployUserStatus GetUserForDeploy(out UserObj selected_user, out string exceptionMessage, IWin32Window handle = null)
        {
            DeployUserStatus deploy_user_status = DeployUserStatus.NoUserAvailable;
            exceptionMessage = "";

            // The root node of the system tree carries the SysComp, so the tree must have at least
            // one node.
            SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;
            selected_user = null;

            if (sys.privileges != null)
            {
                if ((sys.privileges.groups.Count > 0 && sys.privileges.groups[0].users_list.Count > 0) || (sys.privileges.users.Count > 0))
                {
                    MyRestrictionsEditor mre = new MyRestrictionsEditor(true);
                    mre.Populate();
                    // With no remembered user, the default is the first user of the first group,
                    // then the first ungrouped user.
                    if (string.IsNullOrEmpty(last_usr_selected))
                    {
                        //usare sys.lastUserSelected crea problemi, in quanto lo user selezionato può non appartenere al sistema corrente
                        if (sys.privileges.groups.Count > 0 && sys.privileges.groups[0].users_list.Count > 0)
                        {
                            last_usr_selected = sys.privileges.groups[0].users_list[0].name;
                        }
                        else if (sys.privileges.users.Count > 0)
                        {
                            last_usr_selected = sys.privileges.users[0].name;
                        }
                    }
                    if (!string.IsNullOrEmpty(last_usr_selected))
                    {
                        mre.selectUserByName(last_usr_selected);
                    }
                    // Any dialog result other than Cancel counts as a choice.
                    if (mre.ShowDialog(handle) != DialogResult.Cancel)
                    {
                        selected_user = mre.getSelectedUser();
                        last_usr_selected = selected_user.name;
                        deploy_user_status = DeployUserStatus.UserSelected;
                    }
                    else
                    {
                        deploy_user_status = DeployUserStatus.Cancel;
                        if (handle != null)
                        {
                            exceptionMessage = Properties.MyResources.NoUserHasBeenSelected;
                        }
                    }
                }
            }
            return deploy_user_status;
        }

        /// <summary>
        /// Produces the archive for local distribution. First it validates properties and offers to
        /// save, where declining aborts. It then picks a user or trend-line device and prepares its
        /// data, deletes every zip in the project directory and regenerates translations for the
        /// chosen tree. Finally it zips the directory's top-level files under a fixed password.
        /// Returns false when the user cancels or a step fails, and any exception becomes
        /// exceptionMessage.
        /// </summary>
        private bool prepareDataForTest(bool ForTrendLine, string suffix, out string exceptionMessage)
        {
            try
            {
                exceptionMessage = string.Empty;
                SysLogicModule.ResetExportPrompts();
                if (!checkPropertiesForExport())
                {
                    return false;
                }
                // An enabled save button means unsaved changes; only Yes continues, while No and
                // Cancel both abort.
                if (saveProjectToolStripButton.Enabled)
                {
                    if (MessageBox.Show(this, Properties.MyResources.MessageBox_save_bef_exp_question, Properties.MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Save();
                    }
                    else
                    {
                        return false;
                    }
                    saveProjectToolStripButton.Enabled = false;
                }

                SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;

                if (!ForTrendLine)
                {
                    UserObj selected_user;
                    DeployUserStatus deploy_user_status = GetUserForDeploy(out selected_user, out exceptionMessage);
                    // NoUserAvailable falls back to preparing data without a user; a selected user
                    // prepares data for that user only.
                    switch (deploy_user_status)
                    {
                        case DeployUserStatus.Cancel:
                            return false;
                        case DeployUserStatus.NoUserAvailable:
                            if (!prepareData()) return false;
                            break;
                        case DeployUserStatus.UserSelected:
                            if (!prepareDataByUser(selected_user)) return false;
                            break;
                    }
                }
                else
                {
                    //dalla 0.2.1.112 Anche il trendLine device ha un suo utente associato
                    if (trendLineTreeView.Nodes[0].Nodes.Count > 0)
                    {
                        // Shows the device list with the last device preselected. The chosen
                        // device is matched by index among the first node's children and must
                        // carry an associated user, otherwise an error message is returned.
                        MyProductEditor mpe = new MyProductEditor();
                        mpe.Populate(trendLineTreeView);
                        if (last_product_selected != null)
                        {
                            mpe.SelectedProduct = last_product_selected;
                        }
                        if (mpe.ShowDialog() != DialogResult.Cancel)
                        {
                            foreach (TreeNode tn in trendLineTreeView.Nodes[0].Nodes)
                            {
                                if (tn.Index == mpe.SelectedProduct.Index)
                                {
                                    last_product_selected = tn;
                                    if (((TrendLine)last_product_selected.Tag).associated_user != null)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        exceptionMessage = "Selected device doesn't have a valid associated user";
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                        if (!prepareDataByDevice(last_product_selected)) return false;
                    }
                    else
                    {
                        // With no devices defined, this returns false with an empty message, so
                        // the caller shows no error box.
                        return false;
                    }
                }

                string filepathIos = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName + suffix + ".zip";

                // Removes every top-level zip, including archives from earlier runs with other
                // suffixes, before the new one is written.
                foreach (string zipToDelete in Directory.GetFiles(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, "*.zip", SearchOption.TopDirectoryOnly))
                {
                    System.IO.File.Delete(zipToDelete);
                }

                int currentLanguage;
                int[] enabledLanguages;
                // Translations are written only when the configuration reports project languages;
                // the language numbers are passed to the generator as strings.
                if (_primaryFlashCfgFile.TryGetProjectLanguages(out currentLanguage, out enabledLanguages))
                {
                    if (!ForTrendLine)
                    {
                        Generator.WriteOutput(
                        currentLanguage.ToString(),
                        enabledLanguages.OfType<int>().Select(n => n.ToString()).ToArray(),
                        proLineTreeView);
                    }
                    else
                    {
                        Generator.WriteOutput(
                        currentLanguage.ToString(),
                        enabledLanguages.OfType<int>().Select(n => n.ToString()).ToArray(),
                        trendLineTreeView);
                    }
                }

                // Entry names are always stored as UTF-8, and every entry added after the password
                // is set is encrypted with it.
                using (var zip = new ZipFile())
                {
                    zip.AlternateEncodingUsage = ZipOption.Always;
                    zip.AlternateEncoding = Encoding.UTF8;
                    zip.Password = StaticRes.ElriVexPrepareDataForTestPassword;

                    foreach (string file in Directory.GetFiles(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory))
                    {
                        string currentExt = Path.GetExtension(file).ToLower();
                        if ((currentExt != ".zip") &&//Esclusione dalla sottocartella Zip
                            (currentExt != ".site") &&//Escludo i site
                            (currentExt != ".csv") &&//Escludo i csv in quanto presenti nelle sottocartelle degli MSite
                            (currentExt != ".esf") &&//Backup sequenze comandi RC
                            (currentExt != ".knx")) //Backup sequenze comandi RC
                        {
                            zip.AddFile(file, "");
                        }
                    }
                    zip.Save(filepathIos);
                    // The generated XML is cleared only when the archive was saved; after an
                    // exception it is left in place.
                    serverXml.ClearGeneratedXml();
                    return true;
                }
            }
            catch (Exception exc) { exceptionMessage = exc.Message; return false; }
        }

        /// <summary>
        /// Exports a .srv archive to a path chosen in a save dialog that opens in Downloads by
        /// default. It stores the project file's content hash, builds cfg_server.xml and zips it
        /// under a fixed password. Web resources are added when a web UI exists, and logic schemes
        /// when a logic calculator is present. A null result from createServerXml ends the export
        /// without a message.
        /// </summary>
        private void exportServerFile_Click(object sender, EventArgs e)
        {
            try
            {
                SysLogicModule.ResetExportPrompts();
                if (!checkPropertiesForExport())
                {
                    return;
                }
                if (saveProjectToolStripButton.Enabled)
                {
                    if (MessageBox.Show(this, Properties.MyResources.MessageBox_save_bef_exp_question, Properties.MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Save();
                    }
                    else
                    {
                        return;
                    }
                    saveProjectToolStripButton.Enabled = false;
                }

                saveFileDialog1.FileName = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName + ".srv";
                saveFileDialog1.DefaultExt = "*.srv";
                saveFileDialog1.Filter = "Configurator server files|*.srv|" + Properties.MyResources.Tutti_i_file + " (*.*)|*.*";
                saveFileDialog1.InitialDirectory = KnownFolders.GetDownloadsPath();
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    bool webOK = isWebUIPresent();
                    // The hash is stored on the project info before createServerXml runs.
                    int hashCode = RuntimeCurrentLoadedProjectInfo.GetHashCodeFromFileContent(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
                    RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash = hashCode.ToString();

                    if (serverXml.createServerXml((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, false, null) == null)
                    {
                        return;
                    }
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.AlternateEncodingUsage = ZipOption.Always;
                        zip.AlternateEncoding = System.Text.Encoding.UTF8;
                        zip.Password = Utils.StaticRes.ElriVexExportServerOnFilePassword;
                        zip.AddFile(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "cfg_server.xml", "");
                        if (webOK) // Export file for web
                        {
                            //Generazione risorse chiamate ciclicamente
                            _primaryFlashCfgFile.GenerateResourcesForWeb();
                            //Aggiunta al file zip della cartella webres
                            if (Directory.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "webres"))
                            {
                                foreach (string file in Directory.GetFiles(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "webres"))
                                {
                                    string extension = Path.GetExtension(file);
                                    // Web resources go to the archive root; .zip and .xml files
                                    // are skipped, and each remaining file is made writable before
                                    // it is added.
                                    if (extension == null || (extension != ".zip" && extension != ".xml"))
                                    {
                                        System.IO.FileInfo attributes = new System.IO.FileInfo(file);
                                        attributes.IsReadOnly = false;
                                        zip.AddFile(file, "");
                                    }
                                }
                            }
                        }
                        if (isLogicCalculatorPresent())
                        {
                            //Aggiunta al file zip della cartella schemes
                            string schemesDirectory = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "schemes";
                            if (Directory.Exists(schemesDirectory))
                            {
                                foreach (string file in Directory.GetFiles(schemesDirectory))
                                {
                                    string extension = Path.GetExtension(file);
                                    if (extension != null)
                                    {
                                        // Only .xml_s files whose name does not end in _bak, plus
                                        // any .dll, go into the archive's schemes folder. For
                                        // example, main.xml_s is added but main_bak.xml_s is not.
                                        if (((extension == ".xml_s") && (!System.IO.Path.GetFileNameWithoutExtension(file).EndsWith("_bak"))) || (extension == ".dll"))
                                        {
                                            zip.AddFile(file, "schemes");
                                        }
                                    }
                                }
                            }
                        }
                        zip.Save(saveFileDialog1.FileName);
                    }
                    serverXml.ClearGeneratedXml();
                }
            }
            catch (Exception exc)
            {
                // Any failure, including one from the dialog or zip save, is reported with its
                // message; nothing is rethrown.
                if (exc != null)
                {
                    string message = Properties.MyResources.Text_problem_during_export_for_server + Environment.NewLine + exc.Message + Environment.NewLine;
                    MessageBox.Show(this, message, Properties.MyResources.MessageBox_Exception_caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Applies defaults before an upload: a port of 0 becomes 7550. If fonts changed, the user
        /// may optimise resources; only Yes clears the flag, so the question returns on the next
        /// upload otherwise.
        /// </summary>
        private void ApplyPreUploadSideEffects(SysComp sys)
        {
            if (sys.ext_addr_port == 0)
            {
                sys.ext_addr_port = 7550;
            }
            if (commonDefs.FontChanged)
            {
                if (MessageBox.Show(this, Properties.MyResources.FontChange, Properties.MyResources.FontChangeCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    commonDefs.FontChanged = false;
                    _primaryFlashCfgFile.OptimizeResources(GetValidMultiSiteNames(), GetValidMultiSiteFiles());
                }
            }
        }

        /// <summary>
        /// Returns true when nothing is unsaved or the user agrees to save; No and Cancel both
        /// return false.
        /// </summary>
        private bool PromptSaveBeforeDeploy()
        {
            if (!saveProjectToolStripButton.Enabled)
                return true;
            if (MessageBox.Show(this, Properties.MyResources.MessageBox_save_bef_exp_question, Properties.MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Save();
                saveProjectToolStripButton.Enabled = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Detects MultiSite data the project does not reference. That covers a MultiSite subfolder
        /// whose name is not a valid site, any entry there while no site is valid, or a top-level
        /// .site file missing from the valid file list. A missing project directory or any
        /// exception gives false.
        /// </summary>
        private bool HasUnlinkedMultiSite()
        {
            try
            {
                string projDir = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
                if (string.IsNullOrEmpty(projDir) || !Directory.Exists(projDir))
                    return false;

                // Folder-based MultiSites: a folder under MultiSite/<name> with no .site pointing at it.
                var validSiteNames = GetValidMultiSiteNames();
                string msRoot = System.IO.Path.Combine(projDir, "MultiSite");
                if (Directory.Exists(msRoot))
                {
                    foreach (string folder in Directory.GetDirectories(msRoot))
                    {
                        string name = System.IO.Path.GetFileName(folder);
                        if (!validSiteNames.Contains(name))
                        {
                            return true;
                        }
                    }
                    // Entries under MultiSite while no valid MultiSite exists
                    if (validSiteNames.Count == 0 && Directory.GetFileSystemEntries(msRoot).Length > 0)
                        return true;
                }

                // Legacy: orphan .site files at project root
                var validFileNames = GetValidMultiSiteFiles();
                foreach (string siteFile in Directory.GetFiles(projDir, "*.site"))
                {
                    string siteFileName = System.IO.Path.GetFileName(siteFile);
                    if (!validFileNames.Contains(siteFileName))
                        return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Returns false only on Cancel. Yes saves pending edits, runs the optimisation, then saves
        /// again so the optimised state is written; No continues without changes.
        /// </summary>
        private bool CheckAndPromptUnlinkedMultiSiteOptimization()
        {
            if (!HasUnlinkedMultiSite())
                return true;
            var answer = MessageBox.Show(this, Properties.MyResources.MessageBox_unlinked_multisite_prompt, Properties.MyResources.MessageBox_unlinked_multisite_caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (answer == DialogResult.Yes)
            {
                if (saveProjectToolStripButton.Enabled)
                    Save();
                ExecuteProjectOptimization();
                Save();
                return true;
            }
            else if (answer == DialogResult.No)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// The cloud upload needs cloud use enabled and a non-empty cloud password. After that the
        /// save prompt, the MultiSite check and the pre-upload defaults run in that order, and the
        /// first two can stop the upload. The upload itself is passed as the callback to
        /// VerifyProjectFlow.
        /// </summary>
        private void exportCloud_Click(object sender, EventArgs e)
        {
            SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;

            if (!sys.use_cloud || string.IsNullOrEmpty(sys.cloud_pass))
            {
                MessageBox.Show(this, Properties.MyResources.MessageBox_cloud_not_configured_empty, Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!PromptSaveBeforeDeploy())
                return;
            if (!CheckAndPromptUnlinkedMultiSiteOptimization())
                return;

            ApplyPreUploadSideEffects(sys);

            VerifyProjectFlow(true, () =>
            {
                performCloudUploadCore();
            });
        }

    }
}
