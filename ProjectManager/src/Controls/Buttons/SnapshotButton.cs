/*
 * Shows one Snapshot as a selectable card and keeps the card and that Snapshot in step. The
 * private constructor builds the layout. The public one sets Tag first, then fills the text
 * through setters that also write into Tag, and then wires the thumbnail, tooltips and
 * double-click. Selection is shared through the SnapshotManager singleton's
 * SelectedTargetSnapshot: a click reads that target, deselects the card held in its ViewModel and
 * selects this one. Renaming goes through a modal dialog, stores the new attributes, then updates
 * the card through the same setters.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using ProjectManager.Business;
using ProjectManager.Contracts;
using ProjectManager.Properties;

namespace ProjectManager.Controls.Buttons
{
    /// <summary>
    /// Selectable card for one Snapshot showing its name, comment, date and thumbnail, with a
    /// rename button. Tag must be set before any text property is used.
    /// </summary>
    public class SnapshotButton : UserControl
    {
        /// <summary>
        /// Looks up localized strings in Properties.Resources. Only the rename tooltip uses it,
        /// with the current UI culture.
        /// </summary>
        private ResourceManager _resourceManager = new ResourceManager(typeof(Properties.Resources));

        /// <summary>
        /// Each text box has one tooltip that is reused, so every later SetToolTip replaces its
        /// text instead of adding another tooltip.
        /// </summary>
        private ToolTip _headerToolTip = new ToolTip();
        private ToolTip _contentToolTip = new ToolTip();

        /// <summary>
        /// Hides Control.Tag with a typed Snapshot. Code that reads Tag through a Control reference
        /// gets the base property instead.
        /// </summary>
        public new Snapshot Tag;

        private System.ComponentModel.IContainer components = null;
        private FlatContainer flatContainer;
        private ProjectScreenshotPictureBox projectScreenshotPictureBox;
        private TextBox contentTextBox;
        private PictureBox renameSnapshotPictureBox;
        private TextBox headerTextBox;
        private TextBox infoTextBox;
        
        /// <summary>
        /// Selection is mirrored into the shared SnapshotManager. Selecting makes this card's
        /// snapshot the selected target, and deselecting sets it to null whatever was selected.
        /// </summary>
        internal bool IsSelected
        {
            // The getter reads the container's own flag, not the shared SelectedTargetSnapshot.
            get => flatContainer.IsSelected;
            set
            {
                flatContainer.IsSelected = value;
                if (flatContainer.IsSelected)
                    SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot = this.Tag;
                else
                    SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot = null;
                // The colors change after the shared target is written, so they follow the value
                // that was set.
                SetStyle(value);
            }
        }

        /// <summary>
        /// The setter writes the text box and the Snapshot together, and the tooltip carries the
        /// full text when it does not fit.
        /// </summary>
        public string HeaderTextBox
        {
            // The getter reads the Snapshot, not the text box. The two agree only while changes go
            // through this setter, and a null Tag throws here.
            get => this.Tag.SnapshotName;
            set
            {
                this.headerTextBox.Text = value;
                this.Tag.SnapshotName = value;
                _headerToolTip.SetToolTip(headerTextBox, this.headerTextBox.Text);
            }
        }

        /// <summary>
        /// Same pattern as HeaderTextBox, backed by SnapshotComment.
        /// </summary>
        public string ContentTextBox
        {
            get => this.Tag.SnapshotComment;
            set
            {
                this.contentTextBox.Text = value;
                this.Tag.SnapshotComment = value;
                _contentToolTip.SetToolTip(contentTextBox, this.contentTextBox.Text);
            }
        }

        /// <summary>
        /// Only the date text is rewritten, and the header and comment stay as they are.
        /// </summary>
        internal void SetResources()
        {
            // The format is the current UI culture's short date and short time, e.g. "21/02/2021
            // 21:34" under en-GB, so seconds are dropped.
            this.infoTextBox.Text = Tag.SnapshotDate.ToString(Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern + " " + Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortTimePattern);
        }
        
        public string InfoTextBox
        {
            // This is formatted from Tag.SnapshotDate, so it can differ from the text the
            // constructor built from dateTimeInfo.
            get => this.Tag.SnapshotDate.ToString(Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern + " " + Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortTimePattern);
            set
            {
                // The value is parsed with the current culture. The text box then shows the
                // reformatted date, not the input string.
                this.Tag.SnapshotDate = DateTime.Parse(value);
                this.infoTextBox.Text = this.Tag.SnapshotDate.ToString(Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern + " " + Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortTimePattern);
            }
        }

        /// <summary>
        /// Reachable only through the this() chain, so every card is built with a Snapshot.
        /// </summary>
        private SnapshotButton()
        {
            InitializeComponent();
            // Double buffering keeps the card from flickering when a selection change repaints it.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// The order matters. Tag must be set before the text setters, which write into it.
        /// AfterInitializeComponent runs last because it reads Tag.HasScreenshot and
        /// Tag.ScreenshotFilePath.
        /// </summary>
        internal SnapshotButton(IHostableControl iHostableControl, string title, string description, DateTime dateTimeInfo, Snapshot snapshot, Form owner) : this()
        {
            this.Tag = snapshot;
            _iHostableControl = iHostableControl;
            _ownerWindow = owner;
            this.HeaderTextBox = title;
            this.ContentTextBox = description;
            // Only the text box is set here, and Tag.SnapshotDate keeps the value the snapshot
            // already holds.
            this.infoTextBox.Text = dateTimeInfo.ToString(Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern + " " + Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortTimePattern);
            AfterInitializeComponent();
        }

        /// <summary>
        /// Without a screenshot the thumbnail keeps its default NoPreview image. Double-click is
        /// wired on the container and the three text boxes but not on the thumbnail, whose own
        /// click opens the full-size popup.
        /// </summary>
        private void AfterInitializeComponent()
        {
            ToolTip renameSnapshotToolTip = new ToolTip();
            renameSnapshotToolTip.SetToolTip(renameSnapshotPictureBox, _resourceManager.GetString("Rename", Thread.CurrentThread.CurrentUICulture));

            if (this.Tag.HasScreenshot)
            {
                this.projectScreenshotPictureBox.SetScreenshot(this.Tag.ScreenshotFilePath);
            }
            
            flatContainer.MouseDoubleClick += this.OnMouseDoubleClick;
            this.headerTextBox.MouseDoubleClick += this.OnMouseDoubleClick;
            this.infoTextBox.MouseDoubleClick += this.OnMouseDoubleClick;
            this.contentTextBox.MouseDoubleClick += this.OnMouseDoubleClick;
        }

        /// <summary>
        /// This one-argument overload sets colors. The constructor's two-argument call goes to
        /// Control.SetStyle for the ControlStyles flags.
        /// </summary>
        private void SetStyle(bool isSelected)
        {
            if (isSelected)
            {
                flatContainer.BackColor = SystemColors.InactiveBorder;
                headerTextBox.BackColor = SystemColors.InactiveBorder;
                infoTextBox.BackColor = SystemColors.InactiveBorder;
                contentTextBox.BackColor = SystemColors.InactiveBorder;
                renameSnapshotPictureBox.BackColor = SystemColors.InactiveBorder;
            }
            else
            {
                flatContainer.BackColor = SystemColors.Control;
                headerTextBox.BackColor = SystemColors.Control;
                infoTextBox.BackColor = SystemColors.Control;
                contentTextBox.BackColor = SystemColors.Control;
                renameSnapshotPictureBox.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Both helpers go through IsSelected, so the shared target and the colors change together.
        /// </summary>
        private void DeselectCurrentControl()
        {
            SuspendLayout();
            IsSelected = false;
            ResumeLayout();
        }

        private void SelectCurrentControl()
        {
            SuspendLayout();
            IsSelected = true;
            ResumeLayout();
        }

        /// <summary>
        /// Stays null until SetOnDoubleClickAction is called, and then a double-click does nothing.
        /// </summary>
        private Action _onDoubleClickAction;
        private IHostableControl _iHostableControl;
        private Form _ownerWindow;

        /// <summary>
        /// Each call replaces the previous action, as only one is kept.
        /// </summary>
        internal void SetOnDoubleClickAction(Action onDoubleClickAction)
        {
            _onDoubleClickAction = onDoubleClickAction;
        }

        /// <summary>
        /// Clicking the selected card deselects it, and clicking any other card moves the selection
        /// to it. With nothing selected, this card ends up selected.
        /// </summary>
        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            // Read once before any change. Trace with nothing selected: the first branch selects
            // this card. The local is still null, so it does not equal Tag, and the else branch
            // skips the null deselect and selects this card a second time, which leaves the same
            // state.
            Snapshot selectedTarget = SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot;

            if (null == selectedTarget)
            { 
                this.SelectCurrentControl(); 
            }

            if (selectedTarget == this.Tag) // the target user selected is the same of the current target
            {
                // Deselecting the other card's ViewModel sets the shared target to null. A second
                // click on the same card therefore finds nothing selected and selects it again.
                if (selectedTarget.ViewModel.IsSelected)
                {
                    selectedTarget.ViewModel.DeselectCurrentControl();
                }
            }
            else
            {
                if (null != selectedTarget)
                    selectedTarget.ViewModel.DeselectCurrentControl();

                this.SelectCurrentControl();
            }
        }

        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_onDoubleClickAction != null)
                _onDoubleClickAction();
        }

        /// <summary>
        /// The current texts are copied into locals that the dialog edits by ref. On any result but
        /// OK the locals are dropped and the card and snapshot stay unchanged.
        /// </summary>
        private void renameSnapshotPictureBox_Click(object sender, EventArgs e)
        {
            string headerTextBoxText = this.headerTextBox.Text;
            string contentTextBoxText = this.contentTextBox.Text;
            // The rename dialog opens in the project's snapshots directory.
            string renameFormCurrentDirectory = System.IO.Path.Combine(this.Tag.OwnProjectInstance.FullDirectoryPath, RuntimeCurrentLoadedProjectInfo.SNAPSHOTS_DIRECTORY);

            DialogResult dialogResult = commComponents.RenameForm.RenameFormActivator.ShowRenameDialog(_ownerWindow, ref headerTextBoxText, ref contentTextBoxText, renameFormCurrentDirectory);
            if (dialogResult == DialogResult.OK)
            {
                // The new name and comment are stored for the snapshot file before the card is
                // updated.
                RuntimeCurrentLoadedProjectInfo.SetSnapshotAttributes(this.Tag.SnapshotFilePath, headerTextBoxText, contentTextBoxText);

                this.HeaderTextBox = headerTextBoxText;
                this.ContentTextBox = contentTextBoxText;
                // The date becomes the rename time. It is formatted with the current culture,
                // which the setter parses back.
                this.InfoTextBox = DateTime.Now.ToString();
            }
        }

        private void TextBox_Enter(object sender, EventArgs e)
        {
            // This section is necessary to avoid the cursor in the TextBox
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
        /// The designer's placeholder texts are overwritten by the constructor. flatContainer is
        /// added last, so it sits at the back of the z-order behind the other controls it fills
        /// under. Clicks on the three text boxes also go to OnMouseClick, so they select the card
        /// as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.flatContainer = new FlatContainer();
            this.projectScreenshotPictureBox = new ProjectScreenshotPictureBox();
            this.contentTextBox = new System.Windows.Forms.TextBox();
            this.renameSnapshotPictureBox = new System.Windows.Forms.PictureBox();
            this.headerTextBox = new System.Windows.Forms.TextBox();
            this.infoTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.renameSnapshotPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // flatContainer
            // 
            this.flatContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.flatContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatContainer.IsSelected = false;
            this.flatContainer.Location = new System.Drawing.Point(0, 0);
            this.flatContainer.Name = "flatContainer";
            this.flatContainer.Size = new System.Drawing.Size(470, 80);
            this.flatContainer.TabIndex = 4;
            this.flatContainer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            // 
            // projectScreenshotPictureBox
            // 
            this.projectScreenshotPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.projectScreenshotPictureBox.Location = new System.Drawing.Point(7, 27);
            this.projectScreenshotPictureBox.Name = "projectScreenshotPictureBox";
            this.projectScreenshotPictureBox.Size = new System.Drawing.Size(55, 45);
            this.projectScreenshotPictureBox.TabIndex = 16;
            // 
            // contentTextBox
            // 
            this.contentTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.contentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.contentTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.contentTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.contentTextBox.Location = new System.Drawing.Point(68, 27);
            this.contentTextBox.Multiline = true;
            this.contentTextBox.Name = "contentTextBox";
            this.contentTextBox.ReadOnly = true;
            this.contentTextBox.Size = new System.Drawing.Size(361, 45);
            this.contentTextBox.TabIndex = 17;
            this.contentTextBox.Text = "Sample description";
            this.contentTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.contentTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.contentTextBox.Enter += new System.EventHandler(this.TextBox_Enter);
            // 
            // renameSnapshotPictureBox
            // 
            this.renameSnapshotPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.renameSnapshotPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.renameSnapshotPictureBox.BackgroundImage = global::ProjectManager.Properties.Resources.Rename_32x;
            this.renameSnapshotPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.renameSnapshotPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.renameSnapshotPictureBox.Location = new System.Drawing.Point(428, 27);
            this.renameSnapshotPictureBox.Name = "renameSnapshotPictureBox";
            this.renameSnapshotPictureBox.Size = new System.Drawing.Size(32, 32);
            this.renameSnapshotPictureBox.TabIndex = 18;
            this.renameSnapshotPictureBox.TabStop = false;
            this.renameSnapshotPictureBox.Click += new System.EventHandler(this.renameSnapshotPictureBox_Click);
            // 
            // headerTextBox
            // 
            this.headerTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.headerTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.headerTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.headerTextBox.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.headerTextBox.Location = new System.Drawing.Point(68, 6);
            this.headerTextBox.Name = "headerTextBox";
            this.headerTextBox.ReadOnly = true;
            this.headerTextBox.Size = new System.Drawing.Size(278, 18);
            this.headerTextBox.TabIndex = 19;
            this.headerTextBox.Text = "Project Manager";
            this.headerTextBox.WordWrap = false;
            this.headerTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.headerTextBox.Enter += new System.EventHandler(this.TextBox_Enter);
            // 
            // infoTextBox
            // 
            this.infoTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.infoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.infoTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.infoTextBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoTextBox.Location = new System.Drawing.Point(349, 8);
            this.infoTextBox.Name = "infoTextBox";
            this.infoTextBox.ReadOnly = true;
            this.infoTextBox.Size = new System.Drawing.Size(114, 15);
            this.infoTextBox.TabIndex = 20;
            this.infoTextBox.Text = "21/02/2021 21:34:21";
            this.infoTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.infoTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.infoTextBox.Enter += new System.EventHandler(this.TextBox_Enter);
            // 
            // SnapshotButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.infoTextBox);
            this.Controls.Add(this.headerTextBox);
            this.Controls.Add(this.renameSnapshotPictureBox);
            this.Controls.Add(this.contentTextBox);
            this.Controls.Add(this.projectScreenshotPictureBox);
            this.Controls.Add(this.flatContainer);
            this.MinimumSize = new System.Drawing.Size(100, 80);
            this.Name = "SnapshotButton";
            this.Size = new System.Drawing.Size(470, 80);
            ((System.ComponentModel.ISupportInitialize)(this.renameSnapshotPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
