/*
 * Hosts a vertical, scrollable list of project or snapshot buttons inside one inner panel, whose
 * Tag holds the current list and decides the order the buttons appear in. Projects are shown as a
 * pinned section (header, pinned buttons, separator) followed by the unpinned ones, and unpinned
 * buttons are built lazily: a refresh builds a first batch, and scrolling or the mouse wheel
 * builds more as the view moves down. RealignControls stacks every visible child top to bottom and
 * sizes the scroll range to leave room for projects that have no button yet. Pinned buttons can be
 * reordered by dragging a placeholder, and the new order is saved to the application settings and
 * written back into the Tag. Wheel messages are caught through an application-wide message filter,
 * so the panel scrolls under the cursor even when it does not have focus.
 */
using ProjectManager.Contracts;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ProjectManager.Business;
using commComponents;
using ProjectManager.Controls.Buttons;

namespace ProjectManager.Controls.Containers
{
    public partial class FlatContainerControl : UserControl, IHostableControl, IMessageFilter
    {
        /// <summary>
        /// Standard Win32 message number for a vertical mouse-wheel turn, matched in
        /// PreFilterMessage.
        /// </summary>
        private const int WM_MOUSEWHEEL = 0x020A;
        /// <summary>
        /// Top margin in pixels before the first stacked child; also the Y that an empty
        /// NextHostedChildLocation resolves to.
        /// </summary>
        private const int DEFAULT_Y_FROM_TOP = 7;
        /// <summary>
        /// Vertical gap in pixels added after each visible child when RealignControls stacks them.
        /// </summary>
        private const int DEFAULT_Y_BETWEEN_EACH_OTHER = 5;
        /// <summary>
        /// Cap on how many unpinned project buttons the first refresh builds when some unpinned
        /// projects still lack a live button.
        /// </summary>
        private const int MAX_START_ITEMS = 15;
        private const int DELTA_LOADING_ITEMS = 20;
        /// <summary>
        /// CanExecuteDynamicAppend reports a downward load from 92% of the scroll range (this value
        /// minus 3), and an upward load at or below 5% (100 minus this value).
        /// </summary>
        private const double DELTA_SCROLL_PERCENTAGE = 95d;

