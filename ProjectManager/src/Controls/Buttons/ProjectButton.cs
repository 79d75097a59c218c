using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using ProjectManager.Business;
using ProjectManager.Controls.Containers;
using ProjectManager.Properties;
using static ProjectManager.SnapshotPoint.SnapshotWindow;

namespace ProjectManager.Controls.Buttons
{
    /// <summary>
    /// Selectable card for one Project showing its name, comment, date, server serial, thumbnail,
    /// snapshot count, line type, cloud state and pin. Tag must be set before any text property is
    /// used.
    /// </summary>
    public class ProjectButton : UserControl
    {
        private ResourceManager _resourceManager = new ResourceManager(typeof(Properties.Resources));

        private ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// Hides Control.Tag with a typed Project.
        /// </summary>
        public new Project Tag;

        private System.ComponentModel.IContainer components = null;
        private FlatContainer flatContainer;
        private ProjectScreenshotPictureBox projectScreenshotPictureBox;
        private TextBox headerTextBox;
        private TextBox contentTextBox;
        private TextBox infoTextBox;
        private TextBox serverSerialTextBox;
        private Label snapshotCounterLabel;
        private PictureBox lineTypePictureBox;
        private PictureBox cloudPictureBox;
        private PictureBox pinPictureBox;

        private Action _onDoubleClickAction;
        private FlatContainerControl _host;
        private Form _ownerWindow;
        private Point _mouseDownLocation;

