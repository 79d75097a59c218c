using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Utils;

namespace commComponents
{
    public class ETS : Form
    {
        private Size startSize = new Size(330, 440);
        /// <summary>
        /// Top offset in pixels for the tab control and the group text box below the tool strip. It
        /// is 0 when the header is hidden and 32 or 28 in the tree layouts.
        /// UpdateAnchorsDockAndPanelSizes reads it, so a value set after that call only takes
        /// effect on the next layout pass.
        /// </summary>
        private int headerVerticalSpace = 25;
        /// <summary>
        /// Name given to the lazily built tab control; FindAndSelectGroup finds the control by its
        /// type, not by this name.
        /// </summary>
        private const string TAB_CONTROL_NAME = "InterfacesTabControl";
        /// <summary>
        /// Group being edited. SetKnxGroupInSelectedProperty replaces it with a new object each
        /// time it writes the property.
        /// </summary>
        public KnxGroupAddress KnxGroupAddress;
        /// <summary>
        /// Last address picked, as "x/y/z" plus any suffix taken from the tree's root Tag.
        /// ETS_FormClosing overwrites it with the text box contents.
        /// </summary>
        public string SelectedKnxGroupAddressString;

        /// <summary>
        /// Opacity values applied by ETS_Deactivate and ETS_Activated, so the window fades to 70%
        /// while another window has focus.
        /// </summary>
        private const double DEACTIVATED = 0.7;
        private const int ACTIVATED = 1;
        /// <summary>
        /// Called without arguments whenever the selection changes or the property is written; null
        /// means nobody listens.
        /// </summary>
        public commonDefs.SelectedKnxGroupChangedDelegate SelectedKnxGroupChangedDelegate;
        /// <summary>
        /// Layout currently built. InitReadGroupUI and InitWriteGroupUI return early when it
        /// already matches and force is false.
        /// </summary>
        public AvailableKnxViews CurrentKnxView;
        /// <summary>
        /// Set by EnableUI, DisableUI and ShowAsStandardWindow so callers can check whether the
        /// controls are usable.
        /// </summary>
        public bool UIEnabled;
        /// <summary>
        /// Called after each property write; ShowAsStandardWindow falls back to
        /// commonDefs.RefreshDelegate when none is passed.
        /// </summary>
        private d_Refresh RefreshDelegate;
        /// <summary>
        /// Created once by SetTabControl and reused across rebuilds, with one page per interface
        /// tree.
        /// </summary>
        private TabControl tabControl;
        /// <summary>
        /// Tab index and tree node saved by SetTabControl before the pages are rebuilt, so
        /// CreateTabControlForInterfaces can restore the selection afterwards.
        /// </summary>
        private int backUpSelectedIndex;
        private TreeNode backUpSelectedNode;
        /// <summary>
        /// Created on first use by GetSetButton; later calls find it again by its Name in Controls.
        /// </summary>
        private Button setButton;
        /// <summary>
        /// None is the initial value, so the first refresh of either kind always builds a layout.
        /// </summary>
        public enum AvailableKnxViews
        {
            None,
            Read,
            Write
        }

        /// <summary>
        /// Builds the designer controls, shows a warning when no primary tree is loaded, applies
        /// font scaling and fills treeView1 with a copy of the shared tree.
        /// </summary>
        public ETS(bool etsSystemObjectRequired)
        {
            InitializeComponent();
            ExitIfETSNodeIsNull();
            InitUI();
            InitTreeView();

            // (0,0) counts as "no stored position"; otherwise the window reopens where
            // ETS_FormClosing last saved it.
            if (commonDefs.ETS_PreviousPosition != new Point(0, 0))
            {
                this.Location = commonDefs.ETS_PreviousPosition;
            }
        }
        private void InitUI()
        {
            // The designer layout assumes a 6x13 font unit. The factors below scale the size to
            // the font actually in use, e.g. a current unit of 12x26 gives factors of 2, so a
            // 330x440 window becomes 660x880.
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;  
            var widthResizingFactor = CurrentAutoScaleDimensions.Width / 6f;
            var heightResizingFactor = CurrentAutoScaleDimensions.Height / 13f;
            Size = new Size((int)(Size.Width * widthResizingFactor), (int)(Size.Height * heightResizingFactor));
            // Switches to Arial Unicode MS only if it is installed, keeping the current size, so
            // wide character sets render; UpdateFontExt then applies the form font further.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                Font = new Font("Arial Unicode MS", Font.Size);
            }
            Utilities.UpdateFontExt(this);
        }
        /// <summary>
        /// Fills treeView1 once at construction; later refreshes reload it only when
        /// commonDefs.ets_node_changed is set.
        /// </summary>
        private void InitTreeView()
        {
            if (commonDefs.ets_node == null) return;

            // Hidden while the sorter is set and every node is expanded, then shown again, so the
            // expansion is not drawn step by step.
            treeView1.Hide();
            treeView1.TreeViewNodeSorter = new NodeSorter();
            // Cloned because a WinForms TreeNode can belong to only one tree, and the shared node
            // must stay usable for other windows.
            treeView1.Nodes.Add((TreeNode)commonDefs.ets_node.Clone());
            treeView1.ExpandAll();
            treeView1.Show();
            // Marks the shared tree as already copied, so the Init*GroupUI methods skip re-cloning
            // until something sets the flag again.
            commonDefs.ets_node_changed = false;
        }

