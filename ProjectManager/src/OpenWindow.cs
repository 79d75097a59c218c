using Ionic.Zip;
using ProjectManager.Business;
using ProjectManager.Controls.Buttons;
using ProjectManager.Controls.Containers;
using static ProjectManager.SnapshotPoint.SnapshotWindow;
using LordaLix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ProjectManager
{
    public class OpenWindow : Form
    {
        private Action _startWizardAction;

        private Func<bool, bool> _abortCloseOfCurrentLoadedProjectFunction;

        /// <summary>
        /// Invoked on Owner after the open project is renamed, with (DialogResult, Project, old
        /// path, new path, new name, new comments). The method's parameters must match that order,
        /// and Owner must be an instance of its declaring type, or Invoke throws.
        /// </summary>
        private MethodInfo _afterRenameMethodInfo;

        private AdornedButton _createNewAdornedButton;

        private AdornedButton _openAdornedButton;

        private AdornedButton _renameAdornedButton;

        private AdornedButton _closeAdornedButton;

        private AdornedButton _importAdornedButton;

        private AdornedButton _exportAdornedButton;

        private AdornedButton _cloneAdornedButton;

        private AdornedButton _cloudAdornedButton;

        private AdornedButton _removeAdornedButton;

        /// <summary>
        /// Every string is looked up with the current UI culture at call time, so SetResources
        /// picks up a culture change.
        /// </summary>
        private ResourceManager _resourceManager = new ResourceManager(typeof(Properties.Resources));

        /// <summary>
        /// Indicates if there is a string to be search in the search text box.
        /// </summary>
        internal bool SearchTextBoxHasValueToSearch =>
            (!string.IsNullOrWhiteSpace(searchBarTextBox.Text)) && (string.Compare(searchBarTextBox.Text, _resourceManager.GetString("SearchHint", Thread.CurrentThread.CurrentUICulture), ignoreCase: true) != 0);

        /// <summary>
        /// Gets the wait dialog associated with this window.
        /// </summary>
        public WaitDialog WaitDialog { get; } = new WaitDialog();

        /// <summary>
        /// Written by the animation thread and read by the Paint handler on the UI thread.
        /// </summary>
        private float _refreshRotationAngle = 0;
        private bool _isRefreshingProjects = false;
        private readonly ToolTip _cloudWarningToolTip = new ToolTip();

        private Image _refreshBaseImage = Properties.Resources.Refresh_16x;

        /// <summary>
        /// The wait dialog is shown before InitializeComponent so it is on screen while the form
        /// builds. The form stays at zero opacity until OpenWindow_Shown.
        /// </summary>
        public OpenWindow(Action startWizardAction, Func<bool, bool> abortCloseOfCurrentLoadedProjectFunction, MethodInfo afterRenameMethodInfo)
        {
            try
            {
                // Ensure the wait dialog is displayed to avoid white screen lag or ghosting while the main window is rendering.
                this.WaitDialog.StartPosition = FormStartPosition.CenterScreen;
                // Refresh paints the dialog immediately, because the message loop does not run
                // until construction has finished. Any failure showing it is ignored so the window
                // still opens.
                this.WaitDialog.Show();
                this.WaitDialog.Refresh();
            }
            catch { }

            // Keeps the form invisible during construction; OpenWindow_Shown sets it to 1.
            this.Opacity = 0;
            // Registered before InitializeComponent, so at this point the form's controls do not
            // exist yet.
            Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.OpenFormInstance = this;

            InitializeComponent();
            AfterInitializeComponent(startWizardAction, abortCloseOfCurrentLoadedProjectFunction, afterRenameMethodInfo);
        }

        /// <summary>
        /// Shift+F (exactly that combination) focuses the search box. The key is still passed to
        /// the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.F | Keys.Shift))
            {
                searchBarTextBox.Focus();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Support methods for the form

        /// <summary>
        /// Re-applies all localized strings, for use after the UI culture changes. The combo box
        /// items are replaced by index, so InitializeFilters must already have added four and two
        /// items in enum order. The closing SetDefaultSearchTextBox puts the hint back and clears
        /// the focus.
        /// </summary>
        public void SetResources()
        {
            this.SuspendLayout();
            this.Text = _resourceManager.GetString("MainWindowCaption", Thread.CurrentThread.CurrentUICulture);
            if (!this.SearchTextBoxHasValueToSearch)
            {
                // Detached so that writing the hint in the new language does not run a search for
                // it.
                this.searchBarTextBox.TextChanged -= this.searchBarTextBox_TextChanged;
                this.searchBarTextBox.Text = _resourceManager.GetString("SearchHint", Thread.CurrentThread.CurrentUICulture);
                this.searchBarTextBox.TextChanged += this.searchBarTextBox_TextChanged;
            }
            orderByLabel.Text = _resourceManager.GetString("OrderBy", Thread.CurrentThread.CurrentUICulture);
            // Index positions must match the OrderBy values, because SelectedIndex is cast to
            // OrderBy everywhere.
            orderByComboBox.Items[0] = _resourceManager.GetString("Name", Thread.CurrentThread.CurrentUICulture);
            orderByComboBox.Items[1] = _resourceManager.GetString("Comment", Thread.CurrentThread.CurrentUICulture);
            orderByComboBox.Items[2] = _resourceManager.GetString("LastUpdate", Thread.CurrentThread.CurrentUICulture);
            orderByComboBox.Items[3] = _resourceManager.GetString("ServerSerial", Thread.CurrentThread.CurrentUICulture);
            sortingOrderLabel.Text = _resourceManager.GetString("SortingOrder", Thread.CurrentThread.CurrentUICulture);
            sortingOrderComboBox.Items[0] = _resourceManager.GetString("Ascending", Thread.CurrentThread.CurrentUICulture);
            sortingOrderComboBox.Items[1] = _resourceManager.GetString("Descending", Thread.CurrentThread.CurrentUICulture);
            _createNewAdornedButton.MainButtonText = _resourceManager.GetString("CreateNew", Thread.CurrentThread.CurrentUICulture);
            _createNewAdornedButton.DescriptionLabel = _resourceManager.GetString("CreateNewDescription", Thread.CurrentThread.CurrentUICulture);
            _openAdornedButton.MainButtonText = _resourceManager.GetString("Open", Thread.CurrentThread.CurrentUICulture);
            _openAdornedButton.DescriptionLabel = _resourceManager.GetString("OpenDescription", Thread.CurrentThread.CurrentUICulture);
            _closeAdornedButton.MainButtonText = _resourceManager.GetString("Close", Thread.CurrentThread.CurrentUICulture);
            _closeAdornedButton.DescriptionLabel = _resourceManager.GetString("CloseDescription", Thread.CurrentThread.CurrentUICulture);
            _renameAdornedButton.MainButtonText = _resourceManager.GetString("Rename", Thread.CurrentThread.CurrentUICulture);
            _renameAdornedButton.DescriptionLabel = _resourceManager.GetString("RenameDescription", Thread.CurrentThread.CurrentUICulture);
            _importAdornedButton.MainButtonText = _resourceManager.GetString("Import", Thread.CurrentThread.CurrentUICulture);
            _importAdornedButton.DescriptionLabel = _resourceManager.GetString("ImportDescription", Thread.CurrentThread.CurrentUICulture);
            _exportAdornedButton.MainButtonText = _resourceManager.GetString("Export", Thread.CurrentThread.CurrentUICulture);
            _exportAdornedButton.DescriptionLabel = _resourceManager.GetString("ExportDescription", Thread.CurrentThread.CurrentUICulture);
            _cloneAdornedButton.MainButtonText = _resourceManager.GetString("Clone", Thread.CurrentThread.CurrentUICulture);
            _cloneAdornedButton.DescriptionLabel = _resourceManager.GetString("CloneDescription", Thread.CurrentThread.CurrentUICulture);
            // The cloud button may be null; its strings are set only when it exists.
            if (_cloudAdornedButton != null)
            {
                _cloudAdornedButton.MainButtonText = _resourceManager.GetString("Cloud", Thread.CurrentThread.CurrentUICulture);
                _cloudAdornedButton.DescriptionLabel = _resourceManager.GetString("CloudDescription", Thread.CurrentThread.CurrentUICulture);
            }
            _removeAdornedButton.MainButtonText = _resourceManager.GetString("Remove", Thread.CurrentThread.CurrentUICulture);
            _removeAdornedButton.DescriptionLabel = _resourceManager.GetString("RemoveDescription", Thread.CurrentThread.CurrentUICulture);
            flatContainerControl.SetResources();
            SnapshotWindowActivator.SetResourcesIfVisible();
            _cloudWarningToolTip.SetToolTip(cloudSyncWarningPictureBox, _resourceManager.GetString("CloudSyncFailedToolTip", Thread.CurrentThread.CurrentUICulture));
            this.ResumeLayout();

            this.SetDefaultSearchTextBox();

            this.Refresh();
        }

        /// <summary>
        /// This method will be invoked every time the cloud sync finishes so that
        /// the ServerSerialLabel can be updated and thus reflect any change
        /// </summary>
        /// <param name="serverSerial"></param>
        public void RefreshCurrentProjectServerSerial(string serverSerial)
        {
            // Requires a loaded project with a view model. It must be called on the UI thread,
            // since nothing here marshals.
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.ViewModel.ServerSerialLabel = serverSerial;
        }

        /// <summary>
        /// Refreshes the projects list.
        /// Ensures it runs on the UI thread and resumes the layout when finished.
        /// </summary>
        public void RefreshProjectsList()
        {
            // Marshals with Invoke, so a caller on another thread blocks until the list has been
            // rebuilt.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(RefreshProjectsList));
                return;
            }

            // While a search is active the filter is re-run instead, so the user keeps seeing the
            // search results rather than the full list.
            if (SearchTextBoxHasValueToSearch)
            {
                ExecuteSearchFilter(searchBarTextBox.Text);
                return;
            }

            this.SuspendLayout();
            // Tag holds the sorted sequence that RefreshProjectsViewFromTag renders. The casts
            // rely on the combo box item order matching the OrderBy and SortingOrder values.
            flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects(
                (OrderBy)this.orderByComboBox.SelectedIndex,
                (SortingOrder)this.sortingOrderComboBox.SelectedIndex);
            flatContainerControl.RefreshProjectsViewFromTag(0, false);
            this.ResumeLayout();
        }

        private static FieldInfo _cloudManagerField;
        /// <summary>
        /// Reads the public field "cloud_manager" from the main form by reflection.
        /// Type.GetField(string) only finds public fields. The FieldInfo is cached in a static
        /// field after the first successful lookup, and the lookup is retried on every call until
        /// then. Returns null when main_form is null or has no such field.
        /// </summary>
        internal static CloudManager GetCloudManager()
        {
            if (_cloudManagerField == null && commComponents.commonDefs.main_form != null)
                _cloudManagerField = commComponents.commonDefs.main_form.GetType()
                    .GetField("cloud_manager");
            // Throws InvalidCastException if the field holds something other than a CloudManager;
            // a null field value is returned as null.
            if (_cloudManagerField != null && commComponents.commonDefs.main_form != null)
                return (CloudManager)_cloudManagerField.GetValue(commComponents.commonDefs.main_form);
            return null;
        }

        /// <summary>
        /// Updates the cloud sync warning icon visibility without refreshing the entire project list.
        /// </summary>
        public void UpdateCloudSyncWarning()
        {
            // Uses BeginInvoke, so a call from another thread returns before the icon is updated.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(UpdateCloudSyncWarning));
                return;
            }

            var cloudManager = GetCloudManager();
            // The warning shows only for a logged-in user, and then when SyncFailed is set, or
            // when no fetch is running and the project list is missing or unsuccessful. For
            // example: logged in, fetch in progress, SyncFailed false gives no warning; logged out
            // never gives a warning.
            bool showWarning = cloudManager != null
                               && cloudManager.User.IsLoggedIn
                               && (cloudManager.SyncFailed || (!cloudManager.IsFetchingProjects && (cloudManager.Projects?.Servers == null || !cloudManager.Projects.IsSuccess)));

            cloudSyncWarningPictureBox.Visible = showWarning;
            if (showWarning)
            {
                // The tooltip text is set again each time the icon appears, so it follows the
                // current UI culture.
                _cloudWarningToolTip.SetToolTip(cloudSyncWarningPictureBox, _resourceManager.GetString("CloudSyncFailedToolTip", Thread.CurrentThread.CurrentUICulture));
            }
        }

        /// <summary>
        /// Clicking the warning starts the same refresh as the refresh icon, including its guard
        /// against overlapping runs.
        /// </summary>
        private void CloudSyncWarningPictureBox_Click(object sender, EventArgs e)
        {
            RefreshProjectsPictureBox_Click(sender, e);
        }

        /// <summary>
        /// Updates only cloud icons on all project buttons in the current view.
        /// Can be called from any thread - will marshal to UI thread if needed.
        /// </summary>
        public void UpdateCloudIcons()
        {
            // Marshals with BeginInvoke and returns at once. On the UI thread,
            // UpdateCloudSyncWarning runs inline.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(UpdateCloudIcons));
                return;
            }

            // Also update the cloud sync warning icon
            UpdateCloudSyncWarning();

            // Update cloud icons on all project buttons
            flatContainerControl.UpdateCloudIcons();
        }

        /// <summary>
        /// Refreshes the projects list (async version).
        /// Ensures it runs on the UI thread.
        /// </summary>
        public async Task RefreshProjectsListAsync()
        {
            // Ensure we're on the UI thread
            if (this.InvokeRequired)
            {
                // Invoke returns the Task produced by the UI-thread call. Awaiting it waits for
                // the whole asynchronous refresh, not just the part before its first await. The
                // calling thread is blocked by Invoke until the UI thread reaches that first
                // await.
                await (Task)this.Invoke(new Func<Task>(RefreshProjectsListAsync));
                return;
            }

            if (SearchTextBoxHasValueToSearch)
            {
                ExecuteSearchFilter(searchBarTextBox.Text);
                return;
            }
            var sw = Stopwatch.StartNew();

            this.flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects((OrderBy)this.orderByComboBox.SelectedIndex, (SortingOrder)this.sortingOrderComboBox.SelectedIndex);
            await this.flatContainerControl.RefreshProjectsViewFromTagAsync(0, false);

            sw.Stop();
        }

        /// <summary>
        /// Sets the given project as the selected one, marks its view model
        /// as selected and scrolls to it
        /// </summary>
        /// <param name="project"></param>
        public void SelectAndScrollToProject(Project project)
        {
            // A null project leaves the current selection as it was.
            if(project is null)
            {
                return;
            }
            // Update the shared object with the new selected project
            Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject = project;
            // Sanity-check the view model
            if (project.ViewModel != null && !project.ViewModel.IsDisposed)
            {
                // Set the new control as the selected and scroll to it
                project.ViewModel.IsSelected = true;
                // The shared selection is updated even when the view model is missing or disposed;
                // only the highlight and scroll are skipped.
                flatContainerControl.ScrollToCurrentSelectedProject(project.ViewModel);
            }
        }
        #endregion

        #region Auxiliary properties

        /// <summary>
        /// Falls back to Name and Ascending when a combo box is null or has no selection (index
        /// -1).
        /// </summary>
        public OrderBy CurrentOrderBy => orderByComboBox?.SelectedIndex >= 0 ? (OrderBy)orderByComboBox.SelectedIndex : OrderBy.Name;

        public SortingOrder CurrentSortingOrder => sortingOrderComboBox?.SelectedIndex >= 0 ? (SortingOrder)sortingOrderComboBox.SelectedIndex : SortingOrder.Ascending;

        public void UpdateProjectsCounter()
        {
        }
        #endregion

        #region Support methods

        /// <summary>
        /// The order matters here. The hint is set before TextChanged is hooked, so it starts no
        /// search. InitializeFilters must run before Tag is computed, because Tag reads the
        /// restored SelectedIndex values. The focus goes to the host container so the search box's
        /// Enter handler does not clear the hint.
        /// </summary>
        private void AfterInitializeComponent(Action startWizardAction, Func<bool, bool> abortCloseOfCurrentLoadedProjectFunction, MethodInfo afterRenameMethodInfo)
        {
            this.Text = _resourceManager.GetString("MainWindowCaption", Thread.CurrentThread.CurrentUICulture);

            // Adds the search box initial message
            searchBarTextBox.Text = _resourceManager.GetString("SearchHint", Thread.CurrentThread.CurrentUICulture);
            searchBarTextBox.TextChanged += searchBarTextBox_TextChanged;

            // Setup debounce timer to prevent immediate re-renders
            _searchDebounceTimer = new System.Windows.Forms.Timer();
            _searchDebounceTimer.Interval = 100; // 100ms debounce
            _searchDebounceTimer.Tick += (s, ev) =>
            {
                _searchDebounceTimer.Stop();
                ExecuteSearchFilter(searchBarTextBox.Text);
            };

            // The refresh icon is drawn in the Paint event instead of as background image
            refreshProjectsPictureBox.BackgroundImage = null;
            refreshProjectsPictureBox.Cursor = Cursors.Hand;
            refreshProjectsPictureBox.Paint += RefreshProjectsPictureBox_Paint;
            refreshProjectsPictureBox.Click += this.RefreshProjectsPictureBox_Click;
            _startWizardAction = startWizardAction;
            _abortCloseOfCurrentLoadedProjectFunction = abortCloseOfCurrentLoadedProjectFunction;
            _afterRenameMethodInfo = afterRenameMethodInfo;

            InitializeFilters();
            InitializeManagementGroupBox();

            Action<Project> searchMatchAction = projectParameter => SearchMatch(projectParameter);
            flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects((OrderBy)this.orderByComboBox.SelectedIndex, (SortingOrder)this.sortingOrderComboBox.SelectedIndex);

            flatContainerControl.AfterInitializeComponent(this, searchMatchAction);

            // Reset the keyboard active control to the host container, to avoid the search bar
            // text box to receive the focus (and hide the hint, besides having a filter to be run more
            // often)
            this.ActiveControl = this.flatContainerControl.HostContainer;

            // Initialize tooltip for cloud sync warning with standard timings
            _cloudWarningToolTip.InitialDelay = 300;
            _cloudWarningToolTip.ReshowDelay = 100;
            _cloudWarningToolTip.AutoPopDelay = 7000;
            _cloudWarningToolTip.SetToolTip(cloudSyncWarningPictureBox, _resourceManager.GetString("CloudSyncFailedToolTip", Thread.CurrentThread.CurrentUICulture));

            // Add click event handler to warning icon
            cloudSyncWarningPictureBox.Click += CloudSyncWarningPictureBox_Click;

            // Set initial visibility based on cloud warning state
            this.UpdateCloudSyncWarning();
        }

        /// <summary>
        /// Renders the refresh icon on the Paint event.
        /// This allows us to update the icon in-memory on a background thread
        /// and simply trigger Invalidate() on the control.
        /// </summary>
        private void RefreshProjectsPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Rotates the icon about the client center: move the origin to the center, rotate,
            // move back. With a 25x18 client and a 16x16 image, the center is (12.5, 9) and the
            // image is drawn at (4, 1).
            if (_refreshBaseImage == null) return;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            float cx = refreshProjectsPictureBox.ClientSize.Width / 2f;
            float cy = refreshProjectsPictureBox.ClientSize.Height / 2f;

            // The graphics state is saved and restored so the rotation does not carry over to
            // anything else painted with the same Graphics.
            var state = e.Graphics.Save();
            e.Graphics.TranslateTransform(cx, cy);
            e.Graphics.RotateTransform(_refreshRotationAngle);
            e.Graphics.TranslateTransform(-cx, -cy);

            int w = _refreshBaseImage.Width;
            int h = _refreshBaseImage.Height;
            int x = (int)(cx - (w / 2f));
            int y = (int)(cy - (h / 2f));

            e.Graphics.DrawImage(_refreshBaseImage, x, y, w, h);
            e.Graphics.Restore(state);
        }


        /// <summary>
        /// Animates the refresh icon independently without using invalidate during heavy UI bound setups.
        /// </summary>
        private Task AnimateRefreshIconAsync(CancellationTokenSource cts)
        {
            // Renders each frame into an offscreen bitmap on a pool thread and copies it to the
            // control through CreateGraphics, so the icon keeps spinning while the UI thread is
            // busy reloading. The loop runs until the caller cancels cts. After that the angle
            // returns to 0 and a repaint is queued so the Paint handler draws the resting icon.
            return Task.Run(() =>
            {
                int w = refreshProjectsPictureBox.ClientSize.Width;
                int h = refreshProjectsPictureBox.ClientSize.Height;
                if (w <= 0 || h <= 0)
                {
                    // Falls back to the designer size of the box (25x18) when the client size is
                    // not yet known, so the Bitmap constructor never gets a zero dimension.
                    w = 25;
                    h = 18;
                }

                // The canvas is cleared with an opaque color because each frame is drawn straight
                // onto the screen over the previous one. A transparent clear would let earlier
                // rotations show through, so the form color stands in when the box itself is
                // transparent.
                Color bgColor = refreshProjectsPictureBox.BackColor == Color.Transparent ? this.BackColor : refreshProjectsPictureBox.BackColor;

                float rotation = 0;
                using (var canvas = new Bitmap(w, h))
                using (var gfx = Graphics.FromImage(canvas))
                {
                    gfx.SmoothingMode = SmoothingMode.AntiAlias;
                    gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gfx.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    while (!cts.IsCancellationRequested)
                    {
                        // Adds 15 degrees per frame, so a full turn takes 24 frames: about 480 ms
                        // at the 20 ms sleep, longer once drawing time is added. The modulo keeps
                        // the angle in the range 0 to 360.
                        rotation = (rotation + (15f)) % 360f;
                        // Shared with the Paint handler, so a repaint during the spin draws the
                        // same orientation as the offscreen frame.
                        _refreshRotationAngle = rotation;

                        gfx.Clear(bgColor);

                        // Redraw bitmap snapshot manually in MemoryBitmap right here independent of PictureBox.Invalidate()
                        float cx = w / 2f;
                        float cy = h / 2f;

                        var state = gfx.Save();
                        gfx.TranslateTransform(cx, cy);
                        gfx.RotateTransform(rotation);
                        gfx.TranslateTransform(-cx, -cy);

                        int iw = _refreshBaseImage.Width;
                        int ih = _refreshBaseImage.Height;
                        int x = (int)(cx - (iw / 2f));
                        int y = (int)(cy - (ih / 2f));

                        gfx.DrawImage(_refreshBaseImage, x, y, iw, ih);
                        gfx.Restore(state);

                        try
                        {
                            // Draw right on control synchronously from this background thread using CreateGraphics()
                            if (refreshProjectsPictureBox.IsHandleCreated && !refreshProjectsPictureBox.IsDisposed)
                            {
                                using (var onScreenGfx = refreshProjectsPictureBox.CreateGraphics())
                                {
                                    onScreenGfx.DrawImage(canvas, 0, 0);
                                }
                            }
                        }
                        catch { }

                        // Caps the loop at about 50 frames per second; the real rate is lower by
                        // the time spent rendering each frame.
                        Thread.Sleep(20); // ~50 FPS
                    }
                }

                // Animation loop exited (CTS canceled by the caller).
                _refreshRotationAngle = 0;
                // The handle can be destroyed between the check and BeginInvoke; any failure there
                // is ignored so the task still completes and the awaiting click handler can
                // finish.
                try
                {
                    if (refreshProjectsPictureBox.IsHandleCreated && !refreshProjectsPictureBox.IsDisposed)
                    {
                        refreshProjectsPictureBox.BeginInvoke(new Action(() =>
                        {
                            refreshProjectsPictureBox.Invalidate();
                        }));
                    }
                }
                catch { }
            });
        }

        /// <summary>
        /// Background handler for Refresh Icon clicks.
        /// Runs loading in background while parallel-spinning in the foreground.
        /// </summary>
        private async void RefreshProjectsPictureBox_Click(object sender, EventArgs e)
        {
            // Clicks that arrive while a refresh is running return at once. The flag is only
            // touched on the UI thread, because this async handler resumes on the UI context after
            // each await.
            if (_isRefreshingProjects) return;
            _isRefreshingProjects = true;

            var totalClickSw = Stopwatch.StartNew();

            using (var cts = new CancellationTokenSource())
            {
                // Start the animation task immediately
                var animationTask = AnimateRefreshIconAsync(cts);

                try
                {
                    // 1. Start Local Projects reload
                    try
                    {
                        var cloudManager = GetCloudManager();
                        
                        // Start Cloud sync even if animation loop is spinning indefinitely
                        Task<bool> cloudTask = null;
                        // The cloud fetch is skipped when the user is logged out or a fetch is
                        // already in progress, so two GetProjects calls never overlap from here.
                        // It is started before the local reload so both run at the same time.
                        if (cloudManager != null && cloudManager.User.IsLoggedIn && !cloudManager.IsFetchingProjects)
                        {
                            cloudTask = cloudManager.GetProjects();
                        }

                        // 2. Local Projects reload in Background
                        var bgSw = Stopwatch.StartNew();
                        // The local reload runs on a pool thread so the UI thread stays free to
                        // process messages while the spinner runs.
                        await Task.Run(() => Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.LoadInMemoryStoredProjectsAndInitializeSnapshotsEnvirorment());
                        bgSw.Stop();

                        // 3. Wait for cloud task if it was started
                        if (cloudTask != null)
                        {
                            // Awaited before the list is rebuilt so the view reflects the cloud
                            // result. Any exception from these steps ends the refresh without a
                            // message, and the finally block still stops the spinner.
                            await cloudTask;
                        }

                        // 4. Refresh UI list on main thread
                        await RefreshProjectsListAsync();
                    }
                    catch (Exception)
                    {
                    }
                }
                finally
                {
                    // Stop and clean up animation task
                    var bgSw = Stopwatch.StartNew();
                    // Cancel first, then wait for the loop to exit before clearing the flag. This
                    // way a new click cannot start a second animation task drawing on the same
                    // control. It also keeps cts from being disposed while the loop still reads
                    // it.
                    cts.Cancel();
                    await animationTask;
                    bgSw.Stop();

                    // Reset visual state
                    _isRefreshingProjects = false;
                    // Reset after the loop has exited, because the loop writes the angle on every
                    // frame and would overwrite an earlier reset.
                    _refreshRotationAngle = 0;
                    // Repaints through the Paint handler at angle 0.
                    refreshProjectsPictureBox.Invalidate();

                    totalClickSw.Stop();
                }
            }
        }

        /// <summary>
        /// Initializes the management zone: controls creation and layout.
        /// </summary>
        private void InitializeManagementGroupBox()
        {
            this.SuspendLayout();

            _createNewAdornedButton = new AdornedButton(_resourceManager.GetString("CreateNew", Thread.CurrentThread.CurrentUICulture), _resourceManager.GetString("CreateNewDescription", Thread.CurrentThread.CurrentUICulture), Properties.Resources.NewFileCollection_32x, this);
            _createNewAdornedButton.Location = new System.Drawing.Point(15, 12);
            _createNewAdornedButton.SetClickEvent(new EventHandler(create_Click));
            this.Controls.Add(_createNewAdornedButton);
            _openAdornedButton = new AdornedButton(_resourceManager.GetString("Open", Thread.CurrentThread.CurrentUICulture), _resourceManager.GetString("OpenDescription", Thread.CurrentThread.CurrentUICulture), Properties.Resources.Open_32x, this);
            _openAdornedButton.Location = new System.Drawing.Point(15, 72);
            _openAdornedButton.SetClickEvent(new EventHandler(openButton_Click));
            this.Controls.Add(_openAdornedButton);
            _closeAdornedButton = new AdornedButton(_resourceManager.GetString("Close", Thread.CurrentThread.CurrentUICulture), _resourceManager.GetString("CloseDescription", Thread.CurrentThread.CurrentUICulture), Properties.Resources.Close_32x, this);
            _closeAdornedButton.Location = new System.Drawing.Point(15, 142);
            _closeAdornedButton.SetClickEvent(new EventHandler(closeButton_Click));
            this.Controls.Add(_closeAdornedButton);
            _renameAdornedButton = new AdornedButton(_resourceManager.GetString("Rename", Thread.CurrentThread.CurrentUICulture), _resourceManager.GetString("RenameDescription", Thread.CurrentThread.CurrentUICulture), Properties.Resources.Rename_32x, this);
            _renameAdornedButton.Location = new System.Drawing.Point(15, 202);
            _renameAdornedButton.SetClickEvent(new EventHandler(rename_Click));
            this.Controls.Add(_renameAdornedButton);
            _importAdornedButton = new AdornedButton(_resourceManager.GetString("Import", Thread.CurrentThread.CurrentUICulture), _resourceManager.GetString("ImportDescription", Thread.CurrentThread.CurrentUICulture), Properties.Resources.ImportFile_32x, this);
            _importAdornedButton.Location = new System.Drawing.Point(15, 272);
            _importAdornedButton.SetClickEvent(new EventHandler(import_Click));
            this.Controls.Add(_importAdornedButton);
            _exportAdornedButton = new AdornedButton(_resourceManager.GetString("Export", Thread.CurrentThread.CurrentUICulture), _resourceManager.GetString("ExportDescription", Thread.CurrentThread.CurrentUICulture), Properties.Resources.ExportFile_32x, this);
            _exportAdornedButton.Location = new System.Drawing.Point(15, 332);
            _exportAdornedButton.SetClickEvent(new EventHandler(export_Click));
            this.Controls.Add(_exportAdornedButton);
            _cloneAdornedButton = new AdornedButton(_resourceManager.GetString("Clone", Thread.CurrentThread.CurrentUICulture), _resourceManager.GetString("CloneDescription", Thread.CurrentThread.CurrentUICulture), Properties.Resources.DividePath_32x, this);
            _cloneAdornedButton.Location = new System.Drawing.Point(15, 392);
            _cloneAdornedButton.SetClickEvent(new EventHandler(clone_Click));
            this.Controls.Add(_cloneAdornedButton);
            _removeAdornedButton = new AdornedButton(_resourceManager.GetString("Remove", Thread.CurrentThread.CurrentUICulture), _resourceManager.GetString("RemoveDescription", Thread.CurrentThread.CurrentUICulture), Properties.Resources.Cancel_32x, this);
            _removeAdornedButton.Location = new System.Drawing.Point(15, 462);
            _removeAdornedButton.SetClickEvent(new EventHandler(remove_Click));
            this.Controls.Add(_removeAdornedButton);

            this.ResumeLayout();
        }

        /// <summary>
        /// Initializes the filters.
        /// </summary>
        private void InitializeFilters()
        {
            // The item order defines the mapping to OrderBy and SortingOrder, since SelectedIndex
            // is cast to and from those enums.
            orderByLabel.Text = _resourceManager.GetString("OrderBy", Thread.CurrentThread.CurrentUICulture);
            orderByComboBox.Items.Add(_resourceManager.GetString("Name", Thread.CurrentThread.CurrentUICulture));
            orderByComboBox.Items.Add(_resourceManager.GetString("Comment", Thread.CurrentThread.CurrentUICulture));
            orderByComboBox.Items.Add(_resourceManager.GetString("LastUpdate", Thread.CurrentThread.CurrentUICulture));
            orderByComboBox.Items.Add(_resourceManager.GetString("ServerSerial", Thread.CurrentThread.CurrentUICulture));
            sortingOrderLabel.Text = _resourceManager.GetString("SortingOrder", Thread.CurrentThread.CurrentUICulture);
            sortingOrderComboBox.Items.Add(_resourceManager.GetString("Ascending", Thread.CurrentThread.CurrentUICulture));
            sortingOrderComboBox.Items.Add(_resourceManager.GetString("Descending", Thread.CurrentThread.CurrentUICulture));
            // The saved choices are restored before the change handlers are attached at the next
            // lines, so restoring them does not reset the search or re-sort the list.
            orderByComboBox.SelectedIndex = (int)commComponents.ApplicationSettings.GetCustomOrderBy();
            sortingOrderComboBox.SelectedIndex = (int)commComponents.ApplicationSettings.GetCustomSortingOrder();
            orderByComboBox.SelectedIndexChanged += OrderByComboBox_SelectedIndexChanged;
            sortingOrderComboBox.SelectedIndexChanged += SortingOrderComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Displays the nothing selected message box.
        /// </summary>
        /// <param name="action">The action.</param>
        private void ShowNothingSelectedMessageBox(string action)
        {
            // The resource text is a format string with {0} for the action name. Activate brings
            // the window back to the front after the modal box.
            string caption = _resourceManager.GetString("NothingSelectedCaption", Thread.CurrentThread.CurrentUICulture);
            string message = _resourceManager.GetString("NothingSelectedMessage", Thread.CurrentThread.CurrentUICulture);
            message = string.Format(message, action);
            MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            Activate();
        }

        /// <summary>
        /// Displays the nothing open message box.
        /// </summary>
        private void ShowNothingOpenMessageBox()
        {
            string caption = _resourceManager.GetString("CloseActionStoppedCaption", Thread.CurrentThread.CurrentUICulture);
            string message = _resourceManager.GetString("CloseActionStoppedMessage", Thread.CurrentThread.CurrentUICulture);
            MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            Activate();
        }

        /// <summary>
        /// Adds the specified new project.
        /// </summary>
        /// <param name="insertIndex">Index of the insert.</param>
        /// <param name="newProject">The new project.</param>
        private void AddProject(int insertIndex, Project newProject)
        {
            // If a search is active it is reset, once it could leave the project hidden
            if (this.SearchTextBoxHasValueToSearch)
            {
                // The search is reset because the new project might not match it and would stay
                // hidden.
                this.SetDefaultSearchTextBox();
            }
            // Create the project view model
            newProject = flatContainerControl.CreateViewModel(newProject);
            // Add the project to the stored projects shared object
            StoredProjectsShared.StoredProjects.Add(newProject);
            // Push the control to the proper position in the projects list
            flatContainerControl.PushControl(insertIndex, newProject.ViewModel);
            // An empty Suspend/Resume pair; ResumeLayout performs any layout left pending by the
            // push.
            this.SuspendLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Sets the search text box to default text and color. Also clears the active control.
        /// </summary>
        private void SetDefaultSearchTextBox()
        {
            // Restores the hint and its color and clears ActiveControl, so the box neither keeps
            // focus nor runs a filter for the hint.
            this.SuspendLayout();
            this.searchBarTextBox.ForeColor = System.Drawing.SystemColors.WindowFrame;
            // TextChanged is detached around the assignment so showing the hint does not trigger a
            // search.
            this.searchBarTextBox.TextChanged -= searchBarTextBox_TextChanged;
            this.searchBarTextBox.Text = _resourceManager.GetString("SearchHint", Thread.CurrentThread.CurrentUICulture);
            this.searchBarTextBox.TextChanged += searchBarTextBox_TextChanged;
            // Clear the active control, to avoid the search bar text box to keep the focus
            // and the user starting to type the search
            this.ActiveControl = null;
            this.ResumeLayout();
        }

        /// <summary>
        /// Searches the match (for project name and comments) to highlight any searched value.
        /// </summary>
        /// <param name="currentProject">The current project.</param>
        private void SearchMatch(Project currentProject)
        {
            // Callback passed to the container for each project. Only name and comment are
            // highlighted here; server serial matches are highlighted in ExecuteSearchFilter. Name
            // and Comment must not be null here, because CompareInfo.IndexOf throws on a null
            // source.
            if (this.SearchTextBoxHasValueToSearch)
            {
                // Search in the name
                int nameIndex = CultureInfo.CurrentCulture.CompareInfo.IndexOf(currentProject.Name, searchBarTextBox.Text, CompareOptions.IgnoreCase);
                bool nameContains = nameIndex >= 0;

                // Search in the comment
                int commentIndex = CultureInfo.CurrentCulture.CompareInfo.IndexOf(currentProject.Comment, searchBarTextBox.Text, CompareOptions.IgnoreCase);
                bool commentContains = commentIndex >= 0;

                // Check if the project name or comment contains the searched text
                if (nameContains | commentContains)
                {
                    // Make sure the control is created
                    if (currentProject.ViewModel == null || currentProject.ViewModel.IsDisposed)
                    {
                        // A view model is created only for matching projects; projects that don't
                        // match and have none are left without one.
                        flatContainerControl.CreateViewModel(currentProject);
                    }
                    if (currentProject.ViewModel != null)
                    {
                        if (nameContains)
                        {
                            currentProject.ViewModel.SelectTitle(nameIndex, searchBarTextBox.Text.Length);
                        }
                        if (commentContains)
                        {
                            currentProject.ViewModel.SelectContent(commentIndex, searchBarTextBox.Text.Length);
                        }
                    }
                }
                else
                {
                    // Clear any highlight
                    if (currentProject.ViewModel != null)
                    {
                        currentProject.ViewModel.UnselectAll();
                    }
                }
            }
            else
            {
                // Clear any highlight
                if (currentProject.ViewModel != null)
                {
                    currentProject.ViewModel.UnselectAll();
                }
            }
        }
        #endregion

        #region Form events

        /// <summary>Handles the KeyDown event of the OpenWindow control.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void OpenWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Check if the search bar is not selected
            if (!searchBarTextBox.Focused)
            {
                // Cast the key into a character
                char keyChar = (char)((int)e.KeyCode);
                // Check if it is a letter or a number
                if (char.IsLetterOrDigit(keyChar))
                {
                    // Check if the current search text is the hint, if so, wipes the search bar
                    if (searchBarTextBox.Text == _resourceManager.GetString("SearchHint", Thread.CurrentThread.CurrentUICulture))
                    {
                        // keyChar is the key code cast to a char: A to Z give uppercase letters
                        // and D0 to D9 give digits, because their Keys values equal those
                        // character codes. Matching ignores case, so the uppercase letter still
                        // finds lowercase names. The hint is cleared first so it does not become
                        // part of the query.
                        this.SearchTextBox_Enter(searchBarTextBox, new EventArgs());
                    }
                    // Searches the hotkey pressed
                    searchBarTextBox.Text += keyChar;
                    // The caret moves to the end so further typing appends; the text change itself
                    // starts the debounced search.
                    searchBarTextBox.SelectionLength = 0;
                    searchBarTextBox.SelectionStart = searchBarTextBox.Text.Length;
                    searchBarTextBox.Focus();
                }
            }
        }

        /// <summary>Open Window gets shown.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OpenWindow_Shown(object sender, EventArgs e)
        {
            // The wait dialog closes only once the form is shown. Realignment runs after the form
            // becomes visible, when its size is final.
            try
            {
                if (this.WaitDialog != null && !this.WaitDialog.IsDisposed && this.WaitDialog.Visible)
                {
                    this.WaitDialog.Close();
                }
            }
            catch { }
            this.Opacity = 1;
            this.BringToFront();

            flatContainerControl.RealignControls();
            UpdateCloudSyncWarning();
        }

        /// <summary>
        /// Opens the window form closed.
        /// Ensures the wait dialog is properly closed and resources are released.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Form closed state information.</param>
        private void OpenWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The selection is cleared on close so the next window starts with nothing selected.
            try
            {
                if (this.WaitDialog != null && !this.WaitDialog.IsDisposed && this.WaitDialog.Visible)
                {
                    this.WaitDialog.Close();
                }
            }
            catch { }

            // Unset the selected project
            Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject = null;
        }
        #endregion

        #region Group box events

        /// <summary>
        /// Handles the click event of the open button.
        /// Opens the selected project.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void openButton_Click(object sender, EventArgs e)
        {
            // Check if the user has selected any project
            if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject == null)
            {
                // Same rule as the other buttons: the message names the action from the sender's
                // Tag.
                this.ShowNothingSelectedMessageBox((sender as Control).Tag.ToString());
            }
            else
            {
                // Gets the selected project
                string projectPath = Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject.ProjectFilePath;
                // On failure, the value left in projectName is what is shown as the error text.
                if (RuntimeCurrentLoadedProjectInfo.GetBasicsProjectInformations(false, projectPath,
                    out int _, out string _, out string _, out string _,
                    out Version _, out commComponents.LineTypeEnum _,
                    out int _, out bool _, out bool _, out int _,
                    out DateTime _, out string _, out string projectName))
                {
                    // Change working directory
                    Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(
                        Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject);
                }
                else
                {
                    string caption = _resourceManager.GetString("ErrorProcessingCap", Thread.CurrentThread.CurrentUICulture);
                    MessageBox.Show(this, projectName, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Activate();
                }
            }
        }

        /// <summary>
        /// Handles the click event of the Close button, closes the program directory if one is open.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject == null)
            {
                this.ShowNothingOpenMessageBox();
            }
            else
            {
                // Captured before CloseProject, so the screenshot can still be refreshed on the
                // project that was just closed.
                var closedProject = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject;

                // Please proceed with the close
                Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.CloseProject();

                // Refresh active project screenshot
                closedProject.ViewModel.RefreshScreenshot();

                this.Activate();
                this.Focus();
            }
        }

        /// <summary>
        /// Handles the click event of the StartWizard button.
        /// This will close all dialogs opened and call the action passed in to create a new project.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void create_Click(object sender, EventArgs e)
        {
            // The window closes before the wizard action runs.
            this.Close();
            // Invoke the action to show the wizard.
            _startWizardAction?.Invoke();
        }

        /// <summary>
        /// Handles the click event of the rename button.
        /// Asks the Renamer to show he's form with the selected project info and does the renaming if user approves.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void rename_Click(object sender, EventArgs e)
        {
            // Check if the user pressed rename without selecting any project
            if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject == null)
            {
                // The action name in the message is the sender's Tag, so sender must be a Control
                // with a non-null Tag.
                this.ShowNothingSelectedMessageBox((sender as Control).Tag.ToString());
            }
            else
            {
                // Reset the search box (if not empty) - the project might not be visible in the current search view
                if (this.SearchTextBoxHasValueToSearch)
                {
                    // The search is reset because the renamed project might be hidden by the
                    // current filter.
                    this.SetDefaultSearchTextBox();
                }

                var renamingProject = Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject;
                // Captured before FullDirectoryPath is overwritten below; the post-rename callback
                // needs the old path.
                string oldPath = renamingProject.FullDirectoryPath;
                // Exact ordinal string comparison: paths that differ only in case or a trailing
                // separator count as different projects.
                bool renamingTheOpenProject = renamingProject.FullDirectoryPath == RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;

                // New name and comments for the project + a flag stating to update the current open project (--if is the one being renamed--)
                DialogResult renameResult = commComponents.RenameForm.RenameFormActivator
                    .ShowRenameDialog(this, renamingProject.FullDirectoryPath, renamingProject.Name,
                        renamingProject.Comment, renamingTheOpenProject, _abortCloseOfCurrentLoadedProjectFunction,
                        out string newName, out string newComments, out string newProjectDirectory);

                // Cancel or Ignore leaves the project untouched.
                if (renameResult == DialogResult.Cancel || renameResult == DialogResult.Ignore)
                {
                    this.Activate();
                    this.Focus();
                    return;
                }

                // Update in memory project data
                string oldName = renamingProject.Name;
                {
                    // The old name was saved first because pinned projects are stored by name and
                    // must be found under it.
                    renamingProject.Name = newName;
                    renamingProject.Comment = newComments;
                    if (renamingProject.ViewModel != null && !renamingProject.ViewModel.IsDisposed)
                    {
                        renamingProject.ViewModel.HeaderTextBox = newName;
                        renamingProject.ViewModel.ContentTextBox = newComments;
                        // The info line shows the current local time in the UI culture's short
                        // date and short time patterns.
                        renamingProject.ViewModel.InfoTextBox = DateTime.Now.ToString(Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern + " " + Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortTimePattern);
                        renamingProject.ViewModel.IsSelected = true;
                    }
                }
                renamingProject.FullDirectoryPath = newProjectDirectory;

                // Rename the project in the pinned label
                var pinnedProjects = commComponents.ApplicationSettings.GetPinnedProjects();
                // Pinned settings are written back only when the old name was pinned.
                int pinnedProjectIndex = pinnedProjects.IndexOf(oldName);
                if (pinnedProjectIndex >= 0)
                {
                    pinnedProjects[pinnedProjectIndex] = newName;
                    commComponents.ApplicationSettings.SetPinnedProjects(pinnedProjects);
                }

                // Check if the renamed project is the open project
                if (renamingTheOpenProject)
                {
                    // Invoke method in main app window to update the title
                    this._afterRenameMethodInfo.Invoke(this.Owner, new object[] { renameResult, renamingProject, oldPath, newProjectDirectory, newName, newComments });
                }

                // Refresh the project snapshots window
                SnapshotWindowActivator.RefreshSnapshotWindowIfVisible(true, renamingProject);
                this.Activate();
                this.Focus();
            }
        }

        /// <summary>
        /// Handles the click event of the import button.
        /// This entails the use of a backgroundWorker to make possible a progress dialog.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void import_Click(object sender, EventArgs e)
        {
            // Flag the selected project flag as null, this is to avoid title color problems
            if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject != null)
            {
                // Assumes the selected project has a view model.
                Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject.ViewModel.IsSelected = false;
            }

            // Singleton backgroundWorker access
            ImportBackgroundWorkerManager importWorkerManager = ImportBackgroundWorkerManager.ImportBackgroundWorkerActivator.GetImportBackgroundWorker();

            // Last sanity check, should never happen unless a new instance is created without the backgroundWorker
            if (importWorkerManager == null)
            {
                return;
            }

            // Progress dialog
            WaitDialog importWaitDialog = new WaitDialog();
            // The dialog is shown before the worker starts; the completion handler closes and
            // disposes it on the UI thread.
            importWaitDialog.Show();

            // Event handling for completion, we close the progress dialog and update the window list
            importWorkerManager.WorkerInstance.RunWorkerCompleted += (a, b) =>
            {
                // UI modifications can only be done in UI related threads
                this.Invoke(new Action(() =>
                {

                    // Close the progress dialog
                    importWaitDialog.Close();
                    importWaitDialog.Dispose();

                    // Rebuilds the projects from the new folder
                    Project importedProject = Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.GetProjectAndSnapshots(importWorkerManager.ImportedProjectDirectory, true);
                    // When no project can be built from the imported directory, nothing is added
                    // and only the focus is returned.
                    if (importedProject != null)
                    {
                        // Adding the project to the list
                        this.AddProject(0, importedProject);

                        // Refresh screen layout
                        commComponents.ControlHelper.SuspendDrawing(flatContainerControl);
                        // Insertion at 0 is not the sorted position, so the list is sorted again
                        // and the project's index looked up. Drawing is resumed in finally even if
                        // a step throws.
                        try
                        {
                            // Update cached filtered collection
                            flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects((OrderBy)this.orderByComboBox.SelectedIndex, (SortingOrder)this.sortingOrderComboBox.SelectedIndex);

                            // Get the project index
                            int projectIndex = ((IEnumerable<Project>)flatContainerControl.HostContainer.Tag).ToList().IndexOf(importedProject);

                            // Rebuild the list from the imported project
                            flatContainerControl.RefreshProjectsViewFromTag(projectIndex, true);

                            // Set the imported project as the selected
                            importedProject.ViewModel.IsSelected = true;
                            flatContainerControl.ScrollToCurrentSelectedProject(importedProject.ViewModel);

                            // Refresh the project snapshots window
                            SnapshotWindowActivator.RefreshSnapshotWindowIfVisible(true, importedProject);
                        }
                        finally
                        {
                            commComponents.ControlHelper.ResumeDrawing(flatContainerControl);
                        }
                    }

                    // Returns focus to the open window
                    Activate();
                    Focus();


                }));
            };

            // Auxiliar backgroundWorker to avoid the freeze in the progress dialog (one is for UI interaction, the other for file processing)
            importWorkerManager.WorkerInstance.RunWorkerAsync();
        }

        /// <summary>
        /// Handles the click event of the export button.
        /// This entails the use of a backgroundWorker to make possible a progress dialog.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void export_Click(object sender, EventArgs e)
        {
            // Check if the user pressed export without selecting any project
            if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject == null)
            {
                this.ShowNothingSelectedMessageBox((sender as Control).Tag.ToString());
            }
            else
            {
                // Attaching it to a progress dialog
                WaitDialog exportWaitDialog = new WaitDialog();
                // Shown before the worker is fetched, so the null path below must close and
                // dispose it.
                exportWaitDialog.Show();

                // Singleton backgroundWorker access
                ExportBackgroundWorkerManager exportWorkerManager = ExportBackgroundWorkerManager.ExportBackgroundWorkerActivator.GetExportBackgroundWorker(Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject, ".tup");

                // Last sanity check.
                if (exportWorkerManager == null)
                {
                    exportWaitDialog.Close();
                    exportWaitDialog.Dispose();
                    this.Activate();
                    this.Focus();
                    return;
                }

                // Event handling for completion, we close the dialog
                exportWorkerManager.WorkerInstance.RunWorkerCompleted += (a, b) =>
                {
                    // UI modifications can only be done in UI related threads
                    this.Invoke(new Action(() =>
                    {
                        // Delete any file related to loading process for the project with undesired config.
                        string serverConfig = Path.Combine(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, "cfg_server.xml");
                        // The file removed lives in the currently loaded project's directory.
                        if (File.Exists(serverConfig))
                        {
                            File.Delete(serverConfig);
                        }

                        exportWaitDialog.Close();
                        exportWaitDialog.Dispose();

                        // Returns focus to the open window
                        this.Activate();
                        this.Focus();

                    }));
                };

                // Auxiliar backgroundWorker to avoid the freeze in the progress dialog (one is for UI interaction, the other for file processing)
                exportWorkerManager.WorkerInstance.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Handles the click event of the clone button.This entails the use of a backgroundWorker to make possible a progress dialog.
        /// Asks the user whether the snapshots of the selected project should be cloned too.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void clone_Click(object sender, EventArgs e)
        {
            // Check if the user pressed clone without selecting any project
            if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject == null)
            {
                this.ShowNothingSelectedMessageBox((sender as Control).Tag.ToString());
            }
            else
            {
                Project projectToClone = Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject;

                // Ask user if he wish to clone the project and its snapshots
                bool copySnapshots = false;
                // Asks only when snapshots exist; Cancel aborts the clone with nothing started.
                int snapshotsCount = projectToClone.AvailableSnapshots.Count;
                if (snapshotsCount > 0)
                {
                    string caption = _resourceManager.GetString("CloneSnapshotsCaption", Thread.CurrentThread.CurrentUICulture);
                    string message = string.Format(_resourceManager.GetString("CloneSnapshotsMessage", Thread.CurrentThread.CurrentUICulture), projectToClone.Name, snapshotsCount);
                    DialogResult dialogResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        // Confirmation received - clone the project and its snapshots
                        copySnapshots = true;
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        // No confirmation received - only clone the project
                        copySnapshots = false;
                    }
                    else
                    {
                        this.Activate();
                        this.Focus();
                        return;
                    }
                }

                // Singleton backgroundWorker access, must pass the control detached to avoid thread exceptions
                CloneBackgroundWorkerManager cloneWorkerManager = CloneBackgroundWorkerManager.CloneBackgroundWorkerActivator.GetCloneBackgroundWorker(projectToClone, copySnapshots);

                // Attaching it to a progress dialog
                WaitDialog cloneWaitDialog;
                cloneWaitDialog = new WaitDialog();
                cloneWaitDialog.Show();

                // Event handling for completion, we close the progress and add the new project to the list
                cloneWorkerManager.WorkerInstance.RunWorkerCompleted += (a, b) =>
                {
                    // UI modifications can only be done in UI related threads
                    this.Invoke(new Action(() =>
                    {
                        // Close dialog
                        cloneWaitDialog.Close();
                        cloneWaitDialog.Dispose();

                        // Check if the clone did fail to happen.
                        if ((bool)b.Result)
                        {
                            // Destination path to check already exists.
                            string caption = _resourceManager.GetString("CloneFailCap", Thread.CurrentThread.CurrentUICulture);
                            string message = _resourceManager.GetString("CloneFailMessage", Thread.CurrentThread.CurrentUICulture);
                            // The name comes from the selection at completion time.
                            message = string.Format(message, Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject.Name);
                            MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            // Keep the source project name for the success message
                            string sourceProjectName = string.Empty;
                            if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject != null)
                            {
                                sourceProjectName = Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject.Name;
                                // The source is deselected before the clone is selected below.
                                Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject.ViewModel.IsSelected = false;
                            }

                            // Rebuilds the projects from the new folder.
                            Project clonedProject = Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.GetProjectAndSnapshots(cloneWorkerManager.NewClonedProjectDirectoryPath, true);
                            // Added straight to StoredProjects rather than through AddProject, so
                            // the search text is not reset here.
                            if (clonedProject != null)
                            {

                                // Show a message with the clone success
                                string caption = _resourceManager.GetString("CloneSuccessCap", Thread.CurrentThread.CurrentUICulture);
                                string message = _resourceManager.GetString("CloneSuccessMessage", Thread.CurrentThread.CurrentUICulture);
                                message = string.Format(message, sourceProjectName, clonedProject.Name);
                                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                // Adding the project to the stored projects
                                StoredProjectsShared.StoredProjects.Add(clonedProject);

                                // Refresh screen layout.
                                commComponents.ControlHelper.SuspendDrawing(flatContainerControl);
                                try
                                {
                                    // Update cached filtered collection
                                    flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects((OrderBy)this.orderByComboBox.SelectedIndex, (SortingOrder)this.sortingOrderComboBox.SelectedIndex);

                                    // Get the project index
                                    int projectIndex = ((IEnumerable<Project>)flatContainerControl.HostContainer.Tag).ToList().IndexOf(clonedProject);

                                    // Rebuild the list from the cloned project index
                                    flatContainerControl.RefreshProjectsViewFromTag(projectIndex, true);

                                    // Set the cloned project as the selected
                                    clonedProject.ViewModel.IsSelected = true;
                                    flatContainerControl.ScrollToCurrentSelectedProject(clonedProject.ViewModel);

                                    // Refresh the project snapshots window
                                    SnapshotWindowActivator.RefreshSnapshotWindowIfVisible(true, clonedProject);

                                    // Refresh the projects counter
                                    int visibleProjects = flatContainerControl.HostContainer.Controls.OfType<ProjectButton>().Count();
                                    int totalProjects = ((IEnumerable<Project>)flatContainerControl.HostContainer.Tag).Count();
                                    // Shows visible buttons over projects in Tag, for example
                                    // "12/40".
                                    counterLabel.Text = $"{visibleProjects}/{totalProjects}";
                                }
                                finally
                                {
                                    commComponents.ControlHelper.ResumeDrawing(flatContainerControl);
                                }
                            }
                        }

                        // Returns focus to the open window
                        this.Activate();
                        this.Focus();
                    }));
                };

                // Auxiliar backgroundWorker to avoid the freeze in the progress dialog (one is for UI interaction, the other for file processing)
                cloneWorkerManager.WorkerInstance.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Handles the click event of the cloud button. Opens the cloud projects window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void cloud_Click(object sender, EventArgs e)
        {
            // Won't always be defined, so we use Reflection
            Type memberType = commComponents.commonDefs.main_form.GetType();
            FieldInfo fieldInfo;
            fieldInfo = memberType.GetField("cloud_manager");
            // Nothing opens when main_form has no public "cloud_manager" field. main_form must not
            // be null here.
            if (fieldInfo != null)
            {
                var cloudProjectWindow = new CloudProjectWindow((CloudManager)fieldInfo.GetValue(commComponents.commonDefs.main_form));
                cloudProjectWindow.ShowDialog(this);
            }
        }

        /// <summary>
        /// Handles the click event of the remove button.
        /// Displays an warning to the user, if his confirmation is obtained the selected project will be removed from memory and disk.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void remove_Click(object sender, EventArgs e)
        {
            // Check if the user pressed remove without selecting any project
            if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject == null)
            {
                this.ShowNothingSelectedMessageBox((sender as Control).Tag.ToString());
            }
            else
            {
                // Gets the selected project
                var removingProject = Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject;

                // First validation, check if the project is not open
                if (removingProject.FullDirectoryPath == RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory)
                {
                    // Removing an open project is not allowed
                    string message = _resourceManager.GetString("RemoveOpenProjectError", Thread.CurrentThread.CurrentUICulture);
                    // A project whose directory equals the loaded project's directory cannot be
                    // removed.
                    MessageBox.Show(this, message, removingProject.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Activate();
                    Focus();
                    return;
                }

                // User confirmation
                string caption = _resourceManager.GetString("RemoveProjectConfirm", Thread.CurrentThread.CurrentUICulture);
                if (MessageBox.Show(this, caption, removingProject.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Remove from disk
                    Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.RemoveProject(removingProject);

                    // Remove from the master cache in memory
                    StoredProjectsShared.StoredProjects.Remove(removingProject);

                    // Close the snapshots window
                    SnapshotWindowActivator.CloseSnapshotsWindowIfVisible();

                    // If the project is being pinned, unpin it
                    int indexOf = flatContainerControl.HostContainer.Controls.IndexOf(removingProject.ViewModel);
                    var pinnedProjects = commComponents.ApplicationSettings.GetPinnedProjects();
                    // Pinned entries are keyed by name. List.Remove drops the first match, and
                    // settings are saved only when one was removed.
                    if (pinnedProjects.Remove(removingProject.Name))
                    {
                        commComponents.ApplicationSettings.SetPinnedProjects(pinnedProjects);
                    }

                    this.SuspendLayout();

                    // Remove it from the view interface
                    flatContainerControl.RemoveControl(removingProject.ViewModel);

                    // If search box is with values, filter the update collection; otherwise, there is no need to update the collection itself only the view model
                    if (this.SearchTextBoxHasValueToSearch)
                    {
                        (flatContainerControl.HostContainer.Tag as List<Project>)?.Remove(removingProject);
                    }
                    else
                    {
                        // Without a search, Tag is rebuilt from StoredProjects, which no longer
                        // holds the project. During a search, the filtered List<Project> is
                        // trimmed in place so the filter need not run again.
                        flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects((OrderBy)this.orderByComboBox.SelectedIndex, (SortingOrder)this.sortingOrderComboBox.SelectedIndex);
                    }

                    // Unselect the project
                    Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject = null;

                    // Return all projects bolding to normal
                    foreach (ProjectButton button in flatContainerControl.HostContainer.Controls.OfType<ProjectButton>())
                    {
                        // Every visible button is unbolded, since nothing is selected after
                        // removal.
                        button.IsSelected = false;
                    }

                    this.ResumeLayout();
                }

                // Returns focus to the open window
                this.Activate();
                this.Focus();
            }
        }

        // Debounce timer for the search box
        private System.Windows.Forms.Timer _searchDebounceTimer;

        /// <summary>
        /// Only the exact hint, compared case-sensitively, is cleared on entering the box. Text
        /// typed earlier stays. The sender must be a TextBox.
        /// </summary>
        private void SearchTextBox_Enter(object sender, EventArgs e)
        {
            string hint = _resourceManager.GetString("SearchHint", Thread.CurrentThread.CurrentUICulture);

            TextBox currentTextBox = sender as TextBox;
            if (string.Compare(currentTextBox.Text, hint) == 0)
            {
                // Detached while clearing so emptying the hint does not start a search.
                currentTextBox.TextChanged -= searchBarTextBox_TextChanged;
                currentTextBox.Text = string.Empty;
                currentTextBox.TextChanged += searchBarTextBox_TextChanged;
                // Typed text uses ControlText; SetDefaultSearchTextBox switches back to
                // WindowFrame for the hint.
                currentTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Handles the Leave event of the SearchTextBox control.
        /// Checks if there is any value to search, if not the hint message will be displayed and the control color switched
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SearchTextBox_Leave(object sender, EventArgs e)
        {
            // Sets the default states of the SearchTextBox control
            if (!this.SearchTextBoxHasValueToSearch)
            {
                this.SetDefaultSearchTextBox();
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the searchBarTextBox control.
        /// Processes the project list already filtering by order by and sorting order options.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void searchBarTextBox_TextChanged(object sender, EventArgs e)
        {
            // The timer is null only before AfterInitializeComponent creates it, and then the
            // search runs at once.
            if (_searchDebounceTimer == null)
            {
                ExecuteSearchFilter(searchBarTextBox.Text);
            }
            else
            {
                // Stop followed by Start restarts the 100 ms interval, so the search runs 100 ms
                // after the last change. Keys at 0, 60 and 120 ms give one search at 220 ms.
                _searchDebounceTimer.Stop();
                _searchDebounceTimer.Start();
            }
        }

        /// <summary>
        /// Runs from TextChanged, the debounce timer and the refresh paths. The timer tick can
        /// arrive after the form is disposed or before its handle exists, and nothing is done then.
        /// Drawing of the container is suspended for the whole rebuild and resumed in finally, even
        /// if a step throws.
        /// </summary>
        private void ExecuteSearchFilter(string query)
        {
            if (this.IsDisposed || !this.IsHandleCreated) return;

            commComponents.ControlHelper.SuspendDrawing(flatContainerControl);
            try
            {
                // Unselect the selected project
                if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject != null)
                {
                    // Assumes the selected project has a view model.
                    Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject.ViewModel.IsSelected = false;
                }

                // Check if the search bar is filled out and resolve if it is supposed to filter the list
                string hint = _resourceManager.GetString("SearchHint", Thread.CurrentThread.CurrentUICulture);
                // An empty query or the hint text (compared ignoring case) shows the full list. A
                // query of only spaces counts as a filter here, while
                // SearchTextBoxHasValueToSearch treats it as no search.
                bool filtering = !string.IsNullOrEmpty(query) && !string.Equals(query, hint, StringComparison.OrdinalIgnoreCase);

                // Fetch all projects sorted by the current options
                var allSortedProjects = StoredProjectsShared.SortAndOrderProjects(
                    (OrderBy)this.orderByComboBox.SelectedIndex,
                    (SortingOrder)this.sortingOrderComboBox.SelectedIndex).ToList();

                // Without a filter, highlights are cleared and Tag becomes the full sorted list.
                // The sorted list is reused instead of calling RefreshProjectsList, which would
                // sort again.
                if (!filtering)
                {
                    // No search: fast path, just update current collection without calling massive re-filters
                    foreach (Project p in allSortedProjects)
                    {
                        p.ViewModel?.UnselectAll();
                    }
                    flatContainerControl.HostContainer.Tag = allSortedProjects;

                    // This avoids calling RefreshProjectsList() which re-computes and re-sorts the master list unnecessarily.
                    flatContainerControl.RefreshProjectsViewFromTag(0, false);
                    return;
                }

                // Filtering: filter projects matching query
                var filteredProjects = new List<Project>();
                foreach (Project project in allSortedProjects)
                {
                    // Null fields are searched as empty strings, so they never match a non-empty
                    // query. Matching uses the current culture and ignores case.
                    int nameIndex = System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(project.Name ?? "", query, System.Globalization.CompareOptions.IgnoreCase);
                    int commentIndex = System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(project.Comment ?? "", query, System.Globalization.CompareOptions.IgnoreCase);
                    int serverIndex = System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(project.ServerSerial ?? "", query, System.Globalization.CompareOptions.IgnoreCase);

                    bool nameContains = nameIndex >= 0;
                    bool commentContains = commentIndex >= 0;
                    bool serverContains = serverIndex >= 0;

                    // A project is kept when any of name, comment or server serial contains the
                    // query. Each field is highlighted at the match, or cleared so that a
                    // highlight from an earlier query does not remain. For example, the query "ab"
                    // in the name "Lab1" gives SelectTitle(1, 2).
                    if (nameContains || commentContains || serverContains)
                    {
                        // The filtered list is stored in Tag as a List<Project>; remove_Click
                        // relies on that type to drop a removed project from an active search
                        // without re-filtering.
                        filteredProjects.Add(project);
                        if (project.ViewModel != null && !project.ViewModel.IsDisposed)
                        {
                            if (nameContains) project.ViewModel.SelectTitle(nameIndex, query.Length);
                            else project.ViewModel.UnselectTitle();

                            if (commentContains) project.ViewModel.SelectContent(commentIndex, query.Length);
                            else project.ViewModel.UnselectContent();

                            if (serverContains) project.ViewModel.SelectServerSerial(serverIndex, query.Length);
                            else project.ViewModel.UnselectServerSerial();
                        }
                    }
                    else
                    {
                        if (project.ViewModel != null && !project.ViewModel.IsDisposed)
                        {
                            project.ViewModel.UnselectAll();
                        }
                    }
                }

                // Update cached selection
                flatContainerControl.HostContainer.Tag = filteredProjects;

                // Incremental realignment without re-filtering or re-sorting
                flatContainerControl.RefreshProjectsViewFromTag(0, false);

                // Mark first result as selected
                var first = flatContainerControl.HostContainer.Controls.OfType<ProjectButton>().FirstOrDefault();
                // Only the button is marked; this method does not set SelectedTargetProject, which
                // was deselected above.
                if (first != null)
                {
                    first.IsSelected = true;
                }
            }
            finally
            {
                commComponents.ControlHelper.ResumeDrawing(flatContainerControl);
            }
        }


        #endregion

        #region Filters events

        /// <summary>
        /// Handles the SelectedIndexChanged event of the OrderByComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OrderByComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If a search is active it is reset to allow proper order by and sorting order
            if (this.SearchTextBoxHasValueToSearch)
            {
                // The search is reset because the new Tag below is the full sorted list, not the
                // filtered one.
                this.SetDefaultSearchTextBox();
            }

            // Ensure we don't try to scroll to a collapsed pinned project
            commComponents.ApplicationSettings.SetPinnedProjectsCollapsed(true);

            commComponents.ControlHelper.SuspendDrawing(flatContainerControl);
            try
            {
                // If a project is currently selected we will keep it selected after the order change
                if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject == null)
                {
                    flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects((OrderBy)this.orderByComboBox.SelectedIndex, (SortingOrder)this.sortingOrderComboBox.SelectedIndex);
                    flatContainerControl.RefreshProjectsViewFromTag(0, true);
                }
                else
                {
                    // Update cached filtered collection
                    flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects((OrderBy)this.orderByComboBox.SelectedIndex, (SortingOrder)this.sortingOrderComboBox.SelectedIndex);

                    // Get current selected project index
                    int projectIndex = ((IEnumerable<Project>)flatContainerControl.HostContainer.Tag).ToList().IndexOf(Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject);

                    // Check if the selected project is still in the list
                    if (projectIndex > -1)
                    {
                        // The rebuild starts at the selected project's position in the new order,
                        // and the same index then yields that project to reselect and scroll to.
                        flatContainerControl.RefreshProjectsViewFromTag(projectIndex, true);
                        Project selectedProject = ((IEnumerable<Project>)flatContainerControl.HostContainer.Tag).ElementAtOrDefault(projectIndex);
                        selectedProject.ViewModel.IsSelected = true;
                        flatContainerControl.ScrollToCurrentSelectedProject(selectedProject.ViewModel);
                    }
                }
            }
            finally
            {
                commComponents.ControlHelper.ResumeDrawing(flatContainerControl);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the SortingOrderComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SortingOrderComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If a search is active it is reset to allow proper order by and sorting order
            if (this.SearchTextBoxHasValueToSearch)
            {
                // Same steps as OrderByComboBox_SelectedIndexChanged.
                this.SetDefaultSearchTextBox();
            }

            // Ensure we don't try to scroll to a collapsed pinned project
            commComponents.ApplicationSettings.SetPinnedProjectsCollapsed(true);

            commComponents.ControlHelper.SuspendDrawing(flatContainerControl);
            try
            {
                // If a project is currently selected we will keep it selected after the order change
                if (Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject == null)
                {
                    flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects((OrderBy)this.orderByComboBox.SelectedIndex, (SortingOrder)this.sortingOrderComboBox.SelectedIndex);
                    flatContainerControl.RefreshProjectsViewFromTag(0, true);
                }
                else
                {
                    // Update cached filtered collection
                    flatContainerControl.HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects((OrderBy)this.orderByComboBox.SelectedIndex, (SortingOrder)this.sortingOrderComboBox.SelectedIndex);

                    // Get current selected project index
                    int projectIndex = ((IEnumerable<Project>)flatContainerControl.HostContainer.Tag).ToList().IndexOf(Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject);

                    // Check if the selected project is still in the list
                    if (projectIndex > -1)
                    {
                        flatContainerControl.RefreshProjectsViewFromTag(projectIndex, true);
                        Project selectedProject = ((IEnumerable<Project>)flatContainerControl.HostContainer.Tag).ElementAtOrDefault(projectIndex);
                        selectedProject.ViewModel.IsSelected = true;
                        flatContainerControl.ScrollToCurrentSelectedProject(selectedProject.ViewModel);
                    }
                }
            }
            finally
            {
                commComponents.ControlHelper.ResumeDrawing(flatContainerControl);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private FlatContainerControl flatContainerControl;
        private System.Windows.Forms.ComboBox orderByComboBox;
        private System.Windows.Forms.ComboBox sortingOrderComboBox;
        private System.Windows.Forms.Label orderByLabel;
        private System.Windows.Forms.Label sortingOrderLabel;
        private System.Windows.Forms.TextBox searchBarTextBox;
        private System.Windows.Forms.PictureBox searchLensPictureBox;
        private System.Windows.Forms.Panel startUpCoverPanel;
        private System.Windows.Forms.Label counterLabel;
        private System.Windows.Forms.PictureBox cloudSyncWarningPictureBox;
        private System.Windows.Forms.PictureBox refreshProjectsPictureBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added earlier sit higher in the z-order, so the search lens (x 824 to 849),
        /// added before the search box (x 382 to 853), is drawn over the box's right end. The
        /// designer image on refreshProjectsPictureBox is cleared again in
        /// AfterInitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenWindow));
            this.orderByComboBox = new System.Windows.Forms.ComboBox();
            this.sortingOrderComboBox = new System.Windows.Forms.ComboBox();
            this.orderByLabel = new System.Windows.Forms.Label();
            this.sortingOrderLabel = new System.Windows.Forms.Label();
            this.searchBarTextBox = new System.Windows.Forms.TextBox();
            this.searchLensPictureBox = new System.Windows.Forms.PictureBox();
            this.startUpCoverPanel = new System.Windows.Forms.Panel();
            this.counterLabel = new System.Windows.Forms.Label();
            this.flatContainerControl = new ProjectManager.Controls.Containers.FlatContainerControl();
            this.refreshProjectsPictureBox = new System.Windows.Forms.PictureBox();
            this.cloudSyncWarningPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.searchLensPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshProjectsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cloudSyncWarningPictureBox)).BeginInit();
            this.SuspendLayout();
            // orderByComboBox
            this.orderByComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.orderByComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.orderByComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.orderByComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.orderByComboBox.FormattingEnabled = true;
            this.orderByComboBox.Location = new System.Drawing.Point(382, 64);
            this.orderByComboBox.Name = "orderByComboBox";
            this.orderByComboBox.Size = new System.Drawing.Size(150, 23);
            this.orderByComboBox.TabIndex = 2;
            // sortingOrderComboBox
            this.sortingOrderComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.sortingOrderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortingOrderComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sortingOrderComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.sortingOrderComboBox.FormattingEnabled = true;
            this.sortingOrderComboBox.Location = new System.Drawing.Point(542, 64);
            this.sortingOrderComboBox.Name = "sortingOrderComboBox";
            this.sortingOrderComboBox.Size = new System.Drawing.Size(150, 23);
            this.sortingOrderComboBox.TabIndex = 3;
            // orderByLabel
            this.orderByLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.orderByLabel.AutoSize = true;
            this.orderByLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.orderByLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.orderByLabel.Location = new System.Drawing.Point(382, 43);
            this.orderByLabel.Name = "orderByLabel";
            this.orderByLabel.Size = new System.Drawing.Size(54, 15);
            this.orderByLabel.TabIndex = 4;
            this.orderByLabel.Text = "Order By";
            // sortingOrderLabel
            this.sortingOrderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.sortingOrderLabel.AutoSize = true;
            this.sortingOrderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sortingOrderLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.sortingOrderLabel.Location = new System.Drawing.Point(542, 43);
            this.sortingOrderLabel.Name = "sortingOrderLabel";
            this.sortingOrderLabel.Size = new System.Drawing.Size(80, 15);
            this.sortingOrderLabel.TabIndex = 4;
            this.sortingOrderLabel.Text = "Sorting Order";
            // searchBarTextBox
            this.searchBarTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBarTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchBarTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.searchBarTextBox.Location = new System.Drawing.Point(382, 13);
            this.searchBarTextBox.Name = "searchBarTextBox";
            this.searchBarTextBox.Size = new System.Drawing.Size(471, 21);
            this.searchBarTextBox.TabIndex = 5;
            this.searchBarTextBox.Enter += new System.EventHandler(this.SearchTextBox_Enter);
            this.searchBarTextBox.Leave += new System.EventHandler(this.SearchTextBox_Leave);
            // searchLensPictureBox
            this.searchLensPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchLensPictureBox.BackgroundImage = global::ProjectManager.Properties.Resources.Search_16x;
            this.searchLensPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.searchLensPictureBox.Location = new System.Drawing.Point(824, 14);
            this.searchLensPictureBox.Name = "searchLensPictureBox";
            this.searchLensPictureBox.Size = new System.Drawing.Size(25, 18);
            this.searchLensPictureBox.TabIndex = 6;
            this.searchLensPictureBox.TabStop = false;
            // startUpCoverPanel
            this.startUpCoverPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.startUpCoverPanel.Location = new System.Drawing.Point(0, 0);
            this.startUpCoverPanel.Name = "startUpCoverPanel";
            this.startUpCoverPanel.Size = new System.Drawing.Size(884, 541);
            this.startUpCoverPanel.TabIndex = 8;
            // counterLabel
            this.counterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.counterLabel.AutoSize = true;
            this.counterLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.counterLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.counterLabel.Location = new System.Drawing.Point(740, 68);
            this.counterLabel.Name = "counterLabel";
            this.counterLabel.Size = new System.Drawing.Size(45, 15);
            this.counterLabel.TabIndex = 9;
            this.counterLabel.Text = "";
            this.counterLabel.Visible = false;
            // flatContainerControl
            this.flatContainerControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flatContainerControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.flatContainerControl.Location = new System.Drawing.Point(382, 94);
            this.flatContainerControl.MinimumSize = new System.Drawing.Size(480, 200);
            this.flatContainerControl.Name = "flatContainerControl";
            this.flatContainerControl.Size = new System.Drawing.Size(500, 425);
            this.flatContainerControl.TabIndex = 0;
            // cloudSyncWarningPictureBox
            this.cloudSyncWarningPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cloudSyncWarningPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cloudSyncWarningPictureBox.Image = global::ProjectManager.Properties.Resources.cloud_sync_failed;
            this.cloudSyncWarningPictureBox.Location = new System.Drawing.Point(790, 68);
            this.cloudSyncWarningPictureBox.Name = "cloudSyncWarningPictureBox";
            this.cloudSyncWarningPictureBox.Size = new System.Drawing.Size(28, 20);
            this.cloudSyncWarningPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.cloudSyncWarningPictureBox.TabIndex = 11;
            this.cloudSyncWarningPictureBox.TabStop = false;
            this.cloudSyncWarningPictureBox.Visible = false;
            // refreshProjectsPictureBox
            this.refreshProjectsPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshProjectsPictureBox.BackgroundImage = global::ProjectManager.Properties.Resources.Refresh_16x;
            this.refreshProjectsPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.refreshProjectsPictureBox.Location = new System.Drawing.Point(824, 69);
            this.refreshProjectsPictureBox.Name = "refreshProjectsPictureBox";
            this.refreshProjectsPictureBox.Size = new System.Drawing.Size(25, 18);
            this.refreshProjectsPictureBox.TabIndex = 10;
            this.refreshProjectsPictureBox.TabStop = false;
            // OpenWindow
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(884, 541);
            this.Controls.Add(this.searchLensPictureBox);
            this.Controls.Add(this.searchBarTextBox);
            this.Controls.Add(this.sortingOrderLabel);
            this.Controls.Add(this.orderByLabel);
            this.Controls.Add(this.sortingOrderComboBox);
            this.Controls.Add(this.orderByComboBox);
            this.Controls.Add(this.flatContainerControl);
            this.Controls.Add(this.counterLabel);
            this.Controls.Add(this.cloudSyncWarningPictureBox);
            this.Controls.Add(this.refreshProjectsPictureBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 580);
            this.Name = "OpenWindow";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OpenWindow_FormClosed);
            this.Shown += new System.EventHandler(this.OpenWindow_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OpenWindow_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.searchLensPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cloudSyncWarningPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshProjectsPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