        /// <summary>
        /// Runs for every message posted to the application's message loop while the filter is
        /// registered. Returning true consumes the message, so a wheel turn handled here does not
        /// also reach the control under the cursor. Any other message, or a wheel turn outside the
        /// panel, returns false and is dispatched as usual.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // The handle, disposal and visibility checks keep the filter from touching a panel
            // that has not been created yet or has been torn down while the filter is still
            // registered.
            if (m.Msg == WM_MOUSEWHEEL && ContainerPanel != null && ContainerPanel.IsHandleCreated && !ContainerPanel.IsDisposed && ContainerPanel.Visible)
            {
                Point cursorPos = Cursor.Position;
                // The panel scrolls whenever the cursor is over it, whichever control of its form
                // has focus. A wheel message meant for another window, such as a dialog or dropdown
                // over the panel, is left to it.
                Control target = Control.FromChildHandle(m.HWnd);
                if (ContainerPanel.RectangleToScreen(ContainerPanel.ClientRectangle).Contains(cursorPos)
                    && target != null && target.FindForm() == ContainerPanel.FindForm())
                {
                    // The signed wheel delta is the high word of WParam; the cast to short keeps
                    // its sign, so a turn away from the user is positive and a turn toward the
                    // user is negative.
                    int delta = (short)((long)m.WParam >> 16);
                    OnMouseWheelScroll(delta);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts a wheel delta into a pixel offset and scrolls the panel by it, then builds any
        /// project buttons the new view needs. Worked example with three scroll lines per notch:
        /// delta 120 gives lines = -1 and scrollAmount = -90, so the view moves 90 pixels up; delta
        /// -240 gives lines = 2 and moves 180 pixels down.
        /// </summary>
        private void OnMouseWheelScroll(int delta)
        {
            int lines = -delta / 120;
            // A delta smaller than one notch (for example 60) divides to zero; it is forced to a
            // single step in the wheel's direction so small deltas still scroll.
            if (lines == 0)
                lines = delta > 0 ? -1 : 1;

            int scrollAmount = lines * SystemInformation.MouseWheelScrollLines * 30;

            // AutoScrollPosition reads back as negative coordinates but is set with positive ones,
            // hence the negation before the value is reused.
            int currentY = -ContainerPanel.AutoScrollPosition.Y;
            // Clamps the target offset to the range 0..VerticalScroll.Maximum, so a fast wheel
            // turn stops at either end instead of overshooting.
            int newY = Math.Max(0, Math.Min(ContainerPanel.VerticalScroll.Maximum, currentY + scrollAmount));

            ContainerPanel.AutoScrollPosition = new Point(0, newY);
            EnsureVisibleItemsLoaded();
        }

        /// <summary>
        /// Removes the message filter that the constructor added, so a control whose handle is gone
        /// stops receiving application-wide wheel messages.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Application.RemoveMessageFilter(this);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Counts the project buttons currently added to the panel, which can be fewer than the
        /// projects in Tag while lazy loading is still under way.
        /// </summary>
        internal int AllocatedItemsCount => HostContainer.Controls.OfType<ProjectButton>().Count();

        /// <summary>
        /// When the owner is an OpenWindow its sort settings win; the private setter only writes
        /// the local field, which is read back only for other owners.
        /// </summary>
        internal OrderBy CurrentOrderBy { get
            {
                if (_ownerWindow is OpenWindow)
                    return (_ownerWindow as OpenWindow).CurrentOrderBy;
                return _currentOrderBy;
            }
            private set { _currentOrderBy = value; }
        }

        internal SortingOrder CurrentSortingOrder { get {
                if (_ownerWindow is OpenWindow)
                    return (_ownerWindow as OpenWindow).CurrentSortingOrder;
                return _currentSortingOrder;
            }
            private set { _currentSortingOrder = value; }
        }

        /// <summary>
        /// Every hosted child lives in the inner panel rather than in this control, so all callers
        /// add and remove through this property.
        /// </summary>
        public Control HostContainer { get => ContainerPanel; }

        private Point _nextHostedChildLocation = Point.Empty;
        /// <summary>
        /// Point.Empty works as a "not set" marker: reading it yields (0, DEFAULT_Y_FROM_TOP), so a
        /// stored location of (0, 0) is never returned as-is.
        /// </summary>
        public Point NextHostedChildLocation { get
            {
                if (_nextHostedChildLocation == Point.Empty)
                    _nextHostedChildLocation = new Point(0, DEFAULT_Y_FROM_TOP);
                return _nextHostedChildLocation;
            }
            private set => _nextHostedChildLocation = value;
        }

        public Size HostSize { get => HostContainer.Size; set => HostContainer.Size = value; }

        /// <summary>
        /// Owning form, passed on to every button this control creates; when it is an OpenWindow,
        /// it also supplies the sort order.
        /// </summary>
        private Form _ownerWindow = null;
        /// <summary>
        /// Pinned project button being dragged, or null when no drag is active; the layout hides it
        /// while it is set.
        /// </summary>
        private ProjectButton _draggingButton = null;
        /// <summary>
        /// One shared placeholder that marks the drop position during a pinned drag; it is added to
        /// the panel only while a drag is active.
        /// </summary>
        private DropPlaceholderControl _placeholder = new DropPlaceholderControl();
        /// <summary>
        /// Reset to 0 by each project refresh; CanExecuteDynamicAppend reports an upward load only
        /// when this is above zero.
        /// </summary>
        internal int LoadedStartIndex = 0;
        private OrderBy _currentOrderBy;
        private SortingOrder _currentSortingOrder;
        private System.Action<Project> ToExecuteActionWhileFiltering = null;

        /// <summary>
        /// Builds the panel, turns on double buffering and registers the wheel filter, then wires
        /// the placeholder drag events and the panel Resize event.
        /// </summary>
        public FlatContainerControl()
        {
            InitializeComponent();
            try
            {
                // DoubleBuffered is protected on Control, so it is set through reflection on the
                // inner panel to reduce flicker while many buttons are repositioned; if the call
                // fails, the panel simply stays single-buffered.
                typeof(Panel).InvokeMember(
                    "DoubleBuffered",
                    BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty,
                    null,
                    ContainerPanel,
                    new object[] { true });
            }
            catch { }
            Application.AddMessageFilter(this);
            // The placeholder receives its own drag events while the cursor is over it, so it
            // forwards them to the same handlers as the panel; otherwise a drop on the placeholder
            // would be ignored.
            _placeholder.DragEnter += (s, e) => HandlePinnedDragOver(e);
            _placeholder.DragOver += (s, e) => HandlePinnedDragOver(e);
            _placeholder.DragDrop += (s, e) => CommitPinnedDragDrop();
            // Each panel resize re-runs the layout, which sets every child's width to the new
            // client width.
            ContainerPanel.Resize += (s, e) => RealignControls();
        }

        /// <summary>
        /// Opens the project attached to the double-clicked button by handing its Tag to the shared
        /// project manager as the new working directory.
        /// </summary>
        private void OnDoubleClickAction(ProjectButton projectButtonDoubleClicked)
        {
            Console.WriteLine("Project loading started " + DateTime.Now.ToString());
            ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(projectButtonDoubleClicked.Tag);
        }

        /// <summary>
        /// Moves the next-child Y to the Y of the last control in the panel collection, whatever
        /// its type; the guard returns early when no project button is hosted.
        /// </summary>
        private void SetProgressiveHostedChildLocationBelowLastControl()
        {
            if (AllocatedItemsCount == 0)
                return;

            // Reads the last entry of the whole Controls collection, which may be a header,
            // separator or placeholder rather than a project button.
            int y = HostContainer.Controls[HostContainer.Controls.Count - 1].Location.Y;
            NextHostedChildLocation = new Point(NextHostedChildLocation.X, y);
        }
        internal void AfterInitializeComponent(Form ownerWindow, Action<Project> toExecuteActionWhileFiltering, Label counterLabelInstance = null)
        {
            _ownerWindow = ownerWindow;
            ToExecuteActionWhileFiltering = toExecuteActionWhileFiltering;
            ContainerPanel.MouseWheel += ContainerPanel_MouseWheel;
            ContainerPanel.AllowDrop = true;
            ContainerPanel.DragEnter += (s, e) => HandlePinnedDragOver(e);
            ContainerPanel.DragOver += (s, e) => HandlePinnedDragOver(e);
            ContainerPanel.DragDrop += (s, e) => CommitPinnedDragDrop();
            if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject == null)
            {
                RefreshProjectsViewFromTag(0, true);
                return;
            }

            SetDynamicAppendStatus(false);

            int startIndex = ((IEnumerable<Project>)HostContainer.Tag).ToList().IndexOf(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject);
            RefreshProjectsViewFromTag(startIndex, true);

            if (((IEnumerable<Project>)HostContainer.Tag).ElementAtOrDefault(startIndex)?.ViewModel != null)
            {
                ((IEnumerable<Project>)HostContainer.Tag).ElementAt(startIndex).ViewModel.IsSelected = true;
                ContainerPanel.ScrollControlIntoView(((IEnumerable<Project>)HostContainer.Tag).ElementAt(startIndex).ViewModel);
            }
            SetDynamicAppendStatus(true);
        }

        /// <summary>
        /// Decides from a scroll offset whether more items should be loaded, and in which
        /// direction. Example with maxScroll 1000: offset 930 is 93%, at least 92, so it returns
        /// true with direction_up false; offset 40 is 4%, so it returns true with direction_up
        /// true, but only when LoadedStartIndex is above 0. When every project already has a
        /// button, or Tag is not a project list, it returns false.
        /// </summary>
        private bool CanExecuteDynamicAppend(int newVerticalScrollPosition, out bool direction_up)
        {
            direction_up = false;
            var projList = HostContainer.Tag as IEnumerable<Project>;
            if (projList == null) return false;
            int totalCount = projList.Count();
            int loaded = HostContainer.Controls.OfType<ProjectButton>().Count();

            if (loaded >= totalCount)
                return false;

            // maxScroll is how far the content overflows the visible area; zero means everything
            // fits, so loading more is always requested.
            int maxScroll = Math.Max(0, ContainerPanel.AutoScrollMinSize.Height - ContainerPanel.ClientSize.Height);
            if (maxScroll <= 0)
            {
                direction_up = false;
                return true;
            }

            double scrollPercentage = ((double)newVerticalScrollPosition / (double)maxScroll) * 100;

            // The 80-pixel test also counts a position near the end as "at bottom" when the
            // content is so short that the percentage alone would not reach the threshold.
            if (scrollPercentage >= (DELTA_SCROLL_PERCENTAGE - 3) || newVerticalScrollPosition >= (maxScroll - 80))
            {
                direction_up = false;
                return true;
            }
            else if (scrollPercentage <= (100 - DELTA_SCROLL_PERCENTAGE) && LoadedStartIndex > 0)
            {
                direction_up = true;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Attaches (true) or detaches (false) the wheel and scroll handlers that drive lazy
        /// loading. Each call with true adds one more subscription of each handler, and each call
        /// with false removes one.
        /// </summary>
        internal void SetDynamicAppendStatus(bool toSetStatus)
        {
            if (toSetStatus)
            {
                ContainerPanel.MouseWheel += new MouseEventHandler(ContainerPanel_MouseWheel);
                ContainerPanel.Scroll += new ScrollEventHandler(ContainerPanel_Scroll);
            }
            else
            {
                ContainerPanel.MouseWheel -= new MouseEventHandler(ContainerPanel_MouseWheel);
                ContainerPanel.Scroll -= new ScrollEventHandler(ContainerPanel_Scroll);
            }
        }

        /// <summary>
        /// Makes sure a project has a usable button and returns the same project. A missing or
        /// disposed button is replaced by a new ProjectButton; an existing button is kept, with its
        /// Tag, host binding and double-click action refreshed, so its state survives between
        /// refreshes.
        /// </summary>
        internal Project CreateViewModel(Project currentProject)
        {
            if (currentProject.ViewModel == null || currentProject.ViewModel.IsDisposed)
            {
                var projectButton = new ProjectButton(currentProject, this, _ownerWindow);
                currentProject.ViewModel = projectButton;
                projectButton.TabStop = false;
                projectButton.SetOnDoubleClickAction(() => OnDoubleClickAction(projectButton));
            }
            else
            {
                currentProject.ViewModel.Tag = currentProject;
                currentProject.ViewModel.BindToHost(this, this._ownerWindow);
                currentProject.ViewModel.SetOnDoubleClickAction(() => OnDoubleClickAction(currentProject.ViewModel));
            }
            return currentProject;
        }

        /// <summary>
        /// Rebuilds the panel with snapshot buttons instead of projects. The whole sorted list is
        /// built at once, with no lazy loading, and stored in Tag, and the target snapshot is
        /// selected by matching directory path. Drawing is suspended for the rebuild and resumed in
        /// the finally block, even when an exception is thrown.
        /// </summary>
        internal void RefreshSnapshotsView(Action doubleClickAction, OrderBy orderBy, SortingOrder sortingOrder, IEnumerable<Snapshot> sortedAndOrderedQueryResult, string toSelectSnapshotDirectoryPath = null)
        {
            // Detaches the lazy-loading scroll and wheel handlers before the panel content is
            // swapped for snapshots.
            SetDynamicAppendStatus(false);
            CurrentOrderBy = orderBy;
            CurrentSortingOrder = sortingOrder;

            commComponents.ControlHelper.SuspendDrawing(this);
            try
            {
                ContainerPanel.SuspendLayout();
                this.SuspendLayout();

                NextHostedChildLocation = Point.Empty;
                // Controls.Clear removes the children without disposing them, so snapshot buttons
                // cached on each Snapshot can be added back below.
                ContainerPanel.Controls.Clear();

                sortedAndOrderedQueryResult = ProjectManager.Business.SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SortAndOrderSnapshots(orderBy, sortingOrder, sortedAndOrderedQueryResult);
                int snapshotsCount = sortedAndOrderedQueryResult.Count();

                HostContainer.Tag = sortedAndOrderedQueryResult;

                var itemsToAdd = new List<Control>();

                for (int i = 0; i < snapshotsCount; i++)
                {
                    Snapshot s = sortedAndOrderedQueryResult.ElementAt(i);

                    // A snapshot's button is built once and reused on later refreshes unless it
                    // has been disposed.
                    if (s.ViewModel == null || (s != null && s.ViewModel.IsDisposed))
                    {
                        var snapshotButton = new SnapshotButton(this, s.SnapshotName, s.SnapshotComment, s.SnapshotDate, s, _ownerWindow);
                        s.ViewModel = snapshotButton;
                        snapshotButton.SetOnDoubleClickAction(doubleClickAction);
                    }

                    if (!s.ViewModel.Visible)
                        s.ViewModel.Visible = true;

                    itemsToAdd.Add(s.ViewModel);

                    // A null target path selects only snapshots whose own path is null.
                    if (s.FullDirectoryPath == toSelectSnapshotDirectoryPath)
                        s.ViewModel.IsSelected = true;
                }

                if (itemsToAdd.Count > 0)
                {
                    HostContainer.Controls.AddRange(itemsToAdd.ToArray());
                }

                // Positions are set before layout resumes, so the children appear already stacked
                // when drawing restarts.
                RealignControls();

                ContainerPanel.ResumeLayout(true);
                this.ResumeLayout(true);


                // Scrolls to the snapshot the manager marks as the selected target, if any, after
                // layout has given the buttons their final positions.
                if (ProjectManager.Business.SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot != null)
                {
                    ScrollToCurrentSelectedSnapshot(ProjectManager.Business.SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot.ViewModel);
                }
            }
            finally
            {
                commComponents.ControlHelper.ResumeDrawing(this);
            }
        }

        [Obsolete("Use RefreshProjectsViewFromTag instead.")]
        internal void RefreshProjectsView(OrderBy orderBy, SortingOrder sortingOrder, string toSelectProjectDirectoryPath = null)
        {
            RefreshProjectsViewFromTag(0, true);
        }

        /// <summary>
        /// Rebuilds the project buttons from the list in Tag, keeping existing buttons where it
        /// can. It maintains the pinned header and separator, builds every pinned button and a
        /// first batch of unpinned ones, removes buttons whose project left the list, adds the new
        /// ones in one AddRange, then fixes their order and stacks them. When uselectAll is true,
        /// every built button has its selection cleared. A null Tag returns after resetting the
        /// scroll position; an empty project list empties the panel.
        /// </summary>
        internal void RefreshProjectsViewFromTag(int startFromIndex, bool uselectAll)
        {
            ContainerPanel.AutoScroll = true;
            NextHostedChildLocation = Point.Empty;
            // Resets the scroll to the top, so the positions computed by RealignControls start
            // from an unscrolled panel.
            ContainerPanel.AutoScrollPosition = new Point(0, 0);

            if (HostContainer.Tag == null) return;

            // Tag may hold a collection of any element type; OfType keeps only the projects, so a
            // snapshot list counts as empty here.
            var allProjects = ((IEnumerable<object>)HostContainer.Tag).OfType<Project>().ToList();

            if (allProjects.Count == 0)
            {
                ContainerPanel.Controls.Clear();
                return;
            }

            var pinnedProjects = allProjects.Where(p => p.IsPinned).ToList();
            var notPinnedProjects = allProjects.Where(p => !p.IsPinned).ToList();

            bool isCollapsed = commComponents.ApplicationSettings.GetPinnedProjectsCollapsed();

            ContainerPanel.SuspendLayout();
            this.SuspendLayout();

            var sw = Stopwatch.StartNew();

            var itemsToAdd = new List<Control>();

            PinnedSectionHeader header = HostContainer.Controls.OfType<PinnedSectionHeader>().FirstOrDefault();
            SectionSeparatorControl separator = HostContainer.Controls.OfType<SectionSeparatorControl>().FirstOrDefault();

            // The header and separator exist only while at least one project is pinned; the
            // separator also requires at least one unpinned project. An existing header or
            // separator is reused with updated counts rather than recreated.
            if (pinnedProjects.Count > 0)
            {
                if (header == null)
                {
                    header = new PinnedSectionHeader();
                    header.Initialize(isCollapsed, pinnedProjects.Count, (collapsed) =>
                    {
                        commComponents.ApplicationSettings.SetPinnedProjectsCollapsed(collapsed);
                        RealignControls();
                    });
                    itemsToAdd.Add(header);
                }
                else
                {
                    header.PinnedCount = pinnedProjects.Count;
                    header.IsCollapsed = isCollapsed;
                }

                // Every pinned project gets a button on each refresh; lazy loading only ever
                // applies to the unpinned section.
                for (int i = 0; i < pinnedProjects.Count; i++)
                {
                    Project currentProject = pinnedProjects[i];
                    currentProject = this.CreateViewModel(currentProject);
                    if (currentProject.ViewModel.IsSelected && uselectAll)
                        currentProject.ViewModel.IsSelected = false;
                    if (uselectAll)
                        currentProject.ViewModel.UnselectAll();

                    currentProject.ViewModel.UpdatePinIcon();

                    if (!HostContainer.Controls.Contains(currentProject.ViewModel))
                        itemsToAdd.Add(currentProject.ViewModel);
                }

                if (notPinnedProjects.Count > 0)
                {
                    if (separator == null)
                    {
                        separator = new SectionSeparatorControl();
                        separator.Initialize(notPinnedProjects.Count);
                        itemsToAdd.Add(separator);
                    }
                    else
                    {
                        separator.UnpinnedCount = notPinnedProjects.Count;
                    }
                }
                else if (separator != null)
                {
                    HostContainer.Controls.Remove(separator);
                    separator.Dispose();
                }
            }
            else
            {
                if (header != null)
                {
                    HostContainer.Controls.Remove(header);
                    header.Dispose();
                }
                if (separator != null)
                {
                    HostContainer.Controls.Remove(separator);
                    separator.Dispose();
                }
            }

            LoadedStartIndex = 0;
            // Builds all unpinned buttons when each one already exists and is live, since no new
            // controls are created; otherwise it builds at most MAX_START_ITEMS. Example: 40
            // unpinned projects with no buttons gives 15.
            int startAllocCount = notPinnedProjects.All(p => p.ViewModel != null && !p.ViewModel.IsDisposed) ? notPinnedProjects.Count : Math.Min(notPinnedProjects.Count, MAX_START_ITEMS);
            // Extends the first batch so that the start project is included. Example: if it sits
            // at position 22 among the unpinned projects, 23 are built. If it is pinned, IndexOf
            // gives -1, the Max leaves the count unchanged, and pinned buttons are built anyway.
            if (startFromIndex >= 0 && startFromIndex < allProjects.Count)
                startAllocCount = Math.Max(startAllocCount, notPinnedProjects.IndexOf(allProjects[startFromIndex]) + 1);
            for (int i = 0; i < startAllocCount; i++)
            {
                Project currentProject = notPinnedProjects[i];
                currentProject = this.CreateViewModel(currentProject);
                if (currentProject.ViewModel.IsSelected && uselectAll)
                    currentProject.ViewModel.IsSelected = false;
                if (uselectAll)
                    currentProject.ViewModel.UnselectAll();

                currentProject.ViewModel.UpdatePinIcon();

                if (!HostContainer.Controls.Contains(currentProject.ViewModel))
                    itemsToAdd.Add(currentProject.ViewModel);
            }

            // Set of the buttons that belong to projects still in Tag; any hosted ProjectButton
            // outside this set is stale.
            var currentViewModels = new HashSet<Control>(
                allProjects.Select(p => (Control)p.ViewModel).Where(c => c != null)
            );

            var stalePbs = HostContainer.Controls.OfType<ProjectButton>()
                .Where(pb => !currentViewModels.Contains(pb))
                .ToList();
            // Stale buttons are removed and disposed; only ProjectButtons are checked, so headers,
            // separators and other controls are left in place.
            foreach (var pb in stalePbs)
            {
                HostContainer.Controls.Remove(pb);
                pb.Dispose();
            }

            sw.Stop();

            var sw2 = Stopwatch.StartNew();
            if (itemsToAdd.Count > 0)
            {
                HostContainer.Controls.AddRange(itemsToAdd.ToArray());
            }
            sw2.Stop();

            var sw3 = Stopwatch.StartNew();
            // The order must be corrected before RealignControls, because the layout stacks
            // children in collection order.
            this.EnsureCorrectControlsOrder();
            sw3.Stop();
            var sw4 = Stopwatch.StartNew();
            RealignControls();
            sw4.Stop();

            ContainerPanel.ResumeLayout(true);
            this.ResumeLayout(true);

            // Shows this control once the rebuild is done, in case it is still hidden.
            if (!this.Visible)
                this.Visible = true;
        }

        /// <summary>
        /// Builds more unpinned project buttons until the estimated visible area, plus a margin, is
        /// covered. It returns early when Tag holds no list or every project already has a hosted
        /// button. New buttons are added hidden; RealignControls then makes each one visible or not
        /// according to the layout rules, so none appears at a stale position.
        /// </summary>
        private void EnsureVisibleItemsLoaded()
        {
            var projs = HostContainer.Tag as IEnumerable<object>;
            if (projs == null) return;

            var all = projs.OfType<Project>().ToList();
            var notPinned = all.Where(p => !p.IsPinned).ToList();

            if (HostContainer.Controls.OfType<ProjectButton>().Count() >= all.Count)
                return;

            int scrollY = -ContainerPanel.AutoScrollPosition.Y;
            // Before the panel has a real client height, 600 pixels is used as the visible height
            // for the estimate.
            int visibleH = ContainerPanel.ClientSize.Height > 0 ? ContainerPanel.ClientSize.Height : 600;
            int bottomY = scrollY + visibleH;

            // Estimates how many unpinned rows reach past the bottom of the view. Example: scroll
            // offset 0 and height 600 give (600 + 300) / 85 + 5 = 15 rows, capped at the number of
            // unpinned projects.
            int maxVisible = Math.Min(notPinned.Count, (bottomY + 300) / 85 + 5);
            // Counts the unbroken run of unpinned projects, from the start, whose buttons are
            // already hosted; loading resumes right after this run.
            int loaded = notPinned.TakeWhile(p => p.ViewModel != null && HostContainer.Controls.Contains(p.ViewModel)).Count();

            if (maxVisible > loaded)
            {
                int count = maxVisible - loaded;
                var itemsToAdd = new List<Control>();
                for (int i = 0; i < count; i++)
                {
                    // Loading continues after the built prefix of notPinned in Tag order.
                    // Buttons that already exist further on are not added again.
                    int idx = loaded + i;
                    var proj = notPinned[idx];
                    proj = CreateViewModel(proj);
                    proj.ViewModel.UpdatePinIcon();
                    if (!HostContainer.Controls.Contains(proj.ViewModel))
                    {
                        proj.ViewModel.Visible = false;
                        itemsToAdd.Add(proj.ViewModel);
                    }
                }

                if (itemsToAdd.Count > 0)
                {
                    ContainerPanel.SuspendLayout();
                    this.SuspendLayout();

                    HostContainer.Controls.AddRange(itemsToAdd.ToArray());
                    this.EnsureCorrectControlsOrder();
                    RealignControls();

                    ContainerPanel.ResumeLayout(true);
                    this.ResumeLayout(true);
                }
            }
        }

        /// <summary>
        /// Runs the synchronous refresh, then awaits a 1 ms delay, so the returned task finishes
        /// asynchronously after the rebuild.
        /// </summary>
        internal async Task RefreshProjectsViewFromTagAsync(int startFromIndex, bool uselectAll)
        {
            RefreshProjectsViewFromTag(startFromIndex, uselectAll);
            await Task.Delay(1);
        }

        /// <summary>
        /// Rules applied by RealignControls: the placeholder keeps its own visibility, the dragged
        /// button is always hidden, and pinned project buttons are hidden while the pinned section
        /// is collapsed in the settings. Every other control, including the header, is shown.
        /// </summary>
        private bool ShouldControlBeVisibleInLayout(Control control)
        {
            if (control == _placeholder)
                return _placeholder.Visible;
            if (control == _draggingButton)
                return false;
            if (control is ProjectButton pb && pb.Tag != null && pb.Tag.IsPinned && commComponents.ApplicationSettings.GetPinnedProjectsCollapsed())
                return false;
            return true;
        }

        /// <summary>
        /// Re-runs the layout whenever this control is resized, in addition to the inner panel's
        /// Resize handler wired in the constructor.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RealignControls();
        }

        /// <summary>
        /// Stacks the visible children in collection order at the same width, and sets their
        /// visibility along the way. It then sets AutoScrollMinSize to the stacked height plus 85
        /// pixels for each project in Tag that has no button yet, so the scrollbar already covers
        /// unloaded projects and scrolling toward them can trigger EnsureVisibleItemsLoaded.
        /// </summary>
        public void RealignControls()
        {
            this.SuspendLayout();
            ContainerPanel.SuspendLayout();

            // AutoScrollPosition.Y is zero or negative; adding it places children in the panel's
            // scrolled coordinates, so the layout stays correct when it runs while the panel is
            // scrolled.
            int scrollY = ContainerPanel.AutoScrollPosition.Y;
            int currentY = DEFAULT_Y_FROM_TOP;
            // Widths never drop below 100 pixels, even when the panel is narrower or not yet
            // sized.
            int uniformWidth = Math.Max(100, ContainerPanel.ClientSize.Width);
            foreach (Control c in HostContainer.Controls)
            {
                bool visible = ShouldControlBeVisibleInLayout(c);
                c.Visible = visible;
                if (visible)
                {
                    c.Location = new Point(0, currentY + scrollY);
                    c.Width = uniformWidth;
                    currentY += c.Height + DEFAULT_Y_BETWEEN_EACH_OTHER;
                }
            }

            int finalHeight = currentY;

            var tag = HostContainer.Tag as IEnumerable<object>;
            if (tag != null)
            {
                int total = tag.OfType<Project>().Count();
                int loaded = HostContainer.Controls.OfType<ProjectButton>().Count();
                if (total > loaded)
                    finalHeight += (total - loaded) * 85;
            }

            ContainerPanel.AutoScrollMinSize = new Size(0, finalHeight);

            ContainerPanel.ResumeLayout(true);
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Begins a pinned drag: it hides the button and inserts the placeholder at the button's
        /// index, so the gap appears where the button was. Null or unpinned buttons are ignored,
        /// and if the button is not hosted, only the hidden state and the drag reference are set.
        /// </summary>
        public void StartDraggingPinnedProject(ProjectButton dragging)
        {
            if (dragging == null || !dragging.Tag.IsPinned)
                return;

            _draggingButton = dragging;
            _draggingButton.Visible = false;

            int idx = HostContainer.Controls.IndexOf(_draggingButton);
            if (idx >= 0)
            {
                if (!HostContainer.Controls.Contains(_placeholder))
                    HostContainer.Controls.Add(_placeholder);
                HostContainer.Controls.SetChildIndex(_placeholder, idx);
                _placeholder.Visible = true;

                RealignControls();
            }
        }

        /// <summary>
        /// Drag handler for both the panel and the placeholder. It allows a move only while a
        /// pinned drag is active, and it moves the placeholder within the pinned block as the
        /// cursor moves.
        /// </summary>
        public void HandlePinnedDragOver(DragEventArgs e)
        {
            if (_draggingButton == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.Move;

            // Converts screen coordinates to panel client coordinates, the same space that the
            // children's Top values use, so the comparisons below line up.
            Point clientPoint = ContainerPanel.PointToClient(new Point(e.X, e.Y));

            List<Control> pinnedAndPlaceholderControls = new List<Control>();
            int minIndex = -1;
            int maxIndex = -1;

            for (int i = 0; i < HostContainer.Controls.Count; i++)
            {
                Control c = HostContainer.Controls[i];
                if (c is ProjectButton pb && pb.Tag != null && pb.Tag.IsPinned)
                {
                    if (minIndex == -1) minIndex = i;
                    maxIndex = i;
                    pinnedAndPlaceholderControls.Add(c);
                }
                else if (c == _placeholder)
                {
                    if (minIndex == -1) minIndex = i;
                    maxIndex = i;
                    pinnedAndPlaceholderControls.Add(c);
                }
            }

            if (pinnedAndPlaceholderControls.Count == 0)
                return;

            // The drop index is the first pinned control (or the placeholder) whose vertical
            // midpoint is below the cursor; past every midpoint, it falls back to the last pinned
            // slot, so the placeholder never leaves the pinned block.
            int dropIndex = -1;
            foreach (Control c in pinnedAndPlaceholderControls)
            {
                if (clientPoint.Y < c.Top + (c.Height / 2))
                {
                    dropIndex = HostContainer.Controls.IndexOf(c);
                    break;
                }
            }

            if (dropIndex == -1)
                dropIndex = maxIndex;

            // The placeholder is moved, and the layout redone, only when its index actually
            // changes, which avoids re-laying out on every drag-over event.
            if (dropIndex != -1 && HostContainer.Controls.IndexOf(_placeholder) != dropIndex)
            {
                HostContainer.Controls.SetChildIndex(_placeholder, dropIndex);
                RealignControls();
            }
        }

        /// <summary>
        /// Completes a pinned drag. It puts the dragged button where the placeholder stands,
        /// removes the placeholder, and saves the pinned project names in their new on-screen
        /// order. It then rebuilds Tag as those pinned projects followed by the unpinned ones in
        /// their previous order, so later refreshes keep the new pinned order.
        /// </summary>
        public void CommitPinnedDragDrop()
        {
            if (_draggingButton == null)
                return;

            int finalIndex = HostContainer.Controls.IndexOf(_placeholder);
            if (finalIndex >= 0)
            {
                HostContainer.Controls.SetChildIndex(_draggingButton, finalIndex);
            }

            if (HostContainer.Controls.Contains(_placeholder))
            {
                HostContainer.Controls.Remove(_placeholder);
            }

            _draggingButton.Visible = true;
            _draggingButton = null;

            List<string> newPinnedNames = new List<string>();
            foreach (Control c in HostContainer.Controls)
            {
                if (c is ProjectButton pb && pb.Tag != null && pb.Tag.IsPinned)
                {
                    newPinnedNames.Add(pb.Tag.Name);
                }
            }
            commComponents.ApplicationSettings.SetPinnedProjects(newPinnedNames);

            var currentTag = HostContainer.Tag as IEnumerable<Project>;
            if (currentTag != null)
            {
                var existingProjectsList = currentTag.ToList();
                var newPinnedList = new List<Project>();

                foreach (string name in newPinnedNames)
                {
                    // Names are matched case-insensitively, and the first project with a matching
                    // name is used; a saved name with no matching project is skipped.
                    var proj = existingProjectsList.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (proj != null)
                        newPinnedList.Add(proj);
                }

                var newNotPinnedList = existingProjectsList.Where(p => !p.IsPinned).ToList();
                HostContainer.Tag = newPinnedList.Concat(newNotPinnedList).ToList();
            }

            RealignControls();
        }

        /// <summary>
        /// Abandons a drag: it removes the placeholder, shows the dragged button again at its
        /// untouched index, and re-runs the layout.
        /// </summary>
        public void CancelPinnedDrag()
        {
            if (HostContainer.Controls.Contains(_placeholder))
            {
                HostContainer.Controls.Remove(_placeholder);
            }
            if (_draggingButton != null)
            {
                _draggingButton.Visible = true;
                _draggingButton = null;
            }
            RealignControls();
        }

        /// <summary>
        /// Skips SetChildIndex when the control is not hosted or is already at the target index, so
        /// no needless reorder or layout is triggered.
        /// </summary>
        private void SetChildIndexIfDifferent(Control ctrl, int targetIndex)
        {
            if (ctrl != null && HostContainer.Controls.Contains(ctrl) && HostContainer.Controls.IndexOf(ctrl) != targetIndex)
            {
                HostContainer.Controls.SetChildIndex(ctrl, targetIndex);
            }
        }

        /// <summary>
        /// Brings the panel's child order in line with Tag: header first, then pinned buttons in
        /// Tag order, then the separator if unpinned projects exist, then unpinned buttons.
        /// Projects without a button are skipped. Controls that are in none of these groups are
        /// never moved explicitly.
        /// </summary>
        private void EnsureCorrectControlsOrder()
        {
            if (HostContainer.Tag == null) return;

            var tagProjs = HostContainer.Tag as IEnumerable<Project>;
            var allProjects = tagProjs != null ? tagProjs.ToList() : (HostContainer.Tag as IEnumerable<object>)?.OfType<Project>().ToList();
            if (allProjects == null) return;

            var pinnedProjects = allProjects.Where(p => p.IsPinned).ToList();
            var notPinnedProjects = allProjects.Where(p => !p.IsPinned).ToList();

            var header = HostContainer.Controls.OfType<PinnedSectionHeader>().FirstOrDefault();
            var separator = HostContainer.Controls.OfType<SectionSeparatorControl>().FirstOrDefault();

            int ctrlIndex = 0;
            if (pinnedProjects.Count > 0)
            {
                if (header != null) SetChildIndexIfDifferent(header, ctrlIndex++);
                foreach (var proj in pinnedProjects)
                {
                    if (proj.ViewModel != null)
                        SetChildIndexIfDifferent(proj.ViewModel, ctrlIndex++);
                }
                if (notPinnedProjects.Count > 0 && separator != null)
                    SetChildIndexIfDifferent(separator, ctrlIndex++);
            }

            foreach (var proj in notPinnedProjects)
            {
                if (proj.ViewModel != null)
                    SetChildIndexIfDifferent(proj.ViewModel, ctrlIndex++);
            }
        }

        /// <summary>
        /// Updates the view after one project's pin state changes. It re-sorts Tag with the current
        /// order settings, makes sure the project's button is hosted, creates or removes the header
        /// and separator as the pinned count requires, refreshes their counts and the pin icon,
        /// then reorders and re-lays out. Calls with a null project or a project without a button
        /// are ignored.
        /// </summary>
        public void HandleProjectPinToggled(Project project)
        {
            if (project == null || project.ViewModel == null)
                return;

            this.SuspendLayout();
            ContainerPanel.SuspendLayout();

            // Tag is replaced by a freshly sorted list, so the order used below reflects the new
            // pin state.
            HostContainer.Tag = StoredProjectsShared.SortAndOrderProjects(CurrentOrderBy, CurrentSortingOrder);

            var allProjects = ((IEnumerable<object>)HostContainer.Tag).OfType<Project>().ToList();
            var pinnedProjects = allProjects.Where(p => p.IsPinned).ToList();
            var notPinnedProjects = allProjects.Where(p => !p.IsPinned).ToList();

            var header = HostContainer.Controls.OfType<PinnedSectionHeader>().FirstOrDefault();
            var separator = HostContainer.Controls.OfType<SectionSeparatorControl>().FirstOrDefault();
            bool isCollapsed = commComponents.ApplicationSettings.GetPinnedProjectsCollapsed();

            if (!HostContainer.Controls.Contains(project.ViewModel))
                HostContainer.Controls.Add(project.ViewModel);

            if (project.IsPinned)
            {
                if (header == null)
                {
                    header = new PinnedSectionHeader();
                    header.Initialize(isCollapsed, pinnedProjects.Count, (collapsed) =>
                    {
                        commComponents.ApplicationSettings.SetPinnedProjectsCollapsed(collapsed);
                        RealignControls();
                    });
                    HostContainer.Controls.Add(header);
                }
                if (separator == null && notPinnedProjects.Count > 0)
                {
                    separator = new SectionSeparatorControl();
                    separator.Initialize(notPinnedProjects.Count);
                    HostContainer.Controls.Add(separator);
                }
            }
            else
            {
                // The header and separator are removed only when the unpin leaves no pinned
                // project; the variables are cleared so the count updates below skip the disposed
                // controls.
                if (pinnedProjects.Count == 0)
                {
                    if (header != null)
                    {
                        HostContainer.Controls.Remove(header);
                        header.Dispose();
                        header = null;
                    }
                    if (separator != null)
                    {
                        HostContainer.Controls.Remove(separator);
                        separator.Dispose();
                        separator = null;
                    }
                }
            }

            if (header != null)
                header.PinnedCount = pinnedProjects.Count;
            if (separator != null)
                separator.UnpinnedCount = notPinnedProjects.Count;

            project.ViewModel.UpdatePinIcon();
            EnsureCorrectControlsOrder();

            ContainerPanel.ResumeLayout(true);
            this.ResumeLayout(true);

            RealignControls();
        }

        /// <summary>
        /// Scrolls the panel until the given project button is in view.
        /// </summary>
        internal void ScrollToCurrentSelectedProject(ProjectButton toScrollIntoViewProjectButton)
        {
            ContainerPanel.ScrollControlIntoView(toScrollIntoViewProjectButton);
        }

        /// <summary>
        /// Scrolls the panel until the given snapshot button is in view.
        /// </summary>
        internal void ScrollToCurrentSelectedSnapshot(SnapshotButton toScrollIntoViewSnapshotButton)
        {
            ContainerPanel.ScrollControlIntoView(toScrollIntoViewSnapshotButton);
        }

        /// <summary>
        /// Clears the next-child location, so it next reads as (0, DEFAULT_Y_FROM_TOP).
        /// </summary>
        internal void SetProgressiveHostedChildLocationToPointEmpty()
        {
            NextHostedChildLocation = Point.Empty;
        }

        /// <summary>
        /// Asks each hosted project and snapshot button to reload its resources; any other control
        /// type is skipped.
        /// </summary>
        internal void SetResources()
        {
            foreach (Control hostedControl in HostContainer.Controls)
            {
                if (hostedControl is ProjectButton)
                {
                    (hostedControl as ProjectButton).SetResources();
                }
                else if (hostedControl is SnapshotButton)
                {
                    (hostedControl as SnapshotButton).SetResources();
                }
            }
        }

        /// <summary>
        /// Refreshes the cloud icon of every hosted project button.
        /// </summary>
        internal void UpdateCloudIcons()
        {
            foreach (Control hostedControl in HostContainer.Controls)
            {
                if (hostedControl is ProjectButton)
                {
                    (hostedControl as ProjectButton).UpdateCloudIcon();
                }
            }
        }

        /// <summary>
        /// Adds a child at the given collection index and places it at the top margin. It then
        /// re-queues every control after it, and each QueueControl call re-runs RealignControls,
        /// which restacks the whole panel.
        /// </summary>
        public void PushControl(int insertIndex, Control toHostChild)
        {
            HostContainer.Controls.Add(toHostChild);
            HostContainer.Controls.SetChildIndex(toHostChild, insertIndex);
            SetProgressiveHostedChildLocationToPointEmpty();
            toHostChild.Location = NextHostedChildLocation;

            int controlsCount = HostContainer.Controls.Count;
            if (controlsCount > 1)
            {
                int nextY = this.NextHostedChildLocation.Y + toHostChild.Height + DEFAULT_Y_BETWEEN_EACH_OTHER;
                this.NextHostedChildLocation = new Point(this.NextHostedChildLocation.X, nextY);

                for (int i = insertIndex + 1; i < controlsCount; i++)
                {
                    Control childControl = this.HostContainer.Controls[i];
                    QueueControl(childControl, false);
                }
            }
        }

        /// <summary>
        /// Adds a child if it is not hosted yet, at the end or at index 0 when prepend is true, and
        /// forces it visible before re-laying out. The layout rules can still hide it, for example
        /// a pinned button while the section is collapsed.
        /// </summary>
        public void QueueControl(Control toHostChild, bool prepend)
        {
            if (!HostContainer.Controls.Contains(toHostChild))
            {
                HostContainer.Controls.Add(toHostChild);
                if (prepend)
                {
                    HostContainer.Controls.SetChildIndex(toHostChild, 0);
                }
            }
            if (!toHostChild.Visible)
            {
                toHostChild.Visible = true;
            }
            RealignControls();
        }

        /// <summary>
        /// Removes and disposes a hosted child and then re-lays out; a null child is ignored, and a
        /// child that is not hosted is neither removed nor disposed.
        /// </summary>
        public void RemoveControl(Control toRemoveChild)
        {
            if (toRemoveChild == null) { return; }
            if (HostContainer.Controls.Contains(toRemoveChild))
            {
                HostContainer.Controls.Remove(toRemoveChild);
                toRemoveChild.Dispose();
            }
            RealignControls();
        }

        private void ContainerPanel_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Each scroll event builds any project buttons the new view needs.
        /// </summary>
        private void ContainerPanel_Scroll(object sender, ScrollEventArgs e)
        {
            EnsureVisibleItemsLoaded();
        }
    }
}