        /// <summary>
        /// Returns true and shows a warning when there is no primary node or it has no children. It
        /// never closes anything itself; acting on the result is left to the caller.
        /// </summary>
        public static bool ExitIfETSNodeIsNull()
        {
            bool blockUi;
            if (commonDefs.ets_node == null || commonDefs.ets_node?.Nodes?.Count == 0)
            {
                MessageBox.Show(Resources.strings.ETSFileNotFound,
                    Resources.strings.ETSFileNotFound_caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                blockUi = true;
            }
            else
            {
                blockUi = false;
            }

            return blockUi;
        }

        private void HideControls(params Control[] controls)
        {
            foreach (var control in controls)
            {
                control.Hide();
            }
        }

        private void ShowControls(params Control[] controls)
        {
            foreach (var control in controls)
            {
                control.Show();
            }
        }

        /// <summary>
        /// Entry point for a non-modal window. It stores the group, picks the refresh delegate,
        /// builds the matching layout through RefreshByGroupType, and then shows or hides the form.
        /// The force flag is false, so an existing layout of the same kind is kept.
        /// </summary>
        public void ShowAsStandardWindow(string preselectedGroup, KnxGroupAddress knxGroup, Form owner, commonDefs.SelectedKnxGroupChangedDelegate selectedKnxGroupChangedDelegate = null, bool show = true, d_Refresh refreshDelegate = null)
        {
            this.KnxGroupAddress = knxGroup;
            // The start size may be replaced by the MinimumSize and Size that the layout code sets
            // next.
            Size = new Size(500, 540);
            if (refreshDelegate == null)
            {
                this.RefreshDelegate = commonDefs.RefreshDelegate;
            }
            else
            {
                this.RefreshDelegate = refreshDelegate;
            }
            RefreshByGroupType(knxGroup, preselectedGroup, false);
            // Preset to Cancel so closing any way other than ok_btn_Click reports Cancel.
            DialogResult = DialogResult.Cancel;
            if (owner == null)
            {
                // Owner matters later: InitWriteGroupUI compares its ToString, and
                // SetKnxGroupInSelectedProperty checks its type.
                Owner = commonDefs.main_form;
            }
            else
            {
                Owner = owner;
            }


            if (show)
            {
                Show();
            }
            else
            {
                // RefreshByGroupType ends with Show(), so the form must be hidden again here;
                // ShowDialog in showEtsDialog refuses a form that is already visible.
                Visible = false;
            }

            // Only replaced when one is given, so an earlier subscriber survives a later call with
            // null.
            if (!(selectedKnxGroupChangedDelegate is null)) SelectedKnxGroupChangedDelegate = selectedKnxGroupChangedDelegate;
            UIEnabled = true;
        }

        /// <summary>
        /// Modal form of ShowAsStandardWindow: OK once a group is set, else Cancel. Closing a modal
        /// dialog only hides it, so the same dialog can be shown again.
        /// </summary>
        public DialogResult showEtsDialog(string preselectedGroup, KnxGroupAddress knxGroup)
        {
            ShowAsStandardWindow(preselectedGroup, knxGroup, null, null, false);
            return ShowDialog();
        }

        /// <summary>
        /// Rebuilds the layout for the given group. It hides the form and suspends layout while
        /// controls move, then shows it again. The exact type is compared, so only a KnxReadGroup
        /// itself, not a derived type, gets the read layout.
        /// </summary>
        public void RefreshByGroupType(KnxGroupAddress knxGroup, string preselectedGroup, bool force)
        {
            this.Hide();
            this.SuspendLayout();
            groupAddress.Text = preselectedGroup;
            SelectedKnxGroupAddressString = preselectedGroup;
            if (knxGroup.GetType() == typeof(KnxReadGroup))
            {
                InitReadGroupUI((KnxReadGroup)knxGroup, preselectedGroup, force);
            }
            else
            {
                InitWriteGroupUI(knxGroup, preselectedGroup, force);
            }
            // Assigned after the layout is built, so during InitReadGroupUI the field still holds
            // whatever the caller stored before; ShowAsStandardWindow sets it to the same group
            // first.
            this.KnxGroupAddress = knxGroup;
            this.ResumeLayout();
            Show();
        }
        /// <summary>
        /// Builds the read layout. This is a compact list form with no tree data, the write layout
        /// for a single read group, or the tabbed tree plus list for a multi-group read.
        /// </summary>
        private void InitReadGroupUI(KnxReadGroup knxReadGroup, string preselectedGroup, bool force)
        {
            // Bound before the early return, so the list always shows the new group's list even
            // when the layout is kept. Add, edit and remove later change this same list object
            // through the DataSource cast.
            group_list.DataSource = knxReadGroup.groups;
            if (CurrentKnxView == AvailableKnxViews.Read && !force)
            {
                return;
            }
            CurrentKnxView = AvailableKnxViews.Read;
            writePanel.Visible = false;
            // The set button exists only after a write or compact layout has added it, so it is
            // hidden only when present.
            if (Controls.Contains(setButton))
            {
                setButton.Visible = false;
            }
            if (knxReadGroup.multiGroup) { readPanel.Visible = true; } else { readPanel.Visible = false; }
            var widthResizingFactor = CurrentAutoScaleDimensions.Width / 6f;
            var heightResizingFactor = CurrentAutoScaleDimensions.Height / 13f;
            // Compact mode is used when there is no primary tree with children and no enabled,
            // non-empty secondary interface list.
            if ((commonDefs.ets_node == null || commonDefs.ets_node?.Nodes?.Count == 0) && (commonDefs.SecondaryInterfaces == null || commonDefs.SecondaryInterfaces?.Count == 0 || !commonDefs.SecondaryInterfacesEnabled))
            {
                if (knxReadGroup.multiGroup)
                {
                    // At scale 1 a multi-group read window is 310x540, leaving room for the list;
                    // a single group needs only 310x200 for the text box and buttons.
                    MinimumSize = new Size((int)(310 * widthResizingFactor), (int)(540 * heightResizingFactor));
                }
                else
                {
                    MinimumSize = new Size((int)(310 * widthResizingFactor), (int)(200 * heightResizingFactor));
                }
                Size = MinimumSize;
                groupAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // Client width minus 20 leaves a 10 px margin on each side.
                groupAddress.Size = new Size((ClientRectangle.Width - 20), (int)(25 * heightResizingFactor));
                groupAddress.Location = new Point((int)(10 * widthResizingFactor), (int)(5 * heightResizingFactor));

                readPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                // The panel fills the height between the text box and the OK button, less 20 px of
                // spacing.
                readPanel.Size =
                    new Size((int)(280 * widthResizingFactor),
                             (ClientRectangle.Size.Height - (groupAddress.Height + okButton.Height + 20)));
                readPanel.Location = new Point((int)(10 * widthResizingFactor), (groupAddress.Height + 10));
                group_list.Location = new Point(0, 0);
                // The list is narrowed by add_btn's width plus 20 so the button column inside
                // readPanel stays visible.
                group_list.Size = new Size(readPanel.Width - 20 - add_btn.Width, readPanel.Height);
                

                okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                okButton.Size = new Size(groupAddress.Size.Width, groupAddress.Size.Height);
                okButton.Location = new Point((int)(10 * widthResizingFactor),
                                              (int)(ClientRectangle.Size.Height - 25 * heightResizingFactor - 3));
                okButton.Visible = true;
                HideControls(headerToolStrip, treeView1);
                headerVerticalSpace = 0;
                // The set button sits one row above OK. With scale 1 and a client height of 500,
                // OK is at y 472 and the set button at y 445.
                var set_btn = GetSetButton(okButton, new Point(10, (int)(ClientRectangle.Size.Height - 50 * heightResizingFactor - 5)));
                Controls.Add(set_btn);
            }
            else if (knxReadGroup.multiGroup == false)
            {
                // A single-address read group gets the write layout, with use_int hidden because
                // it has no meaning for reads.
                InitWriteGroupUI(this.KnxGroupAddress, preselectedGroup, force);
                use_int.Visible = false;

            }
            else
            {
                // Re-clones the shared tree only when something marked it changed, then shows just
                // the first level under the root.
                if (commonDefs.ets_node_changed && commonDefs.ets_node != null)
                {
                    treeView1.Hide();
                    treeView1.Nodes.Clear();
                    treeView1.Nodes.Add((TreeNode)commonDefs.ets_node.Clone());
                    treeView1.CollapseAll();
                    treeView1.Nodes[0].Expand();
                    treeView1.Show();
                    commonDefs.ets_node_changed = false;
                }
                // The tab control must exist before UpdateAnchorsDockAndPanelSizes, which sizes
                // and places it.
                CreateTabControlForInterfaces();
                UpdateAnchorsDockAndPanelSizes();
                if (knxReadGroup.multiGroup == false)
                {
                    this.MinimumSize = this.Size;
                    HideControls(okButton, groupAddress, remove_btn, readPanel);
                }
                else
                {
                    ShowControls(okButton, groupAddress, remove_btn, readPanel);
                }
                headerToolStrip.Show();
                headerVerticalSpace = 32;
                // Overrides the width that UpdateAnchorsDockAndPanelSizes just computed.
                this.Width = 760;
                // A preselected group is found and selected. The last selected group is passed
                // with select false, and with that flag FindAndSelectGroup changes nothing.
                if (!string.IsNullOrEmpty(preselectedGroup))
                {
                    FindAndSelectGroup(preselectedGroup, true);
                }
                else if (commonDefs.last_selected_group != null)
                {
                    FindAndSelectGroup(commonDefs.last_selected_group, false);
                }

                if (commonDefs.ets_node == null) treeView1.Hide();
            }
        }
        /// <summary>
        /// Builds the write layout: one address in the text box and the use_int box in writePanel.
        /// This is compact when there is no tree data, otherwise tabs on the left and the panel on
        /// the right.
        /// </summary>
        private void InitWriteGroupUI(KnxGroupAddress knxGroupAddress, string preselectedGroup, bool force)
        {
            // The rebuild is skipped for an unchanged view unless forced or unless the owner's
            // ToString equals this exact string, in which case it always rebuilds.
            if (CurrentKnxView == AvailableKnxViews.Write && !force && Owner?.ToString() != "AlvoNo.SheetEditorForm, Text: conversion")
            {
                return;
            }

            CurrentKnxView = AvailableKnxViews.Write;
            readPanel.Visible = false;
            // Hidden while the layout changes and made visible again at the end of the method.
            groupAddress.Visible = false;
            KnxWriteGroup knxWriteGroup = null;
            if (knxGroupAddress is KnxWriteGroup)
            {
                knxWriteGroup = knxGroupAddress as KnxWriteGroup;
                // use_int is enabled only when the group allows it, and a group that does not
                // allow it has internal_use forced off before the box mirrors it.
                use_int.Enabled = knxWriteGroup.internal_enabled;

                if (!knxWriteGroup.internal_enabled)
                {
                    knxWriteGroup.internal_use = false;
                }
                use_int.Checked = knxWriteGroup.internal_use;
                if (!use_int.Visible)
                {
                    use_int.Visible = true;
                }
            }
            // Only the first group is shown; a write layout handles one address.
            if (knxGroupAddress.groups.Count > 0)
            {
                groupAddress.Text = knxGroupAddress.groups[0].ToString();
            }

            if ((commonDefs.ets_node == null || commonDefs.ets_node?.Nodes?.Count == 0) && (commonDefs.SecondaryInterfaces == null || commonDefs.SecondaryInterfaces?.Count == 0 || !commonDefs.SecondaryInterfacesEnabled))
            {
                var widthResizingFactor = CurrentAutoScaleDimensions.Width / 6f;
                var heightResizingFactor = CurrentAutoScaleDimensions.Height / 13f;
                // Panel width is at least 220 px (200 plus 20), more if the check box text is
                // wider.
                int useIntMargin = System.Math.Max(200, use_int.Width) + 20;
                this.MinimumSize = new Size((int)(300 * widthResizingFactor), (int)(200 * heightResizingFactor));
                Size = MinimumSize;

                writePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                writePanel.Size = new Size((int)(useIntMargin * widthResizingFactor), (int)(40 * heightResizingFactor));
                writePanel.Location = new Point((int)(10 * widthResizingFactor), (int)(51 * heightResizingFactor));

                okButton.Location = new Point(10, (int)(ClientRectangle.Size.Height - 25 * heightResizingFactor - 5));
                okButton.Size = new Size(ClientRectangle.Width - 20, (int)(25 * heightResizingFactor));
                okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                okButton.Visible = true;

                // Adds the shared set button above OK. GetSetButton returns the existing one if it
                // was already added, and adding a control already in Controls leaves it there.
                var set_btn = GetSetButton(okButton, new Point(10, (int)(ClientRectangle.Size.Height - 50 * heightResizingFactor - 5)));
                Controls.Add(set_btn);

                groupAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                groupAddress.Size = new Size(okButton.Width, (int)(groupAddress.Height * heightResizingFactor));
                groupAddress.Location = new Point((int)(10 * widthResizingFactor), (int)(25 * heightResizingFactor));
                HideControls(headerToolStrip, treeView1);
                headerVerticalSpace = 0;
            }
            else
            {
                CreateTabControlForInterfaces();
                UpdateAnchorsDockAndPanelSizes();
                headerToolStrip.Visible = true;
                headerVerticalSpace = 28;
                if (commonDefs.ets_node_changed && commonDefs.ets_node != null)
                {
                    treeView1.Nodes.Clear();
                    treeView1.Nodes.Add((TreeNode)commonDefs.ets_node.Clone());
                    treeView1.CollapseAll();
                    treeView1.Nodes[0].Expand();
                    commonDefs.ets_node_changed = false;
                }
                // Makes the list fill readPanel, even though readPanel is hidden in this layout.
                group_list.Height = group_list.Parent.Height;
                this.Width = 760;
                if (!string.IsNullOrEmpty(preselectedGroup))
                {
                    FindAndSelectGroup(preselectedGroup, true);
                }
                else if (commonDefs.last_selected_group != null)
                {
                    FindAndSelectGroup(commonDefs.last_selected_group, false);
                }
                else if (treeView1.Nodes.Count > 0)
                {
                    treeView1.SelectedNode = treeView1.Nodes[0];
                    treeView1.SelectedNode.EnsureVisible();
                }

                if (commonDefs.ets_node == null) treeView1.Hide();
            }
            writePanel.Visible = true;
            groupAddress.Visible = true;
        }

      /// <summary>
      /// Lays out the tabbed view: the window size, the tab control on the left, and the text box,
      /// panels and buttons on the right. The scale factors work as in InitUI.
      /// </summary>
      private void UpdateAnchorsDockAndPanelSizes()
{
    var borderWidth = SystemInformation.BorderSize.Width;
    var titleBody   = SystemInformation.CaptionHeight;
    const int margin = 10;
    // At least 220 px, as in InitWriteGroupUI, and reused below as the width of both right-hand
    // panels.
    int useIntMargin = Math.Max(200, use_int.Width) + 20;

    // ----------------------------
    // UI scale
    // ----------------------------
    var widthResizingFactor  = CurrentAutoScaleDimensions.Width  / 6f;
    var heightResizingFactor = CurrentAutoScaleDimensions.Height / 13f;

    // ----------------------------
    // Window size
    // ----------------------------
    const int baseHeight = 540;

    // At scale 1 with a narrow check box this gives 298 + 220 + 10 = 528 by 540 px.
    Size = new Size(
        (int)((298 + useIntMargin + 10) * widthResizingFactor),
        (int)(baseHeight * heightResizingFactor)
    );

    // Pinning the minimum to the computed size stops the window from shrinking below the layout.
    MinimumSize = Size;

    // ----------------------------
    // TabControl (left panel)
    // ----------------------------
    tabControl.Size = new Size(
        (int)(290 * widthResizingFactor),
        ClientRectangle.Height - headerVerticalSpace - 9
    );

    // The tab control starts 12 px below the header offset and fills the client height below it,
    // less 9 px.
    tabControl.Location = new Point(0, headerVerticalSpace + 12);

    // ----------------------------
    // Buttons
    // ----------------------------
    okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    okButton.BringToFront();

    // This first OK position only serves as the lower bound for the panel heights below; OK is
    // moved again further down.
    okButton.Location = new Point(
     (int)((this.Width - okButton.Width - 30) * widthResizingFactor),
     (int)((baseHeight - titleBody - okButton.Height - 2*margin) * heightResizingFactor)
);

    
    okButton.Visible = true;

    // ----------------------------
    // Panels on right side
    // ----------------------------
    writePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
    // Each panel reaches from its current top down to 20 px above OK. The panels are moved after
    // this, so the height uses their previous top.
    writePanel.Size = new Size(
        useIntMargin,
        okButton.Location.Y - writePanel.Location.Y - (2*margin)
    );

    readPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
    readPanel.Size = new Size(
        useIntMargin,
        okButton.Location.Y - readPanel.Location.Y - (2*margin)
    );

    // ----------------------------
    // Group address textbox
    // ----------------------------
    groupAddress.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    // The text box goes right of the tab control plus 5 px, level with the header offset, and the
    // panels start 26 px below it.
    groupAddress.Location = new Point(
        (int)((tabControl.Width + 5) * widthResizingFactor),
        headerVerticalSpace
    );
    groupAddress.Size = new Size(
        writePanel.Width - 16,
        groupAddress.Height
    );

    writePanel.Location = new Point(
        (int)((tabControl.Width + 5) * widthResizingFactor),
        (int)((groupAddress.Location.Y + 26) * heightResizingFactor)
    );

    readPanel.Location = new Point(
        (int)((tabControl.Width + 5) * widthResizingFactor),
        (int)((groupAddress.Location.Y + 26) * heightResizingFactor)
    );

    // ----------------------------
    // Group list / buttons inside readPanel
    // ----------------------------
    group_list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
    group_list.Location = new Point(0, 0);
    group_list.Height = group_list.Parent.Height;

    // add, edit and remove form a column just right of the list, each 5 px below the one before.
    add_btn.Location = new Point(group_list.Width + margin - 1, 0);
    edit_btn.Location = new Point(group_list.Width + margin - 1, add_btn.Location.Y + add_btn.Height + 5);
    remove_btn.Location = new Point(group_list.Width + margin - 1, edit_btn.Location.Y + edit_btn.Height + 5);

    // ----------------------------
    // Move OK button to panel coords
    // ----------------------------
    okButton.Location = new Point(
        (int)((tabControl.Width + 4) * widthResizingFactor),
        Size.Height - 75);
        okButton.Size = new Size(
        writePanel.Width - 16,
        okButton.Height
    );

    // ----------------------------
    // Set button for writePanel
    // ----------------------------
    if (CurrentKnxView == AvailableKnxViews.Write)
    {
        var set_btn = GetSetButton(
            okButton,
            new Point(
                (int)((tabControl.Width + 4) * widthResizingFactor),
                Size.Height - 105
            )
        );

        set_btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        Controls.Add(set_btn);
        set_btn.BringToFront();
    }
}


        /// <summary>
        /// Creates the tab control on first use. On later calls it saves the selected tab index and
        /// that tab's selected node before CreateTabControlForInterfaces replaces the pages.
        /// </summary>
        private void SetTabControl()
        {
            if (tabControl == null)
            {
                tabControl = new TabControl();
                tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                tabControl.Name = TAB_CONTROL_NAME;
            }
            else
            {
                backUpSelectedIndex = tabControl.SelectedIndex;
                // Takes the first TreeView on the selected page; each page built by GetTabPage
                // holds exactly one.
                var currentInterfaceTab = tabControl.TabPages[backUpSelectedIndex].Controls.OfType<TreeView>().FirstOrDefault(c => c != null);
                if (currentInterfaceTab.SelectedNode != null)
                {
                    backUpSelectedNode = currentInterfaceTab.SelectedNode;
                }
                
            }

        }

        /// <summary>
        /// Returns the one button named "SetButton", making an existing one visible, or creates it.
        /// A new button is not yet in Controls, so callers add it. Its X and size come from
        /// closeButton; only the Y of location is used.
        /// </summary>
        private Button GetSetButton(Button closeButton, Point location)
        {
            var key = "SetButton";
            if (Controls[key] != null)
            {
                Controls[key].Visible = true;
                return (Button)Controls[key];
            }

            this.setButton = new Button();
            setButton.Name = "SetButton";
            setButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            setButton.Location = new Point(closeButton.Location.X, location.Y);
            setButton.Size = closeButton.Size;
            setButton.Text = Resources.strings.Set;
            setButton.Visible = true;
            setButton.MouseClick += SetButton_MouseClick;
            return setButton;
        }
        /// <summary>
        /// Closes the window only when SetKnxGroupInSelectedProperty returns true. That happens
        /// only on its Tag-null path with a MyCommandParamEditorForm owner.
        /// </summary>
        private void SetButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (SetKnxGroupInSelectedProperty())
            {
                // The opacity handlers are removed first so Activated and Deactivate fired while
                // closing do not touch a disposing form.
                Activated -= ETS_Activated;
                Deactivate -= ETS_Deactivate;
                Close();
            }
        }
        /// <summary>
        /// Wraps a tree in a new page sized like the tab control.
        /// </summary>
        private TabPage GetTabPage(string title, ref TreeView treeView, Size tabSize)
        {
            var tabPage = new TabPage(title)
            {
                Size = tabSize
            };
            treeView.Size = tabSize;
            tabPage.Controls.Add(treeView);
            return tabPage;
        }
        /// <summary>
        /// Builds a tree for a secondary interface that shares treeView1's image list and the same
        /// select and double-click handlers, so picking in any tab works the same.
        /// </summary>
        private TreeView GetSecondaryTreeView()
        {
            
            var secondaryTreeView = new TreeView()
            {
                HideSelection = false,
                Dock = DockStyle.Fill,
                ImageList = treeView1.ImageList,
                Size = treeView1.Size,
                TreeViewNodeSorter = new NodeSorter()
            };
            secondaryTreeView.AfterSelect += TreeView_AfterSelect;
            secondaryTreeView.DoubleClick += TreeView_DoubleClick;
            return secondaryTreeView;
        }

