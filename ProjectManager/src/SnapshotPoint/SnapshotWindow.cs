/*
 * Lets the user list, create, open and cancel the snapshots of one Project, which is held in the
 * public Tag field and shown through flatContainerControl. All snapshot work goes through the
 * shared SnapshotManager instance, whose SelectedTargetSnapshot decides what open and cancel act
 * on; closing the window clears it. The nested SnapshotWindowActivator keeps at most one window in
 * a static field, creating a new one when none is usable and otherwise re-initializing the
 * existing one for a different project. Window caption, button text and tooltips are read from the
 * Properties.Resources resource manager under the current UI culture, and SetResources reads them
 * again on demand.
 */
using ProjectManager.SnapshotPoint;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using ProjectManager.Business;
using ProjectManager.Contracts;
using ProjectManager.Controls.Buttons;
using ProjectManager.Controls.Containers;
using ProjectManager.Resources;

namespace ProjectManager.SnapshotPoint
{
    public class SnapshotWindow : Form
    {
        private ToolTip _openSnapshotToolTip;
        private readonly ResourceManager _resourceManager;
        private ToolTip _takeSnapshotToolTip;
        private ToolTip _cancelSnapshotToolTip;

        /// <summary>
        /// This field hides the inherited Control.Tag property, so code that holds the window as a
        /// Form or Control reads a different value than code that holds it as a SnapshotWindow.
        /// </summary>
        public Project Tag;

        private IContainer components;
        private Panel headerPanel;
        private Button cancelSnapshot;
        private Button takeSnapshot;
        private FlatContainerControl flatContainerControl;
        private Button openSnapshot;

        /// <summary>
        /// InitializeComponent must run first because every later step uses the designer-created
        /// controls. The resource manager is created here so Initialize can already read the
        /// caption format. Focus starts on the header panel rather than on a button.
        /// </summary>
        private SnapshotWindow()
        {
            InitializeComponent();
            _resourceManager = new ResourceManager(typeof(Properties.Resources));
            ActiveControl = headerPanel;
        }

        /// <summary>
        /// Chaining to the private constructor guarantees controls and _resourceManager exist
        /// before Initialize runs. AfterInitializeComponent creates the three tooltips, so
        /// SetResources, which calls RemoveAll on them, works only after this constructor finishes.
        /// </summary>
        public SnapshotWindow(Project projectInstance)
            : this()
        {
            Initialize(projectInstance);
            AfterInitializeComponent();
        }

        /// <summary>
        /// Each button uses one resource key for both its visible text and its tooltip, so the two
        /// always show the same string.
        /// </summary>
        private void AfterInitializeComponent()
        {
            SuspendLayout();

            _takeSnapshotToolTip = new ToolTip();
            _takeSnapshotToolTip.SetToolTip(takeSnapshot, _resourceManager.GetString("TakeSnapshot", Thread.CurrentThread.CurrentUICulture));
            takeSnapshot.Text = _resourceManager.GetString("TakeSnapshot", Thread.CurrentThread.CurrentUICulture);

            _openSnapshotToolTip = new ToolTip();
            _openSnapshotToolTip.SetToolTip(openSnapshot, _resourceManager.GetString("OpenSelectedSnapshotHint", Thread.CurrentThread.CurrentUICulture));
            openSnapshot.Text = _resourceManager.GetString("OpenSelectedSnapshotHint", Thread.CurrentThread.CurrentUICulture);

            _cancelSnapshotToolTip = new ToolTip();
            _cancelSnapshotToolTip.SetToolTip(cancelSnapshot, _resourceManager.GetString("CancelSnapshotHint", Thread.CurrentThread.CurrentUICulture));
            cancelSnapshot.Text = _resourceManager.GetString("CancelSnapshotHint", Thread.CurrentThread.CurrentUICulture);

            ResumeLayout();
        }

        /// <summary>
        /// Owns the single window instance and decides whether a call creates, re-targets, shows or
        /// closes it.
        /// </summary>
        internal static class SnapshotWindowActivator
        {
            /// <summary>
            /// May be null before first use, or may point to a window that is disposed or hidden;
            /// every method checks this before acting.
            /// </summary>
            private static SnapshotWindow _snapshotWindow;

            private static readonly commComponents.WinFactoryManager _winFactoryManager = new commComponents.WinFactoryManager();

