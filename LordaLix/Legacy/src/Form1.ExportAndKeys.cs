/*
 * Handles the editor's export commands, several keyboard paths and the tree context menu. Each
 * export handler reads the system settings from the SysComp on the root node of treeViewSystem. It
 * offers to save pending edits, regenerates the server XML through serverXml, and packs files from
 * currentDir into a password-protected Ionic ZipFile. The cloud and plant-server exports pass that
 * archive to IntUploadForm, and the project and touch exports write it to a path the user picks.
 * Key handling is split in two: ProcessCmdKey catches Tab and Shift+Tab first to move through
 * property-grid and tree items, and Form1_KeyDown then handles arrows, Delete and the Ctrl
 * shortcuts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Win32;
using LordaLix.Properties;
using UIComponents;
using UndoMethods;
using commComponents;
using commComponents.XmlClasses;
using serverMgmt;
using sysComponents;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        #region ---------------- toolbox, toolstrip e menu actions ----------
        /// <summary>
        /// Builds a cloud export archive and starts its upload. The method stops at the first
        /// failed check: export properties, cloud settings, the save prompt, then per-user password
        /// rules. It then writes the server XML files and zips the configuration directory, plus
        /// web resources and logic schemes when those are present. Any exception is caught at the
        /// end and shown with its message.
        /// </summary>
        private void exportCloud_Click(object sender, EventArgs e)
        {
            try
            {
                //MODEGROUP
                if (!checkPropertiesForExport())
                {
                    return;
                }

                // The root node's Tag of the system tree must be a SysComp; if it is not, the cast
                // throws and the catch below reports the problem.
                SysComp sc = (SysComp)treeViewSystem.Nodes[0].Tag;
                // Cloud export needs use_cloud switched on and a non-empty cloud_pass; otherwise
                // the user is told and nothing is written.
                if (!sc.use_cloud || string.IsNullOrEmpty(sc.cloud_pass))
                {
                    MessageBox.Show(MyResources.MessageBox_cloud_not_configured_empty, MyResources.MessageBox_error, MessageBoxButtons.OK);
                    return;
                }

                // The archive is built from files on disk, so edits that are not yet saved would
                // be left out. Yes saves and continues; both No and Cancel abort the export.
                if (saveBtn.Enabled)
                {//avviso di salvataggio della configurazione corrente
                    DialogResult result = MessageBox.Show(MyResources.MessageBox_save_bef_exp_question, MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        saveCfg();
                    }
                    else
                    {
                        return;
                    }
                    saveBtn.Enabled = false;
                }
                // The CloudDialog is shown only while neither server_upload nor do_not_ask is set.
                // Once the user ticks its ask option, do_not_ask stays true and the dialog is not
                // shown again.
                if (!sc.server_upload && !sc.do_not_ask)
                {
                    CloudDialog cd = new CloudDialog(this);
                    DialogResult cd_res = cd.ShowDialog();
                    if (cd.ask_option)
                    {
                        sc.do_not_ask = true;
                    }
                    if (cd_res == DialogResult.Yes)
                    {
                        sc.server_upload = true;
                    }
                    // The new flags are saved to disk right away, and saveBtn is disabled because
                    // the configuration on disk now matches the editor.
                    saveCfg();
                    saveBtn.Enabled = false;
                }
                bool isWebUI = isWebUIPresent();
                // pss maps each user name to its hashed cloud password. It is filled while the
                // users are checked and is later passed to StartUploadCloud; it stays empty when
                // no privileges are defined.
                Dictionary<string, string> pss = new Dictionary<string, string>();
                if (sc.privileges != null)
                {
                    // The users are checked when either groups or users exist. With groups only,
                    // the loop runs zero times and pss stays empty.
                    if (sc.privileges.groups.Count > 0 || sc.privileges.users.Count > 0)
                    {
                        //cloud: le regole sono tutte corrette?
                        foreach (UserObj uo in sc.privileges.users)
                        {
                            // A user with no hashed cloud password aborts the whole export before
                            // any file is generated.
                            if (string.IsNullOrEmpty(uo.cloud_password_hashed))
                            {
                                MessageBox.Show(MyResources.MessageBox_cloud_password_empty, MyResources.MessageBox_error, MessageBoxButtons.OK);
                                return;
                            }
                            // Hashed passwords must differ between users. For example, if users A
                            // and B both have hash h1, A is added, and B then hits this check and
                            // the export stops.
                            if (pss.ContainsValue(uo.cloud_password_hashed))
                            {
                                MessageBox.Show(MyResources.MessageBox_cloud_password_duplicate, MyResources.MessageBox_error, MessageBoxButtons.OK);
                                return;
                            }
                            // User names must also be unique, because they become the dictionary
                            // keys and Add would otherwise throw.
                            if (pss.ContainsKey(uo.name))
                            {
                                MessageBox.Show(MyResources.MessageBox_cloud_username_duplicate, MyResources.MessageBox_error, MessageBoxButtons.OK);
                                return;
                            }
                            pss.Add(uo.name, uo.cloud_password_hashed);
                        }

                        //server.xml
                        //ci sono regole: creo tanti cfg_server_<USERNAME>.xml quanti sono gli utenti
                        foreach (UserObj uo in sc.privileges.users)
                        {
                            // One user-specific server XML is written per user; the loop runs only
                            // after every user has passed the checks above.
                            serverXml.createServerXmlForUser(this,
                                flashCfgFile, availableUITypes, availableSysTypes, uo, true, true);
                        }
                        // When server_upload is set, the general server XML is also regenerated
                        // next to the per-user files.
                        if (sc.server_upload)
                        {
                            serverXml.createServerXml(this,
                                flashCfgFile, availableUITypes, availableSysTypes, true);
                        }
                    }
                    else
                    {
                        //creo la configurazione senza login
                        serverXml.createServerXml(this,
                            flashCfgFile, availableUITypes, availableSysTypes, true);
                    }
                }
                else
                {
                    //creo la configurazione senza login
                    serverXml.createServerXml(this,
                        flashCfgFile, availableUITypes, availableSysTypes, true);
                }
                //mi scarico tutti i files nella directory di configurazione
                string zipName = currentDir + Path.DirectorySeparatorChar + currentCfg + "_cloud_" + DateTime.Now.Ticks + ".zip";
                // The archive name joins currentCfg, "_cloud_" and DateTime.Now.Ticks, so each
                // export gets a new file in currentDir and does not overwrite an earlier one.
                using (ZipFile zip = new ZipFile())
                {
                    // UTF-8 is forced for entry names, so file names with non-ASCII characters
                    // survive in the archive.
                    zip.AlternateEncodingUsage = ZipOption.Always;
                    zip.AlternateEncoding = System.Text.Encoding.UTF8;
                    // The password is set before any AddFile call, so it applies to every entry
                    // added to this archive.
                    zip.Password = "EXPORT_CLOUD_PASSWORD_PLACEHOLDER";
                    string[] files = Directory.GetFiles(currentDir);
                    foreach (string fname in files)
                    {
                        string ext = Path.GetExtension(fname);
                        // Files ending in .zip are skipped, so earlier export archives stored in
                        // currentDir are never packed into the new one.
                        if (ext == null || ext != ".zip")
                        {
                            zip.AddFile(fname, "");
                        }
                    }
                    if (isWebUI)
                    {
                        // GenerateResourcesForWeb runs only when a web UI is present, and it runs
                        // before the webres folder is read so the archive gets freshly generated
                        // resources.
                        flashCfgFile.GenerateResourcesForWeb();
                        if (Directory.Exists(currentDir + Path.DirectorySeparatorChar + "webres"))
                        {
                            string[] webfiles = Directory.GetFiles(currentDir + Path.DirectorySeparatorChar + "webres");
                            foreach (string fname in webfiles)
                            {
                                string ext = Path.GetExtension(fname);
                                // From webres, .zip and .xml files are left out; all other files
                                // go under a "webres" folder inside the archive.
                                if (ext == null || (ext != ".zip" && ext != ".xml"))
                                {
                                    zip.AddFile(fname, "webres");
                                }
                            }
                        }
                    }
                    if (isLogicCalculatorPresent())
                    {
                        string dir = currentDir + Path.DirectorySeparatorChar + "schemes";
                        if (Directory.Exists(dir))
                        {
                            string[] schemes = Directory.GetFiles(dir);
                            foreach (string fname in schemes)
                            {
                                string ext = Path.GetExtension(fname);
                                // Only .xml_s schemes whose base name does not end in "_bak" are
                                // packed. For example, "main.xml_s" is included and
                                // "main_bak.xml_s" is skipped.
                                if (ext != null && ext == ".xml_s" && !(Path.GetFileNameWithoutExtension(fname).EndsWith("_bak")))
                                {
                                    zip.AddFile(fname, "schemes");
                                }
                            }
                        }
                    }
                    zip.Save(zipName);
                }

                // The upload form is created only when the archive file actually exists after
                // saving.
                if (File.Exists(zipName))
                {
                    m_upload_form = new IntUploadForm(sc, true);
                    m_upload_form.Owner = this;
                    // The user-to-password map goes along with the archive; it is empty when no
                    // users are defined.
                    m_upload_form.StartUploadCloud(zipName, pss);
                }
            }
            catch (Exception ex)
            {
                //c'è stato un problema
                MessageBox.Show(MyResources.Text_problem_during_export_cloud + ex.Message);
            }
        }

        /// <summary>
        /// Builds an archive for a plant server and starts its upload. It needs a service password
        /// and a local IP address, writes only cfg_server.xml from the configuration directory,
        /// adds web resources and schemes when present, and hands a fixed-name archive to
        /// IntUploadForm.
        /// </summary>
        private void exportPlantServer_Click(object sender, EventArgs e)
        {
            try
            {
                //MODEGROUP
                if (!checkPropertiesForExport())
                {
                    return;
                }
                SysComp sc = (SysComp)treeViewSystem.Nodes[0].Tag;
                // Both service_pass and local_IP_addr must be non-null and non-empty before
                // anything is generated.
                if (sc.service_pass == null || sc.service_pass == "" || sc.local_IP_addr == null ||
                    sc.local_IP_addr == "")
                {
                    MessageBox.Show(MyResources.MessageBox_service_pass_or_ip_empty, MyResources.MessageBox_error, MessageBoxButtons.OK);
                    return;
                }
                if (saveBtn.Enabled)
                {//avviso di salvataggio della configurazione corrente
                    DialogResult result = MessageBox.Show(MyResources.MessageBox_save_bef_exp_question, MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        saveCfg();
                    }
                    else
                    {
                        return;
                    }
                    saveBtn.Enabled = false;
                }
                bool isWebUI = isWebUIPresent();

                // A null result from createServerXml means generation failed, and the export stops
                // without building an archive.
                if (serverXml.createServerXml(this, flashCfgFile, availableUITypes, availableSysTypes) == null)
                {
                    return;
                }
                //mi scarico tutti i files nella directory di configurazione
                using (ZipFile zip = new ZipFile())
                {
                    // Unlike the cloud export, this archive sets no UTF-8 name encoding and takes
                    // only cfg_server.xml from currentDir, placed at the archive root.
                    zip.Password = "EXPORT_SERVER_PASSWORD_PLACEHOLDER";
                    zip.AddFile(currentDir + Path.DirectorySeparatorChar +
                        "cfg_server.xml", "");
                    if (isWebUI)
                    {
                        flashCfgFile.GenerateResourcesForWeb();
                        if (Directory.Exists(currentDir + Path.DirectorySeparatorChar + "webres"))
                        {
                            string[] webfiles = Directory.GetFiles(currentDir + Path.DirectorySeparatorChar + "webres");
                            foreach (string fname in webfiles)
                            {
                                string ext = Path.GetExtension(fname);
                                if (ext == null || (ext != ".zip" && ext != ".xml"))
                                {
                                    // Web resources are placed at the archive root here, whereas
                                    // the cloud export puts them under a "webres" folder.
                                    zip.AddFile(fname, "");
                                }
                            }
                        }
                    }
                    if (isLogicCalculatorPresent())
                    {
                        string dir = currentDir + Path.DirectorySeparatorChar + "schemes";
                        if (Directory.Exists(dir))
                        {
                            string[] schemes = Directory.GetFiles(dir);
                            foreach (string fname in schemes)
                            {
                                string ext = Path.GetExtension(fname);
                                if (ext != null && ext == ".xml_s" && !(Path.GetFileNameWithoutExtension(fname).EndsWith("_bak")))
                                {
                                    zip.AddFile(fname, "schemes");
                                }
                            }
                        }
                    }
                    // The archive always has the same name, temp_upload.zip, in currentDir. It is
                    // saved inside the using block, and the upload starts from that path.
                    zip.Save(currentDir + Path.DirectorySeparatorChar + "temp_upload.zip");
                    m_upload_form = new IntUploadForm(sc, false);
                    m_upload_form.Owner = this;
                    m_upload_form.StartUpload(currentDir + Path.DirectorySeparatorChar + "temp_upload.zip");
                }
            }
            catch (Exception ex)
            {
                //c'è stato un problema
                MessageBox.Show(MyResources.Text_problem_during_export_for_server + ex.Message);
            }
        }

        //MODEGROUP
        private void exportProjectBtn_Click(object sender, EventArgs e)
        {
            // Saves the whole project as a user-chosen .erg archive. Unlike the other exports, it
            // runs no checkPropertiesForExport step and regenerates no server XML; it simply packs
            // the files already on disk.
            try
            {
                if (saveBtn.Enabled)
                {//avviso di salvataggio della configurazione corrente
                    DialogResult result = MessageBox.Show(MyResources.MessageBox_save_bef_exp_question, MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        saveCfg();
                    }
                    else
                    {
                        return;
                    }
                    saveBtn.Enabled = false;
                }
                // The save dialog suggests currentCfg.erg and opens on the Desktop each time,
                // since no last path is remembered for this export.
                saveFileDialog1.FileName = currentCfg + ".erg";
                saveFileDialog1.DefaultExt = "*.erg";
                saveFileDialog1.Filter = "Configurator files|*.erg|" + MyResources.Tutti_i_file + " (*.*)|*.*";
                saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    using (ZipFile zip = new ZipFile())
                    {
                        //mi scarico tutti i files nella directory di configurazione
                        zip.Password = "EXPORT_PROJECT_PASSWORD_PLACEHOLDER";
                        string[] files = Directory.GetFiles(currentDir);
                        foreach (string fname in files)
                        {
                            string ext = Path.GetExtension(fname);
                            if (ext == null || ext != ".zip")
                            {
                                // The read-only attribute is cleared on each file in currentDir
                                // before it is added. This changes the files on disk, not just the
                                // archive.
                                FileInfo fi = new FileInfo(fname);
                                fi.IsReadOnly = false;
                                // Top-level files go under "/" in the archive. Previous .zip
                                // exports are excluded, as in the other exports.
                                zip.AddFile(fname, "/");
                            }
                        }
                        //aggiungo i campioni usati per i messaggi
                        string remdir = Path.Combine(currentDir, "remotes");
                        if (Directory.Exists(remdir))
                        {
                            // Every file in the remotes folder is added under "/remotes", with no
                            // extension filter.
                            zip.AddFiles(Directory.GetFiles(remdir), "/remotes");
                        }
                        //se ci sono schemi, li inserisco
                       
                            string dir = currentDir + Path.DirectorySeparatorChar + "schemes";
                            if (Directory.Exists(dir))
                            {
                                string[] schemes = Directory.GetFiles(dir);
                                foreach (string fname in schemes)
                                {
                                    // Every file in schemes is included, including "_bak" copies
                                    // and any extension, unlike the filtered scheme packing in the
                                    // server and cloud exports.
                                    zip.AddFile(fname, "schemes");
                                }
                            }
                            // The archive is written to the path chosen in the dialog; an existing
                            // file there is one the user has already agreed to overwrite.
                            zip.Save(saveFileDialog1.FileName);
                        
                    }
                }
            }
            catch (Exception ex)
            {
                //c'è stato un problema
                MessageBox.Show(MyResources.Text_problem_during_conf_export + ex.Message);
            }
        }

        /// <summary>
        /// Exports a .thw touch archive. When privileges exist, the user first picks the account
        /// the file is built for. The server XML is regenerated for that user, or without login
        /// when there are no privileges. Then every non-.zip file in currentDir is packed. The last
        /// folder used is remembered in the registry.
        /// </summary>
        private void exportTouch_Click(object sender, EventArgs e)
        {
            try
            {
                //MODEGROUP
                if (!checkPropertiesForExport())
                {
                    return;
                }

                UserObj user = null;
                SysComp sc = (SysComp)treeViewSystem.Nodes[0].Tag;
                if (sc.privileges != null)
                {
                    // Privileges with groups or users mean the touch file must be bound to one
                    // user, picked in MyRestrictionsEditor. Cancelling that dialog aborts the
                    // export.
                    if (sc.privileges.groups.Count > 0 || sc.privileges.users.Count > 0)
                    {
                        MyRestrictionsEditor mre = new MyRestrictionsEditor(true);
                        mre.setTitle(treeView1.Nodes[0].Text);
                        mre.populateTree();
                        if (mre.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        // The dialog can close with OK but no user selected; that case shows a
                        // warning and stops.
                        user = mre.getSelectedUser();
                        if (user == null)
                        {
                            MessageBox.Show(MyResources.Text_problem_during_export_ios, MyResources.Text_caution, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                }

                if (saveBtn.Enabled)
                {//avviso di salvataggio della configurazione corrente
                    DialogResult result = MessageBox.Show(MyResources.MessageBox_save_bef_exp_question, MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        saveCfg();
                    }
                    else
                    {
                        return;
                    }
                    saveBtn.Enabled = false;
                }
                saveFileDialog1.FileName = currentCfg + ".thw";
                saveFileDialog1.DefaultExt = "*.thw";
                saveFileDialog1.Filter = "Touch files|*.thw|" + MyResources.Tutti_i_file + " (*.*)|*.*";
                // key1 stays null if opening the registry key fails, and the path-saving step
                // below is then skipped. Registry errors are swallowed so they never block the
                // export.
                RegistryKey key1 = null;
                try
                {
                    // CreateSubKey opens regPath under HKEY_CURRENT_USER, or creates it when
                    // missing. LastTouPath holds the folder of the last .thw export and falls back
                    // to the Desktop when the value is absent.
                    key1 = Registry.CurrentUser.CreateSubKey(regPath);
                    object regVal = key1.GetValue("LastTouPath");
                    if (regVal == null)
                    {
                        saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    }
                    else
                    {
                        saveFileDialog1.InitialDirectory = regVal.ToString();
                    }
                }
                catch (Exception) { }

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    //salvo l'ultimo path del thw
                    try
                    {
                        if (key1 != null)
                        {
                            // Only the directory of the chosen file is stored, and only after the
                            // user confirms the dialog.
                            key1.SetValue("LastTouPath", Path.GetDirectoryName(saveFileDialog1.FileName));
                        }
                    }
                    catch (Exception) { };

                    using (ZipFile zip = new ZipFile())
                    {
                        //per il thw devo rigenerare il server.xml
                        if (sc.privileges != null)
                        {
                            // This repeats the earlier privileges test, so whenever this branch
                            // runs, user was set by the restrictions editor.
                            if (sc.privileges.groups.Count > 0 || sc.privileges.users.Count > 0)
                            {
                                if (serverXml.createServerXmlForUser(this,
                                    flashCfgFile, availableUITypes, availableSysTypes, user) == null)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                if (serverXml.createServerXml(this,
                                    flashCfgFile, availableUITypes, availableSysTypes) == null)
                                {
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (serverXml.createServerXml(this,
                                    flashCfgFile, availableUITypes, availableSysTypes) == null)
                            {
                                return;
                            }
                        }

                        //mi scarico tutti i files nella directory di configurazione
                        zip.Password = "EXPORT_TOUCH_PASSWORD_PLACEHOLDER";
                        // The server XML regenerated above is written into currentDir, so this
                        // scan picks it up together with the rest of the configuration.
                        string[] files = Directory.GetFiles(currentDir);
                        foreach (string fname in files)
                        {
                            string ext = Path.GetExtension(fname);
                            if (ext == null || ext != ".zip")
                            {
                                FileInfo fi = new FileInfo(fname);
                                fi.IsReadOnly = false;
                                zip.AddFile(fname, "");
                            }
                        }
                        // Any return taken above, when XML generation fails, leaves the using
                        // block without saving, so no .thw file is written in that case.
                        zip.Save(saveFileDialog1.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                //c'è stato un problema
                MessageBox.Show(MyResources.Text_problem_during_export + ex.Message);
            }
        }
        #endregion

        #region ---------------- procedures for external interface ----------
        /// <summary>
        /// When the WM_SHOWME message defined in Program.NativeMethods arrives, the window is
        /// brought forward. The message is still passed to base.WndProc so normal processing
        /// continues.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Program.NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

        private void ShowMe()
        {
            // A minimized window is restored first; activating it alone would leave it minimized.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            // get our current "TopMost" value (ours will always be false though)
            bool top = TopMost;
            // make our form jump to the top of everything
            TopMost = true;
            // set it back to whatever it was
            Activate();
            // Setting TopMost to true forces the form above other windows. Activate then gives it
            // focus, and TopMost is put back to its earlier value so the form does not stay pinned
            // on top.
            TopMost = top;
        }

        /// <summary>
        /// Moves focus to treeView1 and then dispatches the given key message through
        /// ProcessKeyMessage, so the key is handled with the tree focused.
        /// </summary>
        private void focusBackToForm1(Message m)
        {
            treeView1.Focus();
            ProcessKeyMessage(ref m);
        }

        /// <summary>
        /// Decodes the cursor position packed into LParam: the low 16 bits give x and the high 16
        /// bits give y. For example, 0x00C80064 yields x = 100 and y = 200. The point is passed on
        /// with Flash as the control whose coordinates it is in.
        /// </summary>
        private void flashRightButtonNotification(Message m)
        {
            // Get the Long value and convert it to Int32
            uint value = (uint)(Int32)m.LParam;

            // m.LParam contains the cursor position. These are the x and y
            // coordinates, respectively.

            // Extract the x-coordinate of LOWORD from m.LParam
            int x = unchecked((int)value & 0xffff);

            // Extract the y-coordinate of HIWORD from m.LParam
            int y = unchecked((int)((value & 0xffff0000) >> 16));

            // Create a new Point and pass it to contextMenuStrip1
            Point posistion = new Point(x, y);

            // The point is relative to the Flash control, and rightButtonEventForFlashAndTreeView
            // converts it to screen coordinates.
            rightButtonEventForFlashAndTreeView(posistion, Flash);

        }
        #endregion

        #region ---------------- form events -------------
        // prepare right click menu
        private bool prepareRightClickMenu()
        {
            // Returns false only when no tree node is selected, and the caller then shows no menu.
            // Every selected level configures the menu and returns true.
            if (treeView1.SelectedNode != null)
            {
                TreeNode tn = treeView1.SelectedNode;
                toolStripSelectedObj.Text = MyResources.Selected_obj + Environment.NewLine + tn.Text;
                toolStripSelectedObj.TextAlign = ContentAlignment.MiddleLeft;
                toolStripSelectedObj.ImageIndex = tn.ImageIndex;
                toolStripSelectedObj.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                toolStripSelectedObj.ImageAlign = ContentAlignment.MiddleLeft;
                // Menu items depend on the node depth in treeView1. Level 2 and level 3 get full
                // editing and ordering items; all other levels (0, 1, and 4 or deeper) go to the
                // default branch.
                switch (tn.Level)
                {
                    // At level 2, align and spacing items are disabled and the label options are
                    // hidden; only add, remove, copy, paste and z-order items are active.
                    case 2:
                        addUImenuItem.Enabled = true;
                        addUImenuItem.DropDown = addMenu2;
                        removeObjectToolStripMenuItem.Enabled = true;
                        copyUImenuItem.Enabled = true;
                        // Paste in the menu mirrors the toolbar paste button, so both stay in
                        // step.
                        pasteUImenuItem.Enabled = pasteBtn.Enabled;
                        selectAllObjectsToolStripMenuItem.Visible = true;
                        arrangeToolStripMenuItem.Visible = true;
                        bringForwardToolStripMenuItem.Enabled = true;
                        sendBackwardToolStripMenuItem.Enabled = true;
                        bringToFrontToolStripMenuItem.Enabled = true;
                        sendToBackToolStripMenuItem.Enabled = true;
                        alignRightToolStripMenuItem.Enabled = false;
                        alignCenterToolStripMenuItem.Enabled = false;
                        alignLeftToolStripMenuItem.Enabled = false;
                        alignTopToolStripMenuItem.Enabled = false;
                        alignMiddleToolStripMenuItem.Enabled = false;
                        alignBottomToolStripMenuItem.Enabled = false;
                        spaceHorizontalToolStripMenuItem.Enabled = false;
                        spaceVerticalToolStripMenuItem.Enabled = false;

                        toolStripSeparator3.Visible = false;
                        addETSLabelToObjectToolStripMenuItem.Visible = false;
                        addTextLabelWithObjectNameToolStripMenuItem.Visible = false;
                        return true;
                    case 3:
                        addUImenuItem.Enabled = true;
                        addUImenuItem.DropDown = addMenu2;
                        removeObjectToolStripMenuItem.Enabled = true;
                        copyUImenuItem.Enabled = true;
                        pasteUImenuItem.Enabled = pasteBtn.Enabled;
                        selectAllObjectsToolStripMenuItem.Visible = true;
                        arrangeToolStripMenuItem.Visible = true;
                        bringForwardToolStripMenuItem.Enabled = true;
                        sendBackwardToolStripMenuItem.Enabled = true;
                        bringToFrontToolStripMenuItem.Enabled = true;
                        sendToBackToolStripMenuItem.Enabled = true;
                        // Alignment needs at least one selected object, and spacing needs at least
                        // two. For example, with one object selected, align is enabled and spacing
                        // is disabled.
                        if (selected_objs.Count > 0)
                        {
                            alignRightToolStripMenuItem.Enabled = true;
                            alignCenterToolStripMenuItem.Enabled = true;
                            alignLeftToolStripMenuItem.Enabled = true;
                            alignTopToolStripMenuItem.Enabled = true;
                            alignMiddleToolStripMenuItem.Enabled = true;
                            alignBottomToolStripMenuItem.Enabled = true;
                            if (selected_objs.Count > 1)
                            {
                                spaceHorizontalToolStripMenuItem.Enabled = true;
                                spaceVerticalToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                spaceHorizontalToolStripMenuItem.Enabled = false;
                                spaceVerticalToolStripMenuItem.Enabled = false;
                            }
                        }
                        else
                        {
                            alignRightToolStripMenuItem.Enabled = false;
                            alignCenterToolStripMenuItem.Enabled = false;
                            alignLeftToolStripMenuItem.Enabled = false;
                            alignTopToolStripMenuItem.Enabled = false;
                            alignMiddleToolStripMenuItem.Enabled = false;
                            alignBottomToolStripMenuItem.Enabled = false;
                            spaceHorizontalToolStripMenuItem.Enabled = false;
                            spaceVerticalToolStripMenuItem.Enabled = false;
                        }
                        // The Tag of a level-3 node is cast to UIflashObj, and that object decides
                        // whether the label items apply.
                        UIflashObj uief = (UIflashObj)tn.Tag;
                        bool fromEts = uief.SupportLabelFromEts();
                        bool fromLbl = uief.SupportTextFromLabel();
                        addETSLabelToObjectToolStripMenuItem.Visible = fromEts;
                        addTextLabelWithObjectNameToolStripMenuItem.Visible = fromLbl;
                        // The separator is shown when at least one of the two label items is
                        // visible.
                        toolStripSeparator3.Visible = fromEts ? true : fromLbl;
                        return true;
                    // In the default branch, remove and copy are disabled and the select-all and
                    // arrange groups are hidden, but adding and pasting stay available.
                    default:
                        addUImenuItem.Enabled = true;
                        addUImenuItem.DropDown = addMenu2;
                        removeObjectToolStripMenuItem.Enabled = false;
                        copyUImenuItem.Enabled = false;
                        pasteUImenuItem.Enabled = pasteBtn.Enabled;
                        selectAllObjectsToolStripMenuItem.Visible = false;
                        arrangeToolStripMenuItem.Visible = false;
                        toolStripSeparator3.Visible = false;
                        addETSLabelToObjectToolStripMenuItem.Visible = false;
                        addTextLabelWithObjectNameToolStripMenuItem.Visible = false;
                        return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fills the context menu for the current tree selection and shows it at p, which is given
        /// in source's client coordinates.
        /// </summary>
        private void rightButtonEventForFlashAndTreeView(Point p, Control source)
        {
            if (prepareRightClickMenu())
            {
                // PointToScreen converts p, so the menu opens at the click point whether the
                // source is the tree or the Flash control.
                treeUIMenu.Show(source.PointToScreen(p));
            }
        }

        /// <summary>
        /// Runs before KeyDown. Tab and Shift+Tab move through property-grid items or tree nodes
        /// instead of moving focus between controls. Returning true consumes the key; otherwise
        /// base processing runs.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool tab = (keyData == (Keys.Tab));
            // ctrlTab is true for Shift+Tab, which walks backwards through the items.
            bool ctrlTab = (keyData == (Keys.Tab | Keys.Shift));

            if (tab)
            {
                if (propertyGrid1.ContainsFocus)
                {
                    // The grid walk applies only when the focused control inside propertyGrid1 is
                    // not a direct subclass of Control. If the step fails at either end of the
                    // list, Tab falls through to base handling.
                    Control c = FindFocusedControl(propertyGrid1);
                    if (c != null &&
                        c.GetType().BaseType != typeof(Control) &&
                        SelectNextPropertyGridItem(true))
                    {
                        return true;
                    }
                }
                else if (tabControl1.SelectedIndex == 0 &&
                        treeView1.SelectedNode != null)
                {
                    // Tab 0 holds the UI tree and needs a selected node. If the step fails, the
                    // key goes to base processing.
                    if (SelectNextTreeViewItemUI(true))
                    {
                        return true;
                    }
                }
                else if (tabControl1.SelectedIndex == 1 &&
                        treeViewSystem.SelectedNode != null &&
                        SelectNextTreeViewItemSys(true))
                {
                    return true;
                }
            }
            else
              if (ctrlTab)
            {
                // This mirrors the Tab branch above with the direction reversed.
                if (propertyGrid1.ContainsFocus)
                {
                    Control c = FindFocusedControl(propertyGrid1);
                    if (c != null &&
                        c.GetType().BaseType != typeof(Control) &&
                        SelectNextPropertyGridItem(false))
                    {
                        return true;
                    }
                }
                else if (tabControl1.SelectedIndex == 0 &&
                        treeView1.SelectedNode != null)
                {
                    if (SelectNextTreeViewItemUI(false))
                    {
                        return true;
                    }
                }
                else if (tabControl1.SelectedIndex == 1 &&
                        treeViewSystem.SelectedNode != null &&
                        SelectNextTreeViewItemSys(false))
                {
                    return true;
                }
            }
            // Keys not consumed above get normal WinForms processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Handles keys at two levels. When a text box inside propertyGrid1 has focus, most keys
        /// stay with it, and Up/Down step numeric properties. Otherwise form-level shortcuts run:
        /// copy, paste, undo and redo with Ctrl, arrow moves, and Delete.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (propertyGrid1.ContainsFocus)
            { //qui gestisco le azioni a livello del propertyGrid

                Control c = FindFocusedControl(propertyGrid1);
                // The grid-level branch applies only when the focused control's direct base type
                // is TextBox; other focused grid controls fall through to the form-level
                // shortcuts.
                if (c != null &&
                    c.GetType().BaseType == typeof(TextBox))
                {
                    //disattivo le frecce sui text-box
                    if (e.Control)
                    {
                        // Ctrl+C with selected text is left to the text box to copy. Without a
                        // selection, the key press is suppressed and control falls through to the
                        // form-level copy of UI objects.
                        if (e.KeyCode == Keys.C)
                        {
                            //controllo se del testo è selezionato
                            if (((TextBox)c).SelectionLength > 0)
                            {
                                return;
                            }
                            else
                            {
                                e.SuppressKeyPress = true;
                            }
                        }
                        else
                        {
                            // Any other Ctrl combination is left to the text box and never reaches
                            // the form shortcuts.
                            return;
                        }
                    }
                    else
                    {
                        // Without Ctrl, every key returns at the end of this switch, so form-level
                        // arrows and Delete never run while a grid text box has focus.
                        switch (e.KeyCode)
                        {
                            case Keys.Up:
                                // Only Int32 and double properties are stepped. For example, Up on
                                // an int value of 10 sets it to 11. The value is parsed from its
                                // string form and written through the PropertyDescriptor.
                                if (propertyGrid1.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(Int32))
                                {
                                    int v2 = Int32.Parse(propertyGrid1.SelectedGridItem.Value.ToString());
                                    v2++;
                                    propertyGrid1.SelectedGridItem.PropertyDescriptor.SetValue(propertyGrid1.SelectedObject,
                                                                                               v2);
                                    // Refresh redraws the grid with the new value, and focus goes
                                    // back to the text box so repeated presses keep stepping.
                                    propertyGrid1.Refresh();
                                    c.Focus();
                                    return;
                                }
                                else
                                    if (propertyGrid1.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(double))
                                    {
                                        double v2 = Double.Parse(propertyGrid1.SelectedGridItem.Value.ToString());
                                        v2++;
                                        propertyGrid1.SelectedGridItem.PropertyDescriptor.SetValue(propertyGrid1.SelectedObject,
                                                                                                   v2);
                                        propertyGrid1.Refresh();
                                        c.Focus();
                                        return;
                                    }

                                break;
                            case Keys.Down:
                                // Down steps by -1 in the same way; for a double, 2.5 becomes 1.5.
                                if (propertyGrid1.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(Int32))
                                {
                                    int v2 = Int32.Parse(propertyGrid1.SelectedGridItem.Value.ToString());
                                    v2--;
                                    propertyGrid1.SelectedGridItem.PropertyDescriptor.SetValue(propertyGrid1.SelectedObject,
                                                                                               v2);
                                    propertyGrid1.Refresh();
                                    c.Focus();
                                    return;
                                }
                                else
                                    if (propertyGrid1.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(double))
                                    {
                                        double v2 = Double.Parse(propertyGrid1.SelectedGridItem.Value.ToString());
                                        v2--;
                                        propertyGrid1.SelectedGridItem.PropertyDescriptor.SetValue(propertyGrid1.SelectedObject,
                                                                                                   v2);
                                        propertyGrid1.Refresh();
                                        c.Focus();
                                    }

                                break;
                        }
                        return;
                    }
                }
            }
            //qui gestisco le azioni a livello della form
            if (e.Control)
            {
                // Ctrl+C and Ctrl+V call the menu handlers with null sender and args, so they
                // behave exactly as the context-menu items do.
                if (e.KeyCode == Keys.C)
                {
                    copyUImenuItem_Click(null, null);
                }
                else if (e.KeyCode == Keys.V)
                {
                    pasteUImenuItem_Click(null, null);
                }
                else if (e.KeyCode == Keys.Z)
                {
                    // Undo and Redo run only when their toolbar buttons are enabled. The property
                    // grid is refreshed afterwards so it shows the restored values.
                    if (undoBtn.Enabled)
                    {
                        UndoRedoManager.Instance().Undo();
                        PropertyGridRefresh();
                    }
                }
                else if (e.KeyCode == Keys.Y)
                {
                    if (redoBtn.Enabled)
                    {
                        UndoRedoManager.Instance().Redo();
                        PropertyGridRefresh();
                    }
                }
            }
            else
            {
                switch (e.KeyCode)
                {

                    // Arrow keys move the selected objects only when the selected node is deeper
                    // than level 2 and move mode is on. The first argument is true for horizontal
                    // moves, and Shift makes the step 5 instead of 1.
                    case Keys.Left:
                        if (treeView1.SelectedNode != null &&
                            treeView1.SelectedNode.Level > 2 &&
                            moveBtn.Checked)
                        {
                            if (e.Shift)
                            {
                                // For example, Shift+Left moves by -5 along the horizontal axis,
                                // while a plain Left moves by -1.
                                moveSelectedObjs(true, -5);
                            }
                            else
                            {
                                moveSelectedObjs(true, -1);
                            }
                            e.Handled = true;
                        }
                        break;
                    case Keys.Right:
                        if (treeView1.SelectedNode != null &&
                            treeView1.SelectedNode.Level > 2 &&
                            moveBtn.Checked)
                        {
                            if (e.Shift)
                            {
                                moveSelectedObjs(true, 5);
                            }
                            else
                            {
                                moveSelectedObjs(true, 1);
                            }
                            e.Handled = true;
                        }
                        break;
                    case Keys.Up:
                        if (treeView1.SelectedNode != null &&
                            treeView1.SelectedNode.Level > 2 &&
                            moveBtn.Checked)
                        {
                            if (e.Shift)
                            {
                                moveSelectedObjs(false, -5);
                            }
                            else
                            {
                                moveSelectedObjs(false, -1);
                            }
                            e.Handled = true;
                        }
                        break;
                    case Keys.Down:
                        if (treeView1.SelectedNode != null &&
                            treeView1.SelectedNode.Level > 2 &&
                            moveBtn.Checked)
                        {
                            if (e.Shift)
                            {
                                moveSelectedObjs(false, 5);
                            }
                            else
                            {
                                moveSelectedObjs(false, 1);
                            }
                            e.Handled = true;
                        }
                        break;
                    case Keys.Delete:
                        // On the UI tab, Delete removes nodes at level 2 or deeper.
                        if (tabControl1.SelectedIndex == 0)
                        {
                            if (treeView1.SelectedNode != null &&
                                treeView1.SelectedNode.Level >= 2)
                            {
                                cancObj();
                                e.Handled = true;
                            }
                        }
                        if (tabControl1.SelectedIndex == 1)
                        {
                            // On the system tab, only nodes whose Tag's direct base type is
                            // SysGenericObj can be deleted with the key.
                            if (treeViewSystem.SelectedNode != null &&
                                             treeViewSystem.SelectedNode.Tag != null &&
                                             treeViewSystem.SelectedNode.Tag.GetType().BaseType == typeof(SysGenericObj))
                            {
                                cancObj();
                                e.Handled = true;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the grid selection one item forward or back in the flattened list of all grid
        /// items. It returns false when nothing is selected or the step would pass either end, so
        /// the caller can let Tab act normally.
        /// </summary>
        private bool SelectNextPropertyGridItem(bool increase)
        {
            GridItem gi = propertyGrid1.SelectedGridItem;
            if (gi == null)
            {
                return false;
            }
            // The walk climbs to the Root item so that the whole grid, not just the current
            // category, is collected.
            GridItem gir = gi;
            while (gir.GridItemType != GridItemType.Root)
            {
                gir = gir.Parent;
            }
            List<GridItem> list = new List<GridItem>();
            // FindPropertyGridItems fills list starting at the root, and positions are counted in
            // that list's order.
            FindPropertyGridItems(gir, list);
            // If gi is not in the list, IndexOf returns -1. Stepping forward then selects the
            // first item, and stepping back gives -2 and returns false.
            int pos = list.IndexOf(gi);
            if (increase)
            {
                pos++;
                if (pos < list.Count)
                {
                    propertyGrid1.SelectedGridItem = list[pos];
                    return true;
                }
                return false;
            }
            pos--;
            // When stepping back from the first item, pos becomes -1, so nothing changes and false
            // is returned.
            if (pos >= 0)
            {
                propertyGrid1.SelectedGridItem = list[pos];
                return true;
            }
            return false;
        }
        #endregion
    }
}
