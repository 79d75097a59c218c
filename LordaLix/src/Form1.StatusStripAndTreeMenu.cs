/*
 * Keeps the main form's bottom status strip and the interface tree's right-click menu in step with
 * the current state. UpdateVpnStatusText and SetServerSerial write into status-strip items, and
 * each text or visibility change is followed by OnResizingWindowBottonStatusStrip, which fits the
 * labels into the width left between the auto-save label and the server drop-down button.
 * SetServerSerial also copies the serial into the open project window or loaded project, the trend
 * line devices' IsServer flags and the system object. The tree helpers look nodes up by key in the
 * tree view picked by the selected tab. PrepareInterfaceRightClickMenu first resets a set of
 * common menu items, then adjusts them by the type of the clicked node's Tag.
 */
using commComponents;
using UIComponents;
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Svg;
using System.Security.Policy;
using sysComponents;
using System.Drawing.Drawing2D;
using UndoMethods;
using PulsarWeb;
using System.Management.Instrumentation;
using Pulsar.UI.Controls;
using System.Security.Cryptography;
using UIComponents.UIGroups;
using Utils;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Hands off to UpdateVpnStatusAsync without awaiting it, so this method returns before
        /// that work completes.
        /// </summary>
        private void UpdateVpnStatus()
        {            
            // Delegate to async method
            UpdateVpnStatusAsync();
        }

        /// <summary>
        /// Updates VPN status text to current state without triggering async operations
        /// Fast UI update for immediate display changes
        /// </summary>
        public void UpdateVpnStatusText()
        {
            // BeginInvoke only queues a re-run on the strip's UI thread and returns at once, so a
            // caller on another thread does not wait for the label to change.
            if (windowBottonStatusStrip.InvokeRequired)
            {
                windowBottonStatusStrip.BeginInvoke(new Action(UpdateVpnStatusText));
                return;
            }

            // Check if user is logged in first
            bool isLoggedIn = cloud_manager?.User?.IsLoggedIn ?? false;
            
            // A null cloud_manager or User counts as logged out. The label is hidden, and the
            // strip is re-fitted so the freed width can go to other labels.
            if (!isLoggedIn)
            {
                VPNtoolStripStatusLabel.Visible = false;
                OnResizingWindowBottonStatusStrip();
                return;
            }

            bool vpnInstalled = commComponents.VpnManager.IsSoftEtherInstalled();
            
            // Both checks must pass to report connected or disconnected. If SoftEther is installed
            // but the virtual NIC is missing, the else branch still shows the "not installed"
            // text.
            if (vpnInstalled && commComponents.VpnManager.IsVirtualNicCreated())
            {
                // Check current state using cached values
                var connectedHubId = commComponents.VpnManager.GetCachedConnectedHubId();
                // Reads only the cached hub id and queries nothing. A null or empty id means
                // disconnected, and any other value means connected.
                bool vpnConnected = !string.IsNullOrEmpty(connectedHubId);

                VPNtoolStripStatusLabel.Visible = true;                    
                
                if (vpnConnected)
                {
                    VPNtoolStripStatusLabel.Text = commComponents.Resources.VpnFormTranslations.Vpn_Connected;
                    VPNtoolStripStatusLabel.Image = Properties.Resources.remote_maint_on;
                }
                else
                {
                    VPNtoolStripStatusLabel.Text = commComponents.Resources.VpnFormTranslations.Vpn_Disconnected;
                    VPNtoolStripStatusLabel.Image = Properties.Resources.remote_maint_off;
                }
                VPNtoolStripStatusLabel.ForeColor = SystemColors.ControlText;
                // The text and icon may have changed width, so the strip is re-fitted after every
                // state change.
                OnResizingWindowBottonStatusStrip();
            }
            else
            {
                // The label stays visible here, unlike the logged-out case, so the user sees the
                // VPN is not available.
                VPNtoolStripStatusLabel.Visible = true;
                VPNtoolStripStatusLabel.Text = commComponents.Resources.VpnFormTranslations.Vpn_NotInstalled;
                VPNtoolStripStatusLabel.Image = Properties.Resources.remote_maint_off;
                VPNtoolStripStatusLabel.ForeColor = SystemColors.ControlText;
                OnResizingWindowBottonStatusStrip();                    
            }          
        }

        /// <summary>
        /// Sets the server serial shown on the status strip and propagates it. The project and
        /// button updates run only when the value differs from the button text. The device flags
        /// and system object update runs whenever the serial is valid, even if it did not change.
        /// </summary>
        private void SetServerSerial(string serverSerialValue, string sender, bool updateUI = true)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so a background caller blocks until the UI thread has
                // finished the whole update.
                Invoke(new Action(() => SetServerSerial(serverSerialValue, sender, updateUI)));
                return;
            }

            // A null serial becomes empty so the text comparison and the IsValid call below work
            // on a non-null string.
            if (serverSerialValue == null)
                serverSerialValue = string.Empty;

            // An unchanged value skips the resize and the project update but still falls through
            // to the device sync below.
            if (serverShortcutsDropDownButton.Text != serverSerialValue)
            {
                serverShortcutsDropDownButton.Text = serverSerialValue;
                OnResizingWindowBottonStatusStrip();

                // With updateUI false, only the status strip button changes, and neither the
                // project window nor the loaded project is touched.
                if (updateUI)
                {
                    // Update UI for open project setting 
                    ProjectManager.OpenWindow openWindow = (ProjectManager.OpenWindow)Application.OpenForms[typeof(ProjectManager.OpenWindow).Name];
                    // Application.OpenForms is indexed by form name, here the type name. If that
                    // window is open, it receives the serial. Otherwise it is written directly
                    // into the loaded project, and never both.
                    if (openWindow != null)
                        openWindow.RefreshCurrentProjectServerSerial(serverSerialValue);
                    else if (ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject != null)
                        ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.ServerSerial = serverSerialValue;
                }
            }

            // Device flags and the system object change only when IsValid reports true for the
            // serial.
            if (serverSerialValue.IsValid())
            {
                // Requires the trend line tree to have a first root node whose children each carry
                // a TrendLine in Tag, because of the direct cast below.
                if (this.trendLineTreeView.Nodes[0].Nodes.Count > 0)
                {
                    foreach (TreeNode item in this.trendLineTreeView.Nodes[0].Nodes)
                    {
                        TrendLine device = (TrendLine)item.Tag;
                        // Makes the device whose Serial matches the only server. For example, with
                        // serial "B", a device "A" flagged as server is cleared and device "B" is
                        // set, while other non-server devices are left untouched.
                        if (device.Serial != serverSerialValue && device.IsServer)
                            device.IsServer = false;
                        else if (device.Serial == serverSerialValue)
                            device.IsServer = true;
                    }
                }

                // When sender is "sys", the system object's server_serial is left as is. Any other
                // sender copies the serial into the SysComp tagged on the system tree's first root
                // node.
                if (sender != "sys")
                {
                    SysComp systemObj = (SysComp)systemTreeView.Nodes[0].Tag;
                    systemObj.server_serial = serverSerialValue;
                }
            }
        }


        /// <summary>
        /// Fits the status labels into the space between the auto-save label and the server
        /// drop-down button. It works on one width value computed up front and never re-measured
        /// after changing an item in the same call.
        /// </summary>
        private void OnResizingWindowBottonStatusStrip()
        {
            // Bounds are not meaningful until the form is shown, so the call is skipped while it
            // is hidden.
            if (Visible == false)
                return; // Do not resize while form is being created/initialized

            // "16" arbitrary offset : necessario per la differenza in posizione delle scritte,
            // non considerando la dimensione del bullet, né l'immagine della freccetta verso il basso del DropDownButton
            int widthAvailableForStatusStrip = serverShortcutsDropDownButton.Bounds.Left - autoSaveMessageToolStripStatusLabel.Bounds.Right - 16;

            // visibility of messages has higher priority than server manager shortcut
            if (genericMessagesToolStripStatusLabel.Visible == false)
            {
                // A hidden generic message label is re-shown only if its measured text plus 16
                // pixels fits. For example, with the button's left edge at 600 and the auto-save
                // label's right edge at 400, the width is 184, so text measuring 150 (150 + 16 =
                // 166 < 184) is shown. This branch never hides the label.
                Size size = TextRenderer.MeasureText(genericMessagesToolStripStatusLabel.Text, genericMessagesToolStripStatusLabel.Font);
                // Add "16" so the text is not cramped:
                if (widthAvailableForStatusStrip > size.Width + 16)
                    genericMessagesToolStripStatusLabel.Visible = true;
            }

            // While the server manager label shows image and text and is wider than the space, it
            // drops to image only. The reverse switch is made in the else branch.
            if (serverManagerToolStripStatusLabel.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
            {
                // remove text display for server manager
                if (serverManagerToolStripStatusLabel.Width > widthAvailableForStatusStrip)
                    serverManagerToolStripStatusLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
            else
            {
                // Text comes back as soon as it fits with a 16-pixel margin.
                Size size = TextRenderer.MeasureText(serverManagerToolStripStatusLabel.Text, serverManagerToolStripStatusLabel.Font);
                // Add "16" so the text is not cramped:
                if (widthAvailableForStatusStrip > size.Width + 16)
                    serverManagerToolStripStatusLabel.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                else if (widthAvailableForStatusStrip <= 16)
                {
                    // Only reached when 16 pixels or less remain, and another 16 is subtracted.
                    // For example, 10 becomes -6, so a visible generic message label of any
                    // positive width is hidden.
                    widthAvailableForStatusStrip -= 16;
                    if (genericMessagesToolStripStatusLabel.Visible)
                    {
                        //less priority : if it does not fit, tries to hide it
                        if (genericMessagesToolStripStatusLabel.Width > widthAvailableForStatusStrip)
                            genericMessagesToolStripStatusLabel.Visible = false;
                    }
                    else
                    {
                        // Re-shows the generic message label only if its text plus 16 fits the
                        // reduced width.
                        Size size2 = TextRenderer.MeasureText(genericMessagesToolStripStatusLabel.Text, genericMessagesToolStripStatusLabel.Font);
                        if (widthAvailableForStatusStrip > size2.Width + 16)
                            genericMessagesToolStripStatusLabel.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Searches the tree view for the selected tab. The pro line and trend line tabs map to
        /// their own trees, and any other tab maps to the system tree. The search runs even when no
        /// node is selected, because the result of TryGetFocusedTreeNode is ignored.
        /// </summary>
        bool TryFindFirstOrDefault(string key, bool searchAllChildren, out TreeNode firstOrDefault, out TabPage ownTabPage)
        {
            TreeNode focusedNode;
            TreeView focusedTreeView;
            TryGetFocusedTreeNode(out focusedNode, out focusedTreeView);

            // Find matches the key against node Name, searching all levels only when
            // searchAllChildren is true.
            var foundTemplateNodes = focusedTreeView.Nodes.Find(key, searchAllChildren);

            if (foundTemplateNodes.Length == 0)
            {
                ownTabPage = null;
                firstOrDefault = null;
                return false;
            }

            // The tree view's Parent is cast to TabPage, so the tree must sit directly on a tab
            // page. The first match is returned.
            ownTabPage = (TabPage)focusedTreeView.Parent;
            firstOrDefault = foundTemplateNodes[0];
            return true;
        }

        /// <summary>
        /// Looks the key up across all levels of the pro line tree first, then the trend line tree.
        /// If both contain the key, the pro line node wins. The system tree is not searched.
        /// </summary>
        bool TryFindNode(string key, out TreeNode FunctionTreeNode, out TreeView ActiveTreeView, out TabPage OwnedBy)
        {
            // All out values start as null so a false return leaves them defined.
            ActiveTreeView = null;
            FunctionTreeNode = null;
            OwnedBy = null;

            var foundTemplateNodes = proLineTreeView.Nodes.Find(key, true);

            if (foundTemplateNodes != null && foundTemplateNodes.Length > 0)
            {
                FunctionTreeNode = foundTemplateNodes[0];
                ActiveTreeView = proLineTreeView;
                OwnedBy = interfaceProLineTabPage;
                return true;
            }

            foundTemplateNodes = trendLineTreeView.Nodes.Find(key, true);

            if (foundTemplateNodes != null && foundTemplateNodes.Length > 0)
            {
                FunctionTreeNode = foundTemplateNodes[0];
                ActiveTreeView = trendLineTreeView;
                OwnedBy = interfaceTrendLineTabPage;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any selected tab other than the two interface pages falls back to the system tree. Both
        /// out values are always assigned, and the return is true only when that tree has a
        /// selected node.
        /// </summary>
        private bool TryGetFocusedTreeNode(out TreeNode selectedTreeNode, out TreeView activeTreeView)
        {
            if (mainTabControl.SelectedTab == interfaceProLineTabPage)
            {
                activeTreeView = proLineTreeView;
                selectedTreeNode = proLineTreeView.SelectedNode;
            }
            else if (mainTabControl.SelectedTab == interfaceTrendLineTabPage)
            {
                activeTreeView = trendLineTreeView;
                selectedTreeNode = trendLineTreeView.SelectedNode;
            }
            else
            {
                activeTreeView = systemTreeView;
                selectedTreeNode = systemTreeView.SelectedNode;
            }

            return selectedTreeNode != null;
        }

        /// <summary>
        /// Shows or hides every arrange and layout item together with the separators between their
        /// groups. Enabled states are left as they are.
        /// </summary>
        private void SetArrangeLayoutItemsVisible(bool visible)
        {
            toolStripSeparator22.Visible = visible;
            centerHorizontalToolStripMenuItem.Visible = visible;
            centerVerticalToolStripMenuItem.Visible = visible;

            toolStripSeparator6.Visible = visible;
            alignRightToolStripMenuItem.Visible = visible;
            alignCenterToolStripMenuItem.Visible = visible;
            alignLeftToolStripMenuItem.Visible = visible;

            toolStripSeparator4.Visible = visible;
            alignTopToolStripMenuItem.Visible = visible;
            alignMiddleToolStripMenuItem.Visible = visible;
            alignBottomToolStripMenuItem.Visible = visible;

            toolStripSeparator15.Visible = visible;
            spaceHorizontalToolStripMenuItem.Visible = visible;
            spaceVerticalToolStripMenuItem.Visible = visible;

            toolStripSeparator5.Visible = visible;
            gridLayoutToolStripMenuItem.Visible = visible;            
        }

        /// <summary>
        /// Configures the interface context menu for the right-clicked node and returns whether it
        /// applies. The common block sets defaults, and exactly one type branch then overrides
        /// them. Branches are tested in order, and the first matching Tag type wins. Items not set
        /// in the common block, such as unlockMenuItem, copyUImenuItem visibility or
        /// translationsToolStripMenuItem, keep their values from the previous right-click unless
        /// the chosen branch sets them.
        /// </summary>
        private bool PrepareInterfaceRightClickMenu(TreeNode selectedNodeUsingRightClick)
        {
            #region common itemse

            bool result = true;

            voiceControlToolStripMenuItem.Visible = false;
            addInterfaceObjectsMenuItem.Visible = true;
            addInterfaceObjectsMenuItem.Enabled = true;
            removeObjectToolStripMenuItem.Visible = true;
            removeObjectToolStripMenuItem.Enabled = true; ;
            arrangeToolStripMenuItem.Visible = true;

            // The header label combines the resource prefix, a line break and the node text, and
            // it borrows the node's image index so it matches the tree icon.
            currentInterfaceSelectedObjectToolStripLabel.Text = Properties.MyResources.Selected_obj + Environment.NewLine + (selectedNodeUsingRightClick.Text);
            currentInterfaceSelectedObjectToolStripLabel.TextAlign = ContentAlignment.MiddleLeft;
            currentInterfaceSelectedObjectToolStripLabel.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            currentInterfaceSelectedObjectToolStripLabel.ImageAlign = ContentAlignment.MiddleLeft;
            currentInterfaceSelectedObjectToolStripLabel.ImageIndex = selectedNodeUsingRightClick.ImageIndex;

            // Add device is offered only on the trend line tab and only on a root node (Level 0).
            addDeviceMenuItem.Visible = mainTabControl.SelectedTab == interfaceTrendLineTabPage && selectedNodeUsingRightClick.Level < 1;
            addDeviceMenuItem.Enabled = mainTabControl.SelectedTab == interfaceTrendLineTabPage && selectedNodeUsingRightClick.Level < 1;

            var selectedTabPage = mainTabControl.SelectedTab;
            var proLineTabPage = interfaceProLineTabPage;

            // Lock defaults to the pro line tab only, and the branches below may hide it again.
            lockMenuItem.Visible = selectedTabPage == proLineTabPage;
            lockMenuItem.Enabled = selectedTabPage == proLineTabPage;

            // Set as server needs a trend line project and a node at level 1, one level under a
            // root.
            setAsServerMenuItem.Visible = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType == LineTypeEnum.TrendLine && selectedNodeUsingRightClick.Level == 1;
            setAsServerMenuItem.Enabled = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType == LineTypeEnum.TrendLine && selectedNodeUsingRightClick.Level == 1;

            // EnablanleLiving monitoring
            manageMonitoringGroupsToolStripMenuItem.Visible = false;

            // UI Pro
            bringToTopToolStripMenuItem.Visible = false;
            // The four step z-order items start hidden but enabled. Only the UIflashObj branch
            // shows them, for trend line children or portrait view.
            bringUpToolStripMenuItem.Visible = false;
            sendDownToolStripMenuItem.Visible = false;
            sendToBottomToolStripMenuItem.Visible = false;

            bringToTopToolStripMenuItem.Enabled = true;
            bringUpToolStripMenuItem.Enabled = true;
            sendDownToolStripMenuItem.Enabled = true;
            sendToBottomToolStripMenuItem.Enabled = true;

            // The forward, backward, front and back items default to visible and enabled, and the
            // UIGroup and UIflashObj branches narrow this.
            bringForwardToolStripMenuItem.Visible = true;
            sendBackwardToolStripMenuItem.Visible = true;
            bringToFrontToolStripMenuItem.Visible = true;
            sendToBackToolStripMenuItem.Visible = true;

            bringForwardToolStripMenuItem.Enabled = true;
            sendBackwardToolStripMenuItem.Enabled = true;
            bringToFrontToolStripMenuItem.Enabled = true;
            sendToBackToolStripMenuItem.Enabled = true;

            // All arrange and layout items start hidden and disabled. Only a landscape UIflashObj
            // re-shows and selectively enables them.
            SetArrangeLayoutItemsVisible(false);

            centerHorizontalToolStripMenuItem.Enabled = false;
            centerVerticalToolStripMenuItem.Enabled = false;

            alignRightToolStripMenuItem.Enabled = false;
            alignCenterToolStripMenuItem.Enabled = false;
            alignLeftToolStripMenuItem.Enabled = false;

            alignTopToolStripMenuItem.Enabled = false;
            alignMiddleToolStripMenuItem.Enabled = false;
            alignBottomToolStripMenuItem.Enabled = false;

            spaceHorizontalToolStripMenuItem.Enabled = false;
            spaceVerticalToolStripMenuItem.Enabled = false;
            toolStripSeparator5.Enabled = true;

            toolStripSeparator20.Visible = false;
            #endregion common itemse

            #region if (selectedNodeUsingRightClick.Tag is PopupItemManager)
            // A popup manager node can receive new objects and pastes but cannot be copied,
            // duplicated, arranged or locked.
            if (selectedNodeUsingRightClick.Tag is PopupItemManager)
            {
                addInterfaceObjectsMenuItem.Enabled = true;
                addInterfaceObjectsMenuItem.DropDown = addInterfaceItemsContextMenuStrip;
                copyUImenuItem.Enabled = false;
                // In every branch, both paste items mirror the toolbar paste button, so the menu
                // never offers a paste the toolbar would refuse.
                pasteUImenuItem.Enabled = this.pasteToolStripButton.Enabled;
                pasteUImenuItemNoSuff.Enabled = this.pasteToolStripButton.Enabled;
                duplicateToolStripMenuItem.Enabled = false;
                selectAllObjectsToolStripMenuItem.Enabled = false;
                arrangeToolStripMenuItem.Visible = false;
                lockMenuItem.Visible = false;
                toolStripSeparator3.Visible = false;
                translationsToolStripMenuItem.Visible = false;
                result = true;
            }
            #endregion if (selectedNodeUsingRightClick.Tag is PopupItemManager)

            #region else if (selectedNodeUsingRightClick.Tag is PopupItem)
            else if (selectedNodeUsingRightClick.Tag is PopupItem)
            {
                // A popup item can be copied, duplicated, translated and used for select-all.
                // Lock, unlock, suffix, ETS label and group items are hidden.
                addInterfaceObjectsMenuItem.Enabled = true;
                addInterfaceObjectsMenuItem.DropDown = addInterfaceItemsContextMenuStrip;
                copyUImenuItem.Visible = true;
                copyUImenuItem.Enabled = true;
                pasteUImenuItem.Enabled = this.pasteToolStripButton.Enabled;
                pasteUImenuItemNoSuff.Enabled = this.pasteToolStripButton.Enabled;
                selectAllObjectsToolStripMenuItem.Enabled = true;
                toolStripSeparator3.Visible = true;
                addETSLabelToObjectToolStripMenuItem.Visible = false;
                removeSuffixMenuItem.Visible = false;
                lockMenuItem.Visible = false;
                unlockMenuItem.Visible = false;
                duplicateToolStripMenuItem.Enabled = true;
                translationsToolStripMenuItem.Visible = true;
                manageInterfaceGroupToolStripMenuItem.Visible = false;
                result = true;
            }
            #endregion else if (selectedNodeUsingRightClick.Tag is PopupItem)

            #region else if (selectedNodeUsingRightClick.Tag is TrendLine)
            else if (selectedNodeUsingRightClick.Tag is TrendLine)
            {
                // A trend line device node switches the add submenu to the widget items instead of
                // the regular interface items.
                copyUImenuItem.Enabled = true;
                pasteUImenuItem.Enabled = this.pasteToolStripButton.Enabled;
                pasteUImenuItemNoSuff.Enabled = this.pasteToolStripButton.Enabled;
                duplicateToolStripMenuItem.Enabled = true;
                selectAllObjectsToolStripMenuItem.Enabled = false;
                manageInterfaceGroupToolStripMenuItem.Visible = false;
                addETSLabelToObjectToolStripMenuItem.Visible = false;
                removeSuffixMenuItem.Visible = false;
                addInterfaceObjectsMenuItem.Enabled = true;
                addInterfaceObjectsMenuItem.Visible = true;
                addInterfaceObjectsMenuItem.DropDown = addInterfaceWidgetItemsContextMenuStrip;
                result = true;
            }
            #endregion else if (selectedNodeUsingRightClick.Tag is TrendLine)

            #region else if (selectedNodeUsingRightClick.Tag is Function_class || selectedNodeUsingRightClick.Tag is Pagina_class)
            else if (selectedNodeUsingRightClick.Tag is Function_class || selectedNodeUsingRightClick.Tag is Pagina_class)
            {
                // isPage is true for Pagina_class. For a page, the parent node must exist because
                // its Tag is read. A page under a TrendLine gets the widget submenu. A function
                // node keeps the regular submenu and has remove, copy, select-all and duplicate
                // disabled.
                bool isPage = selectedNodeUsingRightClick.Tag is Function_class ? false : true;
                bool isTrendLineDevice = selectedNodeUsingRightClick.Tag is Pagina_class && selectedNodeUsingRightClick.Parent.Tag is TrendLine;

                addInterfaceObjectsMenuItem.Enabled = true;
                addInterfaceObjectsMenuItem.Visible = true;
                if (isPage && isTrendLineDevice)
                    addInterfaceObjectsMenuItem.DropDown = addInterfaceWidgetItemsContextMenuStrip;
                else
                    addInterfaceObjectsMenuItem.DropDown = addInterfaceItemsContextMenuStrip;

                removeObjectToolStripMenuItem.Enabled = isPage;
                copyUImenuItem.Enabled = isPage;
                pasteUImenuItem.Enabled = this.pasteToolStripButton.Enabled;
                pasteUImenuItemNoSuff.Enabled = this.pasteToolStripButton.Enabled;
                selectAllObjectsToolStripMenuItem.Enabled = isPage;
                toolStripSeparator3.Visible = false;
                addETSLabelToObjectToolStripMenuItem.Visible = false;
                removeSuffixMenuItem.Visible = false;
                lockMenuItem.Visible = false;
                unlockMenuItem.Visible = false;
                translationsToolStripMenuItem.Visible = true;
                duplicateToolStripMenuItem.Enabled = isPage;

                toolStripSeparator3.Visible = true;

                manageInterfaceGroupToolStripMenuItem.Visible = false;
                manageInterfaceGroupToolStripMenuItem.Enabled = false;
                result = true;
            }
            #endregion else if (selectedNodeUsingRightClick.Tag is Function_class || selectedNodeUsingRightClick.Tag is Pagina_class)

            #region else if (selectedNodeUsingRightClick.Tag is UIGroup)
            else if (selectedNodeUsingRightClick.Tag is UIGroup)
            {
                addInterfaceObjectsMenuItem.Enabled = true;
                addInterfaceObjectsMenuItem.DropDown = addInterfaceItemsContextMenuStrip;

                copyUImenuItem.Enabled = true;
                pasteUImenuItem.Enabled = this.pasteToolStripButton.Enabled;
                pasteUImenuItemNoSuff.Enabled = this.pasteToolStripButton.Enabled;
                selectAllObjectsToolStripMenuItem.Enabled = false;
                translationsToolStripMenuItem.Visible = false;

                toolStripSeparator3.Visible = true;

                // For groups, the forward, backward, front and back items are enabled only when
                // not in landscape view.
                bringForwardToolStripMenuItem.Enabled = !viewInLandscape;
                sendBackwardToolStripMenuItem.Enabled = !viewInLandscape;
                bringToFrontToolStripMenuItem.Enabled = !viewInLandscape;
                sendToBackToolStripMenuItem.Enabled = !viewInLandscape;

                // Lock and unlock are mutually exclusive, following the group's Locked flag.
                bool locked = ((UIGroup)selectedNodeUsingRightClick.Tag).Locked;
                lockMenuItem.Visible = !locked;
                unlockMenuItem.Visible = locked;
                duplicateToolStripMenuItem.Enabled = true;
                // A group node always offers the ungroup action in the group menu item.
                UpdateCreateInterfaceGroupToolStripMenuItem(AllowedAction.Ungroup);
                result = true;
            }
            #endregion else if (selectedNodeUsingRightClick.Tag is UIGroup)

            #region else if (selectedNodeUsingRightClick.Tag is UIflashObj)
            else if (selectedNodeUsingRightClick.Tag is UIflashObj)
            {
                compileVoiceControl(selectedNodeUsingRightClick);
                compileGroupObjects(selectedNodeUsingRightClick);

                // An interface object node sits two levels below its device or page owner, so the
                // node needs a grandparent. Its Tag decides whether the object belongs to a trend
                // line.
                var isTrendLineChild = selectedNodeUsingRightClick.Parent.Parent.Tag is TrendLine;
                manageInterfaceGroupToolStripMenuItem.Visible = !isTrendLineChild;
                manageInterfaceGroupToolStripMenuItem.Enabled = !isTrendLineChild;

                addInterfaceObjectsMenuItem.Enabled = true;
                if (isTrendLineChild)
                    addInterfaceObjectsMenuItem.DropDown = addInterfaceWidgetItemsContextMenuStrip;
                else
                    addInterfaceObjectsMenuItem.DropDown = addInterfaceItemsContextMenuStrip;

                copyUImenuItem.Enabled = true;
                pasteUImenuItem.Enabled = this.pasteToolStripButton.Enabled;
                pasteUImenuItemNoSuff.Enabled = this.pasteToolStripButton.Enabled;
                selectAllObjectsToolStripMenuItem.Enabled = true;
                translationsToolStripMenuItem.Visible = true;

                // Trend line children and portrait view use the step z-order items and hide every
                // arrange, align, spacing and layout item and separator. Landscape pro line
                // objects get the arrange items instead.
                if (isTrendLineChild || viewInLandscape == false)
                {
                    bringToTopToolStripMenuItem.Visible = true;
                    bringUpToolStripMenuItem.Visible = true;
                    sendDownToolStripMenuItem.Visible = true;
                    sendToBottomToolStripMenuItem.Visible = true;

                    bringToTopToolStripMenuItem.Enabled = true;
                    bringUpToolStripMenuItem.Enabled = true;
                    sendDownToolStripMenuItem.Enabled = true;
                    sendToBottomToolStripMenuItem.Enabled = true;

                    this.gridLayoutToolStripMenuItem.Visible = false;
                    this.toolStripSeparator5.Visible = false;

                    bringForwardToolStripMenuItem.Visible = false;
                    sendBackwardToolStripMenuItem.Visible = false;
                    bringToFrontToolStripMenuItem.Visible = false;
                    sendToBackToolStripMenuItem.Visible = false;

                    this.toolStripSeparator6.Visible = false;
                    this.toolStripSeparator4.Visible = false;
                    this.toolStripSeparator5.Visible = false;
                    this.toolStripSeparator20.Visible = false;
                    this.toolStripSeparator22.Visible = false;

                    centerHorizontalToolStripMenuItem.Visible = false;
                    centerVerticalToolStripMenuItem.Visible = false;

                    alignRightToolStripMenuItem.Visible = false;
                    alignCenterToolStripMenuItem.Visible = false;
                    alignLeftToolStripMenuItem.Visible = false;

                    alignTopToolStripMenuItem.Visible = false;
                    alignMiddleToolStripMenuItem.Visible = false;
                    alignBottomToolStripMenuItem.Visible = false;

                    spaceHorizontalToolStripMenuItem.Visible = false;
                    spaceVerticalToolStripMenuItem.Visible = false;
                }
                else
                {
                    // Landscape branch: arrange items become visible, and center plus the forward,
                    // backward, front and back items are enabled for a single object.
                    SetArrangeLayoutItemsVisible(true);

                    // In landscape, objects can be overlapped so bring forward/backward features are viable
                    bringForwardToolStripMenuItem.Enabled = true;
                    sendBackwardToolStripMenuItem.Enabled = true;
                    bringToFrontToolStripMenuItem.Enabled = true;
                    sendToBackToolStripMenuItem.Enabled = true;

                    centerHorizontalToolStripMenuItem.Enabled = true;
                    centerVerticalToolStripMenuItem.Enabled = true;

                    // With several objects selected, z-order moves are disabled and alignment is
                    // enabled. For example, 2 selected enables align only, while 3 also enables
                    // horizontal and vertical spacing.
                    if (this.selected_objs.Count > 1)
                    {
                        bringForwardToolStripMenuItem.Enabled = false;
                        sendBackwardToolStripMenuItem.Enabled = false;
                        bringToFrontToolStripMenuItem.Enabled = false;
                        sendToBackToolStripMenuItem.Enabled = false;

                        bringToTopToolStripMenuItem.Enabled = false;
                        bringUpToolStripMenuItem.Enabled = false;
                        sendDownToolStripMenuItem.Enabled = false;
                        sendToBottomToolStripMenuItem.Enabled = false;

                        alignRightToolStripMenuItem.Enabled = true;
                        alignCenterToolStripMenuItem.Enabled = true;
                        alignLeftToolStripMenuItem.Enabled = true;

                        alignTopToolStripMenuItem.Enabled = true;
                        alignMiddleToolStripMenuItem.Enabled = true;
                        alignBottomToolStripMenuItem.Enabled = true;

                        // The group menu item reflects what UIGroupManager.CanCreateGroup reports
                        // for the current selection.
                        UpdateCreateInterfaceGroupToolStripMenuItem(this.UIGroupManager.CanCreateGroup(this.selected_objs));

                        if (this.selected_objs.Count > 2)
                        {
                            toolStripSeparator5.Enabled = true;
                            spaceHorizontalToolStripMenuItem.Enabled = true;
                            spaceVerticalToolStripMenuItem.Enabled = true;
                        }
                    }
                }

                // Picks the object from the node's Tag, or from its first child's Tag, which must
                // then be a UIflashObj. If neither is found, the method returns false.
                UIflashObj uiflashObjRightClicked = null;
                if (selectedNodeUsingRightClick.Tag is UIflashObj)
                    uiflashObjRightClicked = (UIflashObj)selectedNodeUsingRightClick.Tag;
                else if (selectedNodeUsingRightClick.Nodes.Count > 0)
                    uiflashObjRightClicked = (UIflashObj)selectedNodeUsingRightClick.Nodes[0].Tag;

                if (uiflashObjRightClicked != null)
                {
                    var supportLabelFromEts = uiflashObjRightClicked.SupportLabelFromEts();
                    var hasintegratedText = uiflashObjRightClicked.SupportTextFromLabel();

                    // The ETS label item follows the object's support for it. Remove suffix is
                    // shown only for UIScritta nodes, and lock and unlock show the opposite of the
                    // object's locked flag.
                    addETSLabelToObjectToolStripMenuItem.Visible = supportLabelFromEts;
                    toolStripSeparator3.Visible = true;
                    removeSuffixMenuItem.Visible = selectedNodeUsingRightClick.Tag is UIScritta;
                    lockMenuItem.Visible = !uiflashObjRightClicked.locked;
                    unlockMenuItem.Visible = uiflashObjRightClicked.locked;
                    duplicateToolStripMenuItem.Enabled = true;
                    // For trend line children the group item is not recomputed here.
                    if (!isTrendLineChild)
                        UpdateCreateInterfaceGroupToolStripMenuItem(this.UIGroupManager.CanCreateGroup(this.selected_objs));

                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            #endregion else if (selectedNodeUsingRightClick.Tag is UIflashObj)

            #region else
            else
            {
                // Any other Tag, including null, gets a reduced menu: removal, copy, duplicate,
                // select-all, arrange, lock and translations are hidden or disabled, and only
                // paste stays tied to the toolbar.
                removeObjectToolStripMenuItem.Visible = false;
                toolStripSeparator2.Visible = true;
                copyUImenuItem.Enabled = false;
                copyUImenuItem.Visible = true;
                duplicateToolStripMenuItem.Enabled = false;
                pasteUImenuItem.Enabled = this.pasteToolStripButton.Enabled;
                pasteUImenuItemNoSuff.Enabled = this.pasteToolStripButton.Enabled;
                toolStripSeparator3.Visible = false;
                selectAllObjectsToolStripMenuItem.Visible = false;
                manageInterfaceGroupToolStripMenuItem.Visible = false;
                arrangeToolStripMenuItem.Visible = false;
                addETSLabelToObjectToolStripMenuItem.Visible = false;
                removeSuffixMenuItem.Visible = false;
                lockMenuItem.Visible = false;
                unlockMenuItem.Visible = false;
                translationsToolStripMenuItem.Visible = false;

                // On the pro line tab objects can still be added with the regular submenu and add
                // device is hidden. On other tabs the add item is hidden, though its submenu is
                // still set to the widget items.
                if (this.GetTabType() == TabTypeEnum.ProLine)
                {
                    addInterfaceObjectsMenuItem.Enabled = true;
                    addInterfaceObjectsMenuItem.Visible = true;
                    addInterfaceObjectsMenuItem.DropDown = addInterfaceItemsContextMenuStrip;
                    addDeviceMenuItem.Visible = false;
                }
                else
                {
                    addInterfaceObjectsMenuItem.Visible = false;
                    addInterfaceObjectsMenuItem.DropDown = addInterfaceWidgetItemsContextMenuStrip;
                }

                result = true;
            }
            #endregion else
            // Runs after every branch. An exception here hides only the ETS import item, and the
            // result already computed is still returned.
            try
            {
                // ETS import is offered only when a previous analysis left at least one function
                // in commonDefs.LastAnalyzedFunctions.
                bool x = commonDefs.LastAnalyzedFunctions != null && commonDefs.LastAnalyzedFunctions.Count > 0;
                importEtsObjectsUIMenuItem.Visible = x;
                importEtsObjectsUIMenuItem.Enabled = x;

                UIflashObj selected;
                selected = selectedNodeUsingRightClick.Tag as UIflashObj;
                if (selected != null)
                {
                    if (selected.SupportIntegratedText())
                    {
                        posizionaEtichettaToolStripMenuItem.Visible = true;
                        // The hide item appears only when the object's text_position, read as an
                        // unsigned number, is non-zero.
                        hideToolStripMenuItem.Visible = (uint)selected.text_position != 0;
                    }
                    else
                    {
                        // For objects without integrated text, the label item's text is reset to
                        // "Place label" and both label items are hidden.
                        posizionaEtichettaToolStripMenuItem.Text = "Place label";
                        hideToolStripMenuItem.Visible = false;
                        posizionaEtichettaToolStripMenuItem.Visible = false;
                    }


                }
                else
                    posizionaEtichettaToolStripMenuItem.Visible = false;
            }
            catch
            {
                // Falls back to hiding ETS import when the checks above throw.
                importEtsObjectsUIMenuItem.Visible = false;
            }
            return result;
        }

        /// <summary>
        /// Returns true only when refObj is non-null and its public "guid" property, read by
        /// reflection and cast to string, equals selectedObj.guid. For example, two objects with
        /// guid "x1" match. A refObj whose type has no such property makes GetProperty return null
        /// and the call throws.
        /// </summary>
        bool ItemExist(UIflashObj selectedObj, object refObj)
        {
            if (refObj != null && (string)refObj.GetType().GetProperty("guid").GetValue(refObj) == selectedObj.guid)
                return true;
            return false;
        }
    }
}
