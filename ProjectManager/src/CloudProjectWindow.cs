/*
 * Shows the user's cloud projects in a grid and downloads the selected one into local storage.
 * When the window is shown, LoadProjects runs. It fetches the list through the shared CloudManager
 * if its Refresh flag is set or nothing is cached yet, wraps each server in a ProjectView, and
 * hands the list to UpdateGrid. UpdateGrid binds the list through _bindingSource. A download reads
 * the selected row's ProjectView and asks for a password. It then runs
 * CloudManager.DownloadProject and UpdateProject on worker threads, offers to open the result, and
 * closes the window with DialogResult.OK.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using ProjectManager.Business;
using static ProjectManager.Business.ProjectManager;
using commComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Utils;
using ProjectManager.Resources;

namespace ProjectManager
{
    public class CloudProjectWindow : Form
    {
        /// <summary>
        /// The grid's only data source; each UpdateGrid call points it at a freshly built DataTable
        /// instead of editing rows in place.
        /// </summary>
        private BindingSource _bindingSource = new BindingSource();
        CloudManager _cloudManager;
        /// <summary>
        /// Exists only while a download runs: created after the password dialog, cancelled by
        /// btnCancelDownload_Click, disposed and set to null in the download's finally block, so a
        /// Cancel click outside a download does nothing.
        /// </summary>
        private CancellationTokenSource _downloadCancellationTokenSource;
        private IContainer components;
        private DataGridView dgvServers;
        private Button btnClose;
        private Button btnRefresh;
        private Button btnDownload;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        private ToolStripProgressBar progressBar;
        private ToolStripButton btnCancelDownload;
        private Label labelDisclaimer;
        private Panel panel1;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colSerial;
        private DataGridViewTextBoxColumn colLastUpdate;

        public CloudProjectWindow(CloudManager cloudManager)
        {
            InitializeComponent();
            // The font is switched only when Arial Unicode MS is present; otherwise the designer
            // font is kept.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);
            }
            Utilities.UpdateFont(this);
            _cloudManager = cloudManager;
            // Bind columns to ProjectView properties
            dgvServers.AutoGenerateColumns = false;
            // The designer sets no DataPropertyName for colName, so this line is what fills the
            // Name column; the Serial and LastUpdate names repeat the designer values.
            colName.DataPropertyName = "Name";
            colSerial.DataPropertyName = "Serial";
            colLastUpdate.DataPropertyName = "LastUpdate";
            // Until LoadProjects finishes, the grid is bound to an empty source and shows no rows.
            dgvServers.DataSource = _bindingSource;
        }

        /// <summary>
        /// Being async void, the method catches its own exceptions, and callers cannot await it.
        /// The whole form is disabled from start to finish, so no button can start a second load or
        /// a download meanwhile.
        /// </summary>
        private async void LoadProjects()
        {
            this.Enabled = false;
            Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Refresh from server if requested or not loaded yet
                if (_cloudManager.Refresh || _cloudManager.Projects?.Servers == null)
                {
                    lblStatus.Text = CloudProjectLanguages.statusRefreshing;
                    // The flag is cleared before the fetch. If GetProjects throws, the next call
                    // fetches again only when Projects or Servers is still null.
                    _cloudManager.Refresh = false;
                    await _cloudManager.GetProjects();
                    lblStatus.Text = CloudProjectLanguages.statusReady;
                }

                // GetProjects can leave Projects or Servers null; in that case the grid is not
                // touched and keeps whatever rows it had.
                if (_cloudManager.Projects != null && _cloudManager.Projects.Servers != null)
                {
                    BindingList<ProjectView> list = new BindingList<ProjectView>();
                    foreach (var server in _cloudManager.Projects.Servers)
                    {
                        list.Add(new ProjectView(
                            server.ProjectName,
                            server.ServerSerial,
                            server.ProjectTimestamp
                        ));
                    }
                    UpdateGrid(list);
                }
            }
            catch (Exception ex)
            {
                // The window may have been closed during the await, so controls and message boxes
                // are used only while the form still has a live handle.
                if (!IsDisposed && !Disposing && IsHandleCreated)
                {
                    this.Enabled = true;
                    Activate();
                    MessageBox.Show(this, CloudProjectLanguages.messageProjectLoadingError + ex.Message, CloudProjectLanguages.captionProjectLoadingError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                if (!IsDisposed && !Disposing && IsHandleCreated)
                {
                    this.Enabled = true;
                    Activate();
                }
                // The wait cursor is application-wide, so it is reset even when the form is
                // already gone.
                Application.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }

        private void UpdateGrid(BindingList<ProjectView> data)
        {
            // When called from a worker thread, the update is posted to the UI thread and this
            // call returns at once, before the grid has changed.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => UpdateGrid(data)));
                return;
            }
            
            try
            {
                // The table copies the display strings. The RawObject column keeps the ProjectView
                // itself so the download handler can reach Timestamp, which no visible column
                // shows. With AutoGenerateColumns off, only the three designer columns are
                // displayed.
                DataTable dt = new DataTable();
                dt.Columns.Add("Name", typeof(string));
                dt.Columns.Add("Serial", typeof(string));
                dt.Columns.Add("LastUpdate", typeof(string));
                dt.Columns.Add("RawObject", typeof(ProjectView));

                foreach (var item in data)
                {
                    dt.Rows.Add(item.Name, item.Serial, item.LastUpdate, item);
                }
                
                // STRATEGY: Manual Injection + Binding Reset
                // 1. Clear DataSource to flush references
                dgvServers.DataSource = null;

                // 2. Force Context
                if (this.BindingContext == null)
                {
                    this.BindingContext = new BindingContext();
                }
                // The grid uses the form's binding context, so the binding source below resolves
                // its position in the same context as the rest of the form.
                dgvServers.BindingContext = this.BindingContext;
                
                // Force property names again just in case
                colName.DataPropertyName = "Name";
                colSerial.DataPropertyName = "Serial";
                colLastUpdate.DataPropertyName = "LastUpdate";
                // The table is attached before the binding source is reattached to the grid, so
                // the grid binds once to complete data.
                _bindingSource.DataSource = dt;
                dgvServers.DataSource = _bindingSource;

                dgvServers.Refresh();
            }
            catch (Exception ex)
            {
                // Errors are only written to the console. If one occurs after DataSource was set
                // to null, the grid stays empty until the next successful update.
                Console.WriteLine("[Debug] UpdateGrid Error: " + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            // Setting Refresh makes LoadProjects fetch again even when a list is already cached.
            _cloudManager.Refresh = true;
            LoadProjects();
        }

        private async void btnDownload_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected and index 0 is that row.
            if (dgvServers.SelectedRows.Count > 0)
            {
                DataGridViewRow row = dgvServers.SelectedRows[0];
                DataRowView drv = row.DataBoundItem as DataRowView;
                if (drv == null) return;
                
                ProjectView view = drv["RawObject"] as ProjectView;
                if (view == null) return;

                string serial = view.Serial;
                // The timestamp is the one from when the list was loaded, turned into a decimal
                // string of Unix seconds, and is later handed to UpdateProject.
                string timestamp = view.Timestamp.ToString();
                
                EtsPasswordUI pd = new EtsPasswordUI();
                // Closing the password dialog with anything but OK ends the handler with no change
                // to the UI.
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    _downloadCancellationTokenSource = new CancellationTokenSource();
                    btnCancelDownload.Visible = true;

                    try
                    {
                        // Disable UI
                        dgvServers.Enabled = false;
                        // panel1 holds the Close, Download and Refresh buttons, so disabling it
                        // blocks them all. The cancel button lives in the status strip and stays
                        // clickable.
                        panel1.Enabled = false;
                        progressBar.Visible = true;
                        progressBar.Value = 0;
                        progressBar.Style = ProgressBarStyle.Marquee; // Default until total is known

                        // Progress Reporter
                        var progress = new Progress<(long current, long total, string message)>(p =>
                        {
                            lblStatus.Text = p.message;
                            if (p.total > 0)
                            {
                                progressBar.Style = ProgressBarStyle.Blocks;
                                // The value is a percentage of bytes or steps: current 512 of
                                // total 2048 gives 0.25 × 100 = 25. Values past the total are
                                // capped at 100.
                                int percent = (int)((double)p.current / p.total * 100);
                                if (percent > 100) percent = 100; // Safety
                                progressBar.Value = percent;
                            }
                            else
                            {
                                progressBar.Style = ProgressBarStyle.Marquee;
                            }
                        });

                        string hashedPassword = Utilities.MD5c(pd.Password);
                        
                        // Pass CancellationToken to the Async Method
                        if (await Task.Run(() => _cloudManager.DownloadProject(serial, hashedPassword, progress, _downloadCancellationTokenSource.Token)))
                        {
                            // The match here is a plain ordinal string equality on ServerSerial,
                            // not CloudProjects.AreSerialsMatching. With no match, oldDir is null
                            // and is passed to UpdateProject as null.
                            var existingProject = StoredProjectsShared.StoredProjects.FirstOrDefault(p => p.ServerSerial == serial);
                            string oldDir = existingProject?.FullDirectoryPath;

                            // UpdateProject runs off the UI thread with the same progress
                            // reporter. Its return value is treated as the downloaded project's
                            // name: empty or null leads to the information message below.
                            string updateResult = await Task.Run(() => _cloudManager.UpdateProject(timestamp, oldDir, progress));
                            string downloadedProjectName = updateResult;

                            // Enable UI temporarily for dialog interaction
                            this.Enabled = true;
                            Activate();

                            if (!string.IsNullOrEmpty(downloadedProjectName))
                            {
                                if (MessageBox.Show(this, 
                                    string.Format(CloudProjectLanguages.messageDownloadCompleted, serial), 
                                    CloudProjectLanguages.captionDownloadCompleted, 
                                    MessageBoxButtons.YesNo, 
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // The project is found by name in the shared stored-project
                                    // list after UpdateProject has run, so that list must already
                                    // contain the new project.
                                    Project project = StoredProjectsShared.StoredProjects.FirstOrDefault(p => p.Name == downloadedProjectName);
                                    if (project != null)
                                    {
                                        string projectPath = project.ProjectFilePath;
                                        string message;
                                        // Of the many outputs, only the boolean result and
                                        // errorMessage are used here. The project is opened only
                                        // when this check succeeds.
                                        if (RuntimeCurrentLoadedProjectInfo.GetBasicsProjectInformations(false, projectPath, out int md5CheckCode, out message
                                            , out string projectDirectory, out string projectFilesExtension, out Version version
                                            , out LineTypeEnum lineType, out int gpsNetPort, out bool isCentralizedProject, out bool isDecentralizedProject
                                            , out int gpsCentralizedSendInterval, out DateTime lastProjectConfigurationMapSetDateTime
                                            , out string jsonContent, out string errorMessage))
                                        {
                                            ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(project);
                                        }
                                        else
                                        {
                                            MessageBox.Show(this, errorMessage, CloudProjectLanguages.captionProjectOpenFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, CloudProjectLanguages.messageProjectNotFound, CloudProjectLanguages.captionProjectNotFound, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, 
                                    CloudProjectLanguages.messageProjectNameMissing,
                                    CloudProjectLanguages.captionProjectNameMissing, 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information);
                            }
                            // This runs after every download that returned true, whether the user
                            // opened the project, declined, or hit an error while opening.
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        else
                        {
                            // A false result after Cancel was clicked shows no message; the
                            // finally block then restores the UI and the window stays open.
                            if (!_downloadCancellationTokenSource.Token.IsCancellationRequested)
                            {
                                this.Enabled = true;
                                Activate();
                                MessageBox.Show(this, 
                                    string.Format(CloudProjectLanguages.messageDownloadFailed, serial), 
                                    CloudProjectLanguages.captionDownloadFailed, 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Error);
                            }
                            // If cancelled, we stay on the window with UI enabled (handled in finally or here)
                        }
                    }
                    catch (Exception ex)
                    {
                        if (!IsDisposed && !Disposing && IsHandleCreated)
                        {
                            this.Enabled = true;
                            Activate();
                            MessageBox.Show(this, CloudProjectLanguages.messageDownloadError + ex.Message, CloudProjectLanguages.captionDownloadError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    finally
                    {
                        // The same restore runs after success, failure, cancellation and
                        // exceptions, but only while the form still has a live handle. The token
                        // source is disposed in every case.
                        if (!IsDisposed && !Disposing && IsHandleCreated)
                        {
                            this.Enabled = true;
                            dgvServers.Enabled = true;
                            panel1.Enabled = true;
                            progressBar.Visible = false;
                            btnCancelDownload.Visible = false; // Hide cancel button
                            lblStatus.Text = CloudProjectLanguages.statusReady;
                            Activate();
                        }
                        _downloadCancellationTokenSource?.Dispose();
                        _downloadCancellationTokenSource = null;
                    }
                }
            }
        }
        private void btnCancelDownload_Click(object sender, EventArgs e)
        {
            // This only signals the token; the download stops only where DownloadProject checks
            // it.
            _downloadCancellationTokenSource?.Cancel();
        }

        private void dgvServers_SelectionChanged(object sender, EventArgs e)
        {
            // Download is enabled only while a row is selected.
            btnDownload.Enabled = dgvServers.SelectedRows.Count > 0;
        }


        /// <summary>
        /// Only rows already in the grid are searched, using exact ordinal serial equality. A call
        /// made before LoadProjects has filled the grid finds nothing and does nothing.
        /// </summary>
        public void SelectAndDownload(string serial)
        {
            foreach (DataGridViewRow row in dgvServers.Rows)
            {
                DataRowView drv = row.DataBoundItem as DataRowView;
                ProjectView view = drv?["RawObject"] as ProjectView;
                if (view != null && view.Serial == serial)
                {
                    // With MultiSelect off, selecting this row clears any other selection, so the
                    // download handler reads this row.
                    row.Selected = true;
                    // Trigger download automatically
                    btnDownload_Click(this, EventArgs.Empty); 
                    break;
                }
            }
        }

        private void CloudProjectWindow_Shown(object sender, EventArgs e)
        {
            // Posting the load lets the Shown handler return first, so the window paints before
            // the form is disabled for loading.
            BeginInvoke(new Action(() => LoadProjects()));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CloudProjectWindow));
            this.dgvServers = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colSerial = new DataGridViewTextBoxColumn();
            this.colLastUpdate = new DataGridViewTextBoxColumn();
            this.btnClose = new Button();
            this.btnRefresh = new Button();
            this.btnDownload = new Button();
            this.statusStrip = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.progressBar = new ToolStripProgressBar();
            this.btnCancelDownload = new ToolStripButton();
            this.labelDisclaimer = new Label();
            this.panel1 = new Panel();
            ((ISupportInitialize)(this.dgvServers)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvServers
            // 
            this.dgvServers.AllowUserToAddRows = false;
            this.dgvServers.AllowUserToDeleteRows = false;
            this.dgvServers.AllowUserToResizeColumns = false;
            this.dgvServers.AllowUserToResizeRows = false;
            this.dgvServers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvServers.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvServers.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgvServers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvServers.Columns.AddRange(new DataGridViewColumn[] {
            this.colName,
            this.colSerial,
            this.colLastUpdate});
            resources.ApplyResources(this.dgvServers, "dgvServers");
            this.dgvServers.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvServers.MultiSelect = false;
            this.dgvServers.Name = "dgvServers";
            this.dgvServers.RowHeadersVisible = false;
            this.dgvServers.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvServers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvServers.ShowCellErrors = false;
            this.dgvServers.ShowCellToolTips = false;
            this.dgvServers.ShowEditingIcon = false;
            this.dgvServers.ShowRowErrors = false;
            this.dgvServers.SelectionChanged += new EventHandler(this.dgvServers_SelectionChanged);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            // 
            // colSerial
            // 
            this.colSerial.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colSerial.DataPropertyName = "Serial";
            resources.ApplyResources(this.colSerial, "colSerial");
            this.colSerial.Name = "colSerial";
            this.colSerial.ReadOnly = true;
            // 
            // colLastUpdate
            // 
            this.colLastUpdate.DataPropertyName = "LastUpdate";
            resources.ApplyResources(this.colLastUpdate, "colLastUpdate");
            this.colLastUpdate.Name = "colLastUpdate";
            this.colLastUpdate.ReadOnly = true;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.lblStatus,
            this.progressBar,
            this.btnCancelDownload});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            resources.ApplyResources(this.progressBar, "progressBar");
            // 
            // btnCancelDownload
            // 
            this.btnCancelDownload.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnCancelDownload.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnCancelDownload, "btnCancelDownload");
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.Click += new EventHandler(this.btnCancelDownload_Click);
            // 
            // labelDisclaimer
            // 
            resources.ApplyResources(this.labelDisclaimer, "labelDisclaimer");
            this.labelDisclaimer.Name = "labelDisclaimer";
            this.labelDisclaimer.TabStop = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelDisclaimer);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnDownload);
            this.panel1.Controls.Add(this.btnRefresh);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // CloudProjectWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvServers);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloudProjectWindow";
            this.ShowIcon = false;
            this.Shown += new EventHandler(this.CloudProjectWindow_Shown);
            ((ISupportInitialize)(this.dgvServers)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// One grid row per cloud server. Name, Serial and LastUpdate are display strings; Timestamp
    /// keeps the raw Unix seconds for the download.
    /// </summary>
    public class ProjectView
    {
        public string Name { get; set; }
        public string Serial { get; set; }
        public string LastUpdate { get; set; }
        
        /// <summary>
        /// Browsable(false) keeps the raw timestamp out of automatic column generation and property
        /// browsing.
        /// </summary>
        [Browsable(false)]
        public ulong Timestamp { get; set; }

        public ProjectView(string name, string serial, ulong timestamp)
        {
            Name = name;
            Serial = serial;
            Timestamp = timestamp;
            // A timestamp of 0 keeps this placeholder text instead of a date.
            LastUpdate = Resources.ProjectView.DateNotAvailable;
            if (Timestamp > 0)
            {
                // Timestamp is read as Unix seconds and shown in the machine's local time zone.
                // For example, 86400 is 1970-01-02 00:00:00 UTC, shown shifted by the local
                // offset. Values above long.MaxValue turn negative in the cast.
                DateTime dt = DateTimeOffset.FromUnixTimeSeconds((long)Timestamp).LocalDateTime;
                LastUpdate = dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
