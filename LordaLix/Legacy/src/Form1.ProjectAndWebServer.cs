/*
 * Handles several parts of the main form. It undoes and redoes adding UI and system objects: each
 * undo step pushes its inverse onto UndoRedoManager, so reverseAddUIObj hands back restoreUIObj
 * and restoreSysObj and reverseAddSysObj hand back each other. It zips the project and serves it
 * to tablets through WebServer, sending progress to IntDownloadForm and the status bar. It also
 * saves and closes the project and switches between the Flash and Brickbox workspaces. Shared
 * state: m_webserver and m_download_form, saveBtn.Enabled as the unsaved-changes flag, and
 * cancClosing, which closeCfg sets and Form1_FormClosing reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Flash.External;
using UIComponents;
using commComponents;
using serverMgmt;
using Microsoft.Win32;
using System.Threading;
using sysComponents;
using commComponents.CustomAttributes;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Ionic.Zip;
using PulsarWeb;
using LordaLix.Properties;
using System.Management;
using UndoMethods;

namespace LordaLix
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Metodo per gestire l'evento di reverse relativo all'aggiunta di un oggetto UI
        /// </summary>
        /// <param name="obj_to_reverse">Lo stato per ripristinare l'oggetto prima dell'evento reverse da implementare</param>
        private void reverseAddUIObj(UIflashObjBackup obj_to_reverse)
        {
            XmlNode nodeToRemove = null;
            // object_position is the child index under page_node. An index outside that collection
            // makes the indexer throw before anything is changed.
            TreeNode n = obj_to_reverse.page_node.Nodes[obj_to_reverse.object_position];
            //forzo la selezione dell'evento corrente.
            treeView1.SelectedNode = n;
            // The removed object's XML node is taken from the UIflashObj kept in the tree node's
            // Tag.
            UIflashObj o = (UIflashObj)n.Tag;
            nodeToRemove = o.my_node;

            // The inverse step is pushed before any removal, using the same backup it received.
            // Redoing it calls restoreUIObj with the page node and position this undo started
            // from.
            UndoRedoManager.Instance().Push<UIflashObjBackup>(a => restoreUIObj(a), obj_to_reverse, "Remove " + o._name);
            //chiamo la funzione predefinita che si occupa di cancellare l'oggetto
            nodeToRemove.ParentNode.RemoveChild(nodeToRemove);


            //lancio un messaggio per notificare a flash che l'oggetto è stato rimosso correttamente
            proxy.Call("TO_UI_delSelectedObj");
            TreeNode selectOnDelete = null;
            try
            {
                // The handler is detached so that removing the node and changing the selection
                // does not run treeView1_AfterSelect. The finally block attaches it again even if
                // the removal throws.
                treeView1.AfterSelect -= treeView1_AfterSelect;
                // The parent is taken before the node leaves the tree, because after Remove the
                // node no longer has a parent.
                selectOnDelete = n.Parent;
                treeView1.Nodes.Remove(n);
            }
            catch { }
            finally
            {
                treeView1.AfterSelect += treeView1_AfterSelect;
            }
            // The parent (normally the page node) becomes the selection, with the handler attached
            // again, so the rest of the UI follows it.
            if (selectOnDelete != null)
            {
                treeView1.SelectedNode = selectOnDelete;
            }
        

            //resetto la variabile che memorizza l'oggetto copiato.
            obj_to_copy = null;
            // The copy buffers are cleared and paste is disabled after every removal, whatever had
            // been copied.
            obj_to_copy_bis.Clear();
            pasteBtn.Enabled = false;
        }

        private void restoreSysObj(SysGenObjBackup obj_to_restore)
        {
            // Only XML carrying an index attribute is rebuilt. Without it, the method does nothing
            // and pushes no redo entry.
            if (obj_to_restore.object_xml.Attributes["index"] != null)
            {
                TreeNode n = new TreeNode(obj_to_restore.object_xml.Name);
                // The tree node key joins the element name and its index, for example element X
                // with index 2 gives "X|2".
                n.Name = obj_to_restore.object_xml.Name + "|" + obj_to_restore.object_xml.Attributes["index"].Value;
                //istanzio un oggetto della class myCfgComponent indicata dal nome del nodo.
                SysGenericObj n_var = null;
                // Element names missing from availableSysTypes are skipped silently. For known
                // names, obj_props holds the Type at [0], the item label at [1], the group key at
                // [2], the group text at [3] and the icon key prefix at [4].
                if (availableSysTypes.ContainsKey(obj_to_restore.object_xml.Name))
                {
                    object[] obj_props = (object[])availableSysTypes[obj_to_restore.object_xml.Name];
                    TreeNode sub_group_node = null;
                    TreeNode node = null;

                    #region sub-grouping management
                    // One sub-group node per element name is cached here. It is created the first
                    // time and reused later, even after it has been emptied.
                    if (!available_sysNode_subgroups.ContainsKey(obj_to_restore.object_xml.Name))
                    {
                        sub_group_node = new TreeNode();
                        sub_group_node.Name = obj_props[2].ToString() + "_grouping";
                        sub_group_node.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)obj_props[0]).FullName);
                        sub_group_node.SelectedImageIndex = sub_group_node.ImageIndex;
                        sub_group_node.Text = obj_props[1].ToString();
                        available_sysNode_subgroups.Add(obj_to_restore.object_xml.Name, sub_group_node);
                    }
                    else
                    {
                        sub_group_node = (TreeNode)available_sysNode_subgroups[obj_to_restore.object_xml.Name];
                    }

                    // The group node under sysNode is keyed by obj_props[2] and is created only
                    // when missing. Otherwise the existing one is found by that key, without
                    // searching deeper levels.
                    if (!sysNode.Nodes.ContainsKey(obj_props[2].ToString()))
                    {
                        node = new TreeNode();
                        node.Name = obj_props[2].ToString();
                        node.ImageIndex = treeViewIcons.Images.IndexOfKey(obj_props[4] + "_img");
                        node.SelectedImageIndex = node.ImageIndex;
                        node.Text = obj_props[3].ToString();
                        sysNode.Nodes.Add(node);
                    }
                    else
                    {
                        node = sysNode.Nodes.Find(obj_props[2].ToString(), false)[0];
                    }

                    #endregion

                    n_var = (SysGenericObj)GetNewObject((Type)obj_props[0]);
                    string label_att = ((XmlElement)obj_to_restore.object_xml).GetAttribute("label");
                    // The node text is the type label plus the XML label, for example "Label -
                    // Kitchen".
                    if (label_att != null)
                    {
                        n.Text = obj_props[1] + " - " + label_att;
                    }
                    else
                    {
                        n.Text = obj_props[1] + " - ";
                    }
                    n.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)obj_props[0]).FullName);
                    n.SelectedImageIndex = n.ImageIndex;
                    //imposto i Delegate di tipo Action (per il ciclo di Undo/Redo)
                    setDelegatesToUIComp(n_var);
                    n_var.tr_node = n;
                    // The new object is linked to its tree node and given the undo/redo delegates
                    // before init reads the XML and project directory. Its XML is then put back
                    // into SysConfiguration.
                    n_var.init(obj_to_restore.object_xml, currentDir);
                    n.Tag = n_var;
                    flashCfgFile.SysConfiguration.AppendChild(obj_to_restore.object_xml);
                    //add to sub-group node
                    if (sub_group_node.Nodes.Count == 0)
                    {
                        if (sub_group_node.Tag == null)
                        {
                            sub_group_node.Tag = n;
                            node.Nodes.Add(n);
                        }
                        else
                        {
                            node.Nodes.Remove((TreeNode)sub_group_node.Tag);
                            sub_group_node.Nodes.Add((TreeNode)sub_group_node.Tag);
                            sub_group_node.Tag = null;
                            sub_group_node.Nodes.Add(n);
                            node.Nodes.Add(sub_group_node);
                        }
                    }
                    else
                    {
                        sub_group_node.Nodes.Add(n);
                    }
                    sub_group_node.Collapse();
                    node.Expand();

                    // Restoring a SysPBX object refreshes the privileges' PBX user list, when
                    // privileges exist.
                    if (n_var is SysPBX)
                    {
                        if (commonDefs.privileges != null)
                        {
                            //aggiorno la lista degli utenti da backuppare
                            commonDefs.privileges.initPbxUsers();
                        }
                    }

                    // The redo backup records the live XML, the tree node and its current index,
                    // so reverseAddSysObj can later find this object through the node's Tag.
                    SysGenObjBackup obj_red_bak = new SysGenObjBackup();
                    obj_red_bak.object_xml = n_var.my_node;
                    obj_red_bak.object_node = n_var.tr_node;
                    obj_red_bak.object_position = n_var.tr_node.Index;
                    UndoRedoManager.Instance().Push<SysGenObjBackup>(a => reverseAddSysObj(a), obj_red_bak, "Add " + n_var._name);

                    //attivo il nodo appena creato.
                    treeViewSystem.SelectedNode = n;
                }
            }
        }

        /// <summary>
        /// metodo per reversare un evento di aggiunta componente Sistema
        /// </summary>
        /// <param name="obj_to_reverse">parametri per il reverse dell'evento</param>
        private void reverseAddSysObj(SysGenObjBackup obj_to_reverse)
        {
            // The object is read from the backup node's Tag, so that node must still carry its
            // SysGenericObj.
            SysGenericObj sgc_tmp = (SysGenericObj)obj_to_reverse.object_node.Tag;
            SysGenObjBackup obj_red_bak = new SysGenObjBackup();
            // Only the XML is kept for the inverse step, because restoreSysObj rebuilds the tree
            // node and object from it.
            obj_red_bak.object_xml = sgc_tmp.my_node;
            UndoRedoManager.Instance().Push<SysGenObjBackup>(a => restoreSysObj(a), obj_red_bak, "Remove " + sgc_tmp._name);
            // RemoveChild requires the node to be a direct child of SysConfiguration, which
            // restoreSysObj ensures by appending it there.
            flashCfgFile.SysConfiguration.RemoveChild(sgc_tmp.my_node);
            // Only this tree node is removed. Its group and sub-group nodes stay in the tree.
            if (available_sysNode_subgroups.ContainsKey(sgc_tmp.my_node.Name))
            {
                TreeNode sub_group_tmp = (TreeNode)available_sysNode_subgroups[sgc_tmp.my_node.Name];
                // The cast to object makes this a reference comparison. It is true only when this
                // node is the lone object stored in the Tag. Clearing the Tag lets the next object
                // of this type go straight under the group node again.
                if (sub_group_tmp != null && sub_group_tmp.Tag == (object)sgc_tmp.tr_node)
                {
                    sub_group_tmp.Tag = null;
                }
            }
            sgc_tmp.tr_node.Remove();
        }

        private void menuItem7_Click(object sender, System.EventArgs e)
        {
            // The new-project dialog is refreshed for the current language and reset to its first
            // step before being shown modally. Its result is handled in formNew_Closed.
            formNew.UpdateForLanguage();
            formNew.DrawStep1();
            formNew.ShowDialog();
        }

        private void formNew_Closed(object sender, System.EventArgs e)
        {

            // A non-null type means a project was created. The current objects are cleared, a new
            // cfg.xml is set up in currentDir and the tree is rebuilt. Flash gets the directory
            // before the go call.
            if (formNew.type != null)
            {
                cancAllObj();
                Form1.fileCfgLoaded = Form1.currentDir + "\\cfg.xml";
                flashCfgFile.newCfg();
                populateTree();
                proxy.Call("setCurrentDir", Form1.currentDir);
                proxy.Call("go");
            }
        }

        public void PropertyGridRefresh()
        {
            // Calls from other threads are queued with BeginInvoke and return at once. The refresh
            // then runs on the UI thread.
            if (propertyGrid1.InvokeRequired)
            {
                propertyGrid1.BeginInvoke(new d_refresh(invokePropertyGridRefresh));
                return;
            }
            invokePropertyGridRefresh();
        }

        public void invokePropertyGridRefresh()
        {
            // Assigning the same object again makes the grid rebuild its rows from the object's
            // current property values.
            propertyGrid1.SelectedObject = propertyGrid1.SelectedObject;
            propertyGrid1.Refresh();
        }

        private void ShowConnectionDialogWithClient(string client_ip)
        {
            // These three callbacks are wired to WebServer events in startWebServer. They do
            // nothing when no download form exists.
            if (m_download_form != null)
            {
                m_download_form.SetIp(client_ip);
            }
        }

        private void UpdateConnectionDialogPercentage(double percentage)
        {
            if (m_download_form != null)
            {
                m_download_form.SetCurrentPercentage(percentage);
            }
        }

        private void DownloadError()
        {
            if (m_download_form != null)
            {
                m_download_form.SetError();
            }
        }

        #region webserver and streaming

        private bool startWebServer(bool withoutPassword)
        {
            // The Android path serves <currentCfg>.zip without a suffix. The iOS path adds "_" and
            // the current tick count, for example currentCfg "home" gives "home_<ticks>.zip". The
            // WebServer below must receive that same file name.
            string suffix_name = "";

            if (withoutPassword)
            {
                // An Android preparation failure returns without a message. The iOS path shows an
                // error box.
                if (!prepareDataForAndroidTouch())
                {
                    return false;
                }
            }
            else
            {
                //copio i dati nella directory temporanea
                suffix_name = "_" + DateTime.Now.Ticks.ToString();
                if (!prepareDataForTest(suffix_name))
                {
                    MessageBox.Show(MyResources.Text_problem_during_export_ios, MyResources.Text_caution, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }


            //fermo il web server se già attivo
            try
            {
                // Any running server and download form are shut down first, and errors from that
                // are ignored. Only one WebServer is then held in m_webserver.
                if (m_webserver != null)
                {
                    m_webserver.KillServer();
                }
                if (m_download_form != null)
                {
                    m_download_form.Kill();
                }
            }
            catch { }
            //visualizzo la form di attesa connessione
            m_download_form = new IntDownloadForm();
            // The download form is given the current thread's culture and UI culture.
            m_download_form.updateCulture(System.Threading.Thread.CurrentThread.CurrentCulture, System.Threading.Thread.CurrentThread.CurrentUICulture);
            //faccio partire il server che resterà attivo fino a che non chiudo la form
            m_webserver = new WebServer(Form1.currentDir + "\\", Form1.currentCfg + suffix_name + ".zip");
            m_webserver.onClientConnected += new WebServer.ClientConnectedDelegate(ShowConnectionDialogWithClient);
            m_webserver.onDownloadPercentageChanged += new WebServer.DownloadPercentageChanged(UpdateConnectionDialogPercentage);
            m_webserver.onDownloadError += new WebServer.DownloadError(DownloadError);
            //visualizzo lo stato di attivazione del webserver
            StatusBarPanel status_panel = m_statusBar.Panels[0];

            status_panel.Text = MyResources.BottomPanel_server_running;
            status_panel.Icon = MyResources.server_on;
            // The panel's Tag records that the server is running, and stopWebServer sets it back
            // to false.
            status_panel.Tag = true;
            StatusBarPanel msg_panel = m_statusBar.Panels[1];
            webserver_url = null;
            //devo cercare su tutte le interfacce di rete quali sono attive e quindi fornire gli url valide
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {                
                // Only adapters that are up are used, and only their non-loopback IPv4 addresses.
                // Two addresses A and B give " A:5050 or B:5050 ". With none, webserver_url stays
                // null and the message has nothing between its two parts.
                if (adapter.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    foreach (IPAddressInformation unicast in properties.UnicastAddresses)
                    {
                        if (!IPAddress.IsLoopback(unicast.Address) && unicast.Address.AddressFamily == AddressFamily.InterNetwork) //solo indirizzi ipv4
                        {
                            if (webserver_url == null)
                            {
                                webserver_url = " " + unicast.Address.ToString() + ":5050 ";
                            }
                            else
                            {
                                webserver_url = webserver_url + "or " + unicast.Address.ToString() + ":5050 ";
                            }
                        }
                    }
                }

            }

            msg_panel.Text = MyResources.BottomPanelMsg_server_url_1 + webserver_url + MyResources.BottomPanelMsg_server_url_2;
            return true;
        }

        private bool stopWebServer()
        {
            //fermo la finestra di attesa download
            try
            {
                if (m_download_form != null)
                {
                    // terminate_thread is set before Kill. Any exception from closing the form is
                    // swallowed, so the server still gets stopped.
                    m_download_form.terminate_thread = true;
                    m_download_form.Kill();
                }
            }
            catch { }
            //fermo il webserver
            if (m_webserver != null)
            {
                // The status bar is updated only when a server was created. The tablet prompt is
                // shown only while the Flash workspace is visible. The method returns true in
                // every case.
                m_webserver.KillServer();
                StatusBarPanel status_panel = m_statusBar.Panels[0];
                status_panel.Text = MyResources.BottomPanel_server_not_running;
                status_panel.Icon = MyResources.server_off;
                status_panel.Tag = false;
                StatusBarPanel msg_panel = m_statusBar.Panels[1];
                if (Flash.Visible)
                {
                    msg_panel.Text = MyResources.BottomPanelMsg_press_tablet_to_start_server;
                }
                else
                {
                    msg_panel.Text = "";
                }
            }

            return true;
        }

        private bool prepareDataForTest(string suffix)
        {
            try
            {
                // Every failure below returns false, including exceptions, and startWebServer then
                // shows an error box.
                if (!checkPropertiesForExport())
                    return false;

                //prima di copiare il progetto su tablet devo salvare il progetto attuale effettuando le solite operazioni

                #region salvataggio cfg prima di copiare per esportare il suo contenuto
                if (saveBtn.Enabled)
                {
                    // saveBtn.Enabled marks unsaved changes. Yes saves and continues, while No or
                    // Cancel stops the export.
                    DialogResult res = MessageBox.Show(MyResources.MessageBox_save_bef_exp_question, MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        saveCfg();
                    }
                    else return false;
                    saveBtn.Enabled = false;
                }
                #endregion

                // The root node of the system tree carries the SysComp. When it has privilege
                // groups or users, one user must be picked and server.xml is built for that user.
                // Cancelling or picking no user stops the export.
                SysComp sc = (SysComp)treeViewSystem.Nodes[0].Tag;
                if (sc.privileges != null)
                {
                    if (sc.privileges.groups.Count > 0 || sc.privileges.users.Count > 0)
                    {
                        MyRestrictionsEditor m_restrictions = new MyRestrictionsEditor(true);
                        m_restrictions.setTitle("");
                        m_restrictions.populateTree();
                        if (m_restrictions.ShowDialog() != DialogResult.OK)
                            return false;
                        if (m_restrictions.getSelectedUser() == null) return false;
                        serverXml.createServerXmlForUser(this, flashCfgFile, availableUITypes, availableSysTypes, m_restrictions.getSelectedUser());
                    }
                    else
                    {
                        serverXml.createServerXml(this, flashCfgFile, availableUITypes, availableSysTypes);
                    }
                }
                else
                {
                    serverXml.createServerXml(this, flashCfgFile, availableUITypes, availableSysTypes);
                }

                // The archive name includes the suffix from startWebServer, so it matches the file
                // the WebServer is told to serve.
                String path = currentDir + "\\" + currentCfg + suffix + ".zip";

                //cancello i vecchi file .zip dalla cartella
                String[] vecchiDati = Directory.GetFiles(currentDir, "*.zip", SearchOption.TopDirectoryOnly);
                // Every .zip at the top level of the project folder is deleted, not only older
                // exports, so no earlier archive ends up inside the new one.
                foreach (String file in vecchiDati)
                {
                    File.Delete(file);
                }

                // creazione del file Zip contenente i file di configurazione e il server.xml
                using (ZipFile zip = new ZipFile())
                {

                    // This archive is password-protected, unlike the one made for Android.
                    zip.Password = "ZIP_PASSWORD_PLACEHOLDER";
                    //carico tutti i file presenti nella cartella del progetto
                    foreach (String file in Directory.GetFiles(currentDir))
                    {
                        // Only top-level files of the project folder are added, all at the archive
                        // root. Subfolders are not included.
                        zip.AddFile(file, "");
                    }
                    zip.Save(path);
                    return true;

                }



            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool prepareDataForAndroidTouch()
        {
            try
            {
                // This follows prepareDataForTest, with three differences: the fixed name
                // <currentCfg>.zip, deleting only that file, and no archive password. Failures
                // return false without a message.
                if (!checkPropertiesForExport())
                    return false;

                //prima di copiare il progetto su tablet devo salvare il progetto attuale effettuando le solite operazioni
                #region salvataggio cfg prima di copiare per esportare il suo contenuto
                if (saveBtn.Enabled)
                {
                    DialogResult res = MessageBox.Show(MyResources.MessageBox_save_bef_exp_question, MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        saveCfg();
                    }
                    else return false;
                    saveBtn.Enabled = false;
                }
                #endregion

                SysComp sc = (SysComp)treeViewSystem.Nodes[0].Tag;
                if (sc.privileges != null)
                {
                    if (sc.privileges.groups.Count > 0 || sc.privileges.users.Count > 0)
                    {
                        MyRestrictionsEditor m_restrictions = new MyRestrictionsEditor(true);
                        m_restrictions.setTitle("");
                        m_restrictions.populateTree();
                        if (m_restrictions.ShowDialog() != DialogResult.OK)
                            return false;
                        if (m_restrictions.getSelectedUser() == null) return false;
                        serverXml.createServerXmlForUser(this, flashCfgFile, availableUITypes, availableSysTypes, m_restrictions.getSelectedUser());
                    }
                    else
                    {
                        serverXml.createServerXml(this, flashCfgFile, availableUITypes, availableSysTypes);
                    }
                }
                else
                {
                    serverXml.createServerXml(this, flashCfgFile, availableUITypes, availableSysTypes);
                }

                String path = currentDir + "\\" + currentCfg + ".zip";

                //cancello il fiel se esiste
                if (File.Exists(path))
                {
                    File.Delete(path);
                }


                // creazione del file Zip contenente i file di configurazione e il server.xml
                using (ZipFile zip = new ZipFile())
                {

                    //carico tutti i file presenti nella cartella del progetto
                    foreach (String file in Directory.GetFiles(currentDir))
                    {
                        zip.AddFile(file, "");
                    }

                    zip.Save(path);
                    return true;

                }

            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region manipolazione progetto
        /// <summary>
        /// EVENTO CLICK su export per ios
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportForIOS_Click(object sender, EventArgs e)
        {


            // false selects the timestamped, password-protected archive. The result is not checked
            // here.
            startWebServer(false);

        }

        /// <summary>
        /// EVENTO CLICK su exportForAndroid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportForAndroid_Click(object sender, EventArgs e)
        {
            // true selects the fixed-name archive without a password.
            startWebServer(true);
        }

        #endregion

        #region Form eventi controllo
        public void closeCfg()
        {

            #region salvataggio cfg
            // With unsaved changes, Yes saves and No deletes the temporary copy. Cancel sets
            // cancClosing and returns with the project still open, which Form1_FormClosing turns
            // into a cancelled close.
            if (saveBtn.Enabled)
            {
                DialogResult res = MessageBox.Show(MyResources.MessageBox_save_question, MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    saveCfg();
                }
                if (res == DialogResult.No)
                {
                    flashCfgFile.deleteTmp();
                }
                if (res == DialogResult.Cancel)
                {
                    cancClosing = true;
                    return;
                }
                this.Text = applName;
                formOpen.init();
                saveBtn.Enabled = false;

            }
            else
            {
                this.Text = applName;

            }
            #endregion

            // Hides the workspace, stops the web server and disables the toolbar before the
            // project state is torn down.
            closeVisibleProject();

            testBtn.Image = Resources.publish;
            #region azzermento controlli

            // Tree selection events are turned off and autosave is stopped before the objects are
            // released by cancAllObj and the trees are cleared.
            enable_TreeViewSelection_Event = false;
            autoSave.Stop();

            treeView1.SelectedNode = null;
            //chiudo e libero le references delle istanze che necessitano del Tick Timer!!
            cancAllObj();



            treeView1.Nodes.Clear();
            treeViewSystem.Nodes.Clear();
            propertyGrid1.SelectedObject = null;
            proxy.Call("set_move", false);
            moveBtn.Checked = false;

            // resetto le form secondarie se aperte

            if (formArr != null) { formArr.Close(); }




            #endregion
        }

        private void saveCfg()
        {
            // Nothing is saved while the configuration XML is empty. After saving, the temporary
            // copy is deleted, autosave stops and the unsaved flag is cleared.
            if (flashCfgFile.InnerXml != "")
            {
                flashCfgFile.SaveXmlChange();
                flashCfgFile.deleteTmp();
                autoSave.Stop();
                saveBtn.Enabled = false;
            }
        }

        #endregion

        #region Form eventi visualizzazione

        private void export(String expDir)
        {
            // Assigns source and destination directories.
            DirectoryInfo source = new DirectoryInfo(currentDir);
            // The folder name comes from the title text that setFormText builds. "App - MyProject"
            // splits on '-' into " MyProject", and the leading space is dropped to give
            // "MyProject". The title must contain '-', otherwise index 1 throws. A name such as
            // "My-Proj" gives only "My".
            DirectoryInfo dest = new DirectoryInfo(expDir + "\\" + this.Text.Split('-')[1].Remove(0, 1));

            // Creates the destination directory if doesn't exist.
            if (Directory.Exists(dest.FullName) == false)
            {
                Directory.CreateDirectory(dest.FullName);
            }

            // Copies all files from the source directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                // Project files, the .dll files in the startup folder and player.exe are copied,
                // overwriting existing ones. player.exe is found by a path relative to the current
                // working directory.
                fi.CopyTo(Path.Combine(dest.ToString(), fi.Name), true);
            }

            // Copies all dll files inside Startup
            DirectoryInfo startupPath = new DirectoryInfo(Application.StartupPath);
            FileInfo[] Files = startupPath.GetFiles("*.dll");
            foreach (FileInfo fi in Files)
            {
                fi.CopyTo(Path.Combine(dest.ToString(), fi.Name), true);
            }

            // Copies player.exe
            File.Copy("player.exe", dest.FullName + "\\player.exe", true);
        }

        public void closeVisibleProject()
        {
            Flash.Visible = false;
            panel1.Refresh();
            splitContainer1.Visible = false;
            //provvede a fermare l'eventuale webserver
            stopWebServer();
            // Toolbar items from index 3 onward are disabled, and the first three keep their
            // state. Help is then enabled again.
            for (int i = 3; i < toolStrip1.Items.Count; i++) { toolStrip1.Items[i].Enabled = false; }
            help_btn.Enabled = true;
        }

        public void setFlashWorkspace()
        {
            if (InvokeRequired)
            {
                // Invoke runs this on the UI thread and waits for it to finish.
                Invoke(new executeUIAction(setFlashWorkspace));
                return;
            }

            isBrickbox = false;
            // The system tree moves from panel1 into its tab and Flash takes panel1. This undoes
            // what setBrickWorkspace does.
            if (panel1.Controls.Contains(treeViewSystem)) { panel1.Controls.Remove(treeViewSystem); }
            panel1.Controls.Add(Flash);
            Flash.Visible = true;
            splitContainer1.Panel2.Controls.Clear();
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            system_tab.Controls.Add(treeViewSystem);
            splitContainer2.Panel2.Controls.Add(propertyGrid1);
            int resister_width = splitContainer1.Width;
            // The right pane is at least 300 pixels wide, or 30% of the width on wider windows.
            // Width 800 gives min(500, 560) = 500, and width 2000 gives min(1700, 1400) = 1400.
            splitContainer1.SplitterDistance = (int)Math.Min(resister_width - 300, resister_width * 0.7);
            system_tab.Refresh();
            splitContainer2.Panel2.Refresh();
            splitContainer1.Panel2.Refresh();
            splitContainer1.Visible = true;

            for (int i = 3; i < toolStrip1.Items.Count; i++) { toolStrip1.Items[i].Enabled = true; }
            // All items of the level-0 add menu are shown here. setBrickWorkspace hides some of
            // them.
            foreach (ToolStripItem item in sysLevel0Add.Items)
            {
                item.Visible = true;
            }
            addBtn.Enabled = true; moveBtn.Enabled = true; arrBtn.Enabled = true;
            copyBtn.Enabled = true; testBtn.Enabled = true;
            demoBtn.Enabled = true;
            btn_optimize_prj.Enabled = true;
            exportTouchScreen.Enabled = true;
            exportAndroid.Enabled = true;
            exportForIOS.Enabled = true;
            exportForAndroid.Enabled = true;
            exportCloud.Enabled = true;
            helpToolStripMenuItem.Enabled = true;
            proxy.Call("set_move", false); moveBtn.Checked = false;
            pasteBtn.Enabled = false;
            StatusBarPanel msg_panel = m_statusBar.Panels[1];
            msg_panel.Text = MyResources.BottomPanelMsg_press_tablet_to_start_server;
            panel1.Refresh();
        }

        public void setBrickWorkspace()
        {
            if (InvokeRequired)
            {
                Invoke(new executeUIAction(setBrickWorkspace));
                return;
            }
            isBrickbox = true;
            Flash.Visible = false;
            // The system tree takes Flash's place in panel1. Clearing Panel2 removes
            // splitContainer2, so the property grid goes there directly.
            if (panel1.Controls.Contains(Flash)) { panel1.Controls.Remove(Flash); }
            panel1.Controls.Add(treeViewSystem);
            splitContainer1.Panel2.Controls.Clear();
            splitContainer1.Panel2.Controls.Add(propertyGrid1);
            //a metà del width
            splitContainer1.SplitterDistance = splitContainer1.Width / 2;
            panel1.Refresh();
            splitContainer1.Panel2.Refresh();
            splitContainer1.Visible = true;

            for (int i = 3; i < toolStrip1.Items.Count; i++) { toolStrip1.Items[i].Enabled = true; }
            // Visibility follows UIComponentPriority.showBrickbox in each menu item's Tag. Items
            // of another type, or with no Tag, keep their current visibility.
            foreach (ToolStripItem item in sysLevel0Add.Items)
            {
                if (item.GetType() == typeof(ToolStripMenuItem) && item.Tag != null)
                {
                    UIComponentPriority priority = (UIComponentPriority)item.Tag;
                    item.Visible = priority.showBrickbox;
                }
            }
            // Editing and export commands are disabled in this workspace. testBtn stays enabled.
            addBtn.Enabled = false; moveBtn.Enabled = false; arrBtn.Enabled = false;
            copyBtn.Enabled = false; pasteBtn.Enabled = false; testBtn.Enabled = true;
            demoBtn.Enabled = false;
            btn_optimize_prj.Enabled = false;
            exportTouchScreen.Enabled = false;
            exportAndroid.Enabled = false;
            exportForIOS.Enabled = false;
            exportForAndroid.Enabled = false;
            exportCloud.Enabled = false;
            helpToolStripMenuItem.Enabled = false;
            StatusBarPanel msg_panel = m_statusBar.Panels[1];
            msg_panel.Text = MyResources.BottomPanelMsg_press_tablet_to_start_server;
        }

        public void setFormText(String txt)
        {
            // Produces the "applName - name" form that export splits to get the folder name.
            if (txt != null)
                this.Text = applName + " - " + txt;
            else
                this.Text = applName;
        }

        private void Form2_MouseMove(object sender, MouseEventArgs e)
        {
            if (propertyGrid1.SelectedObject != null && propertyGrid1.SelectedGridItem != null)
            {
                // The value is parsed from its display text and moved by one step per wheel
                // detent, then written back through the property descriptor. Delta 120 with a step
                // of 120 adds 1, and -240 subtracts 2. The division is between integers, so a
                // partial step of 60 adds 0, in the double branch as well.
                if (propertyGrid1.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(int))
                {
                    int val = int.Parse(propertyGrid1.SelectedGridItem.Value.ToString());
                    val = val + (e.Delta / SystemInformation.MouseWheelScrollDelta);
                    propertyGrid1.SelectedGridItem.PropertyDescriptor.SetValue(propertyGrid1.SelectedObject, val);
                    propertyGrid1.Refresh();
                }
                if (propertyGrid1.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(double))
                {
                    double val = double.Parse(propertyGrid1.SelectedGridItem.Value.ToString());
                    val = val + (e.Delta / SystemInformation.MouseWheelScrollDelta);
                    propertyGrid1.SelectedGridItem.PropertyDescriptor.SetValue(propertyGrid1.SelectedObject, val);
                    propertyGrid1.Refresh();
                }
            }
        }

        #endregion

        private void menuItem20_Click(object sender, EventArgs e)
        {
            // Closing goes through Form1_FormClosing, where the user can still cancel.
            Close();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // closeCfg sets cancClosing when the user cancels the save prompt. The flag is reset
            // here and the close is cancelled.
            closeCfg();
            if (cancClosing)
            {
                cancClosing = false;
                e.Cancel = true;
                return;
            }
            if(File.Exists(Application.StartupPath + "\\base"))
            {
                File.Delete(Application.StartupPath + "\\base");
            }
            // The server and download form are stopped here even though closeCfg already stopped
            // them through closeVisibleProject.
            if (m_webserver != null)
            {
                m_webserver.KillServer();
            }
            try
            {
                if (m_download_form != null)
                {
                    m_download_form.terminate_thread = true;
                    m_download_form.Kill();
                }
            }
            catch { }
            //mi salvo l'ora di chiusura in LastUse
            try
            {
                // CreateSubKey opens the key or creates it. LastUse stores last_use_time, and
                // LastUseTime stores the time since start_up_time as a TimeSpan string, for
                // example "01:23:45".
                RegistryKey regKey = Registry.CurrentUser.CreateSubKey(regPath);
                regKey.GetValue("LastUse");
                regKey.SetValue("LastUse", last_use_time.ToString());
                TimeSpan lastUse = DateTime.Now - start_up_time;
                regKey.SetValue("LastUseTime", lastUse.ToString());
                //lancio una messaggio all'API per aggiornare il tempo di utilizzo del software LastUseTime
                string url = "http://www.vendor.example/php/update_usage.php?guid=" + my_guid + "&lastusage=" + lastUse.ToString() + "&version=" + Application.ProductVersion.ToString();
                // Sends my_guid, the session length and the product version in an HTTP GET. Any
                // failure here or in the registry writes is swallowed, so the form still closes.
                Utilities.HttpGet(url, null);
            }
            catch { }
        }

        #region eventi Tree Control

        private void treeViewSystem_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //ottengo il nodo
            TreeNode n = treeViewSystem.SelectedNode;
            //imposto le proprietà dell'oggetto corrente sulla property grid
            propertyGrid1.SelectedObject = n.Tag;
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // One-shot flag: when it is set, a single tab change keeps the current selection and
            // the flag is then cleared.
            if (disable_Tab_treeview_check)
            {
                disable_Tab_treeview_check = false;
                return;
            }
            propertyGrid1.SelectedObject = null;
            // The first control of the selected tab is cast to TreeView, and its selection is
            // cleared along with the grid.
            TreeView trw_tmp = (TreeView)tabControl1.SelectedTab.Controls[0];
            if (trw_tmp != null)
            {
                trw_tmp.SelectedNode = null;
            }
        }

        private void treeViewSystem_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click first selects the node so the grid follows it. The root gets the
                // tree menu, tagged object nodes get the node menu and untagged group nodes get
                // none. The click point is converted to screen coordinates for the menu.
                treeViewSystem.SelectedNode = e.Node;
                if (e.Node.Level == 0)
                {
                    treeSysMenu.Show(treeViewSystem.PointToScreen(e.Location));
                }
                else if (e.Node.Tag != null)
                {
                    sysNodeMenu.Show(treeViewSystem.PointToScreen(e.Location));
                }

            }
        }

        #endregion
    }
}
