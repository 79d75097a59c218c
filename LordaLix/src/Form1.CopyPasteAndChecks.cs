/*
 * Handles the editor's tree-driven commands: copying, duplicating and pasting UI and system
 * objects, setting label positions, nudging selections with the arrow keys, and the checks run
 * before export or optimization. Copy collects the selected objects, groups or whole pages from
 * the focused tree view and hands them either to the visible clipboard panel or to the clipboard
 * manager. Duplicate clones a system object's XML node, gives it a fresh index, label and storage
 * id, and files its tree node under a group and subgroup. The export checks walk the system tree
 * for empty addresses and missing licenses, collect the results in one ExportMessage, and show it
 * only when something was found. Several methods share the selected_objs and selected_groups sets
 * and the _primaryFlashCfgFile configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Ionic.Zip;
using ProjectManager;
using ProjectManager.Business;
using LordaLix.Clipboard;
using LordaLix.Properties;
using sysComponents;
using Svg;
using AlvoNo;
using UIComponents;
using UIComponents.UIGroups;
using Utils;

using Point = System.Drawing.Point;
using PulsarWeb;
using static UIComponents.UIGroups.UIGroup;
using Pulsar.UI.Controls;
using UndoMethods;
using System.Windows.Interop;

#pragma warning disable CS8600, CS8602, CS8603, CS8625

namespace LordaLix
{
    public partial class Form1 : Form
    {
        #region PRIVATE subs
        /// <summary>
        /// Returns the selected objects minus any whose owning group is also selected, so each
        /// grouped object is handled once, through its group. The result is a new set, so
        /// selected_objs itself is left unchanged.
        /// </summary>
        private HashSet<UIflashObj> GetObjects()
        {
            HashSet<UIflashObj> selectedObjsFromView = new HashSet<UIflashObj>(selected_objs);
            if (selected_groups.Count > 0)
            {
                HashSet<UIflashObj> toremoveObjsFromView = new HashSet<UIflashObj>();
                // Removal is collected in a second set and applied after the loop, because
                // removing from a HashSet while enumerating it would throw.
                foreach (UIflashObj obj in selectedObjsFromView)
                {
                    object outg = null; UIGroup ownerGroup;
                    if (obj.TryGetOwnGroup(out outg))
                    {
                        ownerGroup = outg as UIGroup;
                        if (selected_groups.Contains(ownerGroup)) toremoveObjsFromView.Add(obj);
                    }
                }
                foreach (UIflashObj it in toremoveObjsFromView) selectedObjsFromView.Remove(it);
            }
            return selectedObjsFromView;
        }

        /// <summary>
        /// Chooses what to copy by the depth of the selected node in the focused tree: below level
        /// 2 it copies the current object and group selection, at level 2 it copies a whole page or
        /// popup with its direct children, and at level 1 only a TrendLine node is copied.
        /// </summary>
        private void copyUImenuItem_Click(object sender, EventArgs e)
        {
            TreeView treeView; TreeNode selectedtrNode;
            TryGetFocusedTreeNode(out selectedtrNode, out treeView);
            if (treeView.SelectedNode != null)
            {
                if (treeView.SelectedNode.Level > 2)
                {
                    if (selected_objs.Count > 0 || selected_groups.Count > 0)
                    {
                        // OrderByView sets the order of the objects before they go into the set.
                        // As in GetObjects, objects whose group is also selected are dropped below
                        // so the group carries them and they are not pasted twice.
                        HashSet<UIflashObj> selectedObjsFromView =
                            new HashSet<UIflashObj>(OrderByView(selected_objs));
                        if (selected_groups.Count > 0)
                        {
                            HashSet<UIflashObj> toremoveObjsFromView = new HashSet<UIflashObj>();
                            foreach (UIflashObj obj in selectedObjsFromView)
                            {
                                // add it to list of object to remove from copy !!!
                                object outg = null; UIGroup ownerGroup;
                                if (obj.TryGetOwnGroup(out outg))
                                {
                                    ownerGroup = outg as UIGroup;
                                    if (selected_groups.Contains(ownerGroup)) toremoveObjsFromView.Add(obj);
                                }
                            }
                            foreach (UIflashObj it in toremoveObjsFromView)
                                selectedObjsFromView.Remove(it);
                        }
                        // When the clipboard panel is showing, the items go into it so the panel's
                        // list updates. Otherwise they go straight to the clipboard manager, and
                        // the resulting item is not used here.
                        if (_clipboardUI?.Visible ?? false)
                        {
                            _clipboardUI.Add(selectedObjsFromView.ToArray(), selected_groups.ToArray());
                        }
                        else
                        {
                            ClipboardLiveItem outitem;
                            _clipboardManager.TryAddLiveItem(out outitem, out _, selectedObjsFromView.ToArray(),
                                selected_groups.ToArray());
                        }

                        // Paste is enabled only after something was actually handed to the
                        // clipboard. With an empty selection the button is left as it was.
                        pasteToolStripButton.Enabled = true;
                    }
                }
                else if (treeView.SelectedNode.Level > 1)
                {
                    // Only page and popup nodes are copied at this level. Any other tag type at
                    // level 2 leaves the clipboard untouched.
                    if (treeView.SelectedNode.Tag.GetType() == typeof(Pagina_class) ||
                        treeView.SelectedNode.Tag.GetType() == typeof(PopupItem))
                    {
                        // unselected objects to avoid mixture !!
                        selected_objs.Clear();
                        selected_groups.Clear();

                        // get contained nodes !!
                        TreeNode container_node = ((Pagina_class)treeView.SelectedNode.Tag).tr_node;
                        // Only the direct child nodes of the page are scanned, not deeper ones.
                        // IsSubclassOf matches derived object types but not UIflashObj itself,
                        // while groups must be exactly UIGroup. Nodes with a null tag or another
                        // type are skipped.
                        List<UIflashObj> objsInPage = new List<UIflashObj>();
                        List<UIGroup> groupsInPage = new List<UIGroup>();
                        foreach (TreeNode tr_node in container_node.Nodes)
                            if (tr_node.Tag != null)
                            {
                                if (tr_node.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                                    objsInPage.Add(tr_node.Tag as UIflashObj);
                                else if (tr_node.Tag.GetType() == typeof(UIGroup))
                                    groupsInPage.Add(tr_node.Tag as UIGroup);
                            }

                        if (_clipboardUI?.Visible ?? false)
                        {
                            if (treeView.SelectedNode.Tag.GetType() == typeof(Pagina_class))
                                _clipboardUI.Add((Pagina_class)treeView.SelectedNode.Tag, objsInPage.ToArray(),
                                    groupsInPage.ToArray());
                            else
                                _clipboardUI.Add((PopupItem)treeView.SelectedNode.Tag, objsInPage.ToArray(),
                                    groupsInPage.ToArray());
                        }
                        else
                        {
                            ClipboardLiveItem outputItem;
                            if (treeView.SelectedNode.Tag.GetType() == typeof(Pagina_class))
                                _clipboardManager.TryAddLiveItem(out outputItem, (Pagina_class)treeView.SelectedNode.Tag,
                                    objsInPage.ToArray(), groupsInPage.ToArray());
                            else
                                _clipboardManager.TryAddLiveItem(out outputItem, (PopupItem)treeView.SelectedNode.Tag,
                                    objsInPage.ToArray(), groupsInPage.ToArray());
                        }

                        pasteToolStripButton.Enabled = true;
                    }
                }
                else if (treeView.SelectedNode.Level == 1)
                {
                    if (treeView.SelectedNode.Tag.GetType() == typeof(TrendLine))
                        CopyFirstLevel(treeView.SelectedNode);
                }
            }
        }

        /// <summary>
        /// Duplicates the system object selected at level 2 or deeper. It builds a new object of
        /// the same type, clones and adjusts its XML node, appends that node to the system
        /// configuration, and inserts a cloned tree node under the right group.
        /// </summary>
        private void duplicate_Click(object sender, EventArgs e)
        {
            if (systemTreeView.SelectedNode != null)
            {
                // duplicate only if not in search !!
                if (SearchTextBoxHasValueToSearch) ResetSearchTextBoxToDefaultStatus(true);
                // and now you can go on !!
                if (systemTreeView.SelectedNode.Level >= 2)
                {
                    // A node without a tag is a grouping node with no object to copy, so nothing
                    // is duplicated.
                    if (systemTreeView.SelectedNode.Tag == null)
                    {
                        return;
                    }

                    // begin new object creation.
                    SysGenericObj new_object = (SysGenericObj)GetNewObject(systemTreeView.SelectedNode.Tag.GetType());

                    // get the next system's object index
                    int next_index = _primaryFlashCfgFile.getNextAvailableIndexForObject(new_object.getHtmlName());

                    // check for maximum count of instances.
                    if (((SysGenericObj)systemTreeView.SelectedNode.Tag).GetAttributes().Count > 0)
                    {
                        // Only the first attribute is read, and it is cast to UIComponentPriority.
                        // A max_instances of 0 means no limit. With max_instances 3, a next index
                        // of 3 rejects the duplicate with a message, before any XML or tree node
                        // is created.
                        UIComponentPriority pair =
                            (UIComponentPriority)((SysGenericObj)systemTreeView.SelectedNode.Tag)
                            .GetAttributes()[0];
                        if ((pair.max_instances > 0) && (next_index >= pair.max_instances))
                        {
                            MessageBox.Show(commonDefs.main_form, MyResources.Text_limit_for_obj_reached);
                            return;
                        }
                    }

                    // attach delegate
                    setDelegatesToUIComp(new_object);

                    // if passed add to xml..
                    XmlNode NewNode = ((SysGenericObj)systemTreeView.SelectedNode.Tag).my_node.Clone();

                    // change native attributes.
                    if (((XmlElement)NewNode).Attributes["index"] != null)
                        ((XmlElement)NewNode).SetAttribute("index", next_index.ToString());

                    // Each of index, label and storage_id is rewritten only when the source node
                    // already has that attribute. The label is made unique against every system
                    // object name found anywhere in the tree.
                    if (((XmlElement)NewNode).Attributes["label"] != null)
                        ((XmlElement)NewNode).SetAttribute("label",
                            GenericComponent.GetUniqueNameForCopy(
                                ((SysGenericObj)systemTreeView.SelectedNode.Tag).name,
                                GetSystemObjectLabels(systemTreeView.Nodes))
                        );

                    if (((XmlElement)NewNode).Attributes["storage_id"] != null)
                        ((XmlElement)NewNode).SetAttribute("storage_id", Utilities.GenerateId());

                    // finally initialize it.
                    new_object.init(NewNode, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);

                    // init runs on the adjusted clone before the node is appended, so the object
                    // reads the new index, label and storage id rather than the source's values.
                    _primaryFlashCfgFile.SysConfiguration.AppendChild(NewNode);

                    // and tree node creation...

                    // Clone and change label
                    TreeNode NewTreeNode = (TreeNode)systemTreeView.SelectedNode.Clone();
                    // Keeps the text up to two characters past the first dash and appends the new
                    // name. For "Light - Kitchen" the dash is at 6, so "Light - " is kept and
                    // followed by the new object's name.
                    NewTreeNode.Text = NewTreeNode.Text.Substring(0, NewTreeNode.Text.IndexOf("-") + 2) + new_object.name;
                    // Attach
                    new_object.tr_node = NewTreeNode;
                    NewTreeNode.Tag = new_object;

                    // group finding
                    object[] objInfo = (object[])availableSysTypes[NewNode.Name];
                    TreeNode subGroup_node = null;
                    TreeNode parent_node = null;
                    // check subgroup first ...
                    if (available_sysNode_subgroups.ContainsKey(NewNode.Name) == false)
                    {
                        subGroup_node = new TreeNode();
                        subGroup_node.Name = objInfo[2] + "_grouping";
                        subGroup_node.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)objInfo[0]).FullName);
                        subGroup_node.SelectedImageIndex = subGroup_node.ImageIndex;
                        subGroup_node.Text = objInfo[1].ToString();
                        available_sysNode_subgroups.Add(NewNode.Name, subGroup_node);
                    }
                    else
                    {
                        subGroup_node = (TreeNode)available_sysNode_subgroups[NewNode.Name];
                    }

                    // check group then...
                    if (sysNode.Nodes.ContainsKey((string)objInfo[2]) == false)
                    {
                        parent_node = new TreeNode();
                        parent_node.Name = (string)objInfo[2];
                        parent_node.ImageIndex = treeViewIcons.Images.IndexOfKey(objInfo[4] + "_img");
                        parent_node.SelectedImageIndex = parent_node.ImageIndex;
                        parent_node.Text = (string)objInfo[3];
                        sysNode.Nodes.Add(parent_node);
                    }
                    else
                    {
                        parent_node = sysNode.Nodes.Find((string)objInfo[2], false)[0];
                    }

                    // The first instance of a type is placed directly under the group and
                    // remembered in the subgroup's Tag, while the subgroup itself stays off the
                    // tree. When a second instance arrives, the remembered node moves into the
                    // subgroup, the Tag is cleared, and the subgroup is added to the group. Later
                    // instances go straight into the subgroup.
                    if (subGroup_node.Nodes.Count == 0)
                    {
                        if (subGroup_node.Tag == null)
                        {
                            subGroup_node.Tag = NewTreeNode;
                            parent_node.Nodes.Add(NewTreeNode);
                        }
                        else
                        {
                            parent_node.Nodes.Remove((TreeNode)subGroup_node.Tag);
                            subGroup_node.Nodes.Add((TreeNode)subGroup_node.Tag);
                            subGroup_node.Tag = null;
                            subGroup_node.Nodes.Add(NewTreeNode);
                            parent_node.Nodes.Add(subGroup_node);
                        }
                    }
                    else
                    {
                        subGroup_node.Nodes.Add(NewTreeNode);
                    }

                    // This runs only after the tree node is placed, so the object's tr_node
                    // already has a parent when it finishes loading.
                    new_object.updateAfterSystemLoadFinished();

                    // final operation...
                    NewTreeNode.Parent.Expand();
                    systemTreeView.SelectedNode = NewTreeNode;
                }
            }
        }

        /// <summary>
        /// Walks the tree recursively and fills one shared set with the names of all system objects
        /// at any depth. The comparer is ordinal, so names that differ only in case count as
        /// different. Nodes whose tag is not a SysGenericObj, or whose name is null, add nothing
        /// but are still searched.
        /// </summary>
        private HashSet<string> GetSystemObjectLabels(TreeNodeCollection nodes,
            HashSet<string> labels = null)
        {
            if (labels == null)
                labels = new HashSet<string>(StringComparer.Ordinal);

            foreach (TreeNode n in nodes)
            {
                if (n.Tag is SysGenericObj obj && obj.name != null)
                    labels.Add(obj.name);

                // scandisci figli
                GetSystemObjectLabels(n.Nodes, labels);
            }

            return labels;
        }

        /// <summary>
        /// Holding Shift while clicking asks for the pasted objects to be displaced. This handler
        /// keeps the name suffix on pasted copies, and the NoSuff variant below drops it.
        /// </summary>
        private void pasteUImenuItem_Click(object sender, EventArgs e)
        {
            bool align_displacement = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            pasteUImenuItem_Action(true, align_displacement);
        }

        private void pasteUImenuItemNoSuff_Click(object sender, EventArgs e)
        {
            bool align_displacement = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            pasteUImenuItem_Action(false, align_displacement);
        }

        /// <summary>
        /// The search filter is cleared first so the paste lands in the full tree rather than a
        /// filtered view.
        /// </summary>
        private void pasteUImenuItem_Action(bool add_suffix, bool add_displacement)
        {
            // paste only if not in search !!
            if (SearchTextBoxHasValueToSearch) ResetSearchTextBoxToDefaultStatus(true);

            PasteMainEntryPoint(add_suffix, add_displacement);
        }

        /// <summary>
        /// Acts only when the focused node is below level 2 and at least one object is selected.
        /// Each selected object takes its own label from ETS, and selected groups are not touched.
        /// </summary>
        private void addETSLabelToObjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView treeView; TreeNode sel_node;
            TryGetFocusedTreeNode(out sel_node, out treeView);
            if (sel_node != null)
            {
                if ((sel_node.Level > 2) && (selected_objs.Count > 0))
                    foreach (UIflashObj obj in selected_objs)
                    {
                        obj.SetLabelFromETS();
                    }
            }
        }

        private void SetLabelPosition_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem contextItem = sender as ToolStripMenuItem;
            if (contextItem == null)
                return;

            // hidden is the fallback when the sender matches none of the known menu items.
            UISceneTextPosition newPosition = UISceneTextPosition.hidden;

            // since toolstrip changes with language, must be checked a bit more carefully :-/
            if (contextItem == sopraToolStripMenuItem)
                newPosition = UISceneTextPosition.top;
            else if (contextItem == sottoToolStripMenuItem)
                newPosition = UISceneTextPosition.bottom;
            else if (contextItem == sinistraToolStripMenuItem)
                newPosition = UISceneTextPosition.left;
            else if (contextItem == destraToolStripMenuItem)
                newPosition = UISceneTextPosition.right;
            else if (contextItem == hideToolStripMenuItem)
                newPosition = UISceneTextPosition.hidden;

            TreeView treeView; TreeNode sel_node;
            TryGetFocusedTreeNode(out sel_node, out treeView);
            // Only object-level nodes (below level 2) with a non-empty selection are affected.
            // Objects that do not support integrated text are skipped without any notice.
            if (sel_node == null || sel_node.Level <= 2)
                return;
            if (selected_objs.Count == 0)
                return;

            foreach (UIflashObj obj in selected_objs)
            {
                if (obj.SupportIntegratedText())
                    obj.text_position = newPosition;
            }

            // The grid is refreshed and then invalidated so the new text_position shows in the
            // property grid at once.
            invokePropertyGridRefresh();
            propertyGrid1.Invalidate();
        }

        private void removeObjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CancelObjects();
        }

        /// <summary>
        /// Returns an empty string when the object's license is valid against the license on the
        /// root system node, or when its required license type is not one listed below. Otherwise
        /// it returns a warning built from the object's default label, a license fragment, the
        /// feature title and a not-active fragment.
        /// </summary>
        private string checkLicenseForObj(SysGenericObj obj)
        {
            SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;
            if (obj.IsLicenseValid(sys.license) == false)
            {
                switch (obj.getRequiredLicense())
                {
                    case LicensesManager.CfgLicenseTypes.Security:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.AlarmSys_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.Intercom:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Intercom_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.DoorComPBX:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.PBX_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.AudioVideo:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Audio_video_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.IRTrans:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.IR_Trans_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.Reporting:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Report_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.WebLight:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Web_light_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.Belridor:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Belridor_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.Hue:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Hue_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.Automation:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Modbus_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.MyHome:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.MyHome_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.Sonos:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Sonos_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.ViaVai1:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.ViaVai1_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.ViaVai2:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.ViaVai2_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.ViaVai3:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.ViaVai3_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.VoiceControl:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.VoiceControl_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.Zwave:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Zwave_Tit + MyResources.Exp_NotActive;
                    case LicensesManager.CfgLicenseTypes.Bacnet:
                        return obj.getDefaultLabel() + MyResources.Exp_License + MyResources.Bacnet_Tit + MyResources.Exp_NotActive;
                    default: return "";
                }
            }
            return "";
        }


        #region Web check

        /// <summary>
        /// Returns true when export may go on: either nothing was found, or the user answers Yes in
        /// the message dialog. Problems are gathered in mess, and display_export_dialog is set when
        /// any error or license warning is added.
        /// </summary>
        private bool checkPropertiesForExport()
        {
            ExportMessage mess = new ExportMessage();
            bool display_export_dialog = false;

            SysComp sys = (SysComp)systemTreeView.Nodes[0].Tag;
            // IP edits
            if (sys.IP_addr != null)
            {
                // A null address and an empty address produce the same error. Both the public and
                // the local address are checked, so the same message can appear twice.
                if (sys.IP_addr.Length == 0)
                {
                    if (display_export_dialog == false) display_export_dialog = true;
                    mess.addError(MyResources.MessageBox_ip_addr_null);
                }
            }
            else
            {
                if (display_export_dialog == false) display_export_dialog = true;
                mess.addError(MyResources.MessageBox_ip_addr_null);
            }

            if (sys.local_IP_addr != null)
            {
                if (sys.local_IP_addr.Length == 0)
                {
                    if (display_export_dialog == false) display_export_dialog = true;
                    mess.addError(MyResources.MessageBox_ip_addr_null);
                }
            }
            else
            {
                if (display_export_dialog == false) display_export_dialog = true;
                mess.addError(MyResources.MessageBox_ip_addr_null);
            }

            // A port of 0 is replaced with 7550 on the system object itself. This change persists
            // even if the export is then cancelled.
            if (sys.ext_addr_port == 0)
            {
                sys.ext_addr_port = 7550;
            }

            // Licensing checks.
            CheckLicenseIterative(systemTreeView.Nodes[0], ref mess, ref display_export_dialog);
            // The geolocation note is added once, after the whole tree has been walked, and only
            // if at least one license warning was raised.
            if (mess.EncounteredLicensesErrors)
                mess.SetLicensesGeolocationWarningMessage();

            // FONT SYSTEM REASSEMBLY ???
            if (commonDefs.FontChanged)
            {
                // Only Yes clears FontChanged and optimizes resources. No or Cancel leave the flag
                // set, so the question comes back at the next export, and neither answer stops the
                // export.
                if (MessageBox.Show(this,
                        MyResources.FontChange,
                        MyResources.FontChangeCaption,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    commonDefs.FontChanged = false;
                    _primaryFlashCfgFile.OptimizeResources(GetValidMultiSiteNames(), GetValidMultiSiteFiles());
                }
            }

            // Show dialog.
            if (display_export_dialog) // if errors occurr then stop exportation.
            {
                if (mess.ShowDialog(this) == DialogResult.Yes) return true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks the system tree depth-first and adds a warning for each node whose object fails
        /// its license check. Every non-null tag is cast to SysGenericObj. visited_types is created
        /// anew on each call, so a type is checked once among one node's direct children, and the
        /// same type under another parent is checked again.
        /// </summary>
        private void CheckLicenseIterative(TreeNode mNode, ref ExportMessage mess, ref bool display_dialog)
        {
            string message;
            bool license_n_occ = false;
            HashSet<Type> visited_types = new HashSet<Type>();

            foreach (TreeNode m in mNode.Nodes)
            {
                if (m.Tag != null)
                {
                    SysGenericObj obj = (SysGenericObj)m.Tag;
                    Type t = obj.GetType();
                    if (visited_types.Contains(t) == false)
                    {
                        message = checkLicenseForObj(obj);
                        if (message != "")
                        {
                            if (display_dialog == false) display_dialog = true;
                            mess.addWarning(message);
                            license_n_occ = true;
                        }
                        visited_types.Add(t);
                    }
                }

                // license_n_occ is never reset inside the loop, so once a child fails,
                // EncounteredLicensesErrors is set again for each later sibling. Recursion then
                // goes into every child, whether or not its tag is null.
                if (license_n_occ) mess.EncounteredLicensesErrors = true; // sticky.

                CheckLicenseIterative(m, ref mess, ref display_dialog);
            }
        }

        /// <summary>
        /// A throwaway SysWebUI is created only to get its HTML name. A next available index other
        /// than 0 is taken to mean that at least one web UI object already exists.
        /// </summary>
        private bool isWebUIPresent()
        {
            SysGenericObj sys_web = (SysGenericObj)GetNewObject(typeof(SysWebUI));
            return (_primaryFlashCfgFile.getNextAvailableIndexForObject(sys_web.getHtmlName()) != 0);
        }

        /// <summary>
        /// Returns true when at least one SysLogicModule is found. A null list counts as none.
        /// </summary>
        private bool isLogicCalculatorPresent()
        {
            List<object> availableLogicModules = getObjectsInProjectsOfType(typeof(SysLogicModule), true);

            // checking: 
            if (availableLogicModules != null && availableLogicModules.Count > 0)
                return true;
            return false;
        }

        #endregion Web check

        /// <summary>
        /// Follows ActiveControl down through nested container controls until it reaches one that
        /// is not a container. A control that is not a container is returned as is, and a container
        /// with no active control gives null.
        /// </summary>
        public static Control FindFocusedControl(Control control)
        {
            var container = control as ContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }

            return control;
        }

        /// <summary>
        /// Moves every selected object and every object in a selected group by slack along one
        /// axis, recording each move in one undo transaction. For a horizontal move with slack -1,
        /// a position of (10,20) becomes (9,20). Locked objects are left in place.
        /// </summary>
        private void MoveSelectedObjectsFromArrowKeys(
            bool horizzontal,
            int slack)
        {
            var total = selected_objs.Count + selected_groups.Count;
            if (total == 0) return;

            // The flag is cleared in finally, so it is reset even when a move or an undo push
            // throws.
            _isMovingFromArrowKeys = true;

            try
            {
                // The transaction name counts selected objects plus groups, not the number of
                // objects actually moved.
                var transactionName = string.Format(MyResources.UndoChangePositionTransaction, total);
                this.StartUndoRedoTransaction(transactionName);

                List<UIflashObj> moveList = selected_groups
                    .SelectMany(gr => gr.GetObjectsInGroup())
                    .ToList();

                // 2) Move group objects
                foreach (UIflashObj toMoveObj in moveList)
                {
                    if (toMoveObj.locked) continue;

                    var current = toMoveObj.Posizione;

                    // Undo to restore previous position (do not push redo here)
                    this.PushUndo(
                        new UndoRedoOperation<UIflashObj>((obj) => obj.Posizione = current),
                        toMoveObj,
                        string.Format(MyResources.UndoChangePosition, toMoveObj._name, current.X, current.Y)
                    );

                    toMoveObj.Posizione = horizzontal
                        ? new Point(toMoveObj.Posizione.X + slack, toMoveObj.Posizione.Y)
                        : new Point(toMoveObj.Posizione.X, toMoveObj.Posizione.Y + slack);
                }

                // 3) Move batch objects
                foreach (UIflashObj currentMovingObject in selected_objs)
                {
                    // Objects already moved as group members are skipped so they are not moved
                    // twice. Contains here is a linear search of the list.
                    if (moveList.Contains(currentMovingObject) || currentMovingObject.locked)
                        continue;

                    var current = currentMovingObject.Posizione;
                    this.PushUndo(
                        new UndoRedoOperation<UIflashObj>((cntMvO) =>
                        {
                            // moved is read when the undo runs, so the redo step it pushes puts
                            // the object back where it stood just before that undo.
                            var moved = currentMovingObject.Posizione;
                            var redoMessage = string.Format(
                                MyResources.UndoChangePosition,
                                cntMvO._name,
                                moved.X,
                                moved.Y);
                            this.PushRedo(new UndoRedoOperation<UIflashObj>((onRedoObject) =>
                                {
                                    cntMvO.Posizione = moved;
                                }),
                                cntMvO, redoMessage);
                            cntMvO.Posizione = current;
                        }),
                        currentMovingObject, string.Format(MyResources.UndoChangePosition, currentMovingObject._name, current.X, current.Y)
                    );

                    if (horizzontal)
                        currentMovingObject.Posizione = new Point(currentMovingObject.Posizione.X + slack, currentMovingObject.Posizione.Y);
                    else
                        currentMovingObject.Posizione = new Point(currentMovingObject.Posizione.X, currentMovingObject.Posizione.Y + slack);
                }

                this.PropertyGridRefresh();
                this.EndUndoRedoTransaction();
            }
            finally
            {
                _isMovingFromArrowKeys = false;
            }
        }

        #region Configurator functions

        /// <summary>
        /// With unsaved changes the user is first asked to save, and any answer other than Yes
        /// cancels. Optimization then needs a second Yes, and that confirmation defaults to No.
        /// </summary>
        private void btn_optimize_prj_Click(object sender, EventArgs e)
        {
            if (saveProjectToolStripButton.Enabled == true)
            {
                if (MessageBox.Show(this, MyResources.MessageBox_save_bef_exp_question, MyResources.Text_caution,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                    this.Save();
                else
                    return;
            }

            if (MessageBox.Show(
                    MyResources.MessageBox_remove_res_from_proj,
                    MyResources.MessageBox_remove_res_caption, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                ExecuteProjectOptimization();
            }
        }

        #endregion Configurator functions

        #region PUBLIC subs

        #region File managements

        /// <summary>
        /// Returns true only when the resource files named in the XML configuration and those found
        /// in the project directory match in both directions. Otherwise it shows a warning and
        /// returns false, without showing which files differ.
        /// </summary>
        private bool isFilesFSintegrityOK()
        {
            /// Search differences between XML file and filesystem and dislplay find and N/F in right 
            /// section to allow remove of unwanted contents.
            List<string> filesInXML = _primaryFlashCfgFile.getFoundResourcesFiles();
            string[] filesInFS = GetAllResourcesFilesFromFSNames(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);

            // search between -> processor intensive spec !!
            List<string> foundInXML = new List<string>();
            List<string> nonFoundInFS = new List<string>();
            List<string> foundInFS = new List<string>();

            // Each list keeps a name once, even if it appears several times in the source.
            // Contains on arrays and lists is linear, so the comparison grows with the product of
            // the two counts.
            foreach (var item in filesInXML)
            {
                if (filesInFS.Contains(item) == false)
                {
                    if (nonFoundInFS.Contains(item) == false)
                    {
                        nonFoundInFS.Add(item);
                    }
                }
            }

            foreach (var item in filesInFS)
            {
                if (filesInXML.Contains(item) == false)
                {
                    if (foundInFS.Contains(item) == false)
                    {
                        foundInFS.Add(item);
                    }
                }
            }

            // Passing requires both differences to be empty. A file referenced in the XML but
            // missing on disk fails the check, and so does an extra file on disk.
            if ((nonFoundInFS.Count == 0) && (foundInFS.Count == 0))
            {
                return true;
            }

            MessageBox.Show(this, MyResources.MessageBox_files_allocated_not_found, MyResources.MessageBox_Warning_caption);

            return false;
        }

        #endregion File managements

        #endregion PUBLIC subs
        #endregion PRIVATE subs
    }
}
