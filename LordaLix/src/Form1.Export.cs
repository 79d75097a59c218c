/*
 * Packages the loaded project and sends it out in several ways: a cloud upload, a local server
 * upload, export files built by background workers, and a provisioning flow. The cloud and local
 * uploads follow the same steps. They recompute the project hash from the project file, ask
 * serverXml to generate the server configuration (stopping when it returns null), zip the project
 * files with optional web resources and logic-scheme files using DotNetZip, and hand the archive
 * to an upload window. The system settings object is read from the Tag of the first node of
 * systemTreeView, while the generation calls take sysNode.Tag. During provisioning, the menu
 * handler, the form-closed handler and the step methods share _stopping, _provisiniongForm and
 * updateDevices, so closing the form skips the remaining steps.
 */
using commComponents;
using Ionic.Zip;
using ProjectManager.Business;
using LordaLix.Properties;
using ServerMgr;
using sysComponents;
using sysComponents.Support;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using UIComponents;
using Utils;

namespace LordaLix
{
    public partial class Form1 : Form
    {

        #region Export data

        #endregion

        /// <summary>
        /// Type table passed to createServerXmlForUser by prepareDataByDevice; every other
        /// generation call here passes availableUITypes instead.
        /// </summary>
        Hashtable availableUIWidgetTypes;
        /// <summary>
        /// Upload window, created anew for each upload by WinFactoryManager, so each upload
        /// replaces the previous reference. The second constructor argument is true for a cloud
        /// upload and false for a local one.
        /// </summary>
        private IntUploadForm m_upload_form;

        #region Cloud Export