            internal static void SetResourcesIfVisible()
            {
                // With the null-conditional operator a null window compares unequal to true, so
                // nothing is called.
                if (_snapshotWindow?.Visible == true)
                {
                    _snapshotWindow.SetResources();
                }
            }

            internal static void OpenOrRefreshSnapshotWindow(Form owner, Project project)
            {
                // A hidden window is replaced by a new one, just like a disposed or missing one,
                // so only a visible window is ever reused. Example: a visible window showing
                // project A called with project B is re-initialized for B; called with A again it
                // only comes to the front without reloading.
                if ((_snapshotWindow == null) ||
                    (_snapshotWindow?.IsDisposed == true) || (_snapshotWindow?.Visible == false))
                {
                    _snapshotWindow = _winFactoryManager.CreateNewWindow<SnapshotWindow>(owner, project);
                }
                else if (!ReferenceEquals(_snapshotWindow.Tag, project))
                {
                    _snapshotWindow.Initialize(project);
                }

                // A window just created by the factory is shown here; a reused one is already
                // visible.
                if (_snapshotWindow.Visible == false)
                {
                    _snapshotWindow.Show();
                }

                _snapshotWindow.BringToFront();
            }

            internal static void RefreshSnapshotWindowIfVisible(bool force, Project project)
            {
                // force reloads the snapshot list even when the window already shows the same
                // project reference.
                if ((_snapshotWindow?.Visible == true) && (!ReferenceEquals(_snapshotWindow.Tag, project) || force))
                {
                    _snapshotWindow.Initialize(project);
                }
            }

            internal static void CloseSnapshotsWindowIfVisible()
            {
                // Closing raises FormClosed, which clears the shared selected snapshot.
                if (_snapshotWindow?.Visible == true)
                {
                    _snapshotWindow.Close();
                }
            }
        }

        /// <summary>
        /// Re-reads every localized string, including the caption built from Tag.Name, so Tag must
        /// be set and the tooltips created beforehand. It ends by clearing the focused control and
        /// repainting.
        /// </summary>
        private void SetResources()
        {
            SuspendLayout();
            Text = string.Format(_resourceManager.GetString("MainSnapshotWindowCaption", Thread.CurrentThread.CurrentUICulture), Tag.Name);

            // RemoveAll drops the old tooltip text before the new string is attached.
            _openSnapshotToolTip.RemoveAll();
            _openSnapshotToolTip.SetToolTip(openSnapshot, _resourceManager.GetString("OpenSelectedSnapshotHint", Thread.CurrentThread.CurrentUICulture));
            openSnapshot.Text = _resourceManager.GetString("OpenSelectedSnapshotHint", Thread.CurrentThread.CurrentUICulture);

            _takeSnapshotToolTip.RemoveAll();
            _takeSnapshotToolTip.SetToolTip(takeSnapshot, _resourceManager.GetString("TakeSnapshot", Thread.CurrentThread.CurrentUICulture));
            takeSnapshot.Text = _resourceManager.GetString("TakeSnapshot", Thread.CurrentThread.CurrentUICulture);

            _cancelSnapshotToolTip.RemoveAll();
            _cancelSnapshotToolTip.SetToolTip(cancelSnapshot, _resourceManager.GetString("CancelSnapshotHint", Thread.CurrentThread.CurrentUICulture));
            cancelSnapshot.Text = _resourceManager.GetString("CancelSnapshotHint", Thread.CurrentThread.CurrentUICulture);

            flatContainerControl.SetResources();
            ResumeLayout();
            SetDefaultSearchTextBox();
            Refresh();
        }

