/*
 * Drives the main form's cloud login menu, the update and news notifications, and the lookups that
 * walk the system, ProLine and TrendLine trees to find objects by type, guid, name or path. Update
 * checking is a chain: the background worker's DoWork creates checkClass and downloads both files,
 * RunWorkerCompleted refreshes the status icon and calls StartTimer, and the timer downloads the
 * news again every 30 minutes and hands the icon refresh back to the UI thread.
 * UpdateNotificationStatus schedules the balloon popup at most once, through the shared
 * _hasShownUpdateBalloon flag. The popup and its dismiss message filter live in
 * _updateBalloonPopup and _balloonDismissFilter, and DismissUpdateBalloonToolTip always tears both
 * down. Most tree searches assume each tree view has a root at Nodes[0] and that node Tags hold
 * the expected component types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using LordaLix;
using LordaLix.Properties;
using sysComponents;
using UIComponents;
using UndoMethods;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rebuilds the user toolbar button from cloud_manager's login state: it first applies the
        /// logged-out look and prompt, then overrides text, image, tooltip and menu when logged in,
        /// so it can be called again after any login or logout.
        /// </summary>
        private void SetCloudUI()
        {
            userToolStripButton.Text = "User";
            userToolStripButton.Image = LordaLix.Properties.Resources.user;
            userToolStripButton.ShowDropDownArrow = cloud_manager.User.IsLoggedIn;

            userToolStripButton.ToolTipText = MyResources.click_login;
            // Clearing before re-adding keeps repeated calls from piling up duplicate entries, and
            // leaves the drop-down empty when logged out, which matches ShowDropDownArrow being
            // false.
            userToolStripButton.DropDownItems.Clear();
            if (cloud_manager.User.IsLoggedIn)
            {
                userToolStripButton.Text = cloud_manager.User.user_name;
                userToolStripButton.Image = LordaLix.Properties.Resources.user_logged;

                // Entries are added in a fixed order: cloud projects, dashboard, logout.
                ToolStripItem ClouldProjects = new ToolStripMenuItem(MyResources.cloud_projects);
                ClouldProjects.Click += new EventHandler(CloudProjects_Click);
                userToolStripButton.DropDownItems.Add(ClouldProjects);

                ToolStripItem ClouldDashboard = new ToolStripMenuItem(MyResources.dashboard);
                ClouldDashboard.Click += new EventHandler(Dashboard_Click);
                userToolStripButton.DropDownItems.Add(ClouldDashboard);

                ToolStripItem UserLogout = new ToolStripMenuItem(MyResources.logout);
                UserLogout.Click += new EventHandler(Logout_Click);
                userToolStripButton.DropDownItems.Add(UserLogout);

                // The tooltip shows the "username" tag read from the token rather than user_name;
                // when extraction yields null the tooltip becomes empty instead of keeping the
                // login prompt.
                string username = ProjectManager.LoginUtility.ExtractTagFromToken(cloud_manager.User.user_token, "username");
                userToolStripButton.ToolTipText = username ?? "";
            }

            // Runs in both login states, so the VPN status display is refreshed on every login
            // change.
            UpdateVpnStatus();
        }

        /// <summary>
        /// Opens the cloud projects window modally, owned by this form; the Closed handler is
        /// attached before ShowDialog so it is in place when the dialog returns.
        /// </summary>
        private void CloudProjects_Click(object sender, EventArgs e)
        {
            var form = new ProjectManager.CloudProjectWindow(cloud_manager);
            form.Closed += formOpen_Closed;
            form.ShowDialog(this);
        }

        private void Dashboard_Click(object sender, EventArgs e)
        {
            // The base address comes from the "DashboardServer" setting, with a built-in fallback,
            // and a fixed portal path is appended; Process.Start hands the URL to the shell.
            string url = commComponents.CheckForUpdate.ServerAddress("DashboardServer", "https://dashboard.example") + "/portal/dashboard.php";
            try
            {
                Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception win32Ex)
            {
                // A Win32Exception is reported to the user only for this one ErrorCode value; any
                // other Win32 error is dropped without a message, while non-Win32 exceptions
                // always show their message.
                if(win32Ex.ErrorCode == -2147467259)
                {
                    MessageBox.Show(win32Ex.Message);
                }
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message);
            }
        }

        private void Logout_Click(object sender, EventArgs e)
        {
            // Logout must run before SetCloudUI, because SetCloudUI reads IsLoggedIn to decide
            // which look and menu to build.
            cloud_manager.Logout();
            SetCloudUI();
        }

        /// <summary>
        /// Sets the default sorting for the property grid, sorting properties and helps. <para />
        /// Used so that the property grid is manually reset to its default sorting state by clearing the custom sorting settings.
        /// </summary>
        private void ApplyDefaultSorting()
        {
            // The shared sortProperties flag is set at the same time that the grid itself is
            // switched to NoSort; Invalidate makes the grid repaint with the new mode.
            commonDefs.sortProperties = true;
            this.propertyGrid1.PropertySort = PropertySort.NoSort;
            this.propertyGrid1.Invalidate();
        }

        /// <summary>
        /// Adapter that takes the product type as a plain int and casts it back to
        /// TrendLineProductTypes for AddProduct; the cast does not check that the int is a defined
        /// enum member.
        /// </summary>
        private void addDeviceDelegateVoid(int devicetype, TreeView treeView, string Sender, int countfortype)
        {
            AddProduct((commComponents.TrendLineProductTypes)devicetype, treeView, Sender, countfortype);
        }

        private void addDeviceMenuItem_Click(object sender, EventArgs e)
        {
            // A device is added to the TrendLine tree only when the picker returns OK, tagged with
            // the sender name "MenuItemClick" and a count of 0.
            if (commComponents.TrendLineDevicePickerForm.ShowPicker(this, out commComponents.TrendLineProductTypes device) == DialogResult.OK)
                addDeviceDelegateVoid((int)device, trendLineTreeView, "MenuItemClick", 0);
        }

        public LineTypeEnum LineType()
        {
            // Returns the Value of the loaded project's current line type; if that member is a
            // nullable with no value, reading Value throws.
            return ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType.Value;
        }

        /// <summary>
        /// Builds a flat, one-level snapshot of the TrendLine devices: each top-level child under
        /// the root is cloned and the clone's children are cleared, and a detached root node serves
        /// only as the container for the returned collection.
        /// </summary>
        private TreeNodeCollection GetDevicesDelegateVoid()
        {
            TreeNode root = new TreeNode();
            foreach (TreeNode node in trendLineTreeView.Nodes[0].Nodes)
            {
                var clonedNode = (TreeNode)node.Clone();
                clonedNode.Nodes.Clear(); // pulisci i figli
                root.Nodes.Add(clonedNode);
            }
            return root.Nodes;
        }

        /// <summary>
        /// Scans the ProLine tree three and four levels below its root (node1 and node2) for a Tag
        /// whose exact class carries IsAWidget; inherit is false, so the attribute on a base class
        /// does not count. The first two levels below the root are never tested, and the first hit
        /// returns true.
        /// </summary>
        private bool CheckIfWidgetArePresentInProLineVoid()
        {
            foreach (TreeNode node3 in proLineTreeView.Nodes[0].Nodes)
            {
                foreach (TreeNode node in node3.Nodes)
                {
                    foreach (TreeNode node1 in node.Nodes)
                    {
                        foreach (TreeNode node2 in node1.Nodes)
                        {
                            if (node2.Tag?.GetType().IsDefined(typeof(IsAWidget), false) == true)
                            {
                                return true;
                            }
                        }

                        if (node1.Tag?.GetType().IsDefined(typeof(IsAWidget), false) == true)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// This method must be called when the user make a Drag&amp;Drop of a node in the treeview of deploy devices.
        /// The "deploy_devices" collection of the system object is replaced by the objects of the given nodes, re-indexed in their order.
        /// </summary>
        public void RefreshProLineTreeView(TreeNodeCollection updatedProductsTreeNodesCollection)
        {
            trendLineTreeView.SuspendLayout();

            // The system root's Tag must be a SysComp, and each dropped node's Tag must be a
            // SysProvisioningDevice, or the casts throw InvalidCastException.
            SysComp sysComp = ((SysComp)systemTreeView.Nodes[0].Tag);
            // Clear empties the existing list object in place, so any other holder of that same
            // reference sees it empty; a new list is then assigned to the field below.
            sysComp.deploy_devices.Clear();
            List<SysProvisioningDevice> deploy_devices = new List<SysProvisioningDevice>();

            int index = 0;
            // Indices are rewritten to follow the dropped order: nodes dropped as C, A, B get
            // index 0, 1 and 2 in that order.
            foreach (TreeNode node in updatedProductsTreeNodesCollection)
            {
                SysProvisioningDevice sysVoice = (SysProvisioningDevice)node.Tag;
                sysVoice.index = index;
                deploy_devices.Add(sysVoice);

                index++;
            }

            sysComp.deploy_devices = deploy_devices;
        }

        /// <summary>
        /// This method must be called when the user make a Drag&amp;Drop of a node in the treeview of deploy devices.
        /// The changes will be made to the UI.
        /// </summary>
        public void RefreshTrendLineTreeView(TreeNodeCollection updatedProductsTreeNodesCollection)
        {
            // Layout is suspended here and resumed after all three phases below. Existing nodes
            // whose guid is in the incoming set keep their place but receive the new object,
            // existing nodes absent from the set are removed, and new guids are appended. For
            // example, a tree holding A, B, C with incoming B, D ends as B (same node, new Tag)
            // followed by D.
            trendLineTreeView.SuspendLayout();

            // Crea un dizionario dei nuovi oggetti GUID -> oggetto per lookup O(1)
            var newObjectsDict = updatedProductsTreeNodesCollection
                .OfType<TreeNode>()
                .Select(tn => (TrendLine)tn.Tag)
                .ToDictionary(
                    itemKey => itemKey.guid,
                    itemValue => itemValue
                );

            // Itera sui rami esistenti e sostituisce quelli presenti in newObjectsDict
            var updatedProductsTreeNodesList = new List<TreeNode>();

            foreach (TreeNode existingNode in trendLineTreeView.Nodes[0].Nodes)
            {
                var existingObject = (TrendLine)existingNode.Tag;
                if (newObjectsDict.ContainsKey(existingObject.guid))
                {
                    // Sostituisce il nodo corrente con quello dalla lista dei nodi di destinazione
                    existingNode.Tag = newObjectsDict[existingObject.guid];
                    // The new object's tr_node is pointed at the node that stays in the tree, so
                    // the object and its visible node stay linked.
                    newObjectsDict[existingObject.guid].tr_node = existingNode;
                }
                else
                {
                    // Despite its name, this list collects the nodes to remove; removal happens in
                    // a separate loop because changing Nodes while enumerating it would break the
                    // foreach.
                    updatedProductsTreeNodesList.Add(existingNode);
                }
            }
            foreach (var node in updatedProductsTreeNodesList)
            {
                trendLineTreeView.Nodes[0].Nodes.Remove(node);
            }

            // Aggiungi i nuovi nodi che non erano presenti nell'albero originale
            foreach (TreeNode newNode in updatedProductsTreeNodesCollection)
            {
                var newObject = (TrendLine)newNode.Tag;

                // inizializzo tutti i qtsmt oggetti con tutti i delegati per effettuare comunicazioni tra controlli e form
                newObject.initWithDelegate(
                                            m_set_qt_function_property_by_guid, 
                                            m_set_qt_funct_property, m_set_qt_page_property, 
                                            m_set_qt_page_property_by_guid, m_refresh_delegate,
                                            m_validateNewFile_delegate, m_addFont_delegate, 
                                            m_getFont_delegate, m_fontExists_delegate,
                                            m_viewInLandscape_delegate, m_searchObjByType_delegate,
                                            m_searchCommandDescs_delegate, m_searchStatusDescs_delegate,
                                            ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory,
                                            true
                                            );
                // Every incoming object gets both delegate setups, the function-level set above
                // and the component-level set from setDelegatesToUIComp, including objects that
                // only replaced the Tag of an existing node.
                setDelegatesToUIComp(newObject);

                // Controlla se il nuovo oggetto è già stato aggiunto
                bool exists = false;
                // Linear scan over the current children for each incoming node, so the cost grows
                // with the product of the two counts; after the earlier phases, a match means the
                // guid was already re-tagged in place.
                foreach (TreeNode node in trendLineTreeView.Nodes[0].Nodes)
                {
                    if (((TrendLine)node.Tag).guid == ((TrendLine)newNode.Tag).guid)
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    // A clone is added instead of the incoming node itself, because a TreeNode
                    // still attached to another collection cannot be added to a second tree.
                    trendLineTreeView.Nodes[0].Nodes.Add((TreeNode)newNode.Clone());
                    // elrivex is told about a device only when it was not already present, and it
                    // receives the object's XML node as text.
                    elrivex.addNewDevice(newObject.my_node.OuterXml);
                }
            }
            trendLineTreeView.ResumeLayout(true);
            trendLineTreeView.Nodes[0].Expand();
            
            // The grid is redrawn only when it shows an object whose exact type is TrendLine; a
            // subclass would not match this comparison.
            if (propertyGrid1.SelectedObject?.GetType() == typeof(TrendLine))
            {
                propertyGrid1.Invalidate(); // Forza l'aggiornamento completo, incluse le categorie
            }

        }

        /// <summary>
        /// Shows a WaitDialog if it's needed based on the metric results.
        /// </summary>
        private void WhileChainginAppliedLanguageFirstItemTimer_Tick(object sender, EventArgs e)
        {
            // A tick can still be delivered after the shared timer has been disabled elsewhere, so
            // a disabled timer means the language change already finished and nothing is shown.
            if (!commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Enabled) return;

            // if this method is hit that means that the method WhileChainginAppliedLanguageFirstItem(..) is taking
            // longer than the timer interval, so this should be waitDialog

            commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Stop();
            // Stopping and disabling here makes the timer one-shot, so at most one wait dialog is
            // created per run.
            commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Enabled = false;

            // The dialog is created through BeginInvoke, so it appears after the current message
            // finishes; it is kept in commonDefs so other code can reach it.
            this.BeginInvoke(new Action(() =>
            {
                commonDefs.WhileChainginAppliedLanguageFirstItemWaitDialog = new WaitDialog();
                commonDefs.WhileChainginAppliedLanguageFirstItemWaitDialog.Show();
                commonDefs.WhileChainginAppliedLanguageFirstItemWaitDialog.Refresh();
            }));
        }

        /// <summary>
        /// Depth-first, pre-order search for the first node whose Tag type equals typeOfObject
        /// exactly, with subclasses not matching. Each child is tested before its subtree is
        /// searched, so for root → [B → [C1], C2] the result is C1, not C2. Returns null when
        /// nothing matches, and treeNode itself must not be null.
        /// </summary>
        private TreeNode FindFirstSystemObjectRecursively(TreeNode treeNode, Type typeOfObject)
        {
            if (treeNode.Tag?.GetType() == typeOfObject)
            {
                return treeNode;
            }

            foreach (TreeNode childNode in treeNode.Nodes)
            {
                if (childNode?.Tag?.GetType() == typeOfObject)
                {
                    return childNode; // Oggetto trovato
                }

                if (childNode.Nodes.Count > 0)
                {
                    TreeNode result = FindFirstSystemObjectRecursively(childNode, typeOfObject);
                    if (result != null)
                    {
                        return result; // Oggetto trovato in sotto-TreeNode
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the pages of one function from both trees, keyed by page guid. Only the direct
        /// children of the function node that hold a Pagina_class are taken, and ContainsKey keeps
        /// the first entry, so a page found in ProLine wins over the same guid in TrendLine. A null
        /// or empty guid yields an empty dictionary, never null.
        /// </summary>
        private Dictionary<string, ComponentInfo> GetPagesByFunction(string guid)
        {
            var pages = new Dictionary<string, ComponentInfo>();

            void ExtractPagesFromNode(TreeNode fNode)
            {
                if (fNode == null) return;

                foreach (TreeNode childNode in fNode.Nodes)
                {
                    if (childNode.Tag is Pagina_class pagina && !pages.ContainsKey(pagina.guid))
                    {
                        // Each entry stores the page name, its m_index and a true flag.
                        var componentInfo = new ComponentInfo(pagina.name,pagina.m_index , true);
                        pages.Add(pagina.guid, componentInfo);
                    }
                }
            }

            // Validate input
            if (string.IsNullOrEmpty(guid))
                return pages;

            // 1. Find in ProLine if possible
            if (proLineTreeView.Nodes.Count > 0)
            {

                // The string indexer matches on the child's Name key at this one level and yields
                // null when absent, which the null check in ExtractPagesFromNode absorbs.
                ExtractPagesFromNode(proLineTreeView.Nodes[0].Nodes[guid]);
            }

            // 2. Find in TrendLine based on the guid
            if (trendLineTreeView.Nodes.Count > 0)
            {
                TreeNode fNode = trendLineTreeView.Nodes[0].Nodes[guid];
                // 2.1 if not found, search for the guid in the TrendLine node
                if (fNode == null)
                {
                    // In the TrendLine tree the guid may not be the node's Name, so the top-level
                    // Tags are also compared against FunctionBaseClass._guid.
                    foreach (TreeNode node in trendLineTreeView.Nodes[0].Nodes)
                    {
                        if (node.Tag is FunctionBaseClass fbc && fbc._guid == guid)
                        {
                            fNode = node;
                            break;
                        }
                    }
                }
                ExtractPagesFromNode(fNode);
            }
            return pages;
        }

        /// <summary>
        /// Looks only at the direct children of each tree root. A node matches when its Text, or
        /// the string value of a public "label" or "name" property on its Tag, equals functionName
        /// ignoring case, checked in that order per node. ProLine is searched first, and TrendLine
        /// only when ProLine has no match.
        /// </summary>
        private TreeNode FindFunctionNodeByName(string functionName)
        {
            TreeNode searchInRoot(TreeNode root)
            {
                if (root == null) return null;

                foreach (TreeNode node in root.Nodes)
                {
                    if (string.Equals(node.Text, functionName, StringComparison.OrdinalIgnoreCase))
                        return node;

                    // Also check inside Tag for label/name property
                    if (node.Tag != null)
                    {
                        var labelProp = node.Tag.GetType().GetProperty("label");
                        if (labelProp != null)
                        {
                            // Non-string property values become null through as and never match a
                            // non-empty name.
                            var value = labelProp.GetValue(node.Tag) as string;
                            if (string.Equals(value, functionName, StringComparison.OrdinalIgnoreCase))
                                return node;
                        }

                        var nameProp = node.Tag.GetType().GetProperty("name");
                        if (nameProp != null)
                        {
                            var value = nameProp.GetValue(node.Tag) as string;
                            if (string.Equals(value, functionName, StringComparison.OrdinalIgnoreCase))
                                return node;
                        }
                    }
                }
                return null;
            }
            // 1. Cerca in ProLine
            if (string.IsNullOrEmpty(functionName))
            {
                // A null or empty name returns null before either tree is touched.
                return null;
            }
        
            TreeNode result = null;
            if (proLineTreeView.Nodes.Count > 0)
            {
                result = searchInRoot(proLineTreeView.Nodes[0]);
            }

            // 2. Cerca in TrendLine
            if (result == null && trendLineTreeView.Nodes.Count > 0)
            {
                result = searchInRoot(trendLineTreeView.Nodes[0]);
            }

            return result;
        }

        /// <summary>
        /// Returns a delegate rather than the password, so the value is read fresh on every call
        /// and follows later project loads and edits. It yields an empty string when no project is
        /// loaded, the system tree has no root, or VncConnectionPassword is null; otherwise it
        /// yields that value's ToString.
        /// </summary>
        private Func<string> GetEnvisionPassword()
        {
            var result = new Func<string>(() =>
            {
                return ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject != null
                    ? systemTreeView.Nodes.Count > 0
                        ? ((SysComp)systemTreeView.Nodes[0].Tag).VncConnectionPassword ==
                          null
                            ? string.Empty
                            : ((SysComp)systemTreeView.Nodes[0].Tag).VncConnectionPassword.ToString()
                        : string.Empty
                    : string.Empty;
            });
            return result;
        }

        private void _availableUpdateDownloaderBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs when the startup check ends; if DoWork failed, checkClass or its Report may be
            // missing, and UpdateNotificationStatus simply returns.
            UpdateNotificationStatus();

            _availableUpdateDownloaderBackgroundWorker.Dispose();
            // The periodic news cycle starts only after the first full check, so the timer never
            // runs before checkClass has been assigned.
            StartTimer();
        }

        /// <summary>
        /// Chooses one of three icon states by priority: update or news notice, then DPI scaling
        /// override, then none. The label's Name records the current state, so the image is
        /// replaced only on a change. With IsUpdateNeeded false and NeedNotify true the alert icon
        /// shows but no balloon appears, because the balloon needs a real version update and is
        /// shown only once per form lifetime.
        /// </summary>
        private void UpdateNotificationStatus()
        {
            // Nothing changes until the first check has produced checkClass and its Report.
            if(checkClass == null) return;
            if(checkClass.Report == null) return;
            if (checkClass.VersionInfo.IsUpdateNeeded || checkClass.Report.NeedNotify) //check newerVersion
            {
                if (updatesToolStripStatusLabel.Name != "updates_available")
                {
                    // Alert present
                    updatesToolStripStatusLabel.Image = LordaLix.Properties.Resources.notifications_alert;
                    updatesToolStripStatusLabel.Name = "updates_available";
                }
                    
                // Schedule the balloon popup - wait for UI to fully load
                if (!_hasShownUpdateBalloon && checkClass.VersionInfo.IsUpdateNeeded)
                {
                    _hasShownUpdateBalloon = true;
                    ScheduleUpdateBalloonToolTip();
                }
            }
            else if (Utils.DpiManager.OverrideScalingRequired())
            {
                if (updatesToolStripStatusLabel.Name != "scaling_required")
                {
                    // warning scaling needed
                    updatesToolStripStatusLabel.Image = LordaLix.Properties.Resources.notifications_warning;
                    updatesToolStripStatusLabel.Name = "scaling_required";
                }
            }
            else
            {
                if (updatesToolStripStatusLabel.Name != "updates_not_available")
                {
                    // no alert
                    updatesToolStripStatusLabel.Image = LordaLix.Properties.Resources.notifications;
                    updatesToolStripStatusLabel.Name = "updates_not_available";
                }
            }
        }

        /// <summary>
        /// Always reaches the UI thread first, then uses a one-shot WinForms timer that stops and
        /// disposes itself in its own tick before showing the balloon 1200 ms later; each call
        /// creates a new timer.
        /// </summary>
        private void ScheduleUpdateBalloonToolTip()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(ScheduleUpdateBalloonToolTip));
                return;
            }

            var delayTimer = new System.Windows.Forms.Timer { Interval = 1200 };
            delayTimer.Tick += (s, e) =>
            {
                delayTimer.Stop();
                delayTimer.Dispose();
                ShowUpdateBalloonToolTip();
            };
            delayTimer.Start();
        }

        private void ShowUpdateBalloonToolTip()
        {
            try
            {
                // While the form is hidden or has no handle, the show is rescheduled, so it
                // retries every 1200 ms until the form can host the popup.
                if (!this.Visible || !this.IsHandleCreated)
                {
                    ScheduleUpdateBalloonToolTip();
                    return;
                }

                // Refresh layout so the status label bounds are current
                windowBottonStatusStrip.PerformLayout();
                // Layout and repaint are forced so the label bounds read below reflect the final
                // status strip layout.
                windowBottonStatusStrip.Update();

                // Close any existing balloon first
                DismissUpdateBalloonToolTip();

                // Dismissing first guarantees at most one popup and one message filter at a time;
                // the title includes the latest version when one is known.
                string latestVersion = checkClass?.VersionInfo.latestVersion != null
                    ? checkClass.VersionInfo.latestVersion.ToString()
                    : string.Empty;

                string title = !string.IsNullOrEmpty(latestVersion)
                    ? "Versione " + latestVersion
                    : "Aggiornamento";
                string message = "Aggiornamento software disponibile";

                // Create and show the custom borderless popup form
                _updateBalloonPopup = new UpdateBalloonPopupForm(title, message, () =>
                {
                    DismissUpdateBalloonToolTip();
                    ShowUpdatesWindow();
                });

                // Position popup above the notification icon
                var iconBounds = updatesToolStripStatusLabel.Bounds;
                var statusStripLocation = windowBottonStatusStrip.PointToScreen(
                    new Point(iconBounds.Left + iconBounds.Width / 2, iconBounds.Top));
                _updateBalloonPopup.Location = new Point(
                    statusStripLocation.X - 221,
                    statusStripLocation.Y - _updateBalloonPopup.Height + 1);

                _updateBalloonPopup.Show(this);

                // Install message filter to dismiss the popup on click outside it.
                _balloonDismissFilter = new BalloonDismissMessageFilter(() =>
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(DismissUpdateBalloonToolTip));
                    }
                    else
                    {
                        DismissUpdateBalloonToolTip();
                    }
                }, 10);
                Application.AddMessageFilter(_balloonDismissFilter);
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// Removes the filter before disposing the popup and nulls both fields, so repeated calls
        /// are harmless no-ops; exceptions are swallowed.
        /// </summary>
        private void DismissUpdateBalloonToolTip()
        {
            try
            {
                if (_balloonDismissFilter != null)
                {
                    Application.RemoveMessageFilter(_balloonDismissFilter);
                    _balloonDismissFilter = null;
                }

                if (_updateBalloonPopup != null)
                {
                    _updateBalloonPopup.Hide();
                    _updateBalloonPopup.Dispose();
                    _updateBalloonPopup = null;
                }
            }
            catch 
            { 
            }
        }

        private void StartTimer()
        {
            // The interval is 30 minutes, which is 1,800,000 ms, and AutoReset repeats it.
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the handler
            // marshals the icon update.
            _updateNewsTimer = new System.Timers.Timer(new TimeSpan(0, 30, 0).TotalMilliseconds);
            _updateNewsTimer.AutoReset = true;
            _updateNewsTimer.Elapsed += _updateNewsTimer_Elapsed;
            _updateNewsTimer.Enabled = true;
            _updateNewsTimer.Start();
            // A separate thread runs the handler once right away, so the first news refresh does
            // not wait for the first 30-minute tick.
            _updateNewsThread = new Thread(() => _updateNewsTimer_Elapsed(null, null));
            _updateNewsThread.Start();
        }

        /// <summary>
        /// Downloads the news with the checkClass created in DoWork, then refreshes the icon on the
        /// UI thread through a non-blocking BeginInvoke; the startup thread calls it with null
        /// arguments.
        /// </summary>
        private void _updateNewsTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            checkClass.OnDownloadNewsXml(); //Now downloads the newsXml (every 30 mins).
            if (this.InvokeRequired) this.BeginInvoke(new MethodInvoker(UpdateNotificationStatus));
            else UpdateNotificationStatus();
        }

        /// <summary>
        /// Runs on the worker thread: it builds the checker from the running assembly's version,
        /// downloads the version file, then the news, and publishes the result through the shared
        /// checkClass field.
        /// </summary>
        private void _availableUpdateDownloaderBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            checkClass = new CheckForUpdate(Assembly.GetExecutingAssembly().GetName().Version);
            checkClass.OnDownloadXml();
            checkClass.OnDownloadNewsXml(); // novità software, downloaded again every 30 mins.
        }

        public XmlNode getResourceByImageRef(string image)
        {
            // Lookup is delegated to the primary flash configuration file, and the result is null
            // while none is loaded.
            if(_primaryFlashCfgFile != null)
                return _primaryFlashCfgFile.getResourceByImageRef(image);

            return null;
        }

        private void Form1_UndoStackStatusChanged(bool hasItems)
        {
            // Undo is enabled only when its stack has items and the system tab toolbar is not
            // locked; hasItems true while locked still disables it.
            undoToolStripButton.Enabled = hasItems && !_systemTabToolbarLocked;
        }

        private void Form1_RedoStackStatusChanged(bool hasItems)
        {
            redoToolStripButton.Enabled = hasItems && !_systemTabToolbarLocked;
        }

        public List<IKNXObj> getObjectsByGroup(string knxGroup)
        {
            // The search runs over the backup root nodes of the system, interface and TrendLine
            // trees, not over the live tree views.
            FindByKnxInstance findByKnxInstance = new FindByKnxInstance(
                knxGroup,
                new TreeNode[] { systemNodesBackup, interfaceNodesBackup, trendLineNodesBackup });

            return findByKnxInstance.PerformFindThrowEntries();
        }

        /// <summary>
        /// Gets all the objects of a certain type inside of the project.
        /// </summary>
        /// <param name="type"> object type </param>
        /// <param name="in_sys"> obsolete field (to be removed). </param>
        /// <returns></returns>
        public List<object> getObjectsInProjectsOfType(Type type, bool in_sys)
        {
            // The in_sys argument is not read. A null type returns an empty list.
            List<object> list = new List<object>();

            if(type != null)
            {
                if (type == typeof(SysIntercomAccount))
                {
                    // Intercom accounts are reached through the first SysPBX found under sysNode:
                    // its users list is copied into a fresh object list, and with no PBX the list
                    // stays empty.
                    this.searchObjectsInProjectIteration(ref list, new Type[] { typeof(SysPBX) }, this.sysNode);

                    if (list != null && list.Count > 0)
                    {
                        List<SysIntercomAccount> users = ((SysPBX)list[0]).users;
                        list = new List<object>();

                        foreach (SysIntercomAccount item in users)
                        {
                            list.Add(item);
                        }
                    }
                }
                else if (type == typeof(SysIntercomDevice))
                {
                    // Intercom devices take the same route through the first SysPBX, using its
                    // devices list instead of users.
                    this.searchObjectsInProjectIteration(ref list, new Type[] { typeof(SysPBX) }, this.sysNode);
                    
                    if (list != null && list.Count > 0)
                    {
                        List<SysIntercomDevice> users = ((SysPBX)list[0]).devices;
                        list = new List<object>();

                        foreach (SysIntercomDevice item in users)
                        {
                            list.Add(item);
                        }
                    }
                }
                else
                {
                    this.searchObjectsInProjectIteration(ref list, new Type[] { type }, this.sysNode);

                }
            }
            return list;
        }

        /// <summary>
        /// Recursive pre-order walk that appends matching Tags to m_list. The start node matches
        /// only by exact type, while descendants also match by subclass, and List.Contains skips
        /// objects already collected. A node whose Tag does not match is still descended into. The
        /// type array must be non-null, since Enumerable.Contains throws ArgumentNullException on a
        /// null source once a Tag is checked.
        /// </summary>
        public void searchObjectsInProjectIteration(ref List<object> m_list, Type[] type, TreeNode node)
        {
            if (node.Tag != null && type.Contains(node.Tag.GetType()) && !m_list.Contains(node.Tag))
            {
                m_list.Add(node.Tag);
            }
            foreach (TreeNode tn in node.Nodes)
            {
                if (tn.Tag != null)
                {
                    if (type.Contains(tn.Tag.GetType()) || type.Any(f => tn.Tag.GetType().IsSubclassOf(f)))
                    {
                        if (!m_list.Contains(tn.Tag))
                        {
                            m_list.Add(tn.Tag);

                        }
                    }
                }
                if (tn.Nodes.Count > 0)
                {
                    this.searchObjectsInProjectIteration(ref m_list, type, tn);
                }
            }
            
        }

        /// <summary>
        /// This method checks the Project to find objects based on "type".
        /// If type is null, the associated function will autamatically will search for the type depending on "caller" object.
        /// </summary>
        /// <param name="caller">object </param>
        /// <param name="t">type of object</param>
        /// <param name="Proline">determines wherever to search in Prolne</param>
        /// <returns></returns>
        public List<object> searchUIObjectsByType(object caller, Type[] t, bool Proline)
        {
            // reset type object if it's null
            if(t == null)
            {
                // Each of the four voice types maps to a pair of UI types, the ProLine variant and
                // the TrendLine variant, so the same array works for either tree. Any other caller
                // leaves t unchanged. For example, a SysVoiceCShutter with Proline false searches
                // the TrendLine root for UIRoller, UIRollerTrendLine and their subclasses.
                if(caller?.GetType() == typeof(sysComponents.SysVoiceCLight))
                {
                    t = new Type[] { typeof(UIComponents.UILampada), typeof(UIComponents.UILampadaTrendLine) };
                }

                else if (caller?.GetType() == typeof(sysComponents.SysVoiceCShutter))
                {
                    t = new Type[] { typeof(UIComponents.UIRoller), typeof(UIComponents.UIRollerTrendLine) };
                }

                else if (caller?.GetType() == typeof(sysComponents.SysVoiceCThermo))
                {
                    t = new Type[] { typeof(UIComponents.UIComfort), typeof(UIComponents.UIComfortTrendLine) };
                }

                else if (caller?.GetType() == typeof(sysComponents.SysVoiceCScene))
                {
                    t = new Type[] { typeof(UIComponents.UIScenery), typeof(UIComponents.UISceneryTrendLine) };
                }
            }

            //start searching the object in the prolineTreeView
            List<object> objects = new List<object>();
            // Only the first root of the chosen tree is searched, and that root must exist.
            if(Proline)
                this.searchObjectsInProjectIteration(ref objects, t, this.proLineTreeView.Nodes[0]);
            else
                this.searchObjectsInProjectIteration(ref objects, t, this.trendLineTreeView.Nodes[0]);
            return objects;
        }
        
        /// <summary>
        /// Variant that starts the same recursive search from any given node instead of a tree
        /// root.
        /// </summary>
        public List<object> searchUIObjectsByType(TreeNode nodes, Type[] t)
        {
            //start searching the object in the prolineTreeView
            List<object> objects = new List<object>();
            this.searchObjectsInProjectIteration(ref objects, t, nodes);
            return objects;
        }

        /// <summary>
        /// Finds a UI object by its node path, or by a "function|page|index" path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public UIflashObj getUIObjectByPathIndex(string path, object caller)
        {
            // Blank or whitespace paths return null at once.
            if (string.IsNullOrWhiteSpace(path))
            {
                return null;
            }
            // Here the caller maps only to the ProLine UI type. With no caller or an unmapped
            // caller, t stays null and the index lookup below cannot find an object.
            Type t = null;
            
            //refourme the type of the calling voiceobject
            if (caller != null)
            {
                if (caller.GetType() == typeof(sysComponents.SysVoiceCLight))
                {
                     t = typeof(UIComponents.UILampada);
                }

                else if (caller.GetType() == typeof(sysComponents.SysVoiceCShutter))
                {
                    t =  typeof(UIComponents.UIRoller);
                }

                else if (caller.GetType() == typeof(sysComponents.SysVoiceCThermo))
                {
                    t =  typeof(UIComponents.UIComfort);
                }

                else if (caller.GetType() == typeof(sysComponents.SysVoiceCScene))
                {
                    t =  typeof(UIComponents.UIScenery);
                }
            }
            string[] paths = path.Split('|');
            
            // First the whole path is tried as a node key, searched at all levels in ProLine and
            // then TrendLine; exactly one match with a UIflashObj Tag is needed, so duplicate keys
            // fall through.
            var nodes = proLineTreeView.Nodes.Find(path, true);
            if (nodes.Length == 1 && nodes[0].Tag is UIflashObj uiObj)
            {
                return uiObj;
            }
            
            nodes =  trendLineTreeView.Nodes.Find(path, true);

            if (nodes.Length == 1 && nodes[0].Tag is UIflashObj uiObj2)
            {
                return uiObj2;
            }
            
            // Otherwise the path must have at least three "|" parts, and parts beyond the third
            // are ignored. For "3|1|7" the lookup wants function index 3, page index 1 and the
            // object whose index attribute is "7".
            if (paths.Length < 3)
            {
                return null;
            }

            TreeNode tn = null;
            // Int32.Parse throws FormatException when the function or page part is not numeric.
            int function = Int32.Parse(paths[0]);

            //determine the treeview to search
            if(function == QT_POPUPS_FUNCTION)
            {
                // The popup function number selects the popup container instead of a function
                // node.
                tn = PopupItemManager.Container;
            }
            else
            {
                foreach (TreeNode nodo in proLineTreeView.Nodes[0].Nodes)
                {
                    if(nodo.Tag is Function_class)
                    {
                        UIComponents.Function_class f = (UIComponents.Function_class)nodo.Tag;
                        if (f.index == function)
                        {
                            // The function object's own tr_node is used, not the node being
                            // enumerated; ProLine functions are tried first, and TrendLine only
                            // when none matched.
                            tn = f.tr_node;
                            break;
                        }
                    }
                }

                //no match in proline so it must be a trend line
                if(tn == null)
                {
                    foreach (TreeNode nodo in trendLineTreeView.Nodes[0].Nodes)
                    {
                        if (nodo.Tag is UIComponents.TrendLine)
                        {
                            UIComponents.TrendLine f = (UIComponents.TrendLine)nodo.Tag;
                            if (f.index == function)
                            {
                                tn = f.tr_node;
                                break;
                            }
                        }
                    }
                }
            }

            int page = Int32.Parse(paths[1]);
            
            if(tn != null)
            {
                foreach (TreeNode pageNode in tn.Nodes)
                {
                    // Every child of the function node must hold a Pagina_class, or this cast
                    // throws.
                    UIComponents.Pagina_class p = (UIComponents.Pagina_class)pageNode.Tag;
                    if (p.index == page)
                    {
                        List<object> list = new List<object>();
                        if (t != null) this.searchObjectsInProjectIteration(ref list, new Type[] { t }, p.tr_node);
                        foreach (UIflashObj obj in list)
                        {
                            // Objects are compared by exact string equality between their XML
                            // index attribute and the third path part, and the first match wins.
                            if (obj.my_node.Attributes["index"].Value == paths[2])
                            {
                                return obj;
                            }
                        }
                        // The loop stops at the first page whose index matches, even when no
                        // object in it matched, and null is returned.
                        break;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Hooks a component to the form's callbacks using the object-level property setter,
        /// together with the shared page, refresh, font, search delegates and the loaded project
        /// directory.
        /// </summary>
        public void setDelegatesToUIComp(GenericComponent obj)
        {
            obj.initWithDelegate(
                            m_set_qt_obj_property, 
                            m_set_qt_page_property, 
                            m_set_qt_page_property_by_guid, 
                            m_refresh_delegate,
                            m_validateNewFile_delegate, m_addFont_delegate,
                            m_getFont_delegate, m_fontExists_delegate,
                            m_viewInLandscape_delegate, m_searchObjByType_delegate,
                            m_searchCommandDescs_delegate, m_searchStatusDescs_delegate,
                            ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory,
                            true
                            );
        }

        public TreeNode retrieveSelNode()
        {
            // Returns the stored selection field as it stands, which may be null.
            return this.currSelTnNode;
        }

        /// <summary>
        /// Returns null when the system tree is missing or empty, as distinct from an empty map
        /// when the system simply has no pins. Each protection pin's index maps to its name, and
        /// Dictionary.Add throws ArgumentException if two pins share an index.
        /// </summary>
        public Dictionary<int, string> GetPinCodes()
        {
            if (systemTreeView == null || systemTreeView.Nodes.Count == 0)
            {
                return null;
            }
            Dictionary<int, string> pinsMap = new Dictionary<int, string>();
            foreach (var pin in ((SysComp)systemTreeView.Nodes[0].Tag).protection_pins)
            {
                pinsMap.Add(pin.index, pin.name);
            }
            return pinsMap;
        }
        
    }

}
