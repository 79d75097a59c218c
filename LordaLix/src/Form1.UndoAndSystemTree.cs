/*
 * Handles undo and redo for removing and restoring UI objects, trend-line devices and system
 * objects. Each handler keeps the XML configuration, elrivex, the tree views and the undo/redo
 * stacks in step. Most reverse and restore handlers first push the opposite operation on a stack,
 * then change the XML, then the tree, so the step can be replayed in the other direction. The rest
 * of the code builds the system tree, which puts the first object of a type directly under its
 * system node and later objects in a shared subgroup. It also refreshes the property grid and
 * title bar, shuts the application down on closing, and draws tree nodes with search matches
 * highlighted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using Microsoft.Win32;
using PulsarWeb;
using sysComponents;
using UIComponents;
using UIComponents.UIGroups;
using Utils;

namespace LordaLix
{
    /// <summary>
    /// Main form class for the configurator
    /// </summary>
    public partial class Form1 : Form
    {
        private void ReverseAddFunction(Function_classBackup objectToDelete)
        {

        }
        /// <summary>
        /// Takes a UI object back out after it was re-added, so it can be put back later. It works
        /// out the page or popup index and the function index from the tags of the stored container
        /// and function nodes. Then it either erases all popups, when the container is the only
        /// child of its parent, or pushes an undo that calls restoreUIObj and removes the object
        /// from the XML, elrivex and the tree. Nothing happens when the backup or its tree node is
        /// null.
        /// </summary>
        private void ReverseAddUIObject(UIflashObjBackup objectToDelete)
        {
            if (objectToDelete is null) { return; }
            if (objectToDelete.BackupTreeNode is null) { return; }

            // The stored container node is looked up again by Name across the whole tree, and the
            // match replaces it. If the name is not found, the stored reference is kept.
            TreeNode[] foundNodes = proLineTreeView.Nodes.Find(objectToDelete.ContainerTreeNode.Name, true);
            if (foundNodes.Length > 0)
            {
                objectToDelete.ContainerTreeNode = foundNodes[0];
            }
            TreeNode RestoredNode = objectToDelete.BackupTreeNode;
            proLineTreeView.SelectedNode = RestoredNode;
            UIflashObj RestoredUiObject = (UIflashObj)RestoredNode.Tag;
            XmlNode RestoredXMLNode = RestoredUiObject.my_node;

            // Tag types must match exactly here, so a subclass of PopupItem does not count as a
            // popup.
            bool restoredObjectIsPopup = objectToDelete.BackupTreeNode.Tag.GetType() == typeof(PopupItem);
            int parentIndex;
            int parentFunctionIndex;


            // A popup container carries both indices itself. A page container (Pagina_class) gives
            // only the page index, and the function index comes from the function node's tag,
            // which may be a PopupItem or a FunctionBaseClass.
            if (restoredObjectIsPopup)
            {
                parentIndex = ((PopupItem)(objectToDelete.ContainerTreeNode.Tag)).index;
                parentFunctionIndex = ((PopupItem)(objectToDelete.ContainerTreeNode.Tag)).m_funct_index;
            }
            else
            {
                parentIndex = ((Pagina_class)(objectToDelete.ContainerTreeNode.Tag)).index;
                int functionIndex;
                if (objectToDelete.FunctionTreeNode.Tag.GetType() == typeof(PopupItem))
                {
                    functionIndex = ((PopupItem)objectToDelete.FunctionTreeNode.Tag).index;
                }
                else
                {
                    functionIndex = ((FunctionBaseClass)objectToDelete.FunctionTreeNode.Tag).index;
                }
                parentFunctionIndex = functionIndex;
            }

            // True only for a popup whose container node is the sole child of its parent. In every
            // other case it is false.
            bool restoredPopupItemIsLast = restoredObjectIsPopup ? objectToDelete.ContainerTreeNode.Parent.Nodes.Count == 1 : false;
            if (restoredPopupItemIsLast)
            {
                //delete all UI objects and reinsert the popups on redo
                XmlNode rootContainerXmlNode;
                // EraseAll hands back the root container XML, and the redo lambda captures it, so
                // the same popups can be added again after the erase. This path returns early, so
                // pasteToolStripButton is left unchanged.
                PopupItemManager.EraseAll(out rootContainerXmlNode);

                PushRedo(new UndoMethods.UndoRedoOperation<PopupItemManager>((PopupItemManager pm) => TryAddStoredProjectPopupsAlsoAfterEraseAll(rootContainerXmlNode, true)), PopupItemManager, String.Empty);
                return;
            }
            else
            {
                // The undo is pushed before anything is removed, and it holds objectToDelete
                // itself, so restoreUIObj later receives the same backup instance.
                this.PushUndo(
                    new UndoMethods.UndoRedoOperation<UIflashObjBackup>((obj) =>
                    {
                        restoreUIObj(obj);
                    }),
                    objectToDelete, String.Format(LordaLix.Properties.MyResources.UndoObjectRemove, RestoredUiObject._name));

                // A detached XML node has no parent to remove it from. Its children and attributes
                // are cleared instead.
                if (RestoredXMLNode.ParentNode is null)
                {
                    RestoredXMLNode.RemoveAll();
                }
                else
                {
                    RestoredXMLNode.ParentNode.RemoveChild(RestoredXMLNode);
                }
                // elrivex deletes by current selection, so the object is first selected by
                // function index, page index and guid, and the delete must come after that.
                elrivex.selectObjectOfPage(parentFunctionIndex, parentIndex, RestoredUiObject.guid, false);
                elrivex.deleteSelectedObjects();
                TreeNode RemovedNode = null;
                try
                {
                    // Selection events are turned off while the node is removed, so changes in
                    // selection caused by the removal do not run the selection handler. The
                    // finally block turns them back on even if the lookup throws, and the catch
                    // discards that exception.
                    EnableTreeViewSelectionEvent = false;
                    // The parent is read before the node is removed, because a removed node no
                    // longer has a parent to return.
                    RemovedNode = RestoredNode.Parent;
                    TreeNode[] foundNode = objectToDelete.FunctionTreeNode.TreeView.Nodes.Find(RestoredNode.Name, true);
                    if (foundNode.Length > 0)
                    {
                        //remove node from functions
                        foundNode[0].Remove();
                    }
                }
                catch
                {
                }
                finally
                {
                    EnableTreeViewSelectionEvent = true;
                }

                // The parent becomes the new selection, so the view stays near the spot where the
                // object was.
                if (RemovedNode is object)
                {
                    proLineTreeView.SelectedNode = RemovedNode;
                }
            }
            pasteToolStripButton.Enabled = false;
        }
        /// <summary>
        /// Trend-line counterpart of ReverseAddUIObject. It pushes an undo that calls
        /// restoreDevice, then removes the device from the XML, elrivex and trendLineTreeView, and
        /// finally selects the former parent node. Nothing happens when the backup or its tree node
        /// is null.
        /// </summary>
        private void ReverseAddDevice(TrendLineBackup objectToDelete)
        {
            if (objectToDelete is null) { return; }
            if (objectToDelete.BackupTreeNode is null) { return; }
            // Selecting the node before removal makes it current while its tag and XML are read.
            TreeNode RestoredNode = objectToDelete.BackupTreeNode;
            trendLineTreeView.SelectedNode = RestoredNode;
            TrendLine RestoredUiObject = (TrendLine)RestoredNode.Tag;
            XmlNode RestoredXMLNode = RestoredUiObject.my_node;
            this.PushUndo(
                new UndoMethods.UndoRedoOperation<TrendLineBackup>((obj) =>
                {
                    restoreDevice(obj);
                }),
                objectToDelete, String.Format(LordaLix.Properties.MyResources.UndoObjectRemove, RestoredUiObject.name));

            if (RestoredXMLNode.ParentNode is null)
            {
                RestoredXMLNode.RemoveAll();
            }
            else
            {
                RestoredXMLNode.ParentNode.RemoveChild(RestoredXMLNode);
            }
            // The device is removed from elrivex by guid, separately from the XML and the tree, so
            // all three stay in step.
            elrivex.removeDevice(RestoredUiObject.guid);
            TreeNode RemovedNode = null;
            try
            {
                // The same pattern as the UI path applies. Events are off during removal, the
                // parent is captured first, and a failure in the lookup is swallowed.
                EnableTreeViewSelectionEvent = false;
                RemovedNode = RestoredNode.Parent;
                TreeNode[] foundNode = trendLineTreeView.Nodes.Find(RestoredNode.Name, true);
                if (foundNode.Length > 0)
                {
                    //remove node from functions
                    foundNode[0].Remove();
                }
            }
            catch
            {
            }
            finally
            {
                EnableTreeViewSelectionEvent = true;
            }

            if (RemovedNode is object)
            {
                trendLineTreeView.SelectedNode = RemovedNode;
            }
            pasteToolStripButton.Enabled = false;
        }
        /// <summary>
        /// Rebuilds a trend-line device from its backed-up XML. The device is restored only when
        /// the XML has a guid attribute. The guid becomes the tree node's Name, so later lookups
        /// with Find by name can locate the node. Without a guid, only the node's Name is set and
        /// nothing is added.
        /// </summary>
        private void restoreDevice(TrendLineBackup objectToRestore)
        {
            TreeNode objectNode = new TreeNode(objectToRestore.BackUpXml.Name);
            if (objectToRestore.BackUpXml.Attributes["guid"] is object)
            {
                objectNode.Name = objectToRestore.BackUpXml.Attributes["guid"].Value;

                //add myself as a new object, rendouble the undo
                TrendLine f_trendLine = null;

                f_trendLine = (TrendLine)GetNewObject(typeof(TrendLine));
                // The undo pushed here holds objectToRestore. Because BackupTreeNode is updated
                // further down, a later ReverseAddDevice works on the node created now.
                this.PushUndo(
                    new UndoMethods.UndoRedoOperation<TrendLineBackup>((a) =>
                    {
                        ReverseAddDevice(a);
                    }),
                    objectToRestore, String.Format(LordaLix.Properties.MyResources.UndoAddObject, f_trendLine.name));

                f_trendLine.tr_node = objectNode;
                // The XML is appended to the trend configuration before init and before
                // elrivex.addNewDevice, so both of them see the node already in place.
                _primaryFlashCfgFile.TrendLineConfiguration.AppendChild(objectToRestore.BackUpXml);
                f_trendLine.init(objectToRestore.BackUpXml);
                objectNode.Tag = f_trendLine;
                elrivex.addNewDevice(objectToRestore.BackUpXml.OuterXml);
                // The node goes back at its recorded position under the first root node.
                // IndexOfObjectInTreeView must therefore be between 0 and the current child count.
                trendLineTreeView.Nodes[0].Nodes.Insert(objectToRestore.IndexOfObjectInTreeView, objectNode);
                // addingUiTrendline is true only while AddUINode runs. The finally block resets it
                // even if AddUINode throws.
                addingUiTrendline = true;
                try
                {
                    AddUINode(objectToRestore.BackUpXml, objectNode, null);
                }
                finally
                {
                    addingUiTrendline = false;
                }
                objectToRestore.BackupTreeNode = objectNode;//update backupTreeNode to newly added node
                // When the trend-line tab is already showing trend lines, the node is selected
                // normally, so the selection events fire.
                if (currentLine == LineTypeEnum.TrendLine && mainTabControl.SelectedTab == interfaceTrendLineTabPage)
                {
                    this.trendLineTreeView.SelectedNode = objectNode;
                }
                else
                {
                    // Otherwise the node is selected silently, and the tab switch is posted with
                    // BeginInvoke so that it runs after the current handler returns. Setting
                    // SelectedTab to the tab that is already selected raises no Selected event, so
                    // in that case mainTabControl_Selected is called directly.
                    EnableTreeViewSelectionEvent = false;
                    try
                    {
                        trendLineTreeView.SelectedNode = objectNode;
                    }
                    finally
                    {
                        EnableTreeViewSelectionEvent = true;
                    }
                    this.BeginInvoke((Action)delegate
                    {
                        if (mainTabControl.SelectedTab != interfaceTrendLineTabPage)
                        {
                            mainTabControl.SelectedTab = interfaceTrendLineTabPage;
                        }
                        else
                        {
                            mainTabControl_Selected(null, null);
                        }
                    });


                }
            }
            else
            {
                objectNode.Name = objectToRestore.BackUpXml.Name;
            }
        }
        /// <summary>
        /// Puts a removed system object back from its XML. It does so only when the XML has an
        /// index attribute and its element name is a key in availableSysTypes. The tree node's Name
        /// is the element name, then "|", then the index. For example, element "Foo" with index 2
        /// gives "Foo|2".
        /// </summary>
        private void restoreSysObj(SysGenObjBackup obj_to_restore)
        {
            if (obj_to_restore.object_xml.Attributes["index"] is object)
            {
                //add node again
                TreeNode objectNode = new TreeNode(obj_to_restore.object_xml.Name);
                objectNode.Name = obj_to_restore.object_xml.Name + "|" + obj_to_restore.object_xml.Attributes["index"].Value;
                SysGenericObj f_sysObj = null;

                if (availableSysTypes.ContainsKey(obj_to_restore.object_xml.Name))
                {
                    // In this array, [0] is the object Type and [1] is its description text. [2]
                    // is the Name key of the system node, [3] is that node's text, and [4] is the
                    // prefix of its icon key.
                    object[] sysNodeDescriptionAndIcon = (object[])availableSysTypes[obj_to_restore.object_xml.Name];

                    var parent_node_subgroup = new TreeNode();
                    var system_node = new TreeNode();

                    // Each element name has one subgroup node in available_sysNode_subgroups. It
                    // is created the first time that name is seen and reused afterwards.
                    if (!available_sysNode_subgroups.ContainsKey(obj_to_restore.object_xml.Name))
                    {
                        parent_node_subgroup = new TreeNode();
                        parent_node_subgroup.Name = sysNodeDescriptionAndIcon[2] + "_grouping";
                        parent_node_subgroup.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)sysNodeDescriptionAndIcon[0]).FullName);
                        parent_node_subgroup.SelectedImageIndex = parent_node_subgroup.ImageIndex;
                        parent_node_subgroup.Text = sysNodeDescriptionAndIcon[1].ToString();

                        available_sysNode_subgroups.Add(obj_to_restore.object_xml.Name, parent_node_subgroup);
                    }
                    else
                    {
                        parent_node_subgroup = (TreeNode)this.available_sysNode_subgroups[obj_to_restore.object_xml.Name];
                    }

                    // The system node is found under sysNode by its key in [2], or created and
                    // added when absent.
                    if (sysNode.Nodes.ContainsKey(sysNodeDescriptionAndIcon[2].ToString()) == false)
                    {
                        system_node = new TreeNode();
                        system_node.Name = sysNodeDescriptionAndIcon[2].ToString();
                        system_node.ImageIndex = treeViewIcons.Images.IndexOfKey((sysNodeDescriptionAndIcon[4]?.ToString() + "_img"));
                        system_node.SelectedImageIndex = system_node.ImageIndex;
                        system_node.Text = sysNodeDescriptionAndIcon[3].ToString();

                        sysNode.Nodes.Add(system_node);
                    }
                    else
                    {
                        system_node = sysNode.Nodes.Find(sysNodeDescriptionAndIcon[2].ToString(), false)[0];
                    }
                    f_sysObj = (SysGenericObj)GetNewObject((Type)sysNodeDescriptionAndIcon[0]);
                    // GetAttribute gives an empty string when the attribute is missing, so the
                    // text then ends with " - ".
                    string labelAttributeForObject = ((System.Xml.XmlElement)obj_to_restore.object_xml).GetAttribute("label");
                    if (labelAttributeForObject is object)
                    {
                        objectNode.Text = sysNodeDescriptionAndIcon[1] + " - " + labelAttributeForObject;
                    }
                    else
                    {
                        objectNode.Text = sysNodeDescriptionAndIcon[1] + " - ";
                    }
                    objectNode.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)sysNodeDescriptionAndIcon[0]).FullName);
                    objectNode.SelectedImageIndex = objectNode.ImageIndex;


                    setDelegatesToUIComp(f_sysObj);
                    f_sysObj.tr_node = objectNode;
                    // init runs after tr_node is set and before the XML is appended to
                    // SysConfiguration.
                    f_sysObj.init(obj_to_restore.object_xml, ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
                    objectNode.Tag = f_sysObj;

                    _primaryFlashCfgFile.SysConfiguration.AppendChild(obj_to_restore.object_xml);

                    // First object of a type: the subgroup has no children and no Tag, so the
                    // object goes directly under the system node and the subgroup's Tag remembers
                    // it. Second object: the Tag is set, so that first object moves into the
                    // subgroup, the Tag is cleared, the new object is added, and the subgroup
                    // joins the system node. From the third object on, objects go straight into
                    // the subgroup. The sequence is A; then subgroup[A,B]; then subgroup[A,B,C].
                    if (parent_node_subgroup.Nodes.Count == 0) //if the first is added put it inside the group directly as root
                    {
                        if (parent_node_subgroup.Tag is null)
                        {
                            parent_node_subgroup.Tag = objectNode;
                            system_node.Nodes.Add(objectNode);
                        }
                        else
                        {

                            system_node.Nodes.Remove((TreeNode)parent_node_subgroup.Tag);
                            parent_node_subgroup.Nodes.Add((TreeNode)parent_node_subgroup.Tag);
                            parent_node_subgroup.Tag = null;
                            parent_node_subgroup.Nodes.Add(objectNode);
                            system_node.Nodes.Add(parent_node_subgroup);

                        }
                    }
                    else //else put it in the subgroup
                    {
                        parent_node_subgroup.Nodes.Add(objectNode);
                    }

                    // The subgroup is collapsed and its system node expanded, so the restored
                    // object's category is visible without listing every instance.
                    parent_node_subgroup.Collapse();
                    system_node.Expand();

                    // Restoring a PBX object rebuilds the PBX user list, but only when privileges
                    // exist.
                    if (f_sysObj is SysPBX)
                    {
                        if (commonDefs.privileges is object)
                        {
                            commonDefs.privileges.initPbxUsers();
                        }
                    }
                    SysGenObjBackup objectBackup;


                    // A fresh backup is built from the restored object, and its Index is read
                    // after insertion. Undo therefore removes the node at its current place.
                    objectBackup = new SysGenObjBackup();
                    objectBackup.object_xml = f_sysObj.my_node;
                    objectBackup.object_node = f_sysObj.tr_node;
                    objectBackup.object_position = f_sysObj.tr_node.Index;
                    // This undo works through selection. It selects the stored node, shows the
                    // system tab and calls CancelObjects. The lambda uses the captured
                    // objectBackup.
                    this.PushUndo(
                    new UndoMethods.UndoRedoOperation<SysGenObjBackup>((a) =>
                    {
                        systemTreeView.SelectedNode = objectBackup.object_node; // mark node as current or fire events
                        if (mainTabControl.SelectedTab != systemTabPage)
                        {
                            mainTabControl.SelectedTab = systemTabPage;
                        }
                        this.CancelObjects();
                    }), objectBackup, String.Format(LordaLix.Properties.MyResources.UndoAddObject, f_sysObj._name));
                    // After a restore the new node is selected. The view switches to the system
                    // tab only if the interface pro-line tab is showing.
                    systemTreeView.SelectedNode = objectNode;
                    if (mainTabControl.SelectedTab == interfaceProLineTabPage)
                    {
                        mainTabControl.SelectedTab = systemTabPage;
                    }
                }
            }
        }

        /// <summary>
        /// Removes a system object and pushes an undo that calls restoreSysObj with a backup of its
        /// XML. The backup holds only object_xml, since restoreSysObj builds the node and position
        /// again from the XML.
        /// </summary>
        private void reverseAddSysObj(SysGenObjBackup obj_to_reverse)
        {
            SysGenericObj objInNode = (SysGenericObj)obj_to_reverse.object_node.Tag;
            SysGenObjBackup objectBackup = new SysGenObjBackup();
            objectBackup.object_xml = objInNode.my_node;
            this.PushUndo(
            new UndoMethods.UndoRedoOperation<SysGenObjBackup>((a) =>
            {
                restoreSysObj(a);
            }), objectBackup, String.Format(LordaLix.Properties.MyResources.UndoAddObject, objInNode._name));
            // The XML is detached from SysConfiguration, and the tree node is removed from the
            // tree. The object's own my_node and tr_node still point to them.
            _primaryFlashCfgFile.SysConfiguration.RemoveChild(objInNode.my_node);
            objInNode.tr_node.Remove();
        }


        #region PropertGrid

        /// <summary>
        /// Aggiorna la property grid
        /// </summary>
        public void PropertyGridRefresh()
        {
            // With nothing selected in the grid, there is nothing to refresh.
            if (propertyGrid1.SelectedObject is null && (propertyGrid1.SelectedObjects is null || propertyGrid1.SelectedObjects.Length == 0)) { return; }
            // Calls from other threads are posted with BeginInvoke, so the caller does not wait
            // for the refresh.
            if (propertyGrid1.InvokeRequired)
            {
                propertyGrid1.BeginInvoke(new d_refresh(invokePropertyGridRefresh));
            }
            else
            {
                invokePropertyGridRefresh();
            }
        }
        /// <summary>
        /// Segna il progetto come modificato
        /// </summary>
        public void MarkProjectAsModified()
        {
            // Unlike the grid refresh, this uses Invoke, so a caller on another thread waits until
            // the save button is enabled.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(MarkProjectAsModified));
            }
            else
            {
                saveProjectToolStripButton.Enabled = true;
            }
        }
        /// <summary>
        /// Rebuilds the grid items on the UI thread. With a single UIflashObj selected, it also
        /// sets the lock controls from that object's locked flag and passes false for the other
        /// three flags. Exceptions from RebuildItems are discarded.
        /// </summary>
        public void invokePropertyGridRefresh()
        {
            // While prevent_grid_refresh is true, every refresh is skipped.
            if (prevent_grid_refresh == true) return;
            if (propertyGrid1.SelectedObjects.Length == 1)
            {
                try
                {
                    propertyGrid1.RebuildItems();
                }
                catch { };
                if (propertyGrid1.SelectedObject is UIflashObj)
                {
                    bool lockState = ((UIflashObj)propertyGrid1.SelectedObject).locked;
                    bool repeatActionButtonState = false;
                    bool protectionState = false;
                    bool cfgXmlSaveChanged = false;
                    set_Lock(lockState, repeatActionButtonState, cfgXmlSaveChanged, protectionState);
                }
            }
            else if (propertyGrid1.SelectedObjects.Length > 1)
            {
                prevent_grid_refresh = false;
                try
                {
                    propertyGrid1.RebuildItems();
                }
                catch { };
            }
        }
        /// <summary>
        /// Aggiorna il titolo della barra del titolo e la taskbar
        /// </summary>
        /// <param name="titleBarText">testo da visualizzare</param>
        public void UpdateTitleBarTextAndTaskBar(String titleBarText)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { UpdateTitleBarTextAndTaskBar(titleBarText); }));
            }
            else
            {
                // The default name shows alone. Any other text is appended after it, so "Proj"
                // gives the default name followed by " - Proj".
                if (titleBarText == _defaultApplicationName)
                {
                    pulsarTitleBar.SetTitle(_defaultApplicationName, commonDefs.DLL_ModuleInfo);
                }
                else
                {
                    pulsarTitleBar.SetTitle(_defaultApplicationName + " - " + titleBarText, commonDefs.DLL_ModuleInfo);
                }
                // The form's Text is copied from the title bar, so the taskbar entry shows the
                // same title.
                this.Text = pulsarTitleBar.Title;
            }
        }
        #endregion

        /// <summary>
        /// Evento mouse move sulla proper grid
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            // Steps the selected int or double property in the grid by the whole number of notches
            // in e.Delta. The integer division is done before the addition, so a delta of 240 adds
            // 2, -120 subtracts 1, and any value between -119 and 119 adds 0.
            if (propertyGrid1.SelectedObject is object)
            {
                if (propertyGrid1.SelectedGridItem is object)
                {
                    if (propertyGrid1.SelectedGridItem.PropertyDescriptor is object)
                    {
                        if (propertyGrid1.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(int))
                        {
                            // The current value goes through ToString and Parse, so it is parsed
                            // with the current culture.
                            int actualIntValue = int.Parse(propertyGrid1.SelectedGridItem.Value.ToString());
                            actualIntValue = actualIntValue + (e.Delta / SystemInformation.MouseWheelScrollDelta);
                            propertyGrid1.SelectedGridItem.PropertyDescriptor.SetValue(propertyGrid1.SelectedObject, actualIntValue);
                            propertyGrid1.Invalidate();
                        }
                        else if (propertyGrid1.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(double))
                        {
                            double actualDoubleValue = double.Parse(propertyGrid1.SelectedGridItem.Value.ToString());
                            actualDoubleValue = actualDoubleValue + (e.Delta / SystemInformation.MouseWheelScrollDelta);
                            propertyGrid1.SelectedGridItem.PropertyDescriptor.SetValue(propertyGrid1.SelectedObject, actualDoubleValue);
                            propertyGrid1.Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metodo chiamata alla chiusura del form, richieste di salvataggio modifiche 
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When this call returns true, closing is cancelled and the shutdown steps below are
            // skipped.
            if (CloseConfiguratorMainEntryPoint(false))
            {
                e.Cancel = true;
                return;
            }

            RemoteClientIpcBridge.NotifyConfiguratorClosing();

            // Delete Temporary file to start application
            if (File.Exists(Application.StartupPath + @"\base"))
            {
                File.Delete(Application.StartupPath + @"\base");
            }

            if (m_webserver is object)
            {
                // Disable WebServer on program closing
                stopWebServer();
            }

            // Each shutdown step has its own try block, so a failure in one does not stop the
            // others from running.
            try
            {
                if (checkClass != null)
                    checkClass.StopThread();
            }
            catch (Exception) { /* do nothing */ }

            // Stop Download thread if active
            try
            {
                // The download form is told to end its thread and then killed.
                if (_intDownloadForm is object)
                {
                    _intDownloadForm.terminate_thread = true;
                    _intDownloadForm.Kill();
                }
            }
            catch (Exception) { /* do nothing */ }

            try
            {
                // The registry key under the current user is created if it does not exist. LastUse
                // receives the start time and LastUseTime the elapsed running time.
                RegistryKey sub_key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_rootRegistryPath);
                sub_key.GetValue("LastUse");
                sub_key.SetValue("LastUse", start_up_time.ToString());
                string tmp_s;
                var ts = DateTime.Now - start_up_time;
                sub_key.SetValue("LastUseTime", ts.ToString());
                // The usage report is an HTTP GET carrying my_guid, the minutes of use and the
                // product version, with a 3000 ms timeout. The minutes are formatted with the
                // invariant culture, so the decimal separator is always a point. The reply is read
                // into tmp_s and not used, and failures are swallowed.
                Utilities.HttpGet(CheckForUpdate.ServerAddress("UsageServer", "http://www.usage-stats.example") + "/php/update_usage.php?guid=" + my_guid + "&lastusage=" + ts.TotalMinutes.ToString(System.Globalization.CultureInfo.InvariantCulture) + "&version=" + Application.ProductVersion.ToString(), null, null, 3000, out tmp_s);
            }
            catch (Exception) { /* do nothing */ }
            // Exit raises the closing event once more: this handler has done its work and leaves it.
            FormClosing -= Form1_FormClosing;
            Application.Exit();
        }
        /// <summary>
        /// Evento che viene chiamato alla selezione di un nodo nella treeview SYSTEM
        /// </summary>
        private void treeViewSystem_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode selNode;
            selNode = systemTreeView.SelectedNode;
            // With no node selected, the grid is cleared.
            if (selNode is null)
            {
                propertyGrid1.SelectedObject = null;
                return;
            }

            //update of the property editor must be done here directly without invalidate
            if (selNode.Tag is SysGenericObj asSysObj)
            {
                // The object updates its property editors before it is given to the grid, so the
                // grid reads the updated state when it builds its items.
                asSysObj.updatePropertyEditorWhenSelected();
            }
            propertyGrid1.SelectedObject = selNode.Tag;
            RefreshSelectionStatusIfShowSearchToolWindowIsVisible();
        }
        /// <summary>
        /// Evento lanciato al click del bottone per aggiungere un oggetto nella treeview SYSTEM
        /// </summary>
        private void treeViewSystem_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                PrepareSystemRightClickMenu(e);
            }
        }
        /// <summary>
        /// Evento per gestire il dobbio click sulla treeview SYSTEM
        /// </summary>
        private void TreeViewSystem_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only root-level nodes respond. Each one is expanded, selected and opens the
            // add-objects window for the System tab.
            if (e.Node.Level == 0)
            {
                e.Node.Expand();
                this.systemTreeView.SelectedNode = e.Node;
                ShowAddObjectsWindow(TabTypeEnum.System);
            }
        }
        /// <summary>
        /// Metodo che instanzia un nuovo oggetto partendo da una classe
        /// </summary>
        /// <param name="t">tipo di classe (deve derivare dalla classe uiComponent)</param>
        private static Object GetNewObject(Type t)
        {
            // Needs a public parameterless constructor. Without one, GetConstructor yields null,
            // the call throws, and the method returns null. It also returns null when the
            // constructor itself throws.
            try
            {
                return t.GetConstructor(new Type[0]).Invoke(new object[] { });
            }
            catch
            {
                return null;
            }
        }

        private void propertyGrid1_ParentChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Metodo chiamato al click della voce di menu rimuovi
        /// </summary>
        private void RemoveCmd_Click(object sender, EventArgs e)
        {
            // A node with a null Tag passes the cast and is skipped by the check below.
            SysGenericObj myTag = (SysGenericObj)systemTreeView.SelectedNode.Tag;
            if (myTag is object)
            {
                // The backup holds the XML, the tree node and its index, and the undo hands them
                // to restoreSysObj. The undo is pushed before the XML and the node are removed.
                var objectBackup = new SysGenObjBackup();
                objectBackup.object_xml = myTag.my_node;
                objectBackup.object_node = myTag.tr_node;
                objectBackup.object_position = myTag.tr_node.Index;
                this.PushUndo(
                    new UndoMethods.UndoRedoOperation<SysGenObjBackup>((a) =>
                    {
                        restoreSysObj(a);
                    }), objectBackup, String.Format(LordaLix.Properties.MyResources.UndoObjectRemove, myTag._name));
                _primaryFlashCfgFile.SysConfiguration.RemoveChild(myTag.my_node);
                systemTreeView.SelectedNode.Remove();
            }
        }
        /// <summary>
        /// Evento per il click sulle treeview INTERFACE
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Any button other than the left one selects the clicked node in the focused interface
            // tree. The menu is shown at the click point, converted to screen coordinates, only if
            // PrepareInterfaceRightClickMenu returns true.
            if (e.Button != MouseButtons.Left)
            {
                TreeView focusedTreeView;
                TreeNode last_treeNode;

                TryGetFocusedTreeNode(out last_treeNode, out focusedTreeView);

                focusedTreeView.SelectedNode = e.Node;

                if (PrepareInterfaceRightClickMenu(e.Node))
                {
                    treeUIMenu.Show(focusedTreeView.PointToScreen(e.Location));
                }
            }
        }
        /// <summary>
        /// Disegna l'highlight su un ui node che deve essere evidenziato in seguito a ricerca testuale
        /// </summary>
        private void DrawHighlightedTreeNode(DrawTreeNodeEventArgs e)
        {
            int xOffset = 0;

            // The text of the search box is the term to highlight.
            var originalText = e.Node.Text;
            var lookup = searchTextBox.Text;
            // The search term is escaped and matched case-insensitively, and the node text is
            // split at each match. For "Motor speed" and the term "o", this gives "M", "t" and "r
            // speed".
            var subTexts = System.Text.RegularExpressions.Regex.Split(originalText, "(?i)" + System.Text.RegularExpressions.Regex.Escape(lookup));
            var nodeStart = new Point(e.Node.Bounds.X + xOffset, e.Node.Bounds.Y);
            bool isSelected = (e.State & TreeNodeStates.Selected) != 0;

            //strings are different based on if its selected or not
            Color color = isSelected ? Color.Black : e.Node.TreeView.ForeColor;

            // A selected node gets a light gray background and black text. Other nodes use the
            // tree's fore color on the existing background.
            if (isSelected)
            {
                e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
            }

            if (!(String.IsNullOrEmpty(lookup) || subTexts is null))
            {
                // currentSubString tracks the position in the original text. Highlighted parts are
                // cut from the original text, so they keep their own letter case.
                int currentSubString = 0;
                int searchStringLength = lookup.Length;
                int elementIndex = 0;
                int elementsLength = subTexts.Length;

                //draw all elements except first empty
                foreach (var subText in subTexts)
                {
                    //draw text
                    if (!String.IsNullOrEmpty(subText))
                    {
                        // Each part is drawn at nodeStart, which then moves right by the measured
                        // width, so the pieces sit end to end.
                        var renderedSubTextSize = RenderNodeText(subText, e, false, isSelected, nodeStart, color);
                        nodeStart.Offset(renderedSubTextSize.Width, 0);
                        currentSubString += subText.Length;
                    }
                    //now draw highlighted searchstring text if possible

                    //draw the searched string if this is not the last element, i.e. there is text after the match,
                    //or if the first element is empty and it is the only one, i.e. the whole text is the searched string
                    elementIndex++;
                    if (elementIndex < elementsLength || (String.IsNullOrEmpty(subText) && elementIndex == 1))
                    {
                        // In the example this draws "o" at position 1 and again at position 3.
                        // After "r speed" there is no highlight, because that part is the last
                        // one. For "oil", the split gives "" and "il", so the leading "o" is
                        // highlighted first.
                        var renderedLookupSize = RenderNodeText(originalText.Substring(currentSubString, searchStringLength), e, true, isSelected, nodeStart, color);
                        nodeStart.Offset(renderedLookupSize.Width, 0);
                        currentSubString += searchStringLength;
                    }

                }
            }
            else
            {
                //render node in normal way
                RenderNodeText(e.Node.Text, e, false, isSelected, nodeStart, color);
            }
        }
        /// <summary>
        /// Metodo per disegnare un nodo della ui treeview
        /// </summary>
        private void TreeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Drawing for drag and drop, when it applies, comes before search highlighting.
            if (DrawDragAndDropNode(e))
            {
                return;
            }
            if (SearchTextBoxHasValueToSearch)
            {
                DrawHighlightedTreeNode(e);
            }
            else
            {
                // With no search term, the system draws the node itself.
                e.DrawDefault = true;
            }
        }
        /// <summary>
        /// Metodo privato che ridisegna un nodo della treeview interfaces in caso di un highlight della ricerca di testo
        /// </summary>
        private Size RenderNodeText(string text, DrawTreeNodeEventArgs e, bool match, bool isSelected, Point offset, Color color)
        {
            // Measures and draws text with the tree's font in regular style, using the same
            // treeFlags for both. The measured size is returned, so the caller can advance by its
            // width. The font is disposed when the method returns.
            using (var f = new Font(e.Node.TreeView.Font, FontStyle.Regular))
            {                
                Size size = e.Node.Bounds.Size;
                Size renderedTextSize = TextRenderer.MeasureText(e.Graphics, text, f, size, treeFlags);
                Rectangle pointAndBounds = new Rectangle(offset, size);
                // Matched text gets a fixed highlight background. Other text is drawn on a
                // transparent background.
                if (match is true)
                {
                    TextRenderer.DrawText(e.Graphics, text, f, pointAndBounds, color, Color.FromArgb(196, 213, 255), treeFlags);
                }
                else
                {
                    TextRenderer.DrawText(e.Graphics, text, f, pointAndBounds, color, Color.Transparent, treeFlags);
                }
                return renderedTextSize;
            }
        }
        /// <summary>
        /// Metodo pubblico per l'aggiunta di un oggetto nella treevieww SYSTEM 
        /// </summary>
        /// <param name="tp">tipo di oggetto da aggiungere (deve derivare dalla classe uiComponent)</param>
        public Object addObject(Type tp)
        {
            // Adding an object first clears any active search, so the new node is not drawn with
            // highlighting.
            if (SearchTextBoxHasValueToSearch)
            {
                ResetSearchTextBoxToDefaultStatus(true);
            }
            if (tp is null)
            {
                return null;
            }
            // The type's UIComponentPriority attribute supplies the group, which forms the
            // resource key "group_<group>_name", and the max_instances limit. Both are read
            // without a null check, so the type is expected to carry the attribute.
            object[] validationRule = tp.GetCustomAttributes(typeof(UIComponentPriority), false);
            UIComponentPriority groupManager = null;
            if (validationRule.Length > 0)
            {
                groupManager = ((UIComponentPriority)validationRule[0]);
            }

            var r2 = new System.Resources.ResourceManager("sysComponents.Resources.SysComp", System.Reflection.Assembly.GetAssembly(typeof(SysComp)));
            string nameOfP = r2.GetString("group_" + groupManager.group + "_name");

            SysGenericObj asSysgenericObj;
            asSysgenericObj = (SysGenericObj)GetNewObject(tp);

            if (asSysgenericObj is object)
            {
                // The lookup uses the object's HTML name and the same array layout as
                // restoreSysObj. The subgroup and system node are found or created in the same
                // way.
                object[] sysNodeDescriptionAndIcon = (object[])availableSysTypes[asSysgenericObj.getHtmlName()];

                var subGroupingNode = new TreeNode();
                var systemNode = new TreeNode();

                if (!available_sysNode_subgroups.ContainsKey(asSysgenericObj.getHtmlName()))
                {
                    subGroupingNode = new TreeNode();
                    subGroupingNode.Name = sysNodeDescriptionAndIcon[2] + "_grouping";
                    subGroupingNode.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)sysNodeDescriptionAndIcon[0]).FullName);
                    subGroupingNode.SelectedImageIndex = subGroupingNode.ImageIndex;
                    subGroupingNode.Text = sysNodeDescriptionAndIcon[1].ToString();

                    available_sysNode_subgroups.Add(asSysgenericObj.getHtmlName(), subGroupingNode);
                }
                else
                {
                    subGroupingNode = (TreeNode)available_sysNode_subgroups[asSysgenericObj.getHtmlName()];
                }
                if (!sysNode.Nodes.ContainsKey(sysNodeDescriptionAndIcon[2].ToString()))
                {
                    systemNode = new TreeNode();
                    systemNode.Name = sysNodeDescriptionAndIcon[2].ToString();
                    systemNode.ImageIndex = treeViewIcons.Images.IndexOfKey((sysNodeDescriptionAndIcon[4]?.ToString() + "_img"));
                    systemNode.SelectedImageIndex = systemNode.ImageIndex;
                    systemNode.Text = sysNodeDescriptionAndIcon[3].ToString().Replace(" & ", " && ");
                    sysNode.Nodes.Add(systemNode);
                }
                else
                {
                    systemNode = sysNode.Nodes.Find(sysNodeDescriptionAndIcon[2].ToString(), false)[0];
                }

                setDelegatesToUIComp(asSysgenericObj);
                // The configuration file supplies the next free index for this HTML name. That
                // index is passed to initWithContainer.
                int nextIndex = _primaryFlashCfgFile.getNextAvailableIndexForObject(asSysgenericObj.getHtmlName());
                // A max_instances of 0 or less means no limit. With a limit of 3, a next index of
                // 3 is refused and a message is shown, so indices 0, 1 and 2 are the only ones
                // allowed.
                if (groupManager.max_instances > 0 && nextIndex >= groupManager.max_instances)
                {
                    System.Windows.Forms.MessageBox.Show(this, LordaLix.Properties.MyResources.Text_limit_for_obj_reached, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return null;
                }

                // The object is added only when initWithContainer succeeds. It receives the system
                // configuration, the index, the project folder, and the labels already in the
                // system tree.
                if (asSysgenericObj.initWithContainer((XmlElement)_primaryFlashCfgFile.SysConfiguration, nextIndex, ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, GetSystemObjectLabels(systemTreeView.Nodes, null)))
                {
                    _primaryFlashCfgFile.SysConfiguration.AppendChild(asSysgenericObj.my_node);

                    int imageIndex = treeViewIcons.Images.IndexOfKey(tp.FullName);
                    // The node text is the description, then " - ", then the object's name. When
                    // the name is null, the default label is used instead. The new object is the
                    // node's Tag.
                    TreeNode newChildObjectNode = new TreeNode(asSysgenericObj.getDescription() + " - " + (asSysgenericObj.name ?? asSysgenericObj.getDefaultLabel()), imageIndex, imageIndex) { Tag = asSysgenericObj };

                    asSysgenericObj.tr_node = newChildObjectNode;
                    // Same placement rule as in restoreSysObj: first object directly under the
                    // system node, second moves both into the subgroup, later ones go into the
                    // subgroup.
                    if (subGroupingNode.Nodes.Count == 0) //if the first is added put it inside the group directly as root
                    {
                        if (subGroupingNode.Tag is null)
                        {
                            subGroupingNode.Tag = newChildObjectNode;
                            systemNode.Nodes.Add(newChildObjectNode);
                        }
                        else
                        {
                            systemNode.Nodes.Remove((TreeNode)subGroupingNode.Tag);
                            subGroupingNode.Nodes.Add((TreeNode)subGroupingNode.Tag);
                            subGroupingNode.Tag = null;
                            subGroupingNode.Nodes.Add(newChildObjectNode);
                            systemNode.Nodes.Add(subGroupingNode);
                        }
                    }
                    else //else put it in the subgroup
                    {
                        subGroupingNode.Nodes.Add(newChildObjectNode);
                    }
                    subGroupingNode.Expand();
                    systemNode.Expand();
                    systemTreeView.SelectedNode = newChildObjectNode;
                    // Undoing the add selects the added node. Only if that selection really took
                    // effect does it show the system tab and call CancelObjects, so another node
                    // is never acted on.
                    var action3 = new UndoMethods.UndoRedoOperation<TreeNode>((addedSystemTreenode) =>
                    {
                        systemTreeView.SelectedNode = addedSystemTreenode;
                        if (systemTreeView.SelectedNode == addedSystemTreenode)
                        {
                            if (mainTabControl.SelectedTab != systemTabPage)
                            {
                                mainTabControl.SelectedTab = systemTabPage;
                            }
                            CancelObjects();
                        }
                    });
                    PushUndo(action3, newChildObjectNode, String.Empty);
                }
            }
            return asSysgenericObj;
        }

        private void CreateGroup()
        {
            // The HashSet drops duplicate selections before the group is made.
            var items = new HashSet<UIflashObj>(selected_objs);
            TreeView n;
            TreeNode c;
            TryGetFocusedTreeNode(out c, out n);
            // The focused tree view is passed by ref to UIGroupManager.CreateGroup. The group menu
            // item is reset to AllowedAction.None only when a group is returned.
            if (UIGroupManager.CreateGroup(items, ref n, true) != null)
            {
                UpdateCreateInterfaceGroupToolStripMenuItem(AllowedAction.None);
            }
        }
    }
}