        /// <summary>
        /// The action text fills placeholder {0} of the message. The box is owned by
        /// commComponents.commonDefs.main_form, not by this window.
        /// </summary>
        private void ShowNothingSelectedMessageBox(string action)
        {
            string messageBoxCaption = _resourceManager.GetString("NothingSelectedCaption", Thread.CurrentThread.CurrentUICulture);
            string messageBoxText = _resourceManager.GetString("NothingSelectedSnapshotMessage", Thread.CurrentThread.CurrentUICulture);

            messageBoxText = string.Format(messageBoxText, action);

            MessageBox.Show(commComponents.commonDefs.main_form,
                            messageBoxText,
                            messageBoxCaption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Creates a snapshot of Tag after optional checks; returns early when
        /// TrySaveCurrentLoadProjectFunction returns true, when the user refuses a duplicate, or
        /// when the name dialog is not confirmed.
        /// </summary>
        private void NewSnapshot()
        {
            if (SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.TrySaveCurrentLoadProjectFunction()) return;

            bool canCreateSnapshot;
            // When the project already has a matching snapshot, the user must press OK to create
            // another; otherwise creation goes ahead without asking.
            if (SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.ContainsSnapshot(Tag, out Snapshot existingSnapshot))
            {
                string messageBoxCaption = _resourceManager.GetString("DuplicatedSnapshotCaption", Thread.CurrentThread.CurrentUICulture);
                string messageBoxText = _resourceManager.GetString("DuplicatedSnapshotMessage", Thread.CurrentThread.CurrentUICulture);

                // Placeholder {0} receives the project name and {1} the existing snapshot name.
                messageBoxText = string.Format(messageBoxText, Tag.Name, existingSnapshot.SnapshotName);

                canCreateSnapshot = MessageBox.Show(commComponents.commonDefs.main_form,
                                                    messageBoxText,
                                                    messageBoxCaption,
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Warning) == DialogResult.OK;
            }
            else
            {
                canCreateSnapshot = true;
            }
            if (!canCreateSnapshot) return;

            // Both strings start empty and are filled by reference from the rename dialog; the
            // target folder is "snapshots" under the project directory.
            string newSnapshotName = string.Empty;
            string newSnapshotComment = string.Empty;
            string destinationDirectory = System.IO.Path.Combine(Tag.FullDirectoryPath, @"snapshots");
            if (commComponents.RenameForm.RenameFormActivator.ShowRenameDialog(this, ref newSnapshotName, ref newSnapshotComment, destinationDirectory) == DialogResult.OK)
            {
                if (SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.CreateNewSnapshot(newSnapshotName, newSnapshotComment, Tag, out Snapshot newSnapshotInstance))
                {
                    // The new snapshot is appended to the project's list here, so the refresh
                    // below shows it without reloading from disk.
                    Tag.AvailableSnapshots.Add(newSnapshotInstance);

                    var snapshotButton = new SnapshotButton(flatContainerControl,
                                                       newSnapshotInstance.SnapshotName,
                                                       newSnapshotInstance.SnapshotComment,
                                                       newSnapshotInstance.SnapshotDate,
                                                       newSnapshotInstance,
                        this);
                    snapshotButton.SetOnDoubleClickAction(TryBackupAndOpenSnapshot);
                    newSnapshotInstance.ViewModel = snapshotButton;
                    // The previous selection is cleared first so that only the new snapshot ends
                    // up selected.
                    if (SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot != null)
                    {
                        SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot.ViewModel.IsSelected = false;
                    }
                    // The view is rebuilt before the new snapshot is marked selected and scrolled
                    // into view.
                    RefreshSnapshotsContainer();
                    newSnapshotInstance.ViewModel.IsSelected = true;
                    flatContainerControl.ScrollToCurrentSelectedSnapshot(newSnapshotInstance.ViewModel);
                    // The project's counter label shows the list size, e.g. "3" after adding a
                    // third snapshot.
                    newSnapshotInstance.OwnProjectInstance.ViewModel.SnapshotCounterLabel = newSnapshotInstance.OwnProjectInstance.AvailableSnapshots.Count.ToString();
                }
            }
        }

        /// <summary>
        /// Setting ActiveControl to null leaves no control in this form focused.
        /// </summary>
        private void SetDefaultSearchTextBox()
        {
            SuspendLayout();
            ActiveControl = null;
            ResumeLayout();
        }

        /// <summary>
        /// Opens the selected snapshot after asking: Yes first takes a new snapshot of the current
        /// state, No opens directly, Cancel does nothing.
        /// </summary>
        private void TryBackupAndOpenSnapshot()
        {
            if (SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot == null)
            {
                ShowNothingSelectedMessageBox(_resourceManager.GetString("OpenSnapshot", Thread.CurrentThread.CurrentUICulture));
                return;
            }

            // Captured before NewSnapshot runs, because that call can change the shared selection
            // to the newly created snapshot; opening still uses this earlier choice.
            Snapshot pointInstance = SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot;
            string snapshotName = pointInstance.SnapshotName;
            string projectName = pointInstance.OwnProjectInstance.Name;

            string messageBoxTitle = _resourceManager.GetString("TurnProjectInSnapshotCaption", Thread.CurrentThread.CurrentUICulture);
            string messageBoxText = _resourceManager.GetString("TurnProjectInSnapshotMessage", Thread.CurrentThread.CurrentUICulture);

            messageBoxText = string.Format(messageBoxText, snapshotName, projectName);

            DialogResult decision = MessageBox.Show(commComponents.commonDefs.main_form,
                                                    messageBoxText,
                                                    messageBoxTitle,
                                                    MessageBoxButtons.YesNoCancel,
                                                    MessageBoxIcon.Warning);

            if (decision == DialogResult.Cancel)
            {
                return;
            }

            if (decision == DialogResult.Yes)
            {
                NewSnapshot();
            }

            // Reached for both Yes and No, even when NewSnapshot returned without creating a
            // snapshot.
            SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.OpenSnapshot(pointInstance);
        }

        /// <summary>
        /// Sets the caption and Tag, then ensures the project's snapshots are loaded before the
        /// refresh reads Tag.AvailableSnapshots.
        /// </summary>
        private void Initialize(Project projectInstance)
        {
            SuspendLayout();
            Text = string.Format(_resourceManager.GetString("MainSnapshotWindowCaption", Thread.CurrentThread.CurrentUICulture), projectInstance.Name);
            Tag = projectInstance;
            SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.EnsureSnapshotsLoaded(projectInstance);
            RefreshSnapshotsContainer();
            ResumeLayout();
        }

        private void RefreshSnapshotsContainer()
        {
            // Always lists snapshots by name in ascending order, with double-click wired to open
            // the snapshot.
            flatContainerControl.RefreshSnapshotsView(TryBackupAndOpenSnapshot, OrderBy.Name, SortingOrder.Ascending, Tag.AvailableSnapshots, null);
        }

        private void SnapshotWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the shared selection keeps a later window from opening or cancelling a
            // snapshot chosen in this closed one.
            SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot = null;
        }

        private void takeSnapshot_Click(object sender, EventArgs e)
        {
            string messageBoxCaption = _resourceManager.GetString("TakeSnapshotCaption", Thread.CurrentThread.CurrentUICulture);
            string messageBoxText = _resourceManager.GetString("TakeSnapshotMessage", Thread.CurrentThread.CurrentUICulture);

            messageBoxText = string.Format(messageBoxText, Tag.Name);

            DialogResult decision = MessageBox.Show(commComponents.commonDefs.main_form,
                                                    messageBoxText,
                                                    messageBoxCaption,
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Asterisk);
            // The wait dialog is refreshed so it paints at once, since NewSnapshot runs
            // synchronously on this thread before the dialog is closed and disposed.
            if (decision == DialogResult.Yes)
            {
                var waitDlg = new LordaLix.WaitDialog();
                waitDlg.Show();
                waitDlg.Refresh();
                NewSnapshot();
                waitDlg.Close();
                waitDlg.Dispose();
            }
        }

        private void openSnapshot_Click(object sender, EventArgs e)
        {
            TryBackupAndOpenSnapshot();
        }

        /// <summary>
        /// Removes the selected snapshot after an OK confirmation; the list and counter label are
        /// updated only when CancelSnapshot reports success.
        /// </summary>
        private void cancelSnapshot_Click(object sender, EventArgs e)
        {
            if (SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot == null)
            {
                ShowNothingSelectedMessageBox(_resourceManager.GetString("CancelSnapshotCaption", Thread.CurrentThread.CurrentUICulture));
                return;
            }

            Snapshot pointInstance = SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot;

            string messageBoxCaption = _resourceManager.GetString("CancelSnapshotCaption", Thread.CurrentThread.CurrentUICulture);
            string messageBoxText = _resourceManager.GetString("CancelSnapshotMessage", Thread.CurrentThread.CurrentUICulture);

            messageBoxText = string.Format(messageBoxText, SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot.SnapshotName);

            if (MessageBox.Show(commComponents.commonDefs.main_form,
                                messageBoxText,
                                messageBoxCaption,
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.CancelSnapshot(pointInstance))
                {
                    SuspendLayout();

                    RefreshSnapshotsContainer();

                    ResumeLayout();
                    pointInstance.OwnProjectInstance.ViewModel.SnapshotCounterLabel = pointInstance.OwnProjectInstance.AvailableSnapshots.Count.ToString();
                }
            }
        }

        /// <summary>
        /// Only components created through the designer container are disposed here before the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the window is fixed at 525 by 580 because minimum and maximum sizes
        /// match. takeSnapshot belongs to the form rather than headerPanel yet sits over the panel
        /// at (4, 3); button text is set later in AfterInitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SnapshotWindow));
            headerPanel = new Panel();
            openSnapshot = new Button();
            cancelSnapshot = new Button();
            takeSnapshot = new Button();
            flatContainerControl = new FlatContainerControl();
            headerPanel.SuspendLayout();
            SuspendLayout();
            // 
            // headerPanel
            // 
            headerPanel.BackColor = SystemColors.Window;
            headerPanel.Controls.Add(openSnapshot);
            headerPanel.Controls.Add(cancelSnapshot);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Name = "headerPanel";
            headerPanel.Size = new Size(509, 54);
            headerPanel.TabIndex = 0;
            // 
            // openSnapshot
            // 
            openSnapshot.BackgroundImageLayout = ImageLayout.Zoom;
            openSnapshot.Image = global::ProjectManager.Properties.Resources.BackupPoint_x32;
            openSnapshot.Location = new Point(163, 3);
            openSnapshot.Name = "openSnapshot";
            openSnapshot.Size = new Size(150, 48);
            openSnapshot.TabIndex = 3;
            openSnapshot.TextImageRelation = TextImageRelation.ImageBeforeText;
            openSnapshot.UseVisualStyleBackColor = true;
            openSnapshot.Click += new EventHandler(openSnapshot_Click);
            // 
            // cancelSnapshot
            // 
            cancelSnapshot.BackgroundImageLayout = ImageLayout.Zoom;
            cancelSnapshot.Font = new Font("Arial Unicode MS", 9F);
            cancelSnapshot.Image = global::ProjectManager.Properties.Resources.RemoveBack_x32;
            cancelSnapshot.Location = new Point(322, 3);
            cancelSnapshot.Name = "cancelSnapshot";
            cancelSnapshot.Size = new Size(150, 48);
            cancelSnapshot.TabIndex = 2;
            cancelSnapshot.TextImageRelation = TextImageRelation.ImageBeforeText;
            cancelSnapshot.UseVisualStyleBackColor = true;
            cancelSnapshot.Click += new EventHandler(cancelSnapshot_Click);
            // 
            // takeSnapshot
            // 
            takeSnapshot.BackgroundImageLayout = ImageLayout.Zoom;
            takeSnapshot.Font = new Font("Arial Unicode MS", 9F);
            takeSnapshot.ForeColor = SystemColors.ControlText;
            takeSnapshot.Image = global::ProjectManager.Properties.Resources.AddBack_x32;
            takeSnapshot.Location = new Point(4, 3);
            takeSnapshot.Name = "takeSnapshot";
            takeSnapshot.Size = new Size(150, 48);
            takeSnapshot.TabIndex = 0;
            takeSnapshot.TextImageRelation = TextImageRelation.ImageBeforeText;
            takeSnapshot.UseVisualStyleBackColor = true;
            takeSnapshot.Click += new EventHandler(takeSnapshot_Click);
            // 
            // flatContainerControl
            // 
            flatContainerControl.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            flatContainerControl.HostSize = new Size(505, 480);
            flatContainerControl.Location = new Point(5, 60);
            flatContainerControl.Name = "flatContainerControl";
            flatContainerControl.Size = new Size(505, 480);
            flatContainerControl.TabIndex = 1;
            // 
            // SnapshotWindow
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.FromArgb(251, 251, 251);
            ClientSize = new Size(509, 541);
            Controls.Add(takeSnapshot);
            Controls.Add(flatContainerControl);
            Controls.Add(headerPanel);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(525, 580);
            MinimizeBox = false;
            MinimumSize = new Size(525, 580);
            Name = "SnapshotWindow";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            FormClosed += new FormClosedEventHandler(SnapshotWindow_FormClosed);
            headerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