        /// <summary>
        /// Selection is mirrored into the shared ProjectManager: selecting makes this card's project
        /// the selected target, and deselecting clears it when it was this project.
        /// </summary>
        internal bool IsSelected
        {
            get => flatContainer.IsSelected;
            set
            {
                flatContainer.IsSelected = value;
                // Without a shared ProjectManager, only the card's look changes.
                var projectManager = Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject;
                if (projectManager != null)
                {
                    if (value)
                        projectManager.SelectedTargetProject = this.Tag;
                    else if (projectManager.SelectedTargetProject == this.Tag)
                        projectManager.SelectedTargetProject = null;
                }
                Color backColor = value ? SystemColors.InactiveBorder : SystemColors.Control;
                flatContainer.BackColor = headerTextBox.BackColor = contentTextBox.BackColor = infoTextBox.BackColor = serverSerialTextBox.BackColor = backColor;
                headerTextBox.Font = new Font(headerTextBox.Font, value ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        /// <summary>
        /// The getter reads the project, not the text box. The name written here is also the key
        /// the pinned list is stored under.
        /// </summary>
        public string HeaderTextBox
        {
            get => this.Tag.Name;
            set
            {
                this.headerTextBox.Text = value;
                this.Tag.Name = value;
                _toolTip.SetToolTip(headerTextBox, value);
            }
        }

        public string ContentTextBox
        {
            get => this.Tag.Comment;
            set
            {
                this.contentTextBox.Text = value;
                this.Tag.Comment = value;
                _toolTip.SetToolTip(contentTextBox, value);
            }
        }

        public string InfoTextBox
        {
            get => this.infoTextBox.Text;
            set => this.infoTextBox.Text = value;
        }

        /// <summary>
        /// The cloud icon depends on the serial, so it is refreshed on every set.
        /// </summary>
        public string ServerSerialLabel
        {
            get => this.Tag.ServerSerial;
            set
            {
                this.serverSerialTextBox.Text = value;
                this.Tag.ServerSerial = value;
                UpdateCloudIcon();
            }
        }

        public string SnapshotCounterLabel
        {
            get => this.snapshotCounterLabel.Text;
            set => this.snapshotCounterLabel.Text = value;
        }

        private ProjectButton()
        {
            InitializeComponent();
            // Double buffering keeps the card from flickering when it repaints, for example on a
            // selection change.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// host and owner may be null for a button built ahead of time; BindToHost sets them when
        /// the button is shown.
        /// </summary>
        internal ProjectButton(Project project, FlatContainerControl host, Form owner) : this()
        {
            // Tag must be set first: the setters below write through to it, and UpdateCloudIcon
            // reads its ServerSerial.
            this.Tag = project;
            BindToHost(host, owner);
            this.HeaderTextBox = project.Name;
            this.ContentTextBox = project.Comment;
            this.ServerSerialLabel = project.ServerSerial;
            // AvailableSnapshots must not be null here.
            this.SnapshotCounterLabel = project.AvailableSnapshots.Count.ToString();
            // Any line type other than TrendLine shows the ProLine tag.
            this.lineTypePictureBox.BackgroundImage = project.LineType == commComponents.LineTypeEnum.TrendLine ? Properties.Resources.TagTrendLine : Properties.Resources.TagProLine;
            SetResources();
            UpdatePinIcon();
            RefreshScreenshot();

            // The child controls cover most of the card, so click handlers are wired on each of
            // them as well as on the container.
            foreach (Control control in new Control[] { flatContainer, headerTextBox, contentTextBox, infoTextBox, serverSerialTextBox, projectScreenshotPictureBox })
            {
                control.MouseClick += this.OnMouseClick;
                control.MouseDoubleClick += this.OnMouseDoubleClick;
            }
            // Drag tracking is attached to flatContainer only, so a drag can start only from the
            // card's bare background.
            flatContainer.MouseDown += (s, e) => _mouseDownLocation = e.Location;
            flatContainer.MouseMove += this.OnMouseMove;
        }

        internal void BindToHost(FlatContainerControl host, Form owner)
        {
            _host = host;
            _ownerWindow = owner;
        }

        internal void SetOnDoubleClickAction(Action onDoubleClickAction)
        {
            _onDoubleClickAction = onDoubleClickAction;
        }

        internal void SetResources()
        {
            // Date and time follow the UI culture, not the formatting culture.
            this.InfoTextBox = Tag.LastUpdate.ToString(Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern + " " + Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortTimePattern);
            _toolTip.SetToolTip(snapshotCounterLabel, _resourceManager.GetString("SnapshotHint", Thread.CurrentThread.CurrentUICulture));
            _toolTip.SetToolTip(lineTypePictureBox, _resourceManager.GetString(Tag.LineType == commComponents.LineTypeEnum.TrendLine ? "TrendLine" : "ProLine", Thread.CurrentThread.CurrentUICulture));
        }

        internal void UpdatePinIcon()
        {
            pinPictureBox.BackgroundImage = Tag.IsPinned ? Properties.Resources.PinnedItem_16x : Properties.Resources.UnpinnedItem_16x;
        }

        /// <summary>
        /// Shown only for a logged-in user whose cloud lists this project's server: updated when
        /// both sides carry the same time, outdated when the cloud copy is newer, unsynced when the
        /// local one is.
        /// </summary>
        internal void UpdateCloudIcon()
        {
            CloudManager cloudManager = OpenWindow.GetCloudManager();
            ulong cloudTimestamp = 0;
            bool onCloud = cloudManager != null && cloudManager.User.IsLoggedIn && cloudManager.Projects != null
                && cloudManager.Projects.ProjectExist(Tag.ServerSerial, out cloudTimestamp);
            cloudPictureBox.Visible = onCloud;
            if (!onCloud)
                return;

            // A missing project file counts as 0, so any nonzero cloud time shows as outdated.
            // Both sides are whole Unix seconds compared exactly. A file saved 90 s after the
            // cloud time gives local > cloud, which shows the unsynced icon.
            ulong localTimestamp = File.Exists(Tag.ProjectFilePath) ? (ulong)new DateTimeOffset(File.GetLastWriteTimeUtc(Tag.ProjectFilePath)).ToUnixTimeSeconds() : 0;
            cloudPictureBox.BackgroundImage = cloudTimestamp == localTimestamp ? Properties.Resources.cloud_updated
                : cloudTimestamp > localTimestamp ? Properties.Resources.cloud_outdated : Properties.Resources.cloud_unsynced;
        }

        internal void RefreshScreenshot()
        {
            // Dropping the cached image first makes a screenshot rewritten at the same path load
            // afresh.
            ProjectScreenshotPictureBox.InvalidateCache(Tag.ScreenshotFilePath);
            projectScreenshotPictureBox.SetScreenshot(Tag.HasScreenshot ? Tag.ScreenshotFilePath : null);
        }

        internal void SelectTitle(int start, int length) => headerTextBox.Select(start, length);

        internal void SelectContent(int start, int length) => contentTextBox.Select(start, length);

        internal void SelectServerSerial(int start, int length) => serverSerialTextBox.Select(start, length);

        internal void UnselectTitle() => headerTextBox.Select(0, 0);

        internal void UnselectContent() => contentTextBox.Select(0, 0);

        internal void UnselectServerSerial() => serverSerialTextBox.Select(0, 0);

        internal void UnselectAll()
        {
            UnselectTitle();
            UnselectContent();
            UnselectServerSerial();
        }

        /// <summary>
        /// Clicking the selected card deselects it, and clicking any other card moves the selection
        /// to it.
        /// </summary>
        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            // With no shared manager, selectedTarget is null and this card simply becomes
            // selected.
            Project selectedTarget = Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject?.SelectedTargetProject;
            SuspendLayout();
            if (selectedTarget == this.Tag && IsSelected)
            {
                IsSelected = false;
            }
            else
            {
                // The previously selected card's ViewModel is touched only while it is not
                // disposed.
                if (selectedTarget?.ViewModel != null && !selectedTarget.ViewModel.IsDisposed)
                    selectedTarget.ViewModel.IsSelected = false;
                IsSelected = true;
            }
            ResumeLayout();
        }

        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            _onDoubleClickAction?.Invoke();
        }

        /// <summary>
        /// A pinned card dragged past the system drag size is moved among the pinned cards; the
        /// host commits it on drop, and a drop elsewhere puts it back.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Only a left-button drag of a pinned card that has a host can reorder.
            if (e.Button != MouseButtons.Left || _host == null || !Tag.IsPinned)
                return;
            // While the movement stays under the system drag size on both axes, the press is still
            // treated as a click.
            if (Math.Abs(e.X - _mouseDownLocation.X) < SystemInformation.DragSize.Width && Math.Abs(e.Y - _mouseDownLocation.Y) < SystemInformation.DragSize.Height)
                return;

            _host.StartDraggingPinnedProject(this);
            // DoDragDrop blocks until the drag ends, so CancelPinnedDrag runs after every drag,
            // whether dropped or not.
            DoDragDrop(this, DragDropEffects.Move);
            _host.CancelPinnedDrag();
        }

        /// <summary>
        /// Pins are kept by project name in the application settings, which the sorted list reads.
        /// </summary>
        private void pinPictureBox_Click(object sender, EventArgs e)
        {
            Tag.IsPinned = !Tag.IsPinned;
            var pinnedProjects = commComponents.ApplicationSettings.GetPinnedProjects();
            // Removing every case variant first leaves at most one entry per name, and unpinning
            // drops any spelling of it.
            pinnedProjects.RemoveAll(n => string.Equals(n, Tag.Name, StringComparison.OrdinalIgnoreCase));
            if (Tag.IsPinned)
                pinnedProjects.Add(Tag.Name);
            commComponents.ApplicationSettings.SetPinnedProjects(pinnedProjects);

            // Without a host, only the icon is refreshed here.
            if (_host != null)
                _host.HandleProjectPinToggled(Tag);
            else
                UpdatePinIcon();
        }

        private void snapshotCounterLabel_Click(object sender, EventArgs e)
        {
            // _ownerWindow stays null until BindToHost is given an owner.
            SnapshotWindowActivator.OpenOrRefreshSnapshotWindow(_ownerWindow, Tag);
        }

        private void TextBox_Enter(object sender, EventArgs e)
        {
            // Keeps the caret out of the read-only text boxes.
            this.ActiveControl = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Read-only, borderless, no tab stop and an arrow cursor make these look like labels while
        /// still allowing Select. HideSelection is off so a selected range stays highlighted
        /// without focus.
        /// </summary>
        private TextBox NewTextBox(string name, Point location, Size size, float fontSize)
        {
            var textBox = new TextBox
            {
                BackColor = SystemColors.Control,
                BorderStyle = BorderStyle.None,
                Cursor = Cursors.Arrow,
                Font = new Font("Arial Unicode MS", fontSize, FontStyle.Regular, GraphicsUnit.Point, 0),
                ForeColor = SystemColors.ControlText,
                HideSelection = false,
                Location = location,
                Name = name,
                ReadOnly = true,
                Size = size,
                TabStop = false
            };
            textBox.Enter += this.TextBox_Enter;
            return textBox;
        }

        private PictureBox NewPictureBox(string name, Point location)
        {
            return new PictureBox
            {
                BackgroundImageLayout = ImageLayout.Zoom,
                Location = location,
                Name = name,
                Size = new Size(16, 16),
                TabStop = false
            };
        }

        /// <summary>
        /// Controls added earlier sit in front. flatContainer is added last so it fills the card
        /// behind all the others.
        /// </summary>
        private void InitializeComponent()
        {
            this.flatContainer = new FlatContainer();
            this.projectScreenshotPictureBox = new ProjectScreenshotPictureBox();
            this.headerTextBox = NewTextBox("headerTextBox", new Point(68, 6), new Size(228, 18), 9.75F);
            this.contentTextBox = NewTextBox("contentTextBox", new Point(68, 27), new Size(290, 45), 8.25F);
            this.infoTextBox = NewTextBox("infoTextBox", new Point(349, 8), new Size(114, 15), 8.25F);
            this.serverSerialTextBox = NewTextBox("serverSerialTextBox", new Point(362, 30), new Size(101, 15), 8.25F);
            this.snapshotCounterLabel = new Label();
            this.lineTypePictureBox = NewPictureBox("lineTypePictureBox", new Point(302, 7));
            this.cloudPictureBox = NewPictureBox("cloudPictureBox", new Point(324, 7));
            this.pinPictureBox = NewPictureBox("pinPictureBox", new Point(447, 54));
            this.SuspendLayout();
            // 
            // flatContainer
            // 
            this.flatContainer.BackColor = SystemColors.Control;
            this.flatContainer.Dock = DockStyle.Fill;
            this.flatContainer.Name = "flatContainer";
            this.flatContainer.Size = new Size(470, 80);
            // 
            // projectScreenshotPictureBox
            // 
            this.projectScreenshotPictureBox.Cursor = Cursors.Hand;
            this.projectScreenshotPictureBox.Location = new Point(7, 27);
            this.projectScreenshotPictureBox.Name = "projectScreenshotPictureBox";
            this.projectScreenshotPictureBox.Size = new Size(55, 45);
            // 
            // contentTextBox, infoTextBox, serverSerialTextBox
            // 
            this.contentTextBox.Multiline = true;
            this.infoTextBox.TextAlign = HorizontalAlignment.Right;
            this.serverSerialTextBox.TextAlign = HorizontalAlignment.Right;
            // 
            // snapshotCounterLabel
            // 
            this.snapshotCounterLabel.Cursor = Cursors.Hand;
            this.snapshotCounterLabel.Image = Properties.Resources.BackupPoint_x32;
            this.snapshotCounterLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.snapshotCounterLabel.Location = new Point(362, 50);
            this.snapshotCounterLabel.Name = "snapshotCounterLabel";
            this.snapshotCounterLabel.Size = new Size(70, 24);
            this.snapshotCounterLabel.TextAlign = ContentAlignment.MiddleRight;
            this.snapshotCounterLabel.Click += new EventHandler(this.snapshotCounterLabel_Click);
            // 
            // cloudPictureBox, pinPictureBox
            // 
            this.cloudPictureBox.Visible = false;
            this.pinPictureBox.Cursor = Cursors.Hand;
            this.pinPictureBox.Click += new EventHandler(this.pinPictureBox_Click);
            // 
            // ProjectButton
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pinPictureBox);
            this.Controls.Add(this.cloudPictureBox);
            this.Controls.Add(this.lineTypePictureBox);
            this.Controls.Add(this.snapshotCounterLabel);
            this.Controls.Add(this.serverSerialTextBox);
            this.Controls.Add(this.infoTextBox);
            this.Controls.Add(this.headerTextBox);
            this.Controls.Add(this.contentTextBox);
            this.Controls.Add(this.projectScreenshotPictureBox);
            this.Controls.Add(this.flatContainer);
            this.MinimumSize = new Size(100, 80);
            this.Name = "ProjectButton";
            this.Size = new Size(470, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
