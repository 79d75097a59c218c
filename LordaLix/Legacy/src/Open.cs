/*
 * Lists the projects stored as subfolders of Form1.localDir that hold a cfg.xml, and lets the user
 * open, delete, rename or import them. init rebuilds the projects table, which maps each folder
 * name to its full path, together with the list box, and it runs again after every change. Opening
 * reads the project name from cfg.xml, closes the current project through mainForm and records the
 * new folder in Form1's static fields and in cfgPath. Import runs on a BackgroundWorker: an .erg
 * archive is extracted to a temporary folder and moved into a new project folder, while a
 * WaitDialog stays up until the completion handler closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Ionic.Zip;
using System.Xml;
using commComponents;

namespace LordaLix
{
    public class Open : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button openBtn;
        private System.Windows.Forms.Button removeBtn;
        private System.Windows.Forms.Button button3;

        /// <summary>
        /// Maps each folder name shown in listBox1 to the full folder path; only init fills it, so
        /// the table and the list stay in step.
        /// </summary>
        private System.Collections.Hashtable projects;
        /// <summary>
        /// Folder of the project opened through this form. It is set on a successful open, set to
        /// null by the cancel button, and left unchanged by other closes.
        /// </summary>
        public string cfgPath;


        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button importa;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonRinomina;
        private System.ComponentModel.BackgroundWorker ImportBackWorker;

        private Form1 mainForm;
        /// <summary>
        /// Modeless window shown while ImportBackWorker runs; ImportBackWorker_RunWorkerCompleted
        /// closes it.
        /// </summary>
        private WaitDialog wait;
        // importa and export variables
        private string fileName;
        /// <summary>
        /// Set by the worker from the imported cfg.xml root element and read by the completion
        /// handler for the success message.
        /// </summary>
        private string project_Name;

        public Open(Form1 main)
        {
            mainForm = main;
            projects = new System.Collections.Hashtable();
            InitializeComponent();

            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
                this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);

            Utilities.UpdateFont(this);

            // Button captions come from the localized resources before init fills the list.
            UpdateForLanguage();

            init();
        }

        /// <summary>
        /// Updates the strings in the interface
        /// </summary>
        public void UpdateForLanguage()
        {
            this.Text = LordaLix.Properties.MyResources.OpenForm_caption;
            openBtn.Text = LordaLix.Properties.MyResources.OpenForm_openBtn;
            importa.Text = LordaLix.Properties.MyResources.OpenForm_importBtn;
            removeBtn.Text = LordaLix.Properties.MyResources.OpenForm_delBtn;
            buttonRinomina.Text = LordaLix.Properties.MyResources.OpenForm_renameBtn;
            button3.Text = LordaLix.Properties.MyResources.OpenForm_exitBtn;

            Refresh();
        }

        public void init()
        {

            // Only direct subfolders are scanned. A folder counts as a project when it contains
            // cfg.xml, and its folder name becomes both the list entry and the table key.
            string[] directories = Directory.GetDirectories(Form1.localDir);

            // Both collections are cleared before refilling, so repeated calls after delete,
            // rename or import leave no stale entries.
            projects.Clear();
            listBox1.Items.Clear();

            foreach (string dir in directories)
            {
                //if a Cfg file is found
                if (File.Exists(dir + Path.DirectorySeparatorChar + "cfg.xml"))
                {
                    string name = Path.GetFileName(dir);
                    projects.Add(name, dir);
                    listBox1.Items.Add(name);
                }
            }
        }

        /// <summary>
        /// Releases the resources used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Open));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.openBtn = new System.Windows.Forms.Button();
            this.removeBtn = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.importa = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonRinomina = new System.Windows.Forms.Button();
            this.ImportBackWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.Name = "listBox1";
            this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            // 
            // openBtn
            // 
            resources.ApplyResources(this.openBtn, "openBtn");
            this.openBtn.Name = "openBtn";
            this.openBtn.Click += new System.EventHandler(this.button1_Click);
            // 
            // removeBtn
            // 
            resources.ApplyResources(this.removeBtn, "removeBtn");
            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // importa
            // 
            resources.ApplyResources(this.importa, "importa");
            this.importa.Name = "importa";
            this.importa.Click += new System.EventHandler(this.importa_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonRinomina
            // 
            resources.ApplyResources(this.buttonRinomina, "buttonRinomina");
            this.buttonRinomina.Name = "buttonRinomina";
            this.buttonRinomina.Click += new System.EventHandler(this.buttonRinomina_Click);
            //
            // ImportBackWorker
            //
            this.ImportBackWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ImportBackWorker_DoWork);
            this.ImportBackWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ImportBackWorker_RunWorkerCompleted);
            // 
            // Open
            // 
            this.AcceptButton = this.openBtn;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.button3;
            this.ControlBox = false;
            this.Controls.Add(this.buttonRinomina);
            this.Controls.Add(this.importa);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.removeBtn);
            this.Controls.Add(this.openBtn);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Open";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Click handler to open a project
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Nothing happens without a selection. With one, the form closes whether or not the
            // project could be opened.
            if (listBox1.SelectedIndex > -1)
            {
                if (File.Exists(projects[listBox1.SelectedItem].ToString() + Path.DirectorySeparatorChar + "cfg.xml"))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, no external DTDs or entities are fetched while loading.
                    doc.XmlResolver = null;
                    doc.Load(projects[listBox1.SelectedItem].ToString() + Path.DirectorySeparatorChar + "cfg.xml");
                    // The displayed name is the root element name unless the root carries a
                    // projname attribute: <Demo projname="Hall A"> gives "Hall A", and <Demo>
                    // gives "Demo".
                    string projectName = doc.DocumentElement.Name;
                    if (doc.DocumentElement.Attributes["projname"] != null)
                        projectName = doc.DocumentElement.Attributes["projname"].Value;
                    mainForm.closeCfg(); // closes existing project

                    if (!mainForm.cancClosing)   // verifies that the form is not closed (if closed chancelClosing would be true)
                    {
                        // Form1.currentDir and currentCfg are static, so the choice outlives this
                        // dialog; cfgPath hands the same folder to whoever showed the form.
                        Form1.currentDir = projects[listBox1.SelectedItem].ToString();
                        Form1.currentCfg = projectName;
                        mainForm.setFormText(projectName);
                        cfgPath = Form1.currentDir;
                    }
                }
                else
                {
                    MessageBox.Show(LordaLix.Properties.MyResources.Project_open_error);
                }

                this.Close();
            }
        }
        /// <summary>
        /// Cancel button handler
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            // A null cfgPath separates a cancel from a successful open.
            cfgPath = null;
            this.Close();
        }
        
        /// <summary>
        /// Project removal button handler
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            if(listBox1.SelectedIndex >-1)
            {
                DialogResult result = MessageBox.Show(LordaLix.Properties.MyResources.Project_delete_confirm, listBox1.SelectedItem.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if(result == DialogResult.Yes)
                {
                    // If the deleted project is the open one, the main title reverts to the
                    // application name and its folder and name are cleared, as at start. The
                    // folder is removed recursively and exceptions are not caught here.
                    if (Form1.currentDir != null)
                    {
                        if (Form1.currentDir == projects[listBox1.SelectedItem].ToString())
                        {
                            this.mainForm.Text = Form1.applName;
                            Form1.currentDir = "";
                            Form1.currentCfg = "";
                        }
                    }
                    Directory.Delete(projects[listBox1.SelectedItem].ToString(),true);
                    // The list is rebuilt from disk so the removed folder disappears.
                    init();
                }
            }
        }
        /// <summary>
        /// Project import click handler
        /// </summary>
        private void importa_Click(object sender, System.EventArgs e)
        {
            try
            {
                openFileDialog1.DefaultExt = "*.erg";
                // The filter offers .erg files first and all files second; the worker still
                // rejects other extensions.
                openFileDialog1.Filter = "Configurator files|*.erg|" + LordaLix.Properties.MyResources.Tutti_i_file + " (*.*)|*.*";
                openFileDialog1.Title = LordaLix.Properties.MyResources.Import_title; 
                openFileDialog1.FileName = "";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (File.Exists(openFileDialog1.FileName))
                    {
                        // The path is kept in a field because the worker is started without an
                        // argument.
                        fileName = openFileDialog1.FileName;

                        // The wait window is owned by this form, so it stays above it while the
                        // worker runs.
                        wait = new WaitDialog();
                        wait.Owner = this;
                        wait.Show(this);
                        ImportBackWorker.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ee)
            {
                // Errors from the file dialog or from starting the worker are reported here; the
                // completion handler reports errors during the import itself.
                MessageBox.Show(LordaLix.Properties.MyResources.Project_import_problem + ee.Message);
            }
        }

        /// <summary>
        /// Project rename handler
        /// </summary>
        private void buttonRinomina_Click(object sender, System.EventArgs e)
        {
            if (listBox1.SelectedIndex > -1)
            {
                if (Form1.currentDir == projects[listBox1.SelectedItem].ToString()) // does not allow to rename the active project  
                    return;
                // The Rename dialog gets the old folder and name, and only a Yes result rebuilds
                // the list.
                Rename mod = new Rename(mainForm);
                mod.previous_folder = projects[listBox1.SelectedItem].ToString();
                mod.setPreviousName(listBox1.SelectedItem.ToString());
                DialogResult result = mod.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    init();
                }
            }
        }

        /// <summary>
        /// Handler of the BackGroundWorker thread start
        /// </summary>
        private void ImportBackWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The extension test is exact and case-sensitive: "site.erg" passes and "site.ERG"
                // is rejected, as is any file that is not a zip archive.
                if (Path.GetExtension(fileName) != ".erg")
                {
                    e.Result = "error";
                    return;
                }

                if (!ZipFile.IsZipFile(fileName))
                {
                    e.Result = "error";
                    return;
                }

                // The archive is extracted into a fixed folder under %TEMP%, which is cleared
                // first so leftovers from an earlier import do not mix in.
                string tempDir = Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar + "CfgTempDir";
                if (Directory.Exists(tempDir))
                {
                    try
                    {
                        Directory.Delete(tempDir, true);
                    }
                    catch // in case of empty folders the directory cannot be deleted with the function
                    {
                        // Fallback: clear the read-only flag on top-level files so they can be
                        // deleted, remove the subfolders, then delete the folder again.
                        string[] files = Directory.GetFiles(tempDir);
                        foreach (string file in files)
                        {
                            FileInfo fi = new FileInfo(file);
                            fi.IsReadOnly = false;
                            File.Delete(file);
                        }

                        string[] folders = Directory.GetDirectories(tempDir);
                        foreach (string folder in folders)
                        {
                            Directory.Delete(folder, true);
                        }

                        Directory.Delete(tempDir, true);
                    }
                }
                Directory.CreateDirectory(tempDir);

                using (ZipFile zip = ZipFile.Read(fileName))
                {
                    // The password is set before ExtractAll so encrypted entries can be read;
                    // existing files are overwritten without asking.
                    zip.Password = "<EXPORT_ARCHIVE_PASSWORD>";
                    zip.ExtractAll(tempDir, ExtractExistingFileAction.OverwriteSilently);
                }

                // Puts the read copy in a new directory
                if (File.Exists(tempDir + Path.DirectorySeparatorChar + "cfg.xml"))
                {
                    // A project folder is created only when cfg.xml sits at the root of the
                    // archive.
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(tempDir + Path.DirectorySeparatorChar + "cfg.xml");
                    // The folder name comes from the root element name only; unlike opening, a
                    // projname attribute is ignored here.
                    project_Name = doc.DocumentElement.Name;

                    string actual_dir = "";
                    // A name clash gets the first free numeric suffix: if Demo and Demo1 exist,
                    // the import goes to Demo2.
                    if (Directory.Exists(Form1.localDir + Path.DirectorySeparatorChar + project_Name))
                    {
                        int index = 1;
                        while (Directory.Exists(Form1.localDir + Path.DirectorySeparatorChar + project_Name + index.ToString()))
                        {
                            index++;
                        }
                        actual_dir = Form1.localDir + Path.DirectorySeparatorChar + project_Name + index.ToString();
                    }
                    else
                        actual_dir = Form1.localDir + Path.DirectorySeparatorChar + project_Name;

                    Directory.CreateDirectory(actual_dir);// creates the directory

                    // Top-level files are moved by copy then delete. Attributes are reset to
                    // Normal first so read-only files can be deleted, and copies cannot collide
                    // because the target folder is new.
                    string[] files = Directory.GetFiles(tempDir);
                    // moves the files and puts them in a better displayed directory 
                    foreach (string file in files)
                    {
                        string fileActualName = Path.GetFileName(file);
                        File.SetAttributes(file, FileAttributes.Normal);
                        File.Copy(file, actual_dir + Path.DirectorySeparatorChar + fileActualName);
                        File.Delete(file);
                    }

                    // remotes directory management
                    string remotesDir = Path.Combine(tempDir, "remotes");
                    // Only the remotes and schemes subfolders are carried over, one level deep;
                    // any other folder in the archive stays in the temporary folder.
                    if (Directory.Exists(remotesDir))
                    {
                        string remDir = Path.Combine(actual_dir, "remotes");
                        Directory.CreateDirectory(remDir);

                        string[] remoteFiles = Directory.GetFiles(remotesDir);
                        foreach (string remote in remoteFiles)
                        {
                            string remoteActualName = Path.GetFileName(remote);
                            File.SetAttributes(remote, FileAttributes.Normal);
                            File.Copy(remote, remDir + Path.DirectorySeparatorChar + remoteActualName);
                            File.Delete(remote);
                        }
                    }

                    // schemes directory management
                    string schemesDir = Path.Combine(tempDir, "schemes");
                    if (Directory.Exists(schemesDir))
                    {
                        string scmDir = Path.Combine(actual_dir, "schemes");
                        Directory.CreateDirectory(scmDir);

                        string[] schemesFiles = Directory.GetFiles(schemesDir);
                        foreach (string scheme in schemesFiles)
                        {
                            string schemeActualName = Path.GetFileName(scheme);
                            File.SetAttributes(scheme, FileAttributes.Normal);
                            File.Copy(scheme, scmDir + Path.DirectorySeparatorChar + schemeActualName);
                            File.Delete(scheme);
                        }
                    }
                }
            }
            catch
            {
                // Any failure becomes the "error" result, which the completion handler reports
                // with the generic import message.
                e.Result = "error";
            }
        }

        /// <summary>
        /// Handler of the BackGroundWorker thread end
        /// </summary>
        private void ImportBackWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker was started from a click handler, so this runs on the UI thread and can
            // close the wait window and show messages directly.
            wait.Close();
            if (e.Result != null)
                MessageBox.Show(LordaLix.Properties.MyResources.Project_import_problem + " " + LordaLix.Properties.MyResources.Import_error_1);
            else if (e.Error != null)
                MessageBox.Show(LordaLix.Properties.MyResources.Project_import_problem + e.Error.Message);
            else
            {
                // The list is rebuilt from disk to include the new folder before the success
                // message names the project.
                init();
                MessageBox.Show(project_Name + LordaLix.Properties.MyResources.Project_import_success);
            }
        }

        /// <summary>
        /// Double click on a project opens it
        /// </summary>
        private void listBox1_DoubleClick(object sender, System.EventArgs e)
        {
            // Same steps as the open button: double-clicking an entry opens the project and closes
            // this form.
            if (listBox1.SelectedIndex > -1)
            {
                if (File.Exists(projects[listBox1.SelectedItem].ToString() + Path.DirectorySeparatorChar + "cfg.xml"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(projects[listBox1.SelectedItem].ToString() + Path.DirectorySeparatorChar + "cfg.xml");
                    string projectName = doc.DocumentElement.Name;
                    if (doc.DocumentElement.Attributes["projname"] != null)
                        projectName = doc.DocumentElement.Attributes["projname"].Value;
                    mainForm.closeCfg(); // chiude progetto esistente

                    if (!mainForm.cancClosing)   // verifica che il form non sia stato chiuso (se chiuso chancelClosing sarebbe a true)
                    {
                        Form1.currentDir = projects[listBox1.SelectedItem].ToString();
                        Form1.currentCfg = projectName;
                        mainForm.setFormText(projectName);
                        cfgPath = Form1.currentDir;
                    }
                }
                else
                {
                    MessageBox.Show(LordaLix.Properties.MyResources.Project_open_error);
                }

                this.Close();
            }
        }
    }
}
