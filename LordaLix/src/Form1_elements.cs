/*
 * Pastes clipboard content into the editor's tree views and its project XML. There are two kinds
 * of paste: interface elements (single UI objects and groups) into a page or popup, and a whole
 * page or popup into a function or the popup manager. PasteInterfaceElements moves the tree
 * selection to the page/popup level and then hands off to either the external/archive path or the
 * internal path. The external path re-registers image resources and remaps image references; the
 * internal path keeps them as they are. Every pasted object follows the same sequence: a fresh
 * instance is made, its XML is imported and initialised, then it is appended to the page XML,
 * given a tree node, registered, and given an undo entry. PasteSingleContainer moves the selection
 * to level 1 and builds a single page or popup in the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIComponents;
using commComponents;
using commComponents.CustomAttributes;
using System.Windows.Forms;
using System.Xml;
using Utils;
using AlvoNo;
using System.Xml.XPath;
using System.IO;
using UIComponents.UIGroups;
using UndoMethods;
using ProjectManager.Business;
using LordaLix.Clipboard;

namespace LordaLix {
	public partial class Form1 : Form {

		/// <summary>
		/// The helpers called below fetch the focused node again themselves, so they run only after
		/// the selection has been moved to a level-2 node, whose Tag is read as the target page or
		/// popup.
		/// </summary>
		private void PasteInterfaceElements(bool addSuffix, bool addDisplacement, Clipboard.ClipboardLiveItem toPasteLiveItem, List<object> objectsToCopyFromClipboard)
		{
			TreeView activTreeView;
			TreeNode SelectedNode;
			TryGetFocusedTreeNode(out SelectedNode, out activTreeView);

			// Climbs from a deeper node up to its level-2 ancestor, for example from an object at
			// level 3 to its page.
			while (activTreeView.SelectedNode.Level > 2)
			{
				activTreeView.SelectedNode = activTreeView.SelectedNode.Parent;
			}

			// Descends through first children until level 2 is reached. When a node has no
			// children, AddContainer creates a container and its tree node becomes the selection,
			// so a paste always has a target.
			while (activTreeView.SelectedNode.Level < 2)
			{
				if (activTreeView.SelectedNode.FirstNode != null)
				{
					activTreeView.SelectedNode = activTreeView.SelectedNode.FirstNode;
				}
				else
				{
					Pagina_class pag = (Pagina_class)AddContainer("", null);
					activTreeView.SelectedNode = pag.tr_node;
				}
			}

			// Two or more items are wrapped in one undo/redo transaction. A single item gets only
			// the undo entries its paste pushes.
			bool useTransaction = objectsToCopyFromClipboard.Count > 1;
			if (useTransaction)
				StartUndoRedoTransaction(String.Empty);

			
			// Selection events are switched off while the helpers add nodes and change the
			// selection, and they are switched back on after the paste.
			EnableTreeViewSelectionEvent = false;

			// This is an exact type comparison, so only a Tag whose runtime type is PopupItem
			// counts as a popup. Both pages and popups are then handled through Pagina_class.
			bool isPastingInPopup = activTreeView.SelectedNode.Tag.GetType() == typeof(PopupItem);
			Pagina_class pageOrPopup = (Pagina_class)activTreeView.SelectedNode.Tag;

			// A null ContainsResources counts as false.
			bool clipboardHasResources = toPasteLiveItem.ContainsResources.GetValueOrDefault();

			// The external path runs only when the item comes from another project directory and
			// carries resources. Copies within the same project, and items without resources, go
			// through the internal path, which does no image remapping.
			if (toPasteLiveItem.MembershipProject != ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory && clipboardHasResources)
				PasteInterfaceElementsFromExternalOrClipboardArchive(addSuffix, addDisplacement, isPastingInPopup, pageOrPopup, toPasteLiveItem, objectsToCopyFromClipboard);
			else
				PasteInterfaceElementsFromInternal(addSuffix, addDisplacement, isPastingInPopup, pageOrPopup, toPasteLiveItem, objectsToCopyFromClipboard);

			EnableTreeViewSelectionEvent = true;

			if(useTransaction)
			EndUndoRedoTransaction();
		}


		/// <summary>
		/// Each resource file in the clipboard item's resource directory is first registered
		/// through validateNewFile, which fills customIndex. From this a map from old to new image
		/// references is built: for example, "logo.png" registered with index 7 becomes "res7.png".
		/// Files that fail validation get no entry and keep their original reference.
		/// </summary>
		private void PasteInterfaceElementsFromExternalOrClipboardArchive(bool addSuffix, bool addDisplacement, bool isPastingInPopup, Pagina_class pageOrPopup, ClipboardLiveItem toPasteLiveItem, List<object> objectsToCopyFromClipboard)
		{
			Dictionary<string /*ImageRef*/, string /*ImageRef*/> UpdatedImageRefDictionary = new Dictionary<string, string>();
			foreach(UIGraphicState state in toPasteLiveItem.UsedResources.Values)
			{
				// This is overwritten through the ref argument when validation succeeds.
				int customIndex = -1;
				string resourceRelativePath = Path.Combine(toPasteLiveItem.ItemResourceDirectoryInfo.FullName, state.imgRef);

				if (_primaryFlashCfgFile.validateNewFile(resourceRelativePath, resourceRelativePath, ref customIndex, true))
				{
					string newImageRef = "res" + customIndex.ToString() + Path.GetExtension(state.imgRef);
					UpdatedImageRefDictionary[state.imgRef] = newImageRef;

				}
			}

			TreeNode SelectedNode;
			TreeView activTreeView;
			TryGetFocusedTreeNode(out SelectedNode, out activTreeView);
			Dictionary<string /*Old object guid*/, string /*New object Guid*/> copiedObjectsDict = new Dictionary<string, string>();
			List<object> pastedObjects = new List<object>();
			for (int i = 0; i < objectsToCopyFromClipboard.Count; i++)
			{
				// Only strict subclasses of UIflashObj take this branch. Every other item,
				// including a plain UIflashObj, is cast to UIGroup in the else branch.
				Type currType = objectsToCopyFromClipboard[i].GetType();
				if (currType.IsSubclassOf(typeof(UIflashObj)))
				{

					var objInClipboard = (UIflashObj)objectsToCopyFromClipboard[i];
					// Runs on the clipboard object's own XML before the import below, so the
					// imported copy reflects this step.
					RemoveTranslationNodes(ref objInClipboard.my_node);
					// A fresh instance of the same runtime type receives the copied XML. The
					// clipboard object supplies only that XML and its guid.
					var toPasteUIObject = (UIflashObj)GetNewObject(currType);
					XmlElement element = objInClipboard.my_node as XmlElement;
					// A deep import into the target page's XmlDocument, so that the copy can be
					// appended there even if the clipboard node belongs to another document.
					XmlNode NewXmlNode = pageOrPopup.my_node.OwnerDocument.ImportNode(element, true);

					setDelegatesToUIComp(toPasteUIObject);


					int customIndex = _primaryFlashCfgFile.getNextAvailableIndexForObject(toPasteUIObject.getHtmlName());
					int portraitPosition = _primaryFlashCfgFile.getPortraitPositionForObject(pageOrPopup.my_node);
					
					XmlElement functionXmlToInsertTo;
					// For a popup, the element to insert into is the node of the focused tree
					// node's Tag. For a page, it is the node of the currently selected function.
					if (isPastingInPopup)
						functionXmlToInsertTo = (XmlElement)((PopupItem)SelectedNode.Tag).my_node;
					else
						functionXmlToInsertTo = (XmlElement)selected_function.my_node;

					// In the trend line tree, a type must carry IsAWidget directly (inherited
					// attributes are not checked). Otherwise it is swapped for its
					// TypeForTrendLine; a type with no such replacement is skipped entirely, with
					// no XML, tree node or undo entry.
					if(activTreeView == trendLineTreeView && !toPasteUIObject.GetType().IsDefined(typeof(IsAWidget), false) )
					{
						if(toPasteUIObject.TypeForTrendLine == null)
						{
							continue;
						}

						toPasteUIObject = (UIflashObj)GetNewObject(toPasteUIObject.TypeForTrendLine);
						setDelegatesToUIComp(toPasteUIObject);
					}
					// Nothing further happens for this object when initWithPageCopy returns false.
					if (toPasteUIObject.initWithPageCopy(elementToInsertTo: functionXmlToInsertTo, parentPageNode: (pageOrPopup.my_node as XmlElement), customIndex, portraitPosition, XmlNode: NewXmlNode as XmlElement, addSuffix, addDisplacement))
					{
						// Maps the clipboard object's guid to the new object's guid. Objects
						// without a guid attribute get no entry.
						var originalGuidAttrib = (objInClipboard.my_node as XmlElement)?.GetAttribute("guid");
						if (!string.IsNullOrEmpty(originalGuidAttrib))
						{
							copiedObjectsDict[originalGuidAttrib] = toPasteUIObject._guid;
						}

						pastedObjects.Add(toPasteUIObject);
						// update used resources to the new ones
						bool graphicsHaveUpdated = false;
						// Rewrites any image reference found in the remap. The graphic states are
						// refreshed only if at least one reference changed.
						foreach (UIGraphicState graphicUsed in toPasteUIObject.getUsedResourcesAsList())
						{
							if (UpdatedImageRefDictionary.ContainsKey(graphicUsed.imgRef))
							{
								graphicUsed.imgRef = UpdatedImageRefDictionary[graphicUsed.imgRef];
								graphicsHaveUpdated = true;
							}
						}
						// The original file path is recomputed for every graphic state, remapped
						// or not.
						foreach (UIGraphicState graphic in toPasteUIObject.Graphic)
						{
							graphic.original_file = commonDefs.image_editor.GetOrginalPathFromGraphicState(graphic);
						}
						if (graphicsHaveUpdated)
						{
							toPasteUIObject.forceUpdateGraphicStates();
						}

						// Appends the node first, then renames it if its element name differs from
						// the HTML name. Rename's result replaces my_node, so the object keeps
						// pointing at the node the call returns.
						pageOrPopup.my_node.AppendChild(toPasteUIObject.my_node);
						if (toPasteUIObject.my_node.Name != toPasteUIObject.getHtmlName())
						{
							toPasteUIObject.my_node = toPasteUIObject.my_node.Rename(toPasteUIObject.getHtmlName()) as XmlElement;
						}
						// The icon is looked up by full type name. IndexOfKey returns -1 when no
						// image has that key.
						int imageIndex = treeViewIcons.Images.IndexOfKey(toPasteUIObject.GetType().FullName);
						TreeNode new_node = new TreeNode(toPasteUIObject.getDescription() + " - " + toPasteUIObject._name, imageIndex, imageIndex);
                        // The guid is used as the tree node's key.
                        new_node.Name = toPasteUIObject._guid;
                        new_node.Tag = toPasteUIObject;
						toPasteUIObject.tr_node = new_node;
						SelectedNode.Nodes.Add(new_node);

                        // Objects pasted into a popup are registered under the fixed function
                        // index QT_POPUPS_FUNCTION. Objects pasted into a page are registered
                        // under that page's own function index.
                        if (isPastingInPopup)
                        {
                            int index = Form1.QT_POPUPS_FUNCTION;
                            
                            m_AddObjectToPageInFuntion(index, pageOrPopup.m_index, toPasteUIObject.getDescriptionXml(), toPasteUIObject);
                        }
                        else
                        {
                            m_AddObjectToPageInFuntion(pageOrPopup.m_funct_index, pageOrPopup.m_index, toPasteUIObject.getDescriptionXml(), toPasteUIObject);
                        }

						// The backup records the node's position, its XML, its tree node, the page
						// node and the page node's parent. The undo entry hands this backup to
						// ReverseAddUIObject, giving one entry per pasted object.
						UIflashObjBackup backupInfo = new UIflashObjBackup(toPasteUIObject.tr_node.Index, toPasteUIObject.my_node, new_node, pageOrPopup.tr_node, pageOrPopup.tr_node.Parent);
						this.PushUndo(new UndoRedoOperation<UIflashObjBackup>(a => {
							ReverseAddUIObject(a);
						}), backupInfo, string.Format(LordaLix.Properties.MyResources.UndoAddObject, toPasteUIObject._name));
					}


				}

				else
				{
					// A group is pasted as an empty clone in the target page, and its children are
					// then rebuilt one by one from the group's XML children.
					UIGroup groupInClipboard = (UIGroup)objectsToCopyFromClipboard[i];
					HashSet<UIflashObj> createdUIobjs = new HashSet<UIflashObj>();

					// Held as object because SetGroup takes the group by ref as object.
					object createdGroup = UIComponents.UIGroups.UIGroupManager.CloneGroupEmpty(groupInClipboard, pageOrPopup.my_node);

					var originalGuidAttrib = (groupInClipboard.GetCurrentGroupXmlNode() as XmlElement)?.GetAttribute("guid");
					if (!string.IsNullOrEmpty(originalGuidAttrib))
					{
						copiedObjectsDict[originalGuidAttrib] = ((UIGroup)createdGroup).Id;
					}

					pastedObjects.Add(createdGroup);
					// Add the objects in the group
					foreach (XmlElement XmlNode in groupInClipboard.GetCurrentGroupXmlNode().ChildNodes)
					{
						// Children whose type cannot be resolved from their XML are skipped.
						Type currentNodeType = _clipboardManager.getObjTypeFromXml(XmlNode);
						if (currentNodeType != null)
						{
							UIflashObj newTargetObject = (UIflashObj)GetNewObject(currentNodeType);
							XmlNode NewXmlNode = pageOrPopup.my_node.OwnerDocument.ImportNode(XmlNode, true);
							setDelegatesToUIComp(newTargetObject);

							int customIndex = _primaryFlashCfgFile.getNextAvailableIndexForObject(newTargetObject.getHtmlName());
							int portraitPosition = _primaryFlashCfgFile.getPortraitPositionForObject(pageOrPopup.my_node);

							// The child is linked to the cloned group before initWithPageCopy
							// runs.
							newTargetObject.SetGroup(ref createdGroup);
							XmlElement functionXmlToInsertTo;
							// In a popup, group children are initialised with no element to insert
							// into, unlike single objects in this method.
							if (isPastingInPopup)
								functionXmlToInsertTo = null;
							else
								functionXmlToInsertTo = (XmlElement)selected_function.my_node;

							if (newTargetObject.initWithPageCopy(elementToInsertTo: functionXmlToInsertTo, parentPageNode: (pageOrPopup.my_node as XmlElement), customIndex, portraitPosition, XmlNode: NewXmlNode as XmlElement, addSuffix, addDisplacement))
							{

								var staticGuidAttrib = XmlNode.GetAttribute("guid");
								if (!string.IsNullOrEmpty(staticGuidAttrib))
								{
									copiedObjectsDict[staticGuidAttrib] = newTargetObject._guid;
								}

								pastedObjects.Add(newTargetObject);
								bool graphicsHaveUpdated = false;
								foreach (UIGraphicState graphicUsed in newTargetObject.getUsedResourcesAsList())
								{
									if (UpdatedImageRefDictionary.ContainsKey(graphicUsed.imgRef))
									{
										graphicUsed.imgRef = UpdatedImageRefDictionary[graphicUsed.imgRef];
										graphicsHaveUpdated = true;
									}
								}
								foreach (UIGraphicState graphic in newTargetObject.Graphic)
								{
									graphic.original_file = commonDefs.image_editor.GetOrginalPathFromGraphicState(graphic);
								}
								if (graphicsHaveUpdated)
								{
									newTargetObject.forceUpdateGraphicStates();
								}
								pageOrPopup.my_node.AppendChild(newTargetObject.my_node);
								int imageIndex = treeViewIcons.Images.IndexOfKey(newTargetObject.GetType().FullName);
								TreeNode new_node = new TreeNode(newTargetObject.getDescription() + " - " + newTargetObject._name, imageIndex, imageIndex);

                                new_node.Name = newTargetObject._guid;
								new_node.Tag = newTargetObject;
								newTargetObject.tr_node = new_node;
								SelectedNode.Nodes.Add(new_node);
								UIflashObjBackup backupInfo = new UIflashObjBackup(newTargetObject.tr_node.Index, newTargetObject.my_node, new_node, pageOrPopup.tr_node, pageOrPopup.tr_node.Parent);
								this.PushUndo(new UndoRedoOperation<UIflashObjBackup>(a => {
									ReverseAddUIObject(a);
								}), backupInfo, string.Format(LordaLix.Properties.MyResources.UndoAddObject, newTargetObject._name));

								// Only children that initialised successfully are collected; the
								// group is populated from this set.
								createdUIobjs.Add(newTargetObject);
							}
						}
					}
					// If no child succeeded, nothing more is done for the group: it is not
					// populated, named, added to the tree or registered.
					if (createdUIobjs.Count > 0)
					{
						UIGroup new_group_g = createdGroup as UIGroup;
						UIGroupManager.PopulateGroup(ref new_group_g, createdUIobjs, false);
						new_group_g.Name = UIComponents.UIGroups.UIGroupManager.GetNameForPastedGroup(new_group_g, pageOrPopup.my_node);
						// Inserts the group node before the page's or popup's last child node, not
						// at the end.
						TreeNode groupParentNode = isPastingInPopup ? selected_popup.tr_node : selected_page.tr_node;
						int index = groupParentNode.Nodes.Count - 1;
						groupParentNode.Nodes.Insert(index, new_group_g.GroupTreeNode);

                        // Falls back to function index 0 when no function is selected.
                        int funct_index = 0;
                        if (selected_function != null)
                        {
                            funct_index = selected_function.index;
                        }

						// The group is registered as a whole. Its children were not registered one
						// by one in the loop above.
						if (isPastingInPopup)
							m_AddObjectToPageInFuntion(Form1.QT_POPUPS_FUNCTION, selected_popup.index, new_group_g.GetXmlString(), new_group_g);
						else
							m_AddObjectToPageInFuntion(funct_index, selected_page.index, new_group_g.GetXmlString(), new_group_g);

						// The action of this undo entry selects the group's tree node, adds the
						// group to selected_groups and calls CancelObjects. It has an empty
						// description.
						this.PushUndo(new UndoRedoOperation<UIGroup>((g) => {
							activTreeView.SelectedNode = new_group_g.GroupTreeNode;
							selected_groups.Add(new_group_g);
							CancelObjects();
						}), new_group_g, string.Empty);
						
					}
				}

			}
		}
		

		/// <summary>
		/// Follows the same sequence as the external path, without any image remapping. There are
		/// three differences. Popup targets come from selected_popup. The trend line swap also
		/// applies to group children: in that tree, children stay outside the group and are each
		/// registered with their own undo entry. Groups are appended at the end of the tree.
		/// </summary>
		private void PasteInterfaceElementsFromInternal(bool addSuffix, bool addDisplacement, bool isPastingInPopup, Pagina_class pageOrPopup, ClipboardLiveItem toPasteLiveItem, List<object> objectsToCopyFromClipboard)
		{
			TreeNode SelectedNode;
			TreeView activTreeView;
			TryGetFocusedTreeNode(out SelectedNode, out activTreeView);

			Dictionary<string /*Old object guid*/, string /*New object Guid*/> copiedObjectsDict = new Dictionary<string, string>();
			List<object> pastedObjects = new List<object>();
			for (int i = 0; i <= objectsToCopyFromClipboard.Count - 1; i++)
			{
				Type currType = objectsToCopyFromClipboard[i].GetType();
				if (currType.IsSubclassOf(typeof(UIflashObj)))
				{
					var objInClipboard = (UIflashObj)objectsToCopyFromClipboard[i];
					RemoveTranslationNodes(ref objInClipboard.my_node);
					var toPasteUIObject = (UIflashObj)GetNewObject(currType);


					setDelegatesToUIComp(toPasteUIObject);


					int customIndex = _primaryFlashCfgFile.getNextAvailableIndexForObject(toPasteUIObject.getHtmlName());
					int portraitPosition = _primaryFlashCfgFile.getPortraitPositionForObject(pageOrPopup.my_node);

					XmlElement functionXmlToInsertTo;
					// The popup target is taken from selected_popup, not from the focused node's
					// Tag.
					if (isPastingInPopup)
						functionXmlToInsertTo = (XmlElement)selected_popup.my_node;
					else
						functionXmlToInsertTo = (XmlElement)selected_function.my_node;

					XmlElement functionInTheClipboard = objInClipboard.my_node as XmlElement;
					if (activTreeView == trendLineTreeView && !toPasteUIObject.GetType().IsDefined(typeof(IsAWidget), false) )
					{
						if(toPasteUIObject.TypeForTrendLine == null)
						{
							continue;
						}

						toPasteUIObject = (UIflashObj)GetNewObject(toPasteUIObject.TypeForTrendLine);
						setDelegatesToUIComp(toPasteUIObject);
					}

					// The import happens after any trend line swap. The source is still the
					// clipboard XML, so the swap does not change what is imported.
					XmlNode NewXmlNode = pageOrPopup.my_node.OwnerDocument.ImportNode(functionInTheClipboard, true);
					if (toPasteUIObject.initWithPageCopy(elementToInsertTo: functionXmlToInsertTo, parentPageNode: (pageOrPopup.my_node as XmlElement), customIndex, portraitPosition, XmlNode: NewXmlNode as XmlElement, addSuffix, addDisplacement))
					{
						var originalGuidAttrib = (objInClipboard.my_node as XmlElement)?.GetAttribute("guid");
						if (!string.IsNullOrEmpty(originalGuidAttrib))
						{
							copiedObjectsDict[originalGuidAttrib] = toPasteUIObject._guid;
						}

						pastedObjects.Add(toPasteUIObject);

						pageOrPopup.my_node.AppendChild(toPasteUIObject.my_node);
						if (toPasteUIObject.my_node.Name != toPasteUIObject.getHtmlName())
						{
							toPasteUIObject.my_node = toPasteUIObject.my_node.Rename(toPasteUIObject.getHtmlName()) as XmlElement;
						}
						int imageIndex = treeViewIcons.Images.IndexOfKey(toPasteUIObject.GetType().FullName);
						TreeNode new_node = new TreeNode(toPasteUIObject.getDescription() + " - " + toPasteUIObject._name, imageIndex, imageIndex);
						

                        new_node.Name = toPasteUIObject._guid;
						new_node.Tag = toPasteUIObject;
						toPasteUIObject.tr_node = new_node;
						SelectedNode.Nodes.Add(new_node);
						// Registration uses the pasted object's own m_funct_index, not the page's.
						m_AddObjectToPageInFuntion(toPasteUIObject.m_funct_index, pageOrPopup.m_index, toPasteUIObject.getDescriptionXml(), toPasteUIObject);
						UIflashObjBackup backupInfo = new UIflashObjBackup(toPasteUIObject.tr_node.Index, toPasteUIObject.my_node, new_node, pageOrPopup.tr_node, pageOrPopup.tr_node.Parent);
						this.PushUndo(new UndoRedoOperation<UIflashObjBackup>(a=> {
							ReverseAddUIObject(a);
						}), backupInfo, string.Format(LordaLix.Properties.MyResources.UndoAddObject, toPasteUIObject._name));
					}


				}
				else
				{
					UIGroup groupInClipboard = (UIGroup)objectsToCopyFromClipboard[i];
					HashSet<UIflashObj> createdUIobjs = new HashSet<UIflashObj>();

					object createdGroup = UIComponents.UIGroups.UIGroupManager.CloneGroupEmpty(groupInClipboard, pageOrPopup.my_node);

					var originalGuidAttrib = (groupInClipboard.GetCurrentGroupXmlNode() as XmlElement)?.GetAttribute("guid");
					if (!string.IsNullOrEmpty(originalGuidAttrib))
					{
						copiedObjectsDict[originalGuidAttrib] = ((UIGroup)createdGroup).Id;
					}

					pastedObjects.Add(createdGroup);
					// Add the objects in the group
					foreach (XmlNode XmlNode_ in groupInClipboard.GetCurrentGroupXmlNode().ChildNodes)
					{
						// The ref call works on a copy of the loop variable. The cast below uses
						// the loop variable, so if the call replaces the reference, that
						// replacement is not the element used afterwards.
						var xmlNode = XmlNode_;
						RemoveTranslationNodes(ref xmlNode);
						XmlElement XmlNode = (XmlElement)XmlNode_;

						Type currentNodeType = _clipboardManager.getObjTypeFromXml(XmlNode);
						if (currentNodeType != null)
						{
							UIflashObj newTargetObject = (UIflashObj)GetNewObject(currentNodeType);
							setDelegatesToUIComp(newTargetObject);

							int customIndex = _primaryFlashCfgFile.getNextAvailableIndexForObject(newTargetObject.getHtmlName());
							int portraitPosition = _primaryFlashCfgFile.getPortraitPositionForObject(pageOrPopup.my_node);

							// Same swap rule as for single objects, but checked on the type
							// resolved from the child's XML. A child with no TypeForTrendLine
							// moves on to the next child.
							if (activTreeView == trendLineTreeView && !currentNodeType.IsDefined(typeof(IsAWidget), false) )
							{
								if(newTargetObject.TypeForTrendLine == null)
								{
									continue;
								}

								newTargetObject = (UIflashObj)GetNewObject(newTargetObject.TypeForTrendLine);
								setDelegatesToUIComp(newTargetObject);
								
							}
							XmlNode NewXmlNode = pageOrPopup.my_node.OwnerDocument.ImportNode(XmlNode, true);

							// In the trend line tree, children are not linked to the cloned group,
							// and the group is not populated later.
							if (activTreeView != trendLineTreeView)
								newTargetObject.SetGroup(ref createdGroup);
							XmlElement functionXmlToInsertTo;
							if (isPastingInPopup)
								functionXmlToInsertTo = (XmlElement)selected_popup.my_node;
							else
								functionXmlToInsertTo = (XmlElement)selected_function.my_node;

							if (newTargetObject.initWithPageCopy(elementToInsertTo: functionXmlToInsertTo, parentPageNode: (pageOrPopup.my_node as XmlElement), customIndex, portraitPosition, XmlNode: NewXmlNode as XmlElement, addSuffix, addDisplacement))
							{

								var staticGuidAttrib = XmlNode.GetAttribute("guid");
								if (!string.IsNullOrEmpty(staticGuidAttrib))
								{
									copiedObjectsDict[staticGuidAttrib] = newTargetObject._guid;
								}

								pastedObjects.Add(newTargetObject);
								

								pageOrPopup.my_node.AppendChild(newTargetObject.my_node);

								// Appending before renaming keeps my_node pointing at the node
								// Rename returns.
								if (newTargetObject.my_node.Name != newTargetObject.getHtmlName())
								{
									newTargetObject.my_node = newTargetObject.my_node.Rename(newTargetObject.getHtmlName()) as XmlElement;
								}
								int imageIndex = treeViewIcons.Images.IndexOfKey(newTargetObject.GetType().FullName);
								TreeNode new_node = new TreeNode(newTargetObject.getDescription() + " - " + newTargetObject._name, imageIndex, imageIndex);
								
								
				                new_node.Name = newTargetObject._guid;
								new_node.Tag = newTargetObject;
								newTargetObject.tr_node = new_node;
								SelectedNode.Nodes.Add(new_node);
								// The backup is built for every child, but it only feeds an undo
								// entry in the trend line branch.
								UIflashObjBackup backupInfo = new UIflashObjBackup(newTargetObject.tr_node.Index, newTargetObject.my_node, new_node, pageOrPopup.tr_node, pageOrPopup.tr_node.Parent);

                                createdUIobjs.Add(newTargetObject);
                                // Outside the trend line tree, children are neither registered nor
                                // given undo entries here. Only the group's registration and undo
                                // entry follow after the loop.
                                if (activTreeView == trendLineTreeView)
                                {
                                    m_AddObjectToPageInFuntion(newTargetObject.m_funct_index, pageOrPopup.m_index, newTargetObject.getDescriptionXml(), newTargetObject);
                                    this.PushUndo(new UndoRedoOperation<UIflashObjBackup>(a => {
								        ReverseAddUIObject(a);
							        }), backupInfo, string.Format(LordaLix.Properties.MyResources.UndoAddObject, newTargetObject._name));
                                } 
							}


						}
					}
					// Here the group node is appended at the end of the page or popup node. It is
					// not inserted before the last child.
					if (activTreeView != trendLineTreeView && createdUIobjs.Count > 0)
					{

						UIGroup new_group_g = createdGroup as UIGroup;
						UIGroupManager.PopulateGroup(ref new_group_g, createdUIobjs, false);
                        new_group_g.Name = UIComponents.UIGroups.UIGroupManager.GetNameForPastedGroup(new_group_g, pageOrPopup.my_node);

						if (isPastingInPopup)
						{
							selected_popup.tr_node.Nodes.Add(new_group_g.GroupTreeNode);
							m_AddObjectToPageInFuntion(Form1.QT_POPUPS_FUNCTION, selected_popup.index, new_group_g.GetXmlString(), new_group_g);


						}
						else
						{
							selected_page.tr_node.Nodes.Add(new_group_g.GroupTreeNode);
							m_AddObjectToPageInFuntion(selected_function.index, selected_page.index, new_group_g.GetXmlString(), new_group_g);

						}

						// When the undo entry runs off the UI thread, the tree selection is
						// changed through Invoke. The rest of the action runs on the calling
						// thread.
						this.PushUndo(new UndoRedoOperation<UIGroup>((g) => {

							if (this.InvokeRequired)
								this.Invoke((Action)(() => {
									activTreeView.SelectedNode = new_group_g.GroupTreeNode;
								}));
							else
							activTreeView.SelectedNode = new_group_g.GroupTreeNode;
							selected_groups.Add(new_group_g);
							CancelObjects();
						}), new_group_g, string.Empty);

					}
				}

			}


			if (SelectedNode != null && SelectedNode.Nodes.Count > 0)
			{
				SelectedNode = SelectedNode.Nodes[0];
			}
		}
		

		/// <summary>
		/// Pastes exactly one page (trueIfIsPage) or one popup. The selection is moved to level 1;
		/// if a level-0 node has no children, the method returns without pasting.
		/// </summary>
		private void PasteSingleContainer(bool trueIfIsPage, bool addSuffix, Clipboard.ClipboardLiveItem toPasteLiveItem, List<Object> objectsToCopyFromClipboard)
		{
			TreeView activTreeView;
			TreeNode SelectedNode;
			TryGetFocusedTreeNode(out SelectedNode, out activTreeView);
			// Climbs to the level-1 ancestor.
			while (activTreeView.SelectedNode.Level > 1)
			{
				activTreeView.SelectedNode = activTreeView.SelectedNode.Parent;
			}

			// Descends through first children. It stops with a return when a node has none.
			while (activTreeView.SelectedNode.Level < 1)
			{
				if (activTreeView.SelectedNode.FirstNode != null)
					activTreeView.SelectedNode = activTreeView.SelectedNode.FirstNode;
				else
					return;
			}
			TreeNode selectedNode = activTreeView.SelectedNode;
			// When a page is pasted onto the popup manager node, the target moves to the second
			// child of its parent. This happens only if the parent has at least two children;
			// otherwise the selection stays on the popup manager.
			if (trueIfIsPage && selectedNode.Tag == PopupItemManager)
			{
				TreeNode popupNode = selectedNode.Parent;
				if (popupNode.Nodes.Count > 1)
				{
					activTreeView.SelectedNode = popupNode.Nodes[1];
					selectedNode = popupNode.Nodes[1];
				}
			}

			// Image references are remapped only in one case. The last clipboard item must exist,
			// come from another project's full directory path, and both it and the pasted item
			// must report resources. In every other case null is passed to AddUINode.
			Dictionary<string /*ImageRef*/, string /*ImageRef*/> UpdatedImageRefDictionary = null;
			if (_clipboardManager.LastClipboardItem != null && _clipboardManager.LastClipboardItem.MembershipProject != ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.FullDirectoryPath && 
				_clipboardManager.LastClipboardItem.ContainsResources.GetValueOrDefault()
				&&
				toPasteLiveItem.ContainsResources.GetValueOrDefault())
			{
				UpdatedImageRefDictionary = new Dictionary<string, string>();
				// The resource list is read from the last clipboard item. The file paths, however,
				// are built from the pasted item's resource directory.
				foreach (UIGraphicState state in _clipboardManager.LastClipboardItem.UsedResources.Values)
				{
					int customIndex = -1;
					string resourceRelativePath = Path.Combine(toPasteLiveItem.ItemResourceDirectoryInfo.FullName, state.imgRef);

					if (_primaryFlashCfgFile.validateNewFile(resourceRelativePath, resourceRelativePath, ref customIndex, true))
					{
						string newImageRef = "res" + customIndex.ToString() + Path.GetExtension(state.imgRef);
						UpdatedImageRefDictionary[state.imgRef] = newImageRef;

					}
				}
			}

			if (trueIfIsPage)
			{
				Pagina_class newPage = new Pagina_class();

				newPage.initWithDelegate(m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate,
				   m_addFont_delegate, m_getFont_delegate, m_fontExists_delegate, m_viewInLandscape_delegate, m_searchObjByType_delegate, 
				   m_searchCommandDescs_delegate, m_searchStatusDescs_delegate ,ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.FullDirectoryPath, true);

				// The level-1 node's Tag is the function that receives the page.
				FunctionBaseClass function = (FunctionBaseClass)selectedNode.Tag;
				int customIndex = _primaryFlashCfgFile.GetNextAvailableIndexForPage((XmlElement)function.my_node);
				// Only the first clipboard object is used. An empty list yields null here.
				Pagina_class selectedPageToCopy = (Pagina_class)System.Linq.Enumerable.FirstOrDefault(objectsToCopyFromClipboard);
				// remove possible translation nodes
				RemoveTranslationNodes(ref selectedPageToCopy.my_node);

				XmlElement targetPageXml = selectedPageToCopy.my_node as XmlElement;
				// A deep import into the function's document before initialisation.
				var NewXmlNode = function.my_node.OwnerDocument.ImportNode(targetPageXml, true) as XmlElement;
				// The function index is set before initWithFunctionCopy runs.
				newPage.m_funct_index = function.index;

				// When initialisation fails, the method ends without touching the tree, the
				// registration or the undo stack.
				if (newPage.initWithFunctionCopy((XmlElement)function.my_node, customIndex, NewXmlNode, addSuffix))
				{

                    function.my_node.AppendChild(newPage.my_node);
                    TreeNode page_node = new TreeNode();
				    page_node.Text = LordaLix.Properties.MyResources.Page_description + " - " + newPage.name;
				    page_node.ImageIndex = treeViewIcons.Images.IndexOfKey(newPage.GetType().FullName);
				    page_node.SelectedImageIndex = treeViewIcons.Images.IndexOfKey(newPage.GetType().FullName);
				    page_node.Tag = newPage;
				    newPage.tr_node = page_node;
				    selectedNode.Nodes.Add(page_node);
					// The new page's XML, its tree node and the image remap (possibly null) are
					// passed on for the page's contents.
					AddUINode(newPage.my_node , page_node, UpdatedImageRefDictionary);
					// Registers the page's full XML under the function's _index.
					elrivex.addPageToFunction(function._index, newPage.my_node.OuterXml);
				    
				    // The nodes are expanded only while selection events are enabled globally.
				    if (EnableTreeViewSelectionEventGlobally)
				    {
					    page_node.Expand();
					    selectedNode.Expand();
				    }
				    // The undo entry's action reselects the pasted page's tree node, through
				    // Invoke when called off the UI thread, and then calls CancelObjects.
				    this.PushUndo(new UndoRedoOperation<Pagina_class>((pastedPage) => {
					    if (this.InvokeRequired)
						    this.Invoke((Action)(() =>
						    {
							    activTreeView.SelectedNode = pastedPage.tr_node;
						    }));
					    else
						    activTreeView.SelectedNode = pastedPage.tr_node;
					    CancelObjects();
				    }), newPage, string.Empty);
				    return;

				}

			}
			else
			{
				// The popup branch takes its project path from CurrentLoadedProjectDirectory,
				// while the page branch uses FullDirectoryPath.
				PopupItem newPopup = PopupItemManager.GetNewPopupInstance(null);
				newPopup.initWithDelegate(m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate,
				   m_addFont_delegate, m_getFont_delegate, m_fontExists_delegate, m_viewInLandscape_delegate, m_searchObjByType_delegate,
				    m_searchCommandDescs_delegate, m_searchStatusDescs_delegate ,ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);
				newPopup.SetEditUiDelegate(elrivex.setPopupPropertyByGuid);
				// The popup index comes from the popup manager's XML node.
				int customIndex = _primaryFlashCfgFile.GetNextAvailableIndexForPopup((XmlElement)PopupItemManager.PopupItemManagerNode);
				PopupItem selectedPopupToCopy = (PopupItem)System.Linq.Enumerable.FirstOrDefault(objectsToCopyFromClipboard);
				// remove possible translation nodes
				RemoveTranslationNodes(ref selectedPopupToCopy.my_node);

				XmlElement targetPageXml = selectedPopupToCopy.my_node as XmlElement;
				// Unlike the page branch, the clipboard element is passed as is, without
				// ImportNode.
				var NewXmlNode = targetPageXml;
				if (newPopup.initWithFunctionCopy((XmlElement)PopupItemManager.PopupItemManagerNode, customIndex, NewXmlNode, addSuffix))
				{
					// The index is assigned only after initialisation succeeds.
					newPopup.m_index = customIndex;
					TreeNode new_node = new TreeNode();
					new_node.Name = newPopup.guid;
					new_node.Text = newPopup.DefaultLabel + " - " + newPopup.name;
					new_node.ImageIndex = treeViewIcons.Images.IndexOfKey(typeof(PopupItem).FullName);
					new_node.SelectedImageIndex = treeViewIcons.Images.IndexOfKey(typeof(PopupItem).FullName);
					new_node.Tag = newPopup;
					newPopup.tr_node = new_node;
					
					
					// The XML is appended first, then the popup is added to the manager, then its
					// tree node is added to the manager's container. The position the container
					// returns is stored with SetCollectionIndex.
					PopupItemManager.PopupItemManagerNode.AppendChild(newPopup.my_node);
					PopupItemManager.AddPopup(newPopup);
					
					int index = PopupItemManager.Container.Nodes.Add(newPopup.tr_node);
					newPopup.SetCollectionIndex(index);
					AddUINode(newPopup.my_node , new_node, UpdatedImageRefDictionary);
					
					// Registers the new popup through its full XML.
					elrivex.createNewPopup(newPopup.my_node.OuterXml);
					// The undo entry's action reselects the pasted popup's tree node, through
					// Invoke when called off the UI thread, and then calls CancelObjects.
					this.PushUndo(new UndoRedoOperation<PopupItem>((pastedPopup) =>
					{
						if (this.InvokeRequired)
							this.Invoke((Action)(() =>
							{
								activTreeView.SelectedNode = pastedPopup.tr_node;
							}));
						else
							activTreeView.SelectedNode = pastedPopup.tr_node;
						CancelObjects();

					}), newPopup, string.Empty);
				}
			}
		}
	}
}	