        /// <summary>
        /// Rebuilds the pages: the primary tree first when present, then one page per secondary
        /// interface node, and adds the tab control to the form again with the earlier tab and node
        /// reselected.
        /// </summary>
        private void CreateTabControlForInterfaces()
        {
            // Detached first so that the Controls.Add below places it again rather than leaving it
            // under its old parent.
            if (tabControl?.Parent != null)
            {
                tabControl.Parent.Controls.Remove(tabControl);
            }
            if (tabControl != null)
            {
                // When secondary interfaces were switched off while extra pages exist, or a
                // refresh of them is requested, every page after the first is removed so the first
                // one stays.
                if ((tabControl.TabPages.Count > 1 && commonDefs.SecondaryInterfacesEnabled == false) ||
                                                      commonDefs.RefreshSecondaryInterfaces)
                {
                    var test = tabControl.TabPages.OfType<TabPage>();
                    var count = 0;
                    foreach (var page in test)
                    {
                        if (count != 0)
                        {
                            tabControl.TabPages.RemoveAt(1);
                        }

                        count++;
                    }
                }
            }

            SetTabControl();

            List<TabPage> tabPages = new List<TabPage>();
            if (commonDefs.ets_node != null)
            {
                // treeView1 is reused as the primary page's tree, so its handlers and contents
                // carry over.
                tabPages.Add(GetTabPage("KNX Primary Interface", ref treeView1, tabControl.Size));
            }

            if (commonDefs.SecondaryInterfacesEnabled && commonDefs.SecondaryInterfaces != null && commonDefs.SecondaryInterfaces.Count > 0)
            {
                foreach (TreeNode interfaceNode in commonDefs.SecondaryInterfaces)
                {
                    var treeView = GetSecondaryTreeView();
                    // Each interface node is cloned for the same reason as the primary tree: a
                    // node can sit in only one TreeView.
                    treeView.Nodes.Add((TreeNode)interfaceNode.Clone());
                    treeView.ExpandAll();
                    var tabPage = GetTabPage(interfaceNode.Text, ref treeView, tabControl.Size);
                    tabPages.Add(tabPage);
                }
            }
            // Pages are replaced as a whole, so the page count always matches the current
            // interfaces.
            tabControl.TabPages.Clear();
            tabControl.TabPages.AddRange(tabPages.ToArray());
            treeView1.Location = new Point(treeView1.Location.X, 0);
            treeView1.Dock = DockStyle.Fill;

            // Restores the tab saved by SetTabControl; on the first build the saved index is still
            // 0.
            tabControl.SelectedIndex = backUpSelectedIndex;
            Controls.Add(tabControl);
            // The saved node is found again by its text in the restored tab, since the nodes there
            // are new clones.
            if(backUpSelectedNode != null) 
            {
                var treeViewFromControl = tabControl.TabPages[backUpSelectedIndex].Controls.OfType<TreeView>().FirstOrDefault(c => c != null);
                SearchRecursive(ref treeViewFromControl, treeViewFromControl.Nodes, backUpSelectedNode.Text);
            }
            tabControl.Visible = true;

        }