        /// <summary>
        /// Builds a tick-stamped, password-protected zip of the project directory and opens the
        /// cloud upload window with it. The window also receives a map of privileged user names to
        /// hashed cloud passwords. A null result from the general or per-user generation returns
        /// before any zip is written, without a message. Exceptions are shown in a message box.
        /// </summary>
        private void performCloudUploadCore()
        {
            try
            {
                SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;

                // The consent dialog appears only while server upload is off and do_not_ask is
                // false. Answering Yes or ticking the option keeps it from appearing on later
                // calls; a plain No without the tick asks again next time.
                if(sys.server_upload == false && sys.do_not_ask == false)
                {
                    CloudDialog cd = new CloudDialog(this);
                    DialogResult res = cd.ShowDialog();
                    if (cd.ask_option)
                        sys.do_not_ask = true;

                    if (res == DialogResult.Yes)
                        sys.server_upload = true;

                    // save for dontask option
                    Save();
                }

                // Decides later whether the webres files are regenerated and added to the archive.
                bool webuiPresent = isWebUIPresent();

                string currentLoadedProjectDirectory = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;

                // clean latest cfg_server.xml remains if present
                if (File.Exists(currentLoadedProjectDirectory + "\\cfg_server.xml"))
                {
                    // Every top-level file in this directory is zipped further down, so a
                    // cfg_server.xml left from an earlier export would otherwise go into the
                    // archive.
                    File.Delete(currentLoadedProjectDirectory + "\\cfg_server.xml");
                }

                // hash calculator
                Int32 currentFileHashCode = RuntimeCurrentLoadedProjectInfo.GetHashCodeFromFileContent(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
                // Stored as a decimal string on the shared runtime info before any generation
                // call. The cloud, local, ExportServerXml and prepareData paths all repeat this
                // step first.
                RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash = currentFileHashCode.ToString();
                // Maps user name to that user's hashed cloud password. It stays empty when there
                // are no privileges or no users, and is passed to the upload window either way.
                Dictionary<string, string> users_pass = new Dictionary<string, string>();

                if(sys.privileges != null)
                {
                    // When groups or users exist, one config is generated per user, and the
                    // general config only when server upload is enabled. With neither groups nor
                    // users, or with no privileges object, only the general config is generated.
                    if(sys.privileges.groups.Count > 0 || sys.privileges.users.Count > 0)
                    {
                        foreach (var user in sys.privileges.users)
                        {
                            // On duplicate names the first user's hash is kept; a later user with
                            // the same name is skipped here but still gets its own config in the
                            // next loop.
                            if(!users_pass.ContainsKey(user.name))
                                users_pass.Add(user.name, user.cloud_password_hashed);
                        }
                        //create cfgserver xml for each user
                        foreach (var user in sys.privileges.users)
                        {
                            // A null result for any single user aborts the whole cloud upload.
                            if (serverXml.createServerXmlForUser((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, user, true, true) == null)
                                return;
                        }
                        if (sys.server_upload == true)
                        {
                            if (serverXml.createServerXml((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, true) == null)
                                return;
                        }
                    }
                    else
                    {
                        if (serverXml.createServerXml((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, true) == null)
                            return;
                    }
                }
                else
                {
                    if (serverXml.createServerXml((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, true) == null)
                        return;
                }

                // Each child of the first trend-line node also gets a per-user config for its
                // associated user, with the node passed in. Unlike the calls above, a null result
                // here is ignored and the upload continues.
                if(trendLineTreeView != null)
                {
                    if (trendLineTreeView.Nodes[0].Nodes.Count > 0)
                    {

                        foreach (TreeNode traceline_node in trendLineTreeView.Nodes[0].Nodes)
                        {

                            TrendLine tl_ = (TrendLine)traceline_node.Tag;
                            serverXml.createServerXmlForUser((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, tl_.associated_user, true, true, traceline_node);

                        }

                    }
                }
                

                // Translation output is written only when the named tree view is found and the
                // config reports project languages; otherwise this step is skipped silently.
                if (commComponents.commonDefs.TryFindMainFormControlByName(commComponents.commonDefs.PROLINE_TREE_VIEW_CONTROL_NAME, out Control proLineControl))
                {
                    var proLineTreeView = (TreeView)proLineControl;

                    if (_primaryFlashCfgFile.TryGetProjectLanguages(out int baseLanguage, out int[] languages))
                    {
                        // Each language number is passed as its decimal string, for example {1, 3}
                        // becomes {"1", "3"}, with the base language converted the same way.
                        TranslatorTool.Qts.Generator.WriteOutput(
                            baseLanguage.ToString(),
                            languages.OfType<int>().Select(n => n.ToString()).ToArray(),
                            proLineTreeView);
                    }
                }

                // generate project to export on cloud
                string pathExist = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName + "_cloud_" + DateTime.Now.Ticks.ToString() + ".zip";
                //generate project to export on cloud with ticks
                string zipName = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + pathExist;

                // The zip file name contains DateTime.Now.Ticks, so each run creates a new file in
                // the project directory rather than overwriting an older one.
                using (ZipFile zip1 = new ZipFile())
                {
                    // Forces UTF-8 for entry names and comments regardless of their content.
                    zip1.AlternateEncodingUsage = ZipOption.Always;
                    zip1.AlternateEncoding = System.Text.Encoding.UTF8;
                    // The cloud archive uses a different password resource from the local upload
                    // archive.
                    zip1.Password = StaticRes.ExportForCloudPassword;

                    // Only top-level files are added, at the archive root. Subfolders other than
                    // font_backup, webres and schemes are not included.
                    foreach (string file in Directory.GetFiles(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory))
                    {
                        // exclude cloud temps zip files not used anymore, to avoid upload cross reference errors
                        var extension = Path.GetExtension(file);
                        // Earlier tick-stamped cloud zips sit in this same directory and are
                        // skipped here. The comparison is case-sensitive, so it matches only a
                        // lowercase ".zip".
                        if (extension == ".zip")
                            continue;

                        zip1.AddFile(file, string.Empty);
                    }

                    var fontBackupDir = Path.Combine(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, "font_backup");
                    // The font backup folder and its contents go under font_backup in the archive,
                    // and only when the folder exists.
                    if (Directory.Exists(fontBackupDir))
                        zip1.AddDirectory(fontBackupDir, "font_backup");

                    if (webuiPresent)
                    {
                        // Regenerated before the folder is listed, so the archive receives the
                        // current files.
                        _primaryFlashCfgFile.GenerateResourcesForWeb(); // recreate resources .zip with style and web structure
                        if (Directory.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "webres"))
                        {
                            foreach (string file in Directory.GetFiles(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "webres"))
                            {
                                // exclude zip and xml files not used anymore, to avoid upload cross reference errors
                                var extension = Path.GetExtension(file);
                                // Files with .zip and .xml extensions are left out; everything
                                // else is stored under webres, whereas the local upload stores
                                // these files at the archive root.
                                if (extension == ".zip" || extension == ".xml")
                                    continue;

                                zip1.AddFile(file, @"webres");
                            }
                        }
                    }

                    if (isLogicCalculatorPresent())
                    {
                        // export only schemes *xml_s and *.dll
                        string pathBase = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "schemes";
                        if (Directory.Exists(pathBase))
                        {
                            foreach (string file in Directory.GetFiles(pathBase))
                            {
                                string extension = Path.GetExtension(file);
                                // For example, plant.xml_s and calc.dll are added, but
                                // plant_bak.xml_s and plant.xml are not.
                                if ((extension == ".xml_s" && !Path.GetFileNameWithoutExtension(file).EndsWith("_bak")) || extension == ".dll")
                                    zip1.AddFile(file, @"schemes");
                            }
                        }
                    }

                    // Written to disk inside the using block, so the archive is complete before
                    // the existence check below.
                    zip1.Save(zipName);
                }

                // The generated XML is cleared once the archive is saved and before the upload
                // window opens.
                serverXml.ClearGeneratedXml();
                if (File.Exists(zipName))
                {
                    // The window gets the system object and true for cloud mode; the upload then
                    // starts with the zip path and the user-to-hash map.
                    m_upload_form = WinFactoryManager.CreateNewWindow<IntUploadForm>(this, new object[] { sys, true });
                    m_upload_form.StartUploadCloudAndShowDialog(zipName, users_pass);
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    // Shows the localized cloud-export error text followed by the exception
                    // message, owned by this form.
                    String s = LordaLix.Properties.MyResources.Text_problem_during_export_cloud + Environment.NewLine;
                    s += ex.Message;
                    MessageBox.Show(this, s, MyResources.MessageBox_Exception_caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
           

        
        #endregion

        #region Local server export

        /// <summary>
        /// Click handler that delegates all of its work to exportLocalServer.
        /// </summary>
        private void exportPlantServer_Click(object sender, EventArgs e)
        {
            exportLocalServer();
        }

        /// <summary>
        /// Runs the checks that come before a local upload, in this order: stop a running web
        /// server, require a service password and local IP, point EndpointResolver at that IP,
        /// offer to save, and apply pre-upload side effects. performLocalUploadCore then runs only
        /// as VerifyProjectFlow's callback.
        /// </summary>
        private void exportLocalServer()
        {
            try
            {
                // The web server is stopped only when a web UI exists and a server instance is
                // held.
                if (isWebUIPresent() && m_webserver != null)
                {
                    // stop web server before exporting conf, to free all alive instance of xml and thus be able to delete it and recreate it!
                    stopWebServer();
                }

                SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;

                // A null or empty password or IP ends the export before the endpoint host is set
                // or anything is saved.
                if (sys.service_pass == "" || sys.service_pass == null || sys.local_IP_addr == null || sys.local_IP_addr == "")
                {
                    MessageBox.Show(commonDefs.main_form, MyResources.MessageBox_service_pass_or_ip_empty, MyResources.MessageBox_error, MessageBoxButtons.OK);
                    return;
                }
                // The gateway's address is the project's: the upload goes to what it resolves to.
                EndpointResolver.SetHostAsync(sys.local_IP_addr).Wait();

                // save popup
                if (!PromptSaveBeforeDeploy())
                {
                    // Declining the save prompt cancels the export, although by this point the
                    // endpoint host has already been set.
                    return;
                }

                // Runs after saving and before verification, on the same system object read above.
                ApplyPreUploadSideEffects(sys);

                // The upload core is passed as a callback, so it runs only if VerifyProjectFlow
                // invokes it.
                VerifyProjectFlow(true, () => {
                    performLocalUploadCore(); });
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    String s = LordaLix.Properties.MyResources.Text_problem_during_conf_export + Environment.NewLine;
                    s += ex.Message;
                    MessageBox.Show(this, s, MyResources.MessageBox_Exception_caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Generates the general server config in non-cloud mode (false), zips cfg_server.xml with
        /// web resources and schemes into temp_upload.zip, and opens the local upload window. After
        /// a successful upload it may offer to publish the web UI.
        /// </summary>
        private void performLocalUploadCore()
        {
            try
            {
                bool webuiPresent = isWebUIPresent();

                // hash calculator
                Int32 currentFileHashCode = RuntimeCurrentLoadedProjectInfo.GetHashCodeFromFileContent(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
                RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash = currentFileHashCode.ToString();

                SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;
                // A null result stops the local upload without a message.
                if (serverXml.createServerXml((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, false) == null)
                    return;
               


                using (ZipFile zip1 = new ZipFile())
                {
                    zip1.AlternateEncodingUsage = ZipOption.Always;
                    zip1.AlternateEncoding = System.Text.Encoding.UTF8;
                    // Uses the local-server password resource, not the cloud one.
                    zip1.Password = StaticRes.ElriVexExportServerOnFilePassword;
                    // From the top level only cfg_server.xml is included, at the archive root; the
                    // cloud archive instead takes every top-level file except zips.
                    zip1.AddFile(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\cfg_server.xml", string.Empty);

                    if (webuiPresent)
                    {
                        _primaryFlashCfgFile.GenerateResourcesForWeb(); // recreate resources .zip with style and web structure
                        if (Directory.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "webres"))
                        {
                            foreach (string file in Directory.GetFiles(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "webres"))
                            {
                                // exclude zip and xml files not used anymore, to avoid upload cross reference errors
                                var extension = Path.GetExtension(file);
                                if (extension == ".zip" || extension == ".xml")
                                    continue;

                                // Web resource files are placed at the archive root here, not
                                // under webres as in the cloud archive.
                                zip1.AddFile(file, string.Empty);
                            }
                        }
                    }

                    if (isLogicCalculatorPresent())
                    {
                        // export only schemes *xml_s and *.dll
                        string pathBase = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "schemes";
                        if (Directory.Exists(pathBase)) 
                        {
                            foreach (string file in Directory.GetFiles(pathBase))
                            {
                                string extension = Path.GetExtension(file);
                                if ((extension == ".xml_s" && !Path.GetFileNameWithoutExtension(file).EndsWith("_bak")) || extension == ".dll")
                                    zip1.AddFile(file, @"schemes");
                            }
                        }
                    }
                   
                    // Saved under a fixed name in the project directory. uploadToServer sends a
                    // file at this same path.
                    zip1.Save(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\temp_upload.zip");
                    // Cleared once the archive is saved and before the upload window opens.
                    serverXml.ClearGeneratedXml();
                    m_upload_form = WinFactoryManager.CreateNewWindow<IntUploadForm>(this, new object[] { sys, false });
                    // The publishing steps below follow only when StartUploadAndShowDialog returns
                    // true.
                    if (m_upload_form.StartUploadAndShowDialog(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\temp_upload.zip"))
                    {
                        bool proLine = false;
                        bool trendLine = false;

                        // With mixed lines, proLine stays false and trendLine becomes true only if
                        // the found tree has a first node with children. Without mixed lines, both
                        // flags are set.
                        if (commonDefs.MixedLines)
                        {
                            // check trendlines are present in the project
                            var trendControl = this.Controls.Find("trendLineTreeView", true).FirstOrDefault();
                            if (trendControl != null)
                            {
                                TreeView trendLineTreeView = (TreeView)trendControl;
                                if (trendLineTreeView.Nodes.Count > 0 && trendLineTreeView.Nodes[0].Nodes.Count > 0)
                                    trendLine = true;
                            }
                        }
                        else
                        {
                            proLine = true;
                            trendLine = true;
                        }

                        // When isBrickbox is set, the publish dialog is skipped after a successful
                        // upload.
                        if (isBrickbox)
                            return;

                        // ask publish webui dialog if and only if lines are present
                        PublishWebDialog webPublishDlg = new PublishWebDialog(proLine, trendLine);
                        // Shown modally over this form; startWebServer receives the dialog's
                        // makeForTrendline choice only when the result is OK.
                        webPublishDlg.ShowDialog(this);
                        if (webPublishDlg.DialogResult == DialogResult.OK)
                        {
                            startWebServer(webPublishDlg.makeForTrendline);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    String s = LordaLix.Properties.MyResources.Text_problem_during_conf_export + Environment.NewLine;
                    s += ex.Message;
                    MessageBox.Show(this, s, MyResources.MessageBox_Exception_caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        #endregion

        /// <summary>
        /// Static, so one value is shared by every Form1 instance.
        /// </summary>
        public static ServerSerialHelper.ServerType ServerType;

        /// <summary>
        /// Resets export prompts, refreshes the project hash and generates the general server
        /// config in non-cloud mode. It returns false on a null result or an exception, and true
        /// otherwise. Only the exception path closes the program wait dialog and shows an error, so
        /// on a null result the caller must close its own dialog, as exportMultisiteBtn_Click does.
        /// </summary>
        public bool ExportServerXml()
        {
            try
            {
                SysLogicModule.ResetExportPrompts();

                // hash calculator
                Int32 currentFileHashCode = RuntimeCurrentLoadedProjectInfo.GetHashCodeFromFileContent(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
                RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash = currentFileHashCode.ToString();

                if (serverXml.createServerXml((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, false) == null)
                    return false;

            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    // The program-level wait dialog is closed before the error box is shown.
                    Program.CloseWaitDialog();
                    String s = LordaLix.Properties.MyResources.Text_problem_during_export_for_server + Environment.NewLine + ex.Message + Environment.NewLine;
                    MessageBox.Show(this, s, MyResources.MessageBox_Exception_caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            return true;
        }

        #region Export IOS--EvraRix Mobile
        /// <summary>
        /// After the multi-site check passes, starts a .tup export on a background worker and shows
        /// a wait dialog meanwhile. The completion handler clears the server XML and closes that
        /// dialog. Unlike the .site export, it does not call ExportServerXml first.
        /// </summary>
        private void exportProjectBtn_Click(object sender, EventArgs e)
        {
            if (!CheckAndPromptUnlinkedMultiSiteOptimization())
            {
                return;
            }
            // Show is modeless, so this handler goes on to start the worker while the dialog is
            // visible.
            var waitDialog = new WaitDialog();
            waitDialog.Show();

            var bgWorkerManager = ExportBackgroundWorkerManager.ExportBackgroundWorkerActivator.GetExportBackgroundWorker(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject, ".tup");

            // With no worker nothing runs and no completion event will arrive, so the dialog must
            // be closed here.
            if (bgWorkerManager == null)
            {
                waitDialog.Close();
                waitDialog.Dispose();
                return;
            }

            // Attached before RunWorkerAsync so that completion is always handled; Invoke runs the
            // cleanup on the form's thread, where the dialog and serverXml are touched.
            bgWorkerManager.WorkerInstance.RunWorkerCompleted += (a, b) =>
            {
                this.Invoke(
                   new Action(() =>
                   {
                       serverXml.ClearServerXml();
                       waitDialog.Close();
                       waitDialog.Dispose();
                   })
                );
            };

            bgWorkerManager.WorkerInstance.RunWorkerAsync();
        }
        #endregion

        #region Export .site file
        /// <summary>
        /// Generates the server XML through ExportServerXml, then starts the .site worker. If
        /// generation fails or no worker is returned, the wait dialog is closed and nothing else
        /// happens.
        /// </summary>
        private void exportMultisiteBtn_Click(object sender, EventArgs e)
        {
            var waitDialog = new WaitDialog();
            waitDialog.Show();

            // The worker is requested only after generation succeeds, so the .site export always
            // follows a fresh config.
            if (!this.ExportServerXml())
            {
                waitDialog.Close();
                waitDialog.Dispose();
                return;
            }

            var n = ExportBackgroundWorkerManager.ExportBackgroundWorkerActivator.GetExportBackgroundWorker(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject, ".site");

            if (n == null)
            {
                waitDialog.Close();
                waitDialog.Dispose();
                return;
            }

            n.WorkerInstance.RunWorkerCompleted += (a, b) =>
            {
                this.Invoke(
                   new Action(() =>
                   {
                       serverXml.ClearServerXml();
                       waitDialog.Close();
                       waitDialog.Dispose();
                   })
                );
            };
            n.WorkerInstance.RunWorkerAsync();
        }
        #endregion


        //======================================================================================================================================== 
        private bool prepareData()//creates server.xml in mem , not writing on disk
        {
            // hash calculator
            Int32 currentFileHashCode = RuntimeCurrentLoadedProjectInfo.GetHashCodeFromFileContent(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
            // The same hash refresh the export paths perform, done before generation.
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash = currentFileHashCode.ToString();

            if (serverXml.createServerXml((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, false) == null)
                return false;           //do not continue with the provisioning
            return true;
        }

        /// <summary>
        /// Unlike prepareData, this does not refresh the project hash, and it calls
        /// createServerXmlForUser with the shorter argument list, passing only the user.
        /// </summary>
        private bool prepareDataByUser(UserObj selected_user) //creates server.xml in mem with pov,settings only on user-group documents , not writing on disk
        {
            if (serverXml.createServerXmlForUser((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, selected_user) == null)
                return false;
            return true;
        }

        /// <summary>
        /// Casts the node's Tag to TrendLine, so the node must carry one. Generation runs for that
        /// line's associated user with both flags false and the node passed in.
        /// </summary>
        private bool prepareDataByDevice(TreeNode node)  // preserve traceline settings, zoom, only under trace-line server name node
        {
            TrendLine traceline = (TrendLine)node.Tag;
            if (serverXml.createServerXmlForUser((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUIWidgetTypes, availableSysTypes, traceline.associated_user, false, false, node) == null)
                return false;
            return true;
        }
        //======================================================================================================================================== 


        //====================================================================
        // PROVISIONING  -byPROLINE
        //====================================================================
        private List<ClientConnection> updateDevices;
        /// <summary>
        /// Set to false when provisioning starts and to true by CloseForm. The click handler and
        /// provisioningStart check it between steps, so closing the form skips the steps that
        /// remain.
        /// </summary>
        private bool _stopping = false;
        /// <summary>
        /// Created anew for each provisioning run and used as the owner of the dialogs shown during
        /// that run.
        /// </summary>
        private ProvisiniongForm _provisiniongForm;

        /// <summary>
        /// The steps run synchronously after ShowConnectionDialog returns, and ProvisioningEnded is
        /// called only if the form was not closed meanwhile.
        /// </summary>
        private void provisioningMenuItem_Click(object sender, EventArgs e)
        {
            _stopping = false;
            _provisiniongForm = new ProvisiniongForm();

            // Hooked before the form is shown, so closing it at any point reaches CloseForm.
            _provisiniongForm.FormClosed += new FormClosedEventHandler(CloseForm);
            _provisiniongForm.ShowConnectionDialog(this);

            provisioningStart();

            if (_stopping == false)
            {
                provisioningCompleted();
            }
        }

        /// <summary>
        /// Kills a held web server, marks provisioning as stopping and disconnects every tracked
        /// device. Any exception is swallowed, so nothing escapes the close event.
        /// </summary>
        private void CloseForm(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (m_webserver != null)
                {
                    // stop web server before exporting conf, to free all alive instance of xml and thus be able to delete it and recreate it!
                    m_webserver.KillServer();
                }

                _stopping = true;
                // Skipped while the list is null; otherwise each connection in it is disconnected.
                if (updateDevices != null)
                    foreach (ClientConnection c in updateDevices)
                    {
                        c.Disconnect();
                    }
            }
            catch { }
        }

        /// <summary>
        /// Resets prompts, uploads the config to the server, warns when there are no devices, then
        /// runs the ProLine and TrendLine steps, each gated on _stopping. A failed upload closes
        /// the form and skips every later step.
        /// </summary>
        private void provisioningStart()
        {
            SysLogicModule.ResetExportPrompts();

            bool succeded = uploadToServer();

            if (!succeded)
            {
                _provisiniongForm.Close();
                return;
            }


            provisioningMissingDeviceCheckMessage();
            
           
            if (_stopping == false)
            {
                //proline fw updates
                provisioningProLine();
            }

            if (_stopping == false)
            {
                provisioningTrendLine();
            }
        }

        /// <summary>
        /// The warning box is owned by the provisioning form, or by this form if that one is
        /// disposed. It appears only when there are no deploy devices and the trend-line root has
        /// no children, and it only informs; provisioning carries on.
        /// </summary>
        private void provisioningMissingDeviceCheckMessage()
        {
            List<SysProvisioningDevice> deploy_devices = ((SysComp)systemTreeView.Nodes[0].Tag).deploy_devices;

            IWin32Window parent = this;
            if (!_provisiniongForm.IsDisposed)
            {
                parent = _provisiniongForm;
            }

            if (deploy_devices.Count == 0 && trendLineTreeView.Nodes[0].Nodes.Count == 0)
            {
                MessageBox.Show(
                    parent,
                    MyResources.MessageBox_ProvisioningNoDevice,
                    MyResources.MessageBox_ProvisioningNoDeviceCaption,
                    MessageBoxButtons.OK);
            }
        }

        private void provisioningCompleted()
        {
            _provisiniongForm.ProvisioningEnded();
        }

        /// <summary>
        /// When a user is selected, builds a server-client device from the system's serial, local
        /// IP and that user, and puts it first in deploy_devices. Otherwise it shows failureMessage
        /// only when the message has text; any other status stays silent.
        /// </summary>
        private void provisioningAddServerClient()
        {
            SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;
            string failureMessage;

            if (GetUserForDeploy(out var deployUser, out failureMessage, _provisiniongForm) == DeployUserStatus.UserSelected)
            {
                // For example, an empty or null plant_name gives the device the name "Server
                // client".
                string plantNaneOr = !string.IsNullOrEmpty(sys.plant_name) ? sys.plant_name : "Server client";
                var d = new SysProvisioningDevice(plantNaneOr, SysProvisioningType.SERVERCLIENT, sys.server_serial, sys.local_IP_addr, deployUser);
                sys.deploy_devices.Insert(0, d);
            } else
            {
                if (!string.IsNullOrWhiteSpace(failureMessage))
                {
                    var msg = new StringBuilder();
                    msg.AppendLine(MyResources.Text_problem_during_export_ios);
                    msg.AppendLine(failureMessage);
                    MessageBox.Show(_provisiniongForm, msg.ToString(), MyResources.Text_caution, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Returns false, leaving the form open, when a check fails or the user declines. Returns
        /// true once the zip has been handed to a ClientConnection; that connection reports
        /// completion and errors to the provisioning form through events, not through this return
        /// value.
        /// </summary>
        private bool uploadToServer() // called by  provisioningStart 
        {
            try
            {
                bool isWebPresent = isWebUIPresent();
                if ((isWebPresent == true) && m_webserver != null)
                {
                    // stop web server before exporting conf, to free all alive instance of xml and thus be able to delete it and recreate it!
                    stopWebServer();
                }

                // checking new parameter required
                if (!checkPropertiesForExport())
                {
                    return false;
                }

                SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;

                // The same password and IP rule as the local export, with the provisioning form as
                // owner of the message.
                if (string.IsNullOrEmpty(sys.service_pass) || string.IsNullOrEmpty(sys.local_IP_addr))
                {
                    MessageBox.Show(_provisiniongForm, MyResources.MessageBox_service_pass_or_ip_empty, MyResources.MessageBox_error, MessageBoxButtons.OK);
                    return false;
                }
                EndpointResolver.SetHostAsync(sys.local_IP_addr).Wait();

                // check if server client is present
                if (sys.server_type == ServerSerialHelper.ServerType.ElriVex)
                {
                    // A device counts only if its type is SERVERCLIENT and its serial matches the
                    // current server serial; a server client with any other serial does not.
                    bool hasServerClient = sys.deploy_devices.Any(d => d.device_type == SysProvisioningType.SERVERCLIENT && d.server_serial == sys.server_serial);

                    if (!hasServerClient)
                    {
                        // Yes adds a server client, No continues without one, and Cancel stops
                        // provisioning.
                        DialogResult dlgResult = MessageBox.Show(_provisiniongForm, MyResources.MessageBox_ProvisioningServer, MyResources.MessageBox_ProvisioningServerCaption, MessageBoxButtons.YesNoCancel);
                        if (dlgResult == DialogResult.Yes)
                        {
                            provisioningAddServerClient();
                        }
                        else if (dlgResult == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                }


                // While the save button is enabled, the user must save to continue; Yes saves and
                // carries on, while No and Cancel both stop provisioning.
                if (saveProjectToolStripButton.Enabled)
                {
                    DialogResult res = MessageBox.Show(_provisiniongForm, MyResources.MessageBox_save_bef_exp_question, MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        // save procedure
                        Save();
                    }
                    else
                    {
                        return false;
                    }
                    // Disabled after saving so later runs do not ask again until something
                    // re-enables it.
                    saveProjectToolStripButton.Enabled = false;
                }


                generateServerZIP(isWebPresent);
                string local_ip_address = sys.local_IP_addr;
                // The same temp_upload.zip name in the project directory that
                // performLocalUploadCore writes.
                string zipName = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "temp_upload.zip";

                // Both event handlers are wired before SendFile so the form receives completion
                // and errors; the connection is then listed on the form.
                ClientConnection cc = new ClientConnection("SERVER", sys.server_serial, "*");
                cc.onProvisioningDownloadCompleted += new ClientConnection.ProvisioningDownloadCompleted(_provisiniongForm.SetCompleted);
                cc.onProvisioningDownloadError += new ClientConnection.ProvisioningDownloadError(_provisiniongForm.SetError);
                // Sent to the base URI resolved from the local IP set above, together with the
                // service password.
                cc.SendFile(EndpointResolver.GetBaseUri(), zipName, sys.service_pass);
                _provisiniongForm.AddEntry(cc);
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    string s = LordaLix.Properties.MyResources.Text_problem_during_conf_export + Environment.NewLine;
                    s += ex.Message;
                    MessageBox.Show(_provisiniongForm, s, MyResources.MessageBox_Exception_caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // After an exception provisioning stops here and goes on to no later step.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Static flag that performLocalUploadCore checks to skip the web publish dialog; it is
        /// shared by every Form1 instance.
        /// </summary>
        public static bool isBrickbox = false;

    }
}
