/*
 * Builds the editor's tree views from an XML UI configuration and reloads stored popups. AddUINode
 * walks element children recursively and attaches one TreeNode per element: level-1 nodes wrap a
 * function or trend line, level-2 nodes wrap a page, and deeper elements with a guid become UI
 * objects through AddUiFlashObjectFromXml. That method looks up the element's type, initializes it
 * with the indexes of its containing page or popup, and remaps image references. The first
 * function, page and popup met while nothing is selected become the current selections, and popup
 * reloading registers its own undo and redo steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UIComponents;
using UIComponents.UIGroups;
using commComponents;
using UndoMethods;

namespace LordaLix
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Recurses only while the new node's level is below 3, so the tree reaches at most depth 3
		/// here; UIGroup contents are built by UIGroupManager using the AddUiFlashObjectFromXml
		/// callback.
		/// </summary>
		private void AddUINode(XmlNode inXmlNode, TreeNode inProLineTreeNode, Dictionary<string, string> exchange_indexes)
		{
			if (!inXmlNode.HasChildNodes)
			{
				return;
			}
			// While adding a trend line, children of a Page or Popup are sorted by portrait_order;
			// a missing or non-integer value sorts as int.MaxValue, and ties keep document order
			// because LINQ orderby is stable. For example, children with orders 2, none and 1 come
			// out as 1, 2, none.
			bool flag = addingUiTrendline && (inXmlNode.Name == "Page" || inXmlNode.Name == "Popup");
			IList<XmlNode> list = ((!flag) ? (from n in inXmlNode.ChildNodes.Cast<XmlNode>()
				where n.NodeType == XmlNodeType.Element
				select n).ToList() : (from n in inXmlNode.ChildNodes.Cast<XmlNode>()
				where n.NodeType == XmlNodeType.Element
				orderby (n.Attributes?["portrait_order"]?.Value == null) ? int.MaxValue : ((!int.TryParse(n.Attributes?["portrait_order"]?.Value, out var result)) ? int.MaxValue : result)
				select n).ToList());
			for (int i = 0; i < list.Count; i++)
			{
				XmlNode xmlNode = list[i];
				if (xmlNode.Name == "trs")
				{
					continue;
				}
				TreeNode treeNode = new TreeNode(xmlNode.Name);
				if (xmlNode.Name == "UIGroup")
				{
					treeNode = UIGroupManager.InitializeGroup((XmlElement)xmlNode, inProLineTreeNode, exchange_indexes, AddUiFlashObjectFromXml, enable_new_functionality: true);
				}
				else if (xmlNode.Name == "Popup")
				{
					// A popup whose guid is not registered is skipped entirely; a known one gets
					// its children appended under its existing tree node instead of a new node
					// under inProLineTreeNode.
					string value = xmlNode.Attributes["guid"]?.Value;
					PopupItem popupItemForGuid = null;
					if (!PopupItemManager.TryGetPopup(value, out popupItemForGuid))
					{
						continue;
					}
					AddUINode(xmlNode, popupItemForGuid.tr_node, exchange_indexes);
					if (GetLastSelectedPopup() == null)
					{
						selected_popup = popupItemForGuid;
					}
					// Continue so the popup node is not added again under the current parent and
					// no level handling runs for it.
					continue;
				}
				else if (xmlNode.Attributes["guid"] != null && xmlNode.Name != "Page")
				{
					treeNode = new TreeNode(xmlNode.Name);
					treeNode.Name = xmlNode.Attributes["guid"].Value;
					global::UIComponents.UIflashObj uIflashObj = null;
					if (availableUITypes.ContainsKey(xmlNode.Name) || availableUIWidgetTypes.ContainsKey(xmlNode.Name))
					{
						uIflashObj = AddUiFlashObjectFromXml(null, inProLineTreeNode, exchange_indexes, xmlNode, treeNode, null);
					}
				}
				else
				{
					treeNode = new TreeNode(xmlNode.Name);
					treeNode.Name = xmlNode.Name;
				}
				// The add is marshalled to the UI thread, and it must finish before the Level
				// checks below, since Level is only meaningful once the node is attached.
				this.Invoke(new Action(delegate
				{
					inProLineTreeNode.Nodes.Add(treeNode);
				}));
				if (treeNode.Level == 1)
				{
					global::UIComponents.FunctionBaseClass functionBaseClass = null;
					// The tree the node ended up in decides the wrapper: the trend line view gives
					// a TrendLine, any other view a Function_class.
					functionBaseClass = ((treeNode.TreeView != trendLineTreeView) ? ((global::UIComponents.FunctionBaseClass)new global::UIComponents.Function_class()) : ((global::UIComponents.FunctionBaseClass)new TrendLine()));
					functionBaseClass.initWithDelegate(m_set_qt_function_property_by_guid, m_set_qt_funct_property, m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate, m_addFont_delegate, m_getFont_delegate, m_fontExists_delegate, m_viewInLandscape_delegate, m_searchObjByType_delegate, m_searchCommandDescs_delegate, m_searchStatusDescs_delegate, ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);
					functionBaseClass.init(xmlNode);
					global::UIComponents.FunctionBaseClass functionBaseClass2 = functionBaseClass;
					treeNode.Text = functionBaseClass2.GetNodeText();
					treeNode.Tag = functionBaseClass2;
					if (functionBaseClass2 is global::UIComponents.Function_class)
					{
						if (functionBaseClass2.act)
						{
							treeNode.ImageIndex = treeViewIcons.Images.IndexOfKey("function_enabled");
							treeNode.SelectedImageIndex = treeNode.ImageIndex;
						}
						else
						{
							treeNode.ImageIndex = treeViewIcons.Images.IndexOfKey("function_disabled");
							treeNode.SelectedImageIndex = treeNode.ImageIndex;
						}
					}
					else
					{
						treeNode.ImageKey = (treeNode.SelectedImageKey = functionBaseClass2.tr_node.ImageKey);
					}
					functionBaseClass2.tr_node = treeNode;
					if (GetLastSelectedFunction() == null)
					{
						selected_function = functionBaseClass2;
					}
				}
				if (treeNode.Level == 2)
				{
					UIComponents.Pagina_class pagina_class = new UIComponents.Pagina_class();
					pagina_class.initWithDelegate(m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate, m_addFont_delegate, m_getFont_delegate, m_fontExists_delegate, m_viewInLandscape_delegate, m_searchObjByType_delegate, m_searchCommandDescs_delegate, m_searchStatusDescs_delegate, ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);
					// Page elements are expected to carry a label attribute; its value is appended
					// to page_description.
					treeNode.Text = page_description + " - " + xmlNode.Attributes["label"].Value;
					treeNode.ImageIndex = treeViewIcons.Images.IndexOfKey(typeof(UIComponents.Pagina_class).FullName);
					treeNode.SelectedImageIndex = treeNode.ImageIndex;
					// Pages take their index from the parent's Tag, a Function_class in the
					// production line view and a TrendLine otherwise.
					if (treeNode.TreeView == proLineTreeView)
					{
						UIComponents.Function_class function_class = (UIComponents.Function_class)treeNode.Parent.Tag;
						pagina_class.init(xmlNode, function_class._index);
						pagina_class.tr_node = treeNode;
						treeNode.Tag = pagina_class;
						treeNode.Name = pagina_class.guid;
					}
					else
					{
						TrendLine trendLine = (TrendLine)treeNode.Parent.Tag;
						pagina_class.init(xmlNode, trendLine.index);
						pagina_class.initWithDelegate(m_set_qt_function_property_by_guid, m_set_qt_funct_property, m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate, m_addFont_delegate, m_getFont_delegate, m_fontExists_delegate, m_viewInLandscape_delegate, m_searchObjByType_delegate, m_searchCommandDescs_delegate, m_searchStatusDescs_delegate, ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);
						setDelegatesToUIComp(trendLine);
						pagina_class.tr_node = treeNode;
						treeNode.Tag = pagina_class;
						treeNode.Name = pagina_class.guid;
					}
					if (GetLastSelectedPage() == null)
					{
						selected_page = pagina_class;
					}
				}
				if (treeNode.Level < 3)
				{
					AddUINode(xmlNode, treeNode, exchange_indexes);
				}
			}
		}

		/// <summary>
		/// Tries to reload the stored popups configuration, also after existing EraseAll
		/// </summary>
		/// <param name="xmlNodeContainer">Any node with content to be replaced on my_doc.PopupsConfiguration</param>
		/// <param name="isUndo">Is it an undo operation? If it does, we have to add its reverse operation to RedoStack</param>
		private bool TryAddStoredProjectPopupsAlsoAfterEraseAll(XmlNode xmlNodeContainer = null, bool isUndo = false)
		{
			// With no container, the configuration already held in _primaryFlashCfgFile is
			// reloaded, and false is returned if none exists; with a container, that container
			// replaces the stored configuration only when the reload succeeds.
			bool flag;
			if (xmlNodeContainer == null)
			{
				if (_primaryFlashCfgFile.PopupsConfiguration == null)
				{
					return false;
				}
				flag = PopupItemManager.TryReloadStoredPopups(null);
			}
			else
			{
				flag = PopupItemManager.TryReloadStoredPopups(xmlNodeContainer);
				if (flag)
				{
					_primaryFlashCfgFile.PopupsConfiguration = xmlNodeContainer;
				}
			}
			if (flag)
			{
				// exchange_indexes is null here, so no image references are remapped for popups.
				AddUINode(_primaryFlashCfgFile.PopupsConfiguration, PopupItemManager.Container, null);
				foreach (global::UIComponents.PopupItem popup in PopupItemManager.GetPopups())
				{
					popup.SetEditUiDelegate(elrivex.setPopupPropertyByGuid);
					if (xmlNodeContainer != null)
					{
						// Only a supplied container, as on the undo path, makes elrivex create
						// each popup again from its XML.
						elrivex.createNewPopup(popup.my_node.OuterXml);
					}
					popup.tr_node.Expand();
				}
				PopupItemManager.Container.Expand();
				if (PopupItemManager.Container.Nodes.Count > 0)
				{
					proLineTreeView.SelectedNode = PopupItemManager.Container.Nodes[0];
				}
				if (isUndo)
				{
					// The redo erases all popups, keeping a backup of the container, and pushes an
					// undo that restores from that backup by calling this method with isUndo true,
					// so undo and redo can alternate indefinitely.
					PushRedo(new UndoRedoOperation<global::UIComponents.PopupItemManager>(delegate(global::UIComponents.PopupItemManager redoPopupItemManager)
					{
						if (SearchTextBoxHasValueToSearch)
						{
							ResetSearchTextBoxToDefaultStatus(true);
						}
						redoPopupItemManager.EraseAll(out var containerXmlNodeBackup);
						PushUndo(new UndoRedoOperation<global::UIComponents.PopupItemManager>(delegate
						{
							TryAddStoredProjectPopupsAlsoAfterEraseAll(containerXmlNodeBackup, isUndo: true);
						}), PopupItemManager, string.Empty);
					}), PopupItemManager, string.Empty);
				}
			}
			return flag;
		}

		/// <summary>
		/// Counts all preceding siblings, text and comment nodes included, not only elements; the
		/// third child gives 2 and a null node gives 0.
		/// </summary>
		public static int GetNodeIndex(XmlNode node)
		{
			int num = 0;
			if (node != null)
			{
				XmlNode previousSibling = node;
				while ((previousSibling = previousSibling.PreviousSibling) != null)
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Each table entry is an array holding the Type at position 0 and a display label at
		/// position 1; an unknown element name returns null without touching tNode.
		/// </summary>
		public UIComponents.UIflashObj AddUiFlashObjectFromXml(TreeNode groupTreeNode, TreeNode containerTreeNode, Dictionary<string, string> exchange_indexes, XmlNode xNode, TreeNode tNode, object uiGroupObject)
		{
			object[] array = (object[])availableUITypes[xNode.Name];
			if (array == null)
			{
				array = (object[])availableUIWidgetTypes[xNode.Name];
			}
			if (array == null)
			{
				return null;
			}
			global::UIComponents.UIflashObj uIflashObj = (global::UIComponents.UIflashObj)GetNewObject((Type)array[0]);
			// webBrowserObjectsCount goes up here, once for every web browser built.
			if (uIflashObj.GetType() == typeof(UIComponents.UIWebBrowser))
			{
				webBrowserObjectsCount++;
			}
			if (uiGroupObject != null)
			{
				uIflashObj.SetGroup(ref uiGroupObject);
			}
			tNode.Text = (string)array[1] + " - " + xNode.Attributes["label"].Value;
			tNode.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)array[0]).FullName);
			tNode.SelectedImageIndex = tNode.ImageIndex;
			setDelegatesToUIComp(uIflashObj);
			uIflashObj.tr_node = tNode;
			// The container's Tag decides the init indexes: a page passes its own index and its
			// function index, a popup passes its index with QT_POPUPS_FUNCTION, and a function
			// container leaves the object uninitialized.
			if (containerTreeNode.Tag.GetType() == typeof(UIComponents.Pagina_class))
			{
				UIComponents.Pagina_class pagina_class = (UIComponents.Pagina_class)containerTreeNode.Tag;
				uIflashObj.init(xNode, pagina_class.m_index, pagina_class.m_funct_index);
			}
			else if (containerTreeNode.Tag.GetType() == typeof(global::UIComponents.PopupItem))
			{
				global::UIComponents.PopupItem popupItem = (global::UIComponents.PopupItem)containerTreeNode.Tag;
				uIflashObj.init(xNode, popupItem.m_index, QT_POPUPS_FUNCTION);
			}
			else if (containerTreeNode.Tag.GetType() == typeof(global::UIComponents.Function_class))
			{
				_ = (global::UIComponents.Function_class)containerTreeNode.Tag;
			}
			tNode.Tag = uIflashObj;
			// Image references found in exchange_indexes are swapped for their mapped value, for
			// example "a.png" mapped to "a_1.png", and the graphic states are refreshed only if at
			// least one changed.
			if (exchange_indexes != null)
			{
				bool flag = false;
				foreach (commComponents.UIGraphicState item in uIflashObj.getUsedResourcesAsList())
				{
					if (exchange_indexes.ContainsKey(item.imgRef))
					{
						item.imgRef = exchange_indexes[item.imgRef];
						flag = true;
					}
				}
				if (flag)
				{
					uIflashObj.forceUpdateGraphicStates();
				}
			}
			foreach (commComponents.UIGraphicState item2 in uIflashObj.Graphic)
			{
				// Relies on commonDefs.image_editor, which createImageEditor assigns.
				item2.original_file = commonDefs.image_editor.GetOrginalPathFromGraphicState(item2);
			}
			return uIflashObj;
		}

		/// <summary>
		/// Replaces the shared image editor and wires it to this form's validation, used-resource
		/// and removal delegates.
		/// </summary>
		public void createImageEditor()
		{
			commonDefs.image_editor = new ImageSelector();
			commonDefs.image_editor.StartPosition = FormStartPosition.CenterScreen;
			commonDefs.image_editor.validateNewFile = m_validateNewFile_delegate;
			commonDefs.image_editor.getUsedResources = _getUsedResourcesDelegate;
			commonDefs.image_editor.removeResource = m_removeResource_delegate;
		}

		/// <summary>
		/// Returns the first child whose page index matches, or null when the container is null or
		/// nothing matches; children with a non-null Tag are cast to Pagina_class.
		/// </summary>
		private TreeNode RetrieveNodeForPageInFunctionOrPopups(TreeNode functionOrPopupContainer, int index)
		{
			if (functionOrPopupContainer != null)
			{
				foreach (TreeNode node in functionOrPopupContainer.Nodes)
				{
					if (node.Tag != null && ((UIComponents.Pagina_class)node.Tag).index == index)
					{
						return node;
					}
				}
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			// The balloon tooltip and components are released only on an explicit dispose, never
			// from finalization.
			if (disposing)
			{
				DismissUpdateBalloonToolTip();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