        /// <summary>
        /// Depth-first search that selects the first node whose Text equals searchFor and stops;
        /// returns whether a match was found.
        /// </summary>
        private bool SearchRecursive(ref TreeView treeView, TreeNodeCollection nodes, string searchFor)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text == searchFor)
                {
                    treeView.SelectedNode = node;
                    return true;
                }

                if (SearchRecursive(ref treeView, node.Nodes, searchFor))
                {
                    return true;
                }
            }
            return false;
        }

        #region Control events

        /// <summary>
        /// Handles a selection in any interface tree. Only level 3 nodes (root, then three levels
        /// down) are group addresses; other levels are ignored.
        /// </summary>
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var tmp_treeview = sender as TreeView;
            // With both panels hidden (compact mode before layout), a selection has nothing to
            // update.
            if (!readPanel.Visible && !writePanel.Visible) { return; }
            if (tmp_treeview.SelectedNode.Level == 3)
            {
                // The address is the first space-separated word of the grandparent, parent and
                // node texts. For example, "1 Light", "2 Floor" and "3 Lamp" give "1/2/3".
                SelectedKnxGroupAddressString = tmp_treeview.SelectedNode.Parent.Parent.Text.Split(new char[] { ' ' })[0] + '/' + tmp_treeview.SelectedNode.Parent.Text.Split(new char[] { ' ' })[0] + '/' + tmp_treeview.SelectedNode.Text.Split(new char[] { ' ' })[0];
                if (tmp_treeview.SelectedNode == null) return;
                // A Tag on the tree's root is appended as a suffix to every address from that
                // tree; secondary interface trees can carry one this way.
                if (tmp_treeview.Nodes[0].Tag != null)
                {
                    SelectedKnxGroupAddressString += tmp_treeview.Nodes[0].Tag.ToString();
                }
                groupAddress.Text = SelectedKnxGroupAddressString;
                commonDefs.last_selected_group = SelectedKnxGroupAddressString;
                if (SelectedKnxGroupChangedDelegate != null) SelectedKnxGroupChangedDelegate();
                // The list entry is highlighted only when the address already appears in the bound
                // list; a single click never adds it.
                if (readPanel.Visible == true && ((List<KnxGroupBase>)group_list.DataSource).FirstOrDefault(a => a.ToString() == SelectedKnxGroupAddressString) != null)
                {
                    group_list.ClearSelected();
                    group_list.SelectedItem = groupAddress.Text;
                }
            }
        }
        /// <summary>
        /// A double-click on a level 3 node commits the address. In the read layout it is added to
        /// the list, otherwise it replaces the group's addresses, and then the property is written.
        /// </summary>
        private void TreeView_DoubleClick(object sender, EventArgs e)
        {
            var tmp_treeview = sender as TreeView;
            if (tmp_treeview.SelectedNode != null && tmp_treeview.SelectedNode.Level == 3)
            {
                SelectedKnxGroupAddressString = tmp_treeview.SelectedNode.Parent.Parent.Text.Split(new char[] { ' ' })[0] + '/' + tmp_treeview.SelectedNode.Parent.Text.Split(new char[] { ' ' })[0] + '/' + tmp_treeview.SelectedNode.Text.Split(new char[] { ' ' })[0];                
                if (tmp_treeview.SelectedNode == null) return;
                if (tmp_treeview.Nodes[0].Tag != null)
                {
                    SelectedKnxGroupAddressString += tmp_treeview.Nodes[0].Tag.ToString();
                }
                var knxGroupAddress = KnxGroupBase.GetInstance(SelectedKnxGroupAddressString);
                // Clearing the selection makes a later click on the same node raise AfterSelect
                // again.
                tmp_treeview.SelectedNode = null;
                if (readPanel.Visible == true)
                {
                    // A duplicate is only selected in the list and the method returns without
                    // writing the property.
                    foreach (KnxGroupBase obj in group_list.Items)
                    {
                        if (obj.ToString() == knxGroupAddress.ToString())
                        {
                            group_list.SelectedItem = obj;
                            return;
                        }
                    }
                    KnxGroupAddress.groups.Add(knxGroupAddress);
                    List<KnxGroupBase> tmp_list = (List<KnxGroupBase>)group_list.DataSource;
                    groupAddress.Text = string.Empty;
                    // ListBox does not notice changes to a plain List, so DataSource is cleared
                    // and set again to force a redraw.
                    group_list.DataSource = null;
                    group_list.DataSource = tmp_list;
                    group_list.ClearSelected();
                    group_list.SelectedItem = SelectedKnxGroupAddressString;
                }
                else if (this.KnxGroupAddress != null)
                {
                    // A write or single-address group holds exactly one address, so its list is
                    // replaced rather than extended.
                    this.KnxGroupAddress.groups = new List<KnxGroupBase>();
                    this.KnxGroupAddress.groups.Add(knxGroupAddress);
                }
                commonDefs.last_selected_group = SelectedKnxGroupAddressString;
                SetKnxGroupInSelectedProperty();
            }
        }

        // The Tuple contains the object and the property
        // The Object.property is already known, here we need the value of the property, which is a KnxGroupAddress, KnxReadGroup or KnxWriteGroup
        // Depending on the dataType it will determin which control has to be read
        private bool IsValidKnxAddress(PropertyDescriptor propertyDescriptor, out string address)
        {
            var knxAddress = address = string.Empty;
            // A multi-group read property takes the address from the selected list item; every
            // other case takes it from the text box.
            if (propertyDescriptor.PropertyType == typeof(KnxReadGroup) && ((this.KnxGroupAddress as KnxReadGroup).multiGroup == true))
            {
                knxAddress = group_list?.SelectedItem?.ToString();
            }
            else
            {
                knxAddress = groupAddress.Text;
            }

            // An empty address counts as valid and leaves address empty, so a cleared selection
            // can still be written.
            if (string.IsNullOrEmpty(knxAddress)) return true;

            // The check takes the address by ref and may rewrite it, so the value stored in
            // address is the checked form.
            if (!KNXObject.isValidKnxGroup(ref knxAddress))
            {
                MessageBox.Show(this, Resources.strings.KNX_Group_Error, "KNX Group Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (KnxGroupBase.ContainsInterface(knxAddress) && !commonDefs.SecondaryInterfacesEnabled)
            {
                MessageBox.Show(this, Resources.strings.KNX_Interface_Error, Resources.strings.Error_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            address = knxAddress;
            return true;
        }
        /// <summary>
        /// Writes the chosen group into the property named by Tag. It validates the address, builds
        /// a new KnxReadGroup, KnxWriteGroup or single KnxGroupBase, stores it in the object and in
        /// KnxGroupAddress, then calls the refresh and change delegates.
        /// </summary>
        private bool SetKnxGroupInSelectedProperty()
        {
            // Without a Tag there is no property to set. The one exception is an owner of type
            // MyCommandParamEditorForm: Tag is given the current group and the OK path runs,
            // returning true.
            if (this.Tag == null)
            {
                var isUnitTests = this.Owner.GetType() == typeof(MyCommandParamEditorForm);
                if (isUnitTests)
                {
                    this.Tag = this.KnxGroupAddress;
                    ok_btn_Click(this.okButton, new EventArgs());
                    return true;
                }
                return false;
            }

            #region GetValuesFromUi_&_V-check

            // Tag must hold the target object and the PropertyDescriptor of the property to set.
            var tmp_tuple = this.Tag as Tuple<object, PropertyDescriptor>;
            var or = tmp_tuple.Item1;
            var pd = tmp_tuple.Item2;
            if (!IsValidKnxAddress(pd, out string knxAddress))
            {
                return false;
            }
            #endregion

            if (pd.PropertyType == typeof(KnxReadGroup))
            {
                // Visibility of readPanel decides multi-group mode, matching the layout
                // InitReadGroupUI chose.
                bool isMultiGroup = readPanel.Visible;

                var knxReadGroup = new KnxReadGroup(isMultiGroup);
                if (isMultiGroup)
                {
                    // The new group takes the list bound to group_list, so later list edits change
                    // the stored group's list too.
                    knxReadGroup.groups = (List<KnxGroupBase>)group_list.DataSource;
                }
                else if (!string.IsNullOrWhiteSpace(knxAddress))
                {
                    knxReadGroup.groups.Add(KnxGroupBase.GetInstance(knxAddress));
                }
                pd.SetValue(or, knxReadGroup);
                this.KnxGroupAddress = knxReadGroup;
            }
            else if (pd.PropertyType == typeof(KnxWriteGroup))
            {
                // use_int's enabled state carries the group's permission over, and its check state
                // is copied only when that permission is set.
                var writeGroup = new KnxWriteGroup(use_int.Enabled, knxAddress);
                if (writeGroup.internal_enabled)
                {
                    writeGroup.internal_use = use_int.Checked;
                }
                pd.SetValue(or, writeGroup);
                this.KnxGroupAddress = writeGroup;
            }
            else
            {
                // Any other property type gets a single KnxGroupBase built from
                // SelectedKnxGroupAddressString, not from the validated text box address.
                var knxGroupAddress = new KnxGroupAddress();
                knxGroupAddress.groups.Add(KnxGroupBase.GetInstance(SelectedKnxGroupAddressString));
                this.KnxGroupAddress = knxGroupAddress;
                pd.SetValue(or, KnxGroupBase.GetInstance(SelectedKnxGroupAddressString));
            }

            if (RefreshDelegate != null)
            {
                RefreshDelegate();
            }
            if (SelectedKnxGroupChangedDelegate !=null)SelectedKnxGroupChangedDelegate();

            // Writing the property still returns false, so SetButton_MouseClick keeps the window
            // open on this path.
            return false;
        }
        public void EnableUI()
        {
            foreach (Control c in this.Controls)
            {
                c.Enabled = true;
            }
            UIEnabled = true;
        }

        /// <summary>
        /// Disables every direct child of the form except the OK button, found by name. Controls
        /// nested in panels follow their parent's state.
        /// </summary>
        public void DisableUI()
        {
            foreach (Control c in this.Controls)
            {
                if (c.Name != this.okButton.Name)
                {
                    c.Enabled = false;
                }
            }
            UIEnabled = false;
        }
        /// <summary>
        /// Looks through each tab's tree for the node keyed by the group's address and, when select
        /// is true, switches to that tab, selects the node and collapses unrelated branches.
        /// Unparsable input returns silently.
        /// </summary>
        private void FindAndSelectGroup(string group, bool select)
        {
            var tabControl = (from control in Controls.OfType<Control>() where control.GetType() == typeof(TabControl) select control).FirstOrDefault();
            if (tabControl == null) { return; }
            foreach (TabPage treeTabs in ((TabControl)tabControl).TabPages)
            {
                var treeView = (from control in treeTabs.Controls.OfType<Control>() where control.GetType() == typeof(TreeView) select control).FirstOrDefault();
                if (treeView != null)
                {
                    KnxGroupBase tmpGroupBase = null;
                    try
                    {
                        tmpGroupBase = KnxGroupBase.GetInstance(group);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // An address carrying an interface number only matches tabs whose title
                    // contains that number; other tabs are skipped.
                    if (tmpGroupBase.HasInterface)
                    {
                        if (!treeTabs.Text.Contains(tmpGroupBase.InterfaceNumber.ToString())) { continue; }
                    }
                    var nodeKey = tmpGroupBase.Address;
                    // TreeNodeCollection.Find matches node Name keys at every depth, so tree nodes
                    // must be named by their plain address.
                    TreeNode[] tmpNodeArray = ((TreeView)treeView).Nodes.Find(nodeKey, true);
                    if (tmpNodeArray.Length != 0)
                    {
                        if (select)
                        {
                            ((TabControl)tabControl).SelectedTab = treeTabs;
                            ((TreeView)treeView).Focus();
                            ((TreeView)treeView).SelectedNode = tmpNodeArray[0];
                            ((TreeView)treeView).SelectedNode.EnsureVisible();
                            RefreshTreeViewCollapsedStatus(((TreeView)treeView).SelectedNode, treeTabs);
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks from the selected node up to the root. At each level it collapses every sibling
        /// branch that has children, and also the selected node's own child branches, leaving only
        /// the path to the selection open. It then switches the tab control to the given page.
        /// </summary>
        private void RefreshTreeViewCollapsedStatus(TreeNode selectedTreeNode, TabPage selectedTabPage)
        {
            var parentNode = selectedTreeNode;
            var grandParentNode = parentNode;
            // First pass: the current node is the selected node itself, so its child branches are
            // collapsed. Each later pass moves one level up and skips the node it came from.
            while (grandParentNode != null)
            {
                foreach (TreeNode node in grandParentNode.Nodes)
                {
                    if (parentNode != node)
                    {
                        if (node.Nodes.Count > 0)
                        {
                            node.Collapse();
                        }
                    }
                }
                parentNode = grandParentNode;
                if (grandParentNode.Parent == null)
                {
                    break;
                }
                grandParentNode = parentNode.Parent;
            }
            selectedTreeNode.TreeView.SelectedNode.EnsureVisible();
            // Uses the field tabControl, the same control that FindAndSelectGroup found among the
            // form's controls.
            tabControl.SelectedTab = selectedTabPage;
        }

        private void use_int_CheckStateChanged(object sender, EventArgs e) { }
        /// <summary>
        /// Shows one level: everything collapsed except the root, so only the root's children are
        /// visible.
        /// </summary>
        private void level1_Click(object sender, EventArgs e)
        {
            var tmp_treeview = (from control in tabControl.SelectedTab.Controls.OfType<Control>() where control.GetType() == typeof(TreeView) select control).FirstOrDefault();

            if (tmp_treeview != null)
            {
                var treeview = (TreeView)tmp_treeview;
                treeview.Hide();
                treeview.CollapseAll();
                treeview.Nodes[0].Expand();
                treeview.Show();
            }
        }

        /// <summary>
        /// Shows two levels: the root and each of its children expanded.
        /// </summary>
        private void level2_Click(object sender, EventArgs e)
        {
            var tmp_treeview = (from control in tabControl.SelectedTab.Controls.OfType<Control>() where control.GetType() == typeof(TreeView) select control).FirstOrDefault();

            if (tmp_treeview != null)
            {
                var treeview = (TreeView)tmp_treeview;
                treeview.Hide();
                treeview.CollapseAll();
                treeview.Nodes[0].Expand();
                for (int i = 0; i < treeview.Nodes[0].Nodes.Count; i++)
                {
                    treeview.Nodes[0].Nodes[i].Expand();
                }
                treeview.Show();
            }
        }

        /// <summary>
        /// Expands every node; CollapseAll first resets any partial state.
        /// </summary>
        private void level3_Click(object sender, EventArgs e)
        {
            var tmp_treeview = (from control in tabControl.SelectedTab.Controls.OfType<Control>() where control.GetType() == typeof(TreeView) select control).FirstOrDefault();

            if (tmp_treeview != null)
            {
                var treeview = (TreeView)tmp_treeview;
                treeview.Hide();
                treeview.CollapseAll();
                treeview.ExpandAll();
                treeview.Show();
            }
        }
        /// <summary>
        /// Reports OK to a caller using ShowDialog; a non-modal window simply closes.
        /// </summary>
        private void ok_btn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Removes every selected entry from the bound list, rebinds so the ListBox redraws, clears
        /// the text box when the list is empty, and writes the property.
        /// </summary>
        private void RemoveFromDataSourceButtonClick(object sender, EventArgs e)
        {
            // remove_btn_Click
            var tmp_selected_items = group_list.SelectedItems;
            var tmp_list = (List<KnxGroupBase>)group_list.DataSource;
            foreach (KnxGroupBase obj in tmp_selected_items)
            {
                tmp_list.Remove(obj);
            }
            group_list.SelectedItems.Clear();
            group_list.DataSource = null;
            group_list.DataSource = tmp_list;
            if (group_list.Items.Count == 0)
            {
                groupAddress.Text = string.Empty;
            }

            SetKnxGroupInSelectedProperty();
        }

        /// <summary>
        /// Replaces the single selected entry with the text box address, which must be valid and
        /// must not name an interface while secondary interfaces are off. After an invalid entry
        /// the list is still rebound, the text cleared and the property written.
        /// </summary>
        private void edit_btn_Click(object sender, EventArgs e)
        {
            if (group_list.SelectedItems.Count == 1)
            {
                var tmp_list = (List<KnxGroupBase>)group_list.DataSource;

                string tmp_new_group = groupAddress.Text;
                if (KNXObject.isValidKnxGroupNum(ref tmp_new_group))
                {
                    if (KnxGroupBase.ContainsInterface(tmp_new_group) && !commonDefs.SecondaryInterfacesEnabled)
                    {
                        MessageBox.Show(commonDefs.main_form, Resources.strings.KNX_Interface_Error, Resources.strings.Error_Caption, MessageBoxButtons.OK);
                        return;
                    }
                    tmp_list[group_list.SelectedIndex] = KnxGroupBase.GetInstance(tmp_new_group);
                }
                else
                {
                    MessageBox.Show(commonDefs.main_form, Resources.strings.KNX_Group_Error, Resources.strings.Error_Caption, MessageBoxButtons.OK);
                }
                group_list.SelectedItems.Clear();
                group_list.DataSource = null;
                group_list.DataSource = tmp_list;
                groupAddress.Text = "";
                SetKnxGroupInSelectedProperty();
            }
        }

        /// <summary>
        /// Appends the text box address when it is valid, allowed and not already present, then
        /// selects it, clears the text and writes the property. A duplicate is ignored without any
        /// message.
        /// </summary>
        private void add_btn_Click(object sender, EventArgs e)
        {
            var tmp_list = (List<KnxGroupBase>)group_list.DataSource;
            string new_group = groupAddress.Text;
            if (KNXObject.isValidKnxGroupNum(ref new_group))
            {
                if (KnxGroupBase.ContainsInterface(new_group) && !commonDefs.SecondaryInterfacesEnabled)
                {
                    MessageBox.Show(this, Resources.strings.KNX_Interface_Error, Resources.strings.Error_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!tmp_list.Any(g => g.ToString() == new_group.ToString()))
                {
                    tmp_list.Add(KnxGroupBase.GetInstance(new_group));
                    group_list.DataSource = null;
                    group_list.DataSource = tmp_list;
                    group_list.SelectedItems.Clear();
                    group_list.SelectedIndex = group_list.Items.Count - 1;
                    groupAddress.Text = "";
                    SetKnxGroupInSelectedProperty();
                    return;
                }
            }
            else
            {
                MessageBox.Show(commonDefs.main_form, Resources.strings.KNX_Group_Error, Resources.strings.Error_Caption, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// In the read layout, add and edit are usable only while the text box holds something.
        /// </summary>
        private void group_addr_TextChanged(object sender, EventArgs e)
        {
            if (readPanel.Visible == true)
            {
                if (string.IsNullOrEmpty(groupAddress.Text))
                {
                    edit_btn.Enabled = false;
                    add_btn.Enabled = false;
                }
                else
                {
                    edit_btn.Enabled = true;
                    add_btn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Edit depends only on a selection existing; a selected item becomes the current address,
        /// the remembered last group and the text box contents, and listeners are told.
        /// </summary>
        private void group_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            edit_btn.Enabled = group_list.SelectedIndex > -1;
            if (edit_btn.Enabled)
            {
                commonDefs.last_selected_group = group_list.SelectedItem.ToString();
                SelectedKnxGroupAddressString = group_list.SelectedItem.ToString();
                groupAddress.Text = group_list.SelectedItem.ToString();
                if (SelectedKnxGroupChangedDelegate != null) SelectedKnxGroupChangedDelegate();
            }
        }

        #endregion


        /// <summary>
        /// Resets all shared interface state: no primary tree, an empty secondary list, and both
        /// secondary flags off.
        /// </summary>
        public static void ClearInterfaces()
        {
            commonDefs.ets_node = null;
            commonDefs.SecondaryInterfaces = new List<TreeNode>();
            commonDefs.RefreshSecondaryInterfaces = false;
            commonDefs.SecondaryInterfacesEnabled = false;
        }

        /// <summary>
        /// Disables the controls and asks the user whether to go on. Yes removes the tab control
        /// and forces a full rebuild of the layout; No closes the window.
        /// </summary>
        public void ShowBlockDialog()
        {
            DisableUI();
            var result = MessageBox.Show(this, Resources.strings.ETS_ERROR_MESSAGE, Resources.strings.ETS_ERROR_HEADER, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (result == DialogResult.Yes)
            {
                this.Controls.Remove(tabControl);
                RefreshByGroupType(this.KnxGroupAddress, SelectedKnxGroupAddressString, true);
                EnableUI();
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Returns early while disposing so the opacity is not changed on a form being torn down.
        /// </summary>
        private void ETS_Activated(object sender, EventArgs e)
        {
             if ((sender as ETS).Disposing) return;
            (sender as Form).Opacity = ACTIVATED;
        }

        private void ETS_Deactivate(object sender, EventArgs e)
        {
            if ((sender as ETS).Disposing) return;
            (sender as Form).Opacity = DEACTIVATED;
        }

        /// <summary>
        /// Saves the text box contents as the selected address, and the window position for the
        /// next ETS constructor.
        /// </summary>
        private void ETS_FormClosing(object sender, FormClosingEventArgs e)
        {
            SelectedKnxGroupAddressString = groupAddress.Text;

            commonDefs.ETS_PreviousPosition = Location;
        }

        /// <summary>
        /// Container for components built in InitializeComponent (the image list); Dispose releases
        /// them.
        /// </summary>
        private IContainer components;
        private TreeView treeView1;
        private ImageList imageList1;
        private ToolStrip headerToolStrip;
        private ToolStripButton level1;
        private ToolStripButton level2;
        private ToolStripButton level3;
        private TextBox groupAddress;
        private Button edit_btn;
        private Button okButton;
        private Button remove_btn;
        private Button add_btn;
        private ListBox group_list;
        private Panel readPanel;
        private Panel writePanel;
        private CheckBox use_int;

        /// <summary>
        /// Standard WinForms disposal: the components container first, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires all controls from the designer resources. It sets AutoScaleMode to
        /// Inherit, which InitUI afterwards switches to Font scaling, and hooks the tree, button,
        /// list and form events used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ETS));
            this.treeView1 = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.headerToolStrip = new ToolStrip();
            this.level1 = new ToolStripButton();
            this.level2 = new ToolStripButton();
            this.level3 = new ToolStripButton();
            this.groupAddress = new TextBox();
            this.edit_btn = new Button();
            this.okButton = new Button();
            this.remove_btn = new Button();
            this.add_btn = new Button();
            this.group_list = new ListBox();
            this.readPanel = new Panel();
            this.writePanel = new Panel();
            this.use_int = new CheckBox();
            this.headerToolStrip.SuspendLayout();
            this.readPanel.SuspendLayout();
            this.writePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.TreeView_AfterSelect);
            this.treeView1.DoubleClick += new EventHandler(this.TreeView_DoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ets_blue.png");
            this.imageList1.Images.SetKeyName(1, "ets_green.png");
            this.imageList1.Images.SetKeyName(2, "ets_red.png");
            // 
            // headerToolStrip
            // 
            this.headerToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.headerToolStrip.ImageScalingSize = new Size(24, 24);
            this.headerToolStrip.Items.AddRange(new ToolStripItem[] {
            this.level1,
            this.level2,
            this.level3});
            resources.ApplyResources(this.headerToolStrip, "headerToolStrip");
            this.headerToolStrip.Name = "headerToolStrip";
            // 
            // level1
            // 
            this.level1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.level1.Image = Resources.strings.Ets_Level0;
            resources.ApplyResources(this.level1, "level1");
            this.level1.Name = "level1";
            this.level1.Click += new EventHandler(this.level1_Click);
            // 
            // level2
            // 
            this.level2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.level2.Image = Resources.strings.Ets_Level1;
            resources.ApplyResources(this.level2, "level2");
            this.level2.Name = "level2";
            this.level2.Click += new EventHandler(this.level2_Click);
            // 
            // level3
            // 
            this.level3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.level3.Image = Resources.strings.Ets_Level2;
            resources.ApplyResources(this.level3, "level3");
            this.level3.Name = "level3";
            this.level3.Click += new EventHandler(this.level3_Click);
            // 
            // groupAddress
            // 
            resources.ApplyResources(this.groupAddress, "groupAddress");
            this.groupAddress.Name = "groupAddress";
            this.groupAddress.TextChanged += new EventHandler(this.group_addr_TextChanged);
            // 
            // edit_btn
            // 
            resources.ApplyResources(this.edit_btn, "edit_btn");
            this.edit_btn.Name = "edit_btn";
            this.edit_btn.UseVisualStyleBackColor = true;
            this.edit_btn.Click += new EventHandler(this.edit_btn_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.ok_btn_Click);
            // 
            // remove_btn
            // 
            resources.ApplyResources(this.remove_btn, "remove_btn");
            this.remove_btn.Name = "remove_btn";
            this.remove_btn.UseVisualStyleBackColor = true;
            this.remove_btn.Click += new EventHandler(this.RemoveFromDataSourceButtonClick);
            // 
            // add_btn
            // 
            resources.ApplyResources(this.add_btn, "add_btn");
            this.add_btn.Name = "add_btn";
            this.add_btn.UseVisualStyleBackColor = true;
            this.add_btn.Click += new EventHandler(this.add_btn_Click);
            // 
            // group_list
            // 
            resources.ApplyResources(this.group_list, "group_list");
            this.group_list.FormattingEnabled = true;
            this.group_list.Name = "group_list";
            this.group_list.SelectionMode = SelectionMode.MultiExtended;
            this.group_list.SelectedIndexChanged += new EventHandler(this.group_list_SelectedIndexChanged);
            // 
            // readPanel
            // 
            resources.ApplyResources(this.readPanel, "readPanel");
            this.readPanel.Controls.Add(this.group_list);
            this.readPanel.Controls.Add(this.edit_btn);
            this.readPanel.Controls.Add(this.add_btn);
            this.readPanel.Controls.Add(this.remove_btn);
            this.readPanel.Name = "readPanel";
            // 
            // writePanel
            // 
            resources.ApplyResources(this.writePanel, "writePanel");
            this.writePanel.Controls.Add(this.use_int);
            this.writePanel.Name = "writePanel";
            // 
            // use_int
            // 
            resources.ApplyResources(this.use_int, "use_int");
            this.use_int.Name = "use_int";
            this.use_int.UseVisualStyleBackColor = true;
            this.use_int.CheckStateChanged += new EventHandler(this.use_int_CheckStateChanged);
            // 
            // ETS
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.groupAddress);
            this.Controls.Add(this.readPanel);
            this.Controls.Add(this.headerToolStrip);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.writePanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ETS";
            this.ShowInTaskbar = false;
            this.Activated += new EventHandler(this.ETS_Activated);
            this.Deactivate += new EventHandler(this.ETS_Deactivate);
            this.FormClosing += new FormClosingEventHandler(this.ETS_FormClosing);
            this.headerToolStrip.ResumeLayout(false);
            this.headerToolStrip.PerformLayout();
            this.readPanel.ResumeLayout(false);
            this.readPanel.PerformLayout();
            this.writePanel.ResumeLayout(false);
            this.writePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
