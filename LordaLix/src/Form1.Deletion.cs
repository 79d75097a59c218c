/*
 * Deletes whatever the focused tree node stands for in the project editor, and restores deleted
 * interface groups and objects when an undo step runs. CancelObjects picks a path from the
 * selected tab and the node's Tag type: a page or popup, the whole popup set, a trend-line device,
 * a multi-selection of interface objects and groups, or a system-tree object. Most paths first ask
 * for a Yes, push an undo step built from data captured before removal, then remove the XML node
 * before the tree node. RestoreUIGroup and restoreUIObj are the undo actions for groups and
 * objects: they rebuild the tree node, put the XML back at the saved index and re-register it
 * through m_AddObjectToPageInFuntion. Trend-line devices, and pages under a TrendLine, clear the
 * undo/redo history instead of pushing a step.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Svg;
using commComponents;
using UIComponents;
using System.Collections.Generic;
using sysComponents;
using Ionic.Zip;
using System.Net.NetworkInformation;
using Utils;
using System.Runtime.InteropServices;
using System.Security.Policy;
using LordaLix.Properties;
using System.Threading;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using Debugger = System.Diagnostics.Debugger;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Deletes whatever the focused tree node stands for, after a Yes from the user. Interface
        /// and trend tabs go through the first branch; any other tab falls through to the
        /// system-tree deletion below. Any exception is reported to the user, but a failure
        /// part-way can still leave the XML, the trees and the preview out of step.
        /// </summary>
        private void CancelObjects()
        {
            // The whole method runs inside one try, so an exception from the XML, tree or elrivex
            // calls ends in the error box at the bottom rather than propagating to the caller.
            try
            {
                // The node and its tree view come out together; with no focused node nothing
                // happens at all.
                TryGetFocusedTreeNode(out var focusedTreeNodeInformation, out var focusedTreeView);
                if (focusedTreeNodeInformation != null)
                {
					// Despite the names, these are the focused node's previous and next siblings,
					// captured before anything is removed; only the system-tree path at the end
					// uses them to move the selection.
					TreeNode parent_f = focusedTreeNodeInformation.PrevNode;
					TreeNode parent_n = focusedTreeNodeInformation.NextNode;
					// Only the two interface tab pages, compared by reference, lead into the
					// interface path.
					if (ReferenceEquals(mainTabControl.SelectedTab, interfaceProLineTabPage) || ReferenceEquals(mainTabControl.SelectedTab, interfaceTrendLineTabPage))
                    {
                        // With isBrickbox set the interface path is skipped and control drops to
                        // the system-tree deletion after it, even on these tabs.
                        if (!isBrickbox)
                        {
							if (SearchTextBoxHasValueToSearch)
							{
								// An active search is cleared first, so the trees are back in
								// their full state before nodes are located and removed.
								ResetSearchTextBoxToDefaultStatus(true);
							}

	                        // Keeps SelectedNode in step with the focused node, since the page
	                        // path below reads the function from
	                        // focusedTreeView.SelectedNode.Parent.
	                        if (focusedTreeView.SelectedNode != focusedTreeNodeInformation)
		                        focusedTreeView.SelectedNode = focusedTreeNodeInformation;

	                        XmlNode xmlContainer;
	                        // Pages and popups both reach this branch; the exact runtime type
	                        // later chooses between page removal and CancelPopup.
	                        if (focusedTreeNodeInformation.Tag is InterfaceContainer)
	                        {
		                        Pagina_class selectedContainer = (Pagina_class)focusedTreeNodeInformation.Tag;
		                        xmlContainer = selectedContainer.my_node;
		                        var currentContainerXmlBackUp = xmlContainer.CloneNode(true);
		                        string msg;
		                        string longMsg;
                                // Exact type test: only a PopupItem gets the popup wording, with
                                // its name formatted into the warning.
                                if (focusedTreeNodeInformation.Tag.GetType() == typeof(PopupItem))
		                        {
			                        longMsg = MyResources.PopupEraseCaption;
			                        msg = string.Format(MyResources.PopupEraseWarning,
				                        (selectedContainer as PopupItem).name);
		                        }
		                        else
		                        {
			                        longMsg = MyResources.MessageBox_delete_page_caption;
			                        msg = MyResources.MessageBox_delete_page_part1 + selectedContainer.name + "?";
		                        }

		                        // Button2 makes No the default, so Enter alone does not delete;
		                        // any answer but Yes leaves everything untouched.
		                        if (MessageBox.Show(msg, longMsg, MessageBoxButtons.YesNo,
			                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			                        return;

								// Exact type check, so only a plain Pagina_class takes this
								// branch; any other container is deleted as a popup through
								// CancelPopup below.
								if (focusedTreeNodeInformation.Tag.GetType() == typeof(Pagina_class))
		                        {
			                        Pagina_class pagina = (Pagina_class)focusedTreeNodeInformation.Tag;

			                        List<UIComponents.UIGroups.UIGroup> objInPage = new List<UIComponents.UIGroups.UIGroup>();

			                        // Only direct children of the page's tree node whose Tag is
			                        // exactly UIGroup are collected; other children are not
			                        // visited here.
			                        foreach (TreeNode node in pagina.tr_node.Nodes)
			                        {
				                        if (node.Tag.GetType() == typeof(UIComponents.UIGroups.UIGroup))
				                        {
					                        UIComponents.UIGroups.UIGroup ui = (UIComponents.UIGroups.UIGroup)node.Tag;
					                        objInPage.Add(ui);
				                        }
			                        }

			                        //If the deletion of the page is not done within a TrendLine request, then backup is created directly.
			                        //Pages under trendline are deleted by the deletion of the TrendLine, so backup for page itself is not necessary in that case.
			                        var treeNodeParentContainsTrendLine = focusedTreeNodeInformation.Parent?.Tag is TrendLine;
									if (treeNodeParentContainsTrendLine == false )
			                        {
				                        // The undo step stores the page's tree index, a deep clone
				                        // of its XML and its function index, so AddContainer can
				                        // rebuild it from data taken before the XML is removed
				                        // below.
				                        PushUndo(i => { AddContainer(String.Empty, i); }, Tuple.Create(selectedContainer.tr_node.Index, selectedContainer.my_node.CloneNode(true), selectedContainer.m_funct_index));
                                    }

			                        foreach (var obj in objInPage)
			                        {
				                        var ob = obj;
				                        // EraseGroup takes the group by ref, hence the local copy
				                        // of the loop variable, which cannot itself be passed by
				                        // ref.
				                        UIGroupManager.EraseGroup(ref ob);
			                        }

			                        // The page XML is detached here; the undo step above holds its
			                        // own clone taken before this line.
			                        xmlContainer.ParentNode.RemoveChild(xmlContainer);
			                        selected_page = pagina;

			                        // selected_page and selected_function are form state; the
			                        // function is the Tag of the selected page's parent node,
			                        // which is why SelectedNode was aligned above.
			                        selected_function = (FunctionBaseClass)focusedTreeView.SelectedNode.Parent.Tag;
			                        // elrivex is told by function index and the page's m_index
			                        // before the tree node is removed.
			                        elrivex.deletePageInFunction(selected_function._index, selectedContainer.m_index);
			                        focusedTreeNodeInformation.Remove();

			                        if (treeNodeParentContainsTrendLine)
			                        {
				                        // A page under a TrendLine had no undo step pushed, so the
				                        // whole undo/redo history is cleared instead.
				                        ClearUndoRedoStack();
			                        }
		                        }
		                        else
		                        {
			                        CancelPopup((PopupItem)focusedTreeNodeInformation.Tag, true);
		                        }

								//Page is deleted, clipboard should be cleared.
								pasteToolStripButton.Enabled = false;
                            }
	                        else if (focusedTreeNodeInformation.Tag is PopupItemManager)
	                        {
		                        // Here the texts are read by key through a ResourceManager with
		                        // the current UI culture, rather than through the MyResources
		                        // properties used elsewhere.
		                        ResourceManager rm = new ResourceManager(typeof(MyResources));
		                        var dialogMessage = rm.GetString("PopupEraseCaption", Thread.CurrentThread.CurrentUICulture);

		                        if (MessageBox.Show(rm.GetString("PopupsEraseWarning", Thread.CurrentThread.CurrentUICulture),
			                            dialogMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
			                            MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

		                        // Popups are closed in elrivex before the manager erases its data,
		                        // then elrivex drops them all; the undo step is pushed only after
		                        // both.
		                        elrivex.closeAllPopup();
								// The undo data is the manager's XML node as read before EraseAll;
								// the restore lambda hands it to
								// TryAddStoredProjectPopupsAlsoAfterEraseAll.
								XmlNode currentWholeSystemPopupsXmlBackUp = PopupItemManager.PopupItemManagerNode;
		                        PopupItemManager.EraseAll(out var eraseFedBackForDownload);
		                        elrivex.deleteAllPopups();
		                        PushUndo(xBackupData =>
		                        {
			                        // On undo the search is cleared again, so the restored popups
			                        // land in the full tree.
			                        if (SearchTextBoxHasValueToSearch)
			                        {
				                        ResetSearchTextBoxToDefaultStatus(true);
			                        }

			                        // When the restore added popups, the first popup node is
			                        // selected and expanded so they are visible; otherwise the
			                        // selection is left alone.
			                        bool pupupsEncountered = TryAddStoredProjectPopupsAlsoAfterEraseAll(xBackupData);
			                        if (pupupsEncountered)
			                        {
				                        PopupItemManager.Container.TreeView.SelectedNode = PopupItemManager.Container.Nodes[0];
				                        PopupItemManager.Container.TreeView.SelectedNode.Expand();
			                        }
		                        }, currentWholeSystemPopupsXmlBackUp);
		                        // Clears the property grid, which could still be showing an erased
		                        // popup.
		                        propertyGrid1.SelectedObject = null;
	                        }
	                        else if (focusedTreeNodeInformation.Tag is TrendLine)
	                        {
		                        // test verifica se ultimo device in caso di trendline
		                        if (_primaryFlashCfgFile.DocumentElement.GetAttributeAsEnum("line_type", LineTypeEnum.Unset) == LineTypeEnum.TrendLine &&
		                            trendLineTreeView.Nodes[0].Nodes.Count - 1 < 1)
		                        {
			                        // The guard above refuses when line_type is TrendLine and the
			                        // first root node has at most one device: Count - 1 < 1 holds
			                        // for counts 0 and 1, so with 2 devices deletion goes on and
			                        // with 1 it stops here.
			                        MessageBox.Show(this, MyResources.MessageBox_AlertDeleteLastDeviceContent,
				                        MyResources.MessageBox_AlertDeleteLastDeviceCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			                        return;
		                        }

		                        //richiesta conferma cancellazione dispositivo
		                        String msg = String.Format(MyResources.MessageBox_DeleteDeviceContent,
			                        ((TrendLine)focusedTreeNodeInformation.Tag).GetNodeText());
		                        // Caption and text are both formatted with the device's node text.
		                        String longMsg = String.Format(MyResources.MessageBox_DeleteDeviceCaption,
			                        ((TrendLine)focusedTreeNodeInformation.Tag).GetNodeText());

		                        if (MessageBox.Show(this, msg, longMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) !=
		                            DialogResult.Yes)
			                        return;

		                        //prendi nodo xml dall'albero e scollegalo
		                        xmlContainer = ((TrendLine)focusedTreeNodeInformation.Tag).my_node;
		                        // The XML goes first, then elrivex unbinds the device by guid,
		                        // then the tree node; no undo step is pushed for a device.
		                        xmlContainer.ParentNode.RemoveChild(xmlContainer);

		                        //slego device da TS
		                        elrivex.removeDevice(((TrendLine)focusedTreeNodeInformation.Tag).guid);

		                        //cancello nodo dall'albero
		                        focusedTreeNodeInformation.Remove();

		                        // As device deletion has no undo step, the whole undo/redo history
		                        // is dropped.
		                        ClearUndoRedoStack();
	                        }
	                        else
	                        {
		                        //Remove several different selected objects at once
		                        if (selected_objs.Count > 0 || selected_groups.Count > 0)
		                        {
			                        // move up to the root all the elements of the selected_groups
			                        List<TreeNode> deleteList = new List<TreeNode>();
			                        // groupExtracted lists the groups to erase at the end;
			                        // deleteList gathers every tree node to remove once XML and
			                        // elrivex are updated.
			                        List<UIComponents.UIGroups.UIGroup> groupExtracted = new List<UIComponents.UIGroups.UIGroup>();
			                        // Members of each selected group are added to selected_objs,
			                        // so their XML and elrivex entries go in the object loop
			                        // below; members already selected are skipped so none is
			                        // listed twice there.
			                        foreach (var selectedGroup in selected_groups)
			                        {
				                        foreach (var obj in selectedGroup.GetObjectsInGroup())
				                        {
					                        if (!selected_objs.Contains(obj))
					                        {
						                        selected_objs.Add(obj);
						                        deleteList.Add(obj.tr_node);
                                            }
				                        }

				                        deleteList.Add(selectedGroup.GroupTreeNode);

				                        groupExtracted.Add(selectedGroup);
			                        }

			                        // A lone object is deleted without asking; two or more
			                        // objects, or any group, need a Yes. Example: one selected
			                        // group with 3 members makes selected_objs hold 3, so the
			                        // dialog shows.
			                        if (selected_objs.Count > 1 || selected_groups.Count > 0)
			                        {
				                        if (MessageBox.Show(this, MyResources.MessageBox_delete_all_selected_obj, MyResources.MessageBox_delete_page_caption,
					                            MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
				                        {
                                            return;
				                        }
			                        }

									//We need to know the total number of individual objects being delated for the description
                                    var removedItemCount = selected_groups.Count + selected_objs.Count;

									//Finding out if we are going to remove 2+ groups/individuals, or a combination
                                    var more_than_one_group = selected_groups.Count;	//Check the group count
                                    var more_than_one_individual = selected_objs.OfType<UIflashObj>().Where(f => f.TryGetOwnGroup(out _) == false).Count();	//only count the individual objects that are not in any group

                                    // Show a generic description so it's easier for the user to understand what they're undoing in case of several groups/individual deleted
                                    if ((more_than_one_group > 1) || (more_than_one_individual > 1) || ((more_than_one_group > 0) && (more_than_one_individual > 0)))
                                        {
											// removedItemCount includes the group members merged
											// above, so one group of 3 plus one loose object shows
											// 5 (1 + 4). A single group alone or a single loose
											// object opens no transaction, and that step keeps its
											// own description.
											StartUndoRedoTransaction(String.Format(MyResources.UndoMultiRemove, removedItemCount));
                                        }

			                        foreach (var group in groupExtracted)
			                        {
				                        var backupGroup = group; // Create a copy for the closure if not then I the closure captures the variable and the parameter is passed by reference

				                        // The group's XML is deep-cloned before anything is
				                        // removed, so the undo step rebuilds from an independent
				                        // copy.
				                        XmlElement clonedXmlBackup = (XmlElement)backupGroup.GetCurrentGroupXmlNode().CloneNode(true);
				                        TreeNode parentTreeNode = backupGroup.tr_node.Parent;
				                        // The parent node, the group's index in it and the
				                        // function node are captured now; RestoreUIGroup later
				                        // finds the live nodes again by matching these Tag
				                        // instances.
				                        int indexOfGroupInPage = parentTreeNode.Nodes.IndexOf(group.GroupTreeNode);
				                        TreeNode functionTreeNode = parentTreeNode.Parent;

				                        // backupGroup is passed as the step's data; the lambda
				                        // ignores its parameter and uses the captured values.
				                        PushUndo(op =>
				                        {
					                        RestoreUIGroup(clonedXmlBackup, functionTreeNode.Tag, parentTreeNode.Tag, indexOfGroupInPage);
				                        }, backupGroup, String.Format(MyResources.UndoGroupRemove, backupGroup.Name));
			                        }

									//Semicolon-separated guids of all the objects to delete
                                    string pageIndentifiersWhereTheObjectResides = String.Empty;

                                    // Taken before the loop; its function and page indices serve
                                    // the single elrivex call that follows for the whole guid
                                    // list.
                                    var firstFlashObjInSelection = selected_objs.FirstOrDefault();

			                        foreach (var flashObj in selected_objs)
			                        {
				                        // The guid is appended before the tree lookup, so objects
				                        // whose node is already gone still reach elrivex. Example:
				                        // two objects give "g1;g2;", trailing semicolon included.
				                        pageIndentifiersWhereTheObjectResides += flashObj.guid + ";";
				                        // Objects are found by tr_node.Name across all levels of
				                        // the focused tree, and the first match is taken.
				                        TreeNode[] res = focusedTreeView.Nodes.Find(flashObj.tr_node.Name, true);
				                        if (res.Length == 0)
				                        {
					                        //Sometimes an element is deleted in a group, which will then remove the same element a second time because it was in the group
					                        continue;
				                        }

				                        TreeNode node = res[0];
				                        deleteList.Add(node);
				                        // The backup keeps the tree index, the object's my_node,
				                        // the found node, its container and the container's
				                        // parent; restoreUIObj uses that parent to find the
				                        // container again.
				                        UIflashObjBackup eraseObj = new UIflashObjBackup(flashObj.tr_node.Index, flashObj.my_node, node, node.Parent,
					                        node.Parent.Parent);

				                        //We don't want separate undo steps for objects in groups because the undo/redo for the entire group will also restore/remove the objects within
				                        var isObjectPartOfAGroup = flashObj.TryGetOwnGroup(out var _);
				                        // Group members get no step of their own; the group's step
				                        // restores them with it.
				                        if (!isObjectPartOfAGroup)
				                        {
					                        PushUndo(a => { restoreUIObj(a); }, eraseObj, String.Format(MyResources.UndoObjectRemove, flashObj._name));
				                        }

				                        xmlContainer = flashObj.my_node;
				                        // An element with no parent cannot be detached, so its
				                        // contents are cleared instead with RemoveAll, which drops
				                        // its children and attributes.
				                        if (xmlContainer.ParentNode == null)
				                        {
					                        xmlContainer.RemoveAll();
				                        }
				                        else
				                        {
					                        xmlContainer.ParentNode.RemoveChild(xmlContainer);
				                        }
			                        }

                                    // When showing generic tooltip we will now know when to close the opened group
                                    if ((more_than_one_group > 1) || (more_than_one_individual > 1) || ((more_than_one_group > 0) && (more_than_one_individual > 0)))
                                    {
                                        // Closed under the same condition that opened it, so Start
                                        // and End stay paired.
                                        EndUndoRedoTransaction();
                                    }

			                        //devo cancellare tutti i riferimenti anche nel TS
			                        if (pageIndentifiersWhereTheObjectResides.Length > 0)
			                        {
				                        // All guids go in one call, using the first selected
				                        // object's function and page indices.
				                        elrivex.deleteObjectsInPageInFunction(firstFlashObjInSelection.m_funct_index,
					                        firstFlashObjInSelection.m_page_index, pageIndentifiersWhereTheObjectResides);
			                        }

			                        if (groupExtracted.Count > 0)
			                        {
				                        for (int i = 0; i < groupExtracted.Count; i++)
				                        {
					                        var groupToErase = groupExtracted[i];
					                        // Groups are erased only after their members' XML has
					                        // been removed, again by ref through a local.
					                        UIGroupManager.EraseGroup(ref groupToErase);
				                        }
			                        }

			                        if (deleteList.Count > 0)
			                        {
				                        foreach (TreeNode obj in deleteList)
				                        {
					                        // Tree nodes are removed last, after the XML, elrivex
					                        // and group updates have read from them.
					                        obj.Remove();

					                        // Only under an attached debugger, the tree is
					                        // searched again for the removed name and a box
					                        // appears if any node still carries it.
					                        if (Debugger.IsAttached && focusedTreeView.Nodes.Find(obj.Name, true).Length != 0)
					                        {
						                        MessageBox.Show(commonDefs.main_form, "Item " + obj.Name + " not found.");
					                        }
				                        }
			                        }

									//Page elements are deleted, clipboard should be cleared.
									pasteToolStripButton.Enabled = false;
		                        }
		                        else if (systemTreeView.SelectedNode != null)
		                        {
			                        xmlContainer = null;

			                        TreeNode selNode = systemTreeView.SelectedNode;
			                        // A root node of the system tree is not deleted; the method
			                        // just returns.
			                        if (selNode.Parent == null)
				                        return;

			                        object data = selNode.Tag;
			                        // BaseType must be exactly SysGenericObj, so only direct
			                        // subclasses qualify; any other Tag is ignored without a
			                        // message.
			                        if (data != null && data.GetType().BaseType == typeof(sysComponents.SysGenericObj))
			                        {
				                        sysComponents.SysGenericObj condition_component = (sysComponents.SysGenericObj)data;
				                        xmlContainer = condition_component.my_node;
				                        if (MessageBox.Show(MyResources.MessageBox_delete_sysobj_part1 + condition_component.name + "?",
					                            MyResources.MessageBox_delete_sysobj_caption, MessageBoxButtons.YesNo,
					                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				                        {
                                            return;
				                        }

				                        // The backup records the XML node, the tree node and its
				                        // index before removal, so restoreSysObj can put it back
				                        // at the same position.
				                        SysGenObjBackup eraseCondCom = new SysGenObjBackup();
				                        eraseCondCom.object_xml = xmlContainer;
				                        eraseCondCom.object_node = condition_component.tr_node;
				                        eraseCondCom.object_position = condition_component.tr_node.Index;

				                        PushUndo(a => { restoreSysObj(a); }, eraseCondCom,
					                        String.Format(MyResources.UndoSystemRemove, condition_component._name));

				                        if (data.GetType() == typeof(sysComponents.SysEtsComp))
				                        {
					                        // For an ETS component the stop light's interfaces are
					                        // cleared and, when the ETS editor is visible, its
					                        // block dialog is shown.
					                        ETSStopLight.ClearInterfaces();
					                        if (commonDefs.IsEtsEditorVisible)
					                        {
						                        commonDefs.KnxEditorETSInstance.ShowBlockDialog();
					                        }
				                        }

				                        // remove status and commands
				                        condition_component.removeStatusAndCommandWhenDeleted();

				                        //remove xml node
				                        xmlContainer.ParentNode.RemoveChild(xmlContainer);

				                        //remove tree node, when node has single child, bring it up one level
				                        TreeNode parentOfDeletedNode = selNode.Parent;

				                        // The parent is kept in a local so the tree can be tidied
				                        // after the node is gone.
				                        selNode.Remove();

				                        // Below level 1, a parent left with one child is folded
				                        // away: its Tag is set to the child node, the child is
				                        // appended to the grandparent and the parent removed.
				                        // Example: a level-2 node holding A and B, after deleting
				                        // A, leaves B under the level-1 node.
				                        if (parentOfDeletedNode.Level > 1)
				                        {
					                        if (parentOfDeletedNode.Nodes.Count == 1)
					                        {
						                        TreeNode child = parentOfDeletedNode.Nodes[0];

						                        // swap tags
						                        parentOfDeletedNode.Tag = child;

						                        // bring up one level
						                        parentOfDeletedNode.Nodes.Remove(child);
						                        parentOfDeletedNode.Parent.Nodes.Add(child);
						                        parentOfDeletedNode.Parent.Nodes.Remove(parentOfDeletedNode);
					                        }
				                        }
				                        else
				                        {
					                        //get the right node
					                        TreeNode subnode =
						                        (TreeNode)available_sysNode_subgroups[xmlContainer.Name];
					                        // At levels 0 and 1 the subgroup node registered under
					                        // the XML element name may hold the deleted node in
					                        // its Tag; that link is cleared.
					                        if (subnode != null && subnode.Tag == selNode)
					                        {
						                        subnode.Tag = null;
					                        }
				                        }

				                        // An emptied non-root parent is removed and its own parent
				                        // selected; otherwise the parent itself becomes the
				                        // selection.
				                        if (parentOfDeletedNode.Nodes.Count == 0)
				                        {
					                        if (parentOfDeletedNode.Level > 0)
					                        {
						                        systemTreeView.SelectedNode = parentOfDeletedNode.Parent;
						                        parentOfDeletedNode.Remove();
					                        }
				                        }
				                        else
				                        {
					                        systemTreeView.SelectedNode = parentOfDeletedNode;
				                        }

		                                // Selection can still be null here, and that ends in the
		                                // catch.
		                                propertyGrid1.SelectedObject = systemTreeView.SelectedNode.Tag;
			                        }
		                        }
	                        }

	                        // Ends the interface path here, so the system-tree deletion below is
	                        // not also run for these tabs.
	                        return;
                        }
                    }

	                        // Reached for every other tab, and for the interface tabs when
	                        // isBrickbox is set.
	                        if (systemTreeView.SelectedNode != null)
	                        {
		                        XmlNode xmlContainer = null;

		                        TreeNode selNode = systemTreeView.SelectedNode;
		                        if (selNode.Parent == null)
			                        return;

		                        object data = selNode.Tag;
		                        if (data != null && data.GetType().BaseType == typeof(sysComponents.SysGenericObj))
		                        {
			                        sysComponents.SysGenericObj condition_component = (sysComponents.SysGenericObj)data;
			                        xmlContainer = condition_component.my_node;
			                        if (MessageBox.Show(MyResources.MessageBox_delete_sysobj_part1 + condition_component.name + "?",
				                            MyResources.MessageBox_delete_sysobj_caption, MessageBoxButtons.YesNo,
				                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			                        {
				                        return;
			                        }

			                        // Exact type check; deleting a SysLogicModule first hides the
			                        // logic module view.
			                        if (ReferenceEquals(data.GetType(), typeof(SysLogicModule)))
			                        {
				                        LogicModuleVisibility(false);
			                        }

			                        // After the search is reset, whatever node is then selected
			                        // replaces selNode, the component and its XML, so that node is
			                        // what gets deleted; the cast assumes its Tag is a
			                        // SysGenericObj.
			                        if (SearchTextBoxHasValueToSearch)
			                        {
				                        ResetSearchTextBoxToDefaultStatus(true);
				                        if (systemTreeView.SelectedNode != null)
				                        {
					                        selNode = systemTreeView.SelectedNode;
					                        condition_component = (sysComponents.SysGenericObj)systemTreeView.SelectedNode.Tag;
					                        xmlContainer = condition_component.my_node;
				                        }
			                        }

			                        // As in the interface path, the backup and undo step are made
			                        // before anything is removed.
			                        SysGenObjBackup eraseCondCom = new SysGenObjBackup();
			                        eraseCondCom.object_xml = xmlContainer;
			                        eraseCondCom.object_node = condition_component.tr_node;
			                        eraseCondCom.object_position = condition_component.tr_node.Index;

			                        PushUndo(a => { restoreSysObj(a); }, eraseCondCom,
				                        String.Format(MyResources.UndoSystemRemove, condition_component.name));

			                        if (data.GetType() == typeof(sysComponents.SysEtsComp))
			                        {
				                        ((SysEtsComp)condition_component).OnBeforeRemove();

				                        ETSStopLight.ClearInterfaces();
				                        if (commonDefs.IsEtsEditorVisible)
				                        {
					                        commonDefs.KnxEditorETSInstance.ShowBlockDialog();
				                        }
			                        }

			                        // remove status and commands
			                        condition_component.removeStatusAndCommandWhenDeleted();

			                        //remove xml node
			                        xmlContainer.ParentNode.RemoveChild(xmlContainer);

			                        //remove tree node, when node has single child, bring it up one level
			                        TreeNode parentOfDeletedNode = selNode.Parent;

			                        selNode.Remove();

			                        // Same tidy-up as in the interface path: a single remaining
			                        // child below level 1 moves up to the grandparent and the
			                        // emptied parent is removed.
			                        if (parentOfDeletedNode.Level > 1)
			                        {
				                        if (parentOfDeletedNode.Nodes.Count == 1)
				                        {
					                        TreeNode child = parentOfDeletedNode.Nodes[0];

					                        // swap tags
					                        parentOfDeletedNode.Tag = child;

					                        // bring up one level
					                        parentOfDeletedNode.Nodes.Remove(child);
					                        parentOfDeletedNode.Parent.Nodes.Add(child);
					                        parentOfDeletedNode.Parent.Nodes.Remove(parentOfDeletedNode);
				                        }
			                        }
			                        else
			                        {
				                        //get the right node
				                        TreeNode subnode = (TreeNode)available_sysNode_subgroups[xmlContainer.Name];
				                        if (subnode != null && subnode.Tag == selNode)
				                        {
					                        subnode.Tag = null;
				                        }
			                        }


			                        // An emptied non-root parent is removed, and the selection
			                        // moves to a neighbour of it rather than staying on its
			                        // parent.
			                        if (parentOfDeletedNode.Nodes.Count == 0 && parentOfDeletedNode.Level > 0)
			                        {
				                        //il padre della barra di status è vuoto, posiziona il fuoco su un elemento di status precedente/successivo
				                        TreeNode newpos = parentOfDeletedNode.Parent;
				                        // With a previous sibling the pick is its first child if
				                        // that child has no children, else that child's last
				                        // child; with a next sibling, its first child or that
				                        // child's first child. Example: previous sibling X whose
				                        // first child Y has 3 children selects Y's third child.
				                        // With neither sibling the grandparent stays as newpos.
				                        if (parentOfDeletedNode.PrevNode != null)
				                        {
					                        // attenzione, possono esserci dei padri vuoti
					                        if (parentOfDeletedNode.PrevNode.Nodes[0].Nodes.Count == 0)
					                        {
						                        newpos = parentOfDeletedNode.PrevNode.Nodes[0];
					                        }
					                        else
					                        {
						                        newpos = parentOfDeletedNode.PrevNode.Nodes[0].Nodes[
							                        parentOfDeletedNode.PrevNode.Nodes[0].Nodes.Count - 1];
					                        }
				                        }
				                        else if (parentOfDeletedNode.NextNode != null)
				                        {
					                        // attenzione, possono esserci dei padri vuoti
					                        if (parentOfDeletedNode.NextNode.Nodes[0].Nodes.Count == 0)
					                        {
						                        newpos = parentOfDeletedNode.NextNode.Nodes[0];
					                        }
					                        else
					                        {
						                        newpos = parentOfDeletedNode.NextNode.Nodes[0].Nodes[0];
					                        }
				                        }

				                        // The parent is removed before newpos is selected.
				                        parentOfDeletedNode.Remove();
				                        systemTreeView.SelectedNode = newpos;
			                        }

			                        //posiziona il focus sull'elemento successivo
			                        if (parent_n != null)
			                        {
				                        // parent_n is the focused node's next sibling taken at the
				                        // start; when it has more than one child its first child
				                        // is selected and shown in the property grid, otherwise
				                        // the sibling itself. This overrides any selection set
				                        // above.
				                        if (parent_n.Nodes.Count > 1) //node has multiple children, select first one
				                        {
					                        propertyGrid1.SelectedObject = parent_n.Nodes[0].Tag;
					                        focusedTreeView.SelectedNode = parent_n.Nodes[0];
				                        }
				                        else
				                        {
					                        propertyGrid1.SelectedObject = parent_n.Tag;
					                        focusedTreeView.SelectedNode = parent_n;
				                        }
			                        }
			                        else if (parent_f != null) //posiziona il focus sull'elemento precedente
			                        {
				                        // Without a next sibling the previous one is used the same
				                        // way, choosing its last child when it has more than one.
				                        if (parent_f.Nodes.Count > 1) //node has multiple children, select last one
				                        {
					                        propertyGrid1.SelectedObject = parent_f.Nodes[parent_f.Nodes.Count - 1].Tag;
					                        focusedTreeView.SelectedNode = parent_f.Nodes[parent_f.Nodes.Count - 1];
				                        }
				                        else
				                        {
					                        propertyGrid1.SelectedObject = parent_f.Tag;
					                        focusedTreeView.SelectedNode = parent_f;
				                        }
			                        }
		                        }
	                        }
                }
            }
			catch (Exception ex)
            {
				// Any failure above lands here and is shown with the form's title as caption;
				// steps already done are not rolled back.
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		#region Undo Redo restore impementation
		/// <summary>
		/// Undo action for a deleted group. It finds the function and page tree nodes by matching
		/// the Tag instances captured at deletion, and does nothing if either is missing. It then
		/// rebuilds the group from the cloned XML, puts its tree node and XML back at the saved
		/// index, registers the XML through m_AddObjectToPageInFuntion and pushes a redo step.
		/// </summary>
		private void RestoreUIGroup(XmlElement clonedXmlBackup, object functionInstance, object pageInstance, int indexOfGroupInPage)
        {
			XmlElement xmlBackup = clonedXmlBackup;

            //Attraversa l'albero e trova la funzione e la pagina target (potrebbero non essere più valide solo per via del 'Tag')
            var functionTreeNode = proLineTreeView.Nodes[0].Nodes.OfType<TreeNode>().FirstOrDefault(f=>f.Tag == functionInstance);
            if(functionTreeNode != null)
            {
                var pageTreeNode = functionTreeNode.Nodes.OfType<TreeNode>().FirstOrDefault(p=>p.Tag == pageInstance);
                if(pageTreeNode != null)
                {
                    // add interface group
                    var newGroupTreeNode = UIGroupManager.InitializeGroup(xmlBackup, pageTreeNode, null, AddUiFlashObjectFromXml, true);
                    // A null from InitializeGroup stops the restore before anything is inserted,
                    // so the tree and XML stay as they were.
                    if(newGroupTreeNode == null) // if null, it means it was in custom object and the init failed
                       return;
                    // The tree node goes back at the index the group had in its page when deleted.
                    pageTreeNode.Nodes.Insert(indexOfGroupInPage, newGroupTreeNode);

                    //Inserisci l'XML al suo indice originale
                    var _current_pagina = (Pagina_class)pageInstance;
                    // The same index is used among the page's XML children: with more children
                    // than the index the group is inserted before the child now there, otherwise
                    // appended. Example: index 2 with 5 children inserts before child 2, making
                    // the group child 2 again.
                    if (_current_pagina.my_node.ChildNodes.Count > indexOfGroupInPage)
                    {
                        var current_pageChild = _current_pagina.my_node.ChildNodes[indexOfGroupInPage];
                        _current_pagina.my_node.InsertBefore(((UIComponents.UIGroups.UIGroup)newGroupTreeNode.Tag).GetCurrentGroupXmlNode(), current_pageChild);
                    }
                    else
                    {
                        _current_pagina.my_node.AppendChild(((UIComponents.UIGroups.UIGroup)newGroupTreeNode.Tag).GetCurrentGroupXmlNode());
                    }

                    newGroupTreeNode.Expand();
                    // Tree selection events are switched off for the call and back on after it.
                    EnableTreeViewSelectionEvent = false;
                    // The function index comes from casting functionInstance to Function_class;
                    // the group's whole XML text is passed with a null object.
                    m_AddObjectToPageInFuntion(((Function_class)functionInstance).index, _current_pagina.index, xmlBackup.OuterXml, null);
                    EnableTreeViewSelectionEvent = true;

					// setup redo data
					PushRedo(urop =>
					{
						// Redo clears the object selection, selects the restored group node and
						// runs CancelObjects again, so redo is the same deletion a user would
						// start from that selection, dialogs included where they apply.
						selected_objs.Clear();
						proLineTreeView.SelectedNode = newGroupTreeNode;
						CancelObjects();
					}, newGroupTreeNode, "Cancel " + newGroupTreeNode.Name + " again.");
				}
			}
		}

		/// <summary>
		/// Undo action for a deleted interface object. It re-finds the container, creates an object
		/// of the type registered for the XML element name, initialises it from the backed-up XML
		/// with the container's indices, registers it through m_AddObjectToPageInFuntion, and puts
		/// its tree node and XML back at the saved index. A reverse-add step is pushed so the
		/// restore itself can be taken back.
		/// </summary>
		private void restoreUIObj(UIflashObjBackup objectToRestore)
		{
			// The container is searched by name under the function node at every level; when
			// found, that live node replaces the stored one, else the stored one is kept.
			TreeNode[] res = objectToRestore.FunctionTreeNode.Nodes.Find(objectToRestore.ContainerTreeNode.Name, true);
			if (res.Length > 0)
			{
				objectToRestore.ContainerTreeNode = res[0];
			}

			TreeNode objNode = new TreeNode(objectToRestore.BackUpXml.Name);

			//find obj type and cast into correct object
			if (objectToRestore.BackUpXml.Attributes["guid"] != null)
			{
				// The node is named by the guid, the name CancelObjects uses to find it again.
				objNode.Name = objectToRestore.BackUpXml.Attributes["guid"].Value;
				UIflashObj newObj = null;

				if (availableUITypes.ContainsKey(objectToRestore.BackUpXml.Name) ||
				    availableUIWidgetTypes.ContainsKey(objectToRestore.BackUpXml.Name))
				{
					object[] data;
					// availableUITypes is checked first, so a name present in both tables takes
					// its entry there. data[0] is the Type to create and data[1] the text put
					// before the label.
					if (availableUITypes.ContainsKey(objectToRestore.BackUpXml.Name))
					{
						data = (object[])availableUITypes[objectToRestore.BackUpXml.Name];
					}
					else
					{
						data = (object[])availableUIWidgetTypes[objectToRestore.BackUpXml.Name];
					}

                    newObj = (UIflashObj)GetNewObject((Type)data[0]);
                    // Pushed before the object is initialised, with newObj's name in the undo
                    // description.
                    PushUndo(a => { ReverseAddUIObject(a); }, objectToRestore, String.Format(MyResources.UndoAddObject, newObj._name));
                    // The XML must carry a label attribute; the node text becomes data[1], " - "
                    // and that label.
                    objNode.Text = data[1] + " - " + objectToRestore.BackUpXml.Attributes["label"].Value;
					// The icon is the image keyed by the type's full name, and the same image is
					// used when the node is selected.
					objNode.ImageIndex = treeViewIcons.Images.IndexOfKey(((System.Type)data[0]).FullName);
					objNode.SelectedImageIndex = objNode.ImageIndex;

					setDelegatesToUIComp(newObj);

					InterfaceContainer container_page = (InterfaceContainer)objectToRestore.ContainerTreeNode.Tag;
					// Exact type test: a Pagina_class container supplies its page indices, any
					// other container is treated as a PopupItem.
					if (ReferenceEquals(objectToRestore.ContainerTreeNode.Tag.GetType() , typeof(Pagina_class)))
					{
						Pagina_class pagina = (Pagina_class)container_page;

						newObj.init(objectToRestore.BackUpXml, pagina.m_index, pagina.m_funct_index);

						m_AddObjectToPageInFuntion(pagina.m_funct_index, pagina.m_index, newObj.getDescriptionXml(), newObj);
					}
					else
					{
						PopupItem pop = (PopupItem)container_page;

						newObj.init(objectToRestore.BackUpXml, pop.m_index, pop.m_funct_index);

						m_AddObjectToPageInFuntion(pop.m_funct_index, pop.m_index, newObj.getDescriptionXml(), newObj);
					}

					// The tree node goes back at the saved index within the container.
					objectToRestore.ContainerTreeNode.Nodes.Insert(objectToRestore.IndexOfObjectInTreeView, objNode);

					// XML placement: appended when the container has no children or the saved
					// index equals its child count, otherwise inserted after the child at index -
					// 1. Example: index 2 among 4 children goes after child 1 and so becomes child
					// 2.
					if (container_page.my_node.ChildNodes.Count == 0 || objectToRestore.IndexOfObjectInTreeView == container_page.my_node.ChildNodes.Count)
					{
						container_page.my_node.AppendChild(objectToRestore.BackUpXml);
					}
					else
					{
						container_page.my_node.InsertAfter(objectToRestore.BackUpXml,
							container_page.my_node.ChildNodes[objectToRestore.IndexOfObjectInTreeView - 1]);
					}

					// Object and tree node are linked both ways only at the end.
					newObj.tr_node = objNode;
					objNode.Tag = newObj;
				}
			}
			else
			{
				// Without a guid attribute only the node's name is set; no object is created and
				// the node is attached nowhere.
				objNode.Name = objectToRestore.BackUpXml.Name;
			}
        }
        #endregion
    }
}
