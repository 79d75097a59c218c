/*
 * Lets the user pick objects from another site's project and import them into the current one.
 * siteClick builds a tree of functions, popups and devices from the site's project XML, or reuses
 * a cached one. It then opens an ObjectFinder over that tree and passes the chosen objects to
 * ImportObjects. ImportObjects extracts the site archive into a MultiSite subfolder. For each
 * chosen element it briefly switches the main configuration and project directory to the site's
 * copy, turns the objects into site-bound variants through ConvertObject, puts them on the
 * clipboard manager and pastes. The objectList cache, the shared hierarchy dictionary and
 * hierarchySite tie these steps together: ImportObjects reads parent labels from hierarchy, so it
 * must match the cached tree in use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using Ionic.Zip;
using ProjectManager;
using ProjectManager.Business;
using LordaLix.Clipboard;
using Pulsar.UI.Controls;
using sysComponents;
using Svg;
using UIComponents;
using Utils;

using UIComponents.UIGroups;

namespace LordaLix
{
	public partial class Form1 : Form
	{
		// Site whose tree filled the current hierarchy; null while no complete build exists.
		private ElrivexMultiSite hierarchySite;

		public void siteClick(object sender, EventArgs e)
		{
			// The wait dialog is shown and refreshed before the slow tree build so it paints while
			// the UI thread is busy.
			wait = new WaitDialog();
			wait.Owner = this;
			wait.Show(this);
			wait.Refresh();
			ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
			// Grid refresh is held off for the whole operation and released at the end, on both
			// the normal and the caught-exception path.
			prevent_grid_refresh = true;
			try
			{
				TreeNode tit;
				TreeView tv;
				// The tree view that has focus picks the mode: the proline view searches the
				// Popups branch, any other view searches the Devices branch.
				TryGetFocusedTreeNode(out tit, out tv);
				bool isProline = (tv == proLineTreeView);
				ElrivexMultiSite site = ((ElrivexMultiSite)tsmi.Tag);
				var multiSiteObject = (SysComp)systemTreeView.Nodes[0].Tag;
				// If the system root holds no multi-site object, validSites is empty and the loop
				// below empties the whole cache.
				var SOList = ElrivexMultisiteUtility.GetElrivexMultisite(multiSiteObject.searchObjByType)?.sites;
				var validSites = new HashSet<ElrivexMultiSite>(SOList ?? Enumerable.Empty<ElrivexMultiSite>());
				// Cache entries for sites no longer listed in the project are dropped. ToList
				// takes a snapshot so the dictionary is not changed while Except enumerates it.
				foreach (ElrivexMultiSite removable in objectList.Keys.Except(validSites).ToList())
				{
					objectList.Remove(removable);
				}

				// A cached tree is only reused if it was built from the same project_doc instance
				// and hierarchy was last filled for this site. hierarchy is one shared dictionary,
				// so after building site B, a cached tree for site A would pair A's nodes with B's
				// labels in ImportObjects.
				if (objectList.TryGetValue(site, out var objectInCache)
					// If the populated sites was changed
					&& (!ReferenceEquals(objectInCache.Item2, site.project_doc) || !ReferenceEquals(hierarchySite, site)))
				{
					objectList.Remove(site);
				}
				TreeNode TN;
				if (!objectList.ContainsKey(site))
				{
					// The root's children are used by position later: Nodes[0] is Functions,
					// Nodes[1] is Popups with one inner Popups node, and Nodes[2] is Devices.
					TN = new TreeNode();
					TN.Nodes.Add(new TreeNode("Functions"));
					TN.Nodes.Add(new TreeNode("Popups"));

					TreeNode tn = new TreeNode("Popups");
					tn.ImageIndex = treeViewIcons.Images.IndexOfKey("UIComponents.PopupItem");
					tn.SelectedImageIndex = tn.ImageIndex;
					TN.Nodes[1].Nodes.Add(tn);

					TN.Nodes.Add(new TreeNode("Devices"));

					XmlNode functionsNode = null;
					XmlNode popupsNode = null;
					XmlNode devicesNode = null;
					// If several children share one of these names, the last one found wins.
					foreach (XmlNode child in site.project_doc.DocumentElement.ChildNodes)
					{
						if (child.Name == "Functions")
							functionsNode = child;
						if (child.Name == "Popups")
							popupsNode = child;
						if (child.Name == "Devices")
							devicesNode = child;
					}
					hierarchy = new Dictionary<int, Dictionary<int, string>>();
					// hierarchySite stays null until the build below finishes, so a build that
					// throws leaves no site marked as owning hierarchy. The next click then
					// rebuilds.
					hierarchySite = null;
					try
					{
						// Translation auto-propagation is switched off only while nodes are
						// created, and the finally block turns it back on even if a build throws.
						commonDefs.SuppressTranslationAutoPropagation = true;
						if (functionsNode != null)
							BuildTreeNode(functionsNode, TN.Nodes[0], true, ref hierarchy);
						if (popupsNode != null)
							BuildTreeNodePopup(popupsNode, TN.Nodes[1].Nodes[0], ref hierarchy);
						if (devicesNode != null)
							BuildTreeNode(devicesNode, TN.Nodes[2], true, ref hierarchy);
					}
					finally
					{
						commonDefs.SuppressTranslationAutoPropagation = false;
					}
					// The tree is stored with the document reference it was built from, which the
					// staleness check above compares against.
					objectList.Add(site, (TN, site.project_doc));
					hierarchySite = site;
				}
				else
				{
					TN = objectList[site].Item1;
				}

				// GetUIObjectNamesFunc is invoked with a single null argument. Only the type of
				// each returned pair is kept, as a string, to limit which objects the finder
				// offers.
				string[] obj_interf = ((IEnumerable<Tuple<string, Type>>)commonDefs.GetUIObjectNamesFunc.DynamicInvoke(new object[] { null }))
					.Select(typos => typos.Item2.ToString()).ToArray();
				ObjectFinder of = new ObjectFinder(true, false, obj_interf, false);
				of.TurnStandardView(true, false, true);
				of.SetImageList(treeViewIcons);

				TreeNode selectedNode = null;
				if (isProline)
				{
					of.SetProlineOnly();
					// In proline mode the search root is the Popups branch, and each function node
					// is added under it so that functions and popups are searched together.
					selectedNode = TN.Nodes[1];
					foreach (TreeNode tnProlineFunction in TN.Nodes[0].Nodes)
					{
						selectedNode.Nodes.Add(tnProlineFunction);
					}
				}
				else
				{
					of.SetTrendlineOnly();
					selectedNode = TN.Nodes[2];
				}

				// The wait dialog is closed before the modal finder opens so it does not sit over
				// the dialog.
				wait.Close();

				of.SearchObjectSite(selectedNode, null);

				// Objects are imported only when the dialog returns OK with a non-empty selection.
				// A second wait dialog covers the import.
				if (of.ShowDialog(this) == DialogResult.OK)
				{
					wait = new WaitDialog();
					wait.Owner = this;
					wait.Show(this);
					wait.Refresh();
					var results = of.SelectedObjects;
					if (results != null && results.Count > 0)
					{
						ImportObjects(site, results);
					}
					wait.Close();
				}
			}
			catch (Exception ex)
			{
				wait.Close();
				MessageBox.Show(this, ex.Message);
			}
			// The handler detaches itself from the menu item after each run, whether or not it
			// failed.
			tsmi.Click -= siteClick;
			prevent_grid_refresh = false;
		}

		public HashSet<string> GetValidMultiSiteNames()
		{
			// Site names are compared ignoring case, so "Main" and "MAIN" count as one entry.
			HashSet<string> validSiteNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			List<object> sites = new List<object>();
			// Every SysElrivexMultiSite under sysNode is gathered. One with a null site list adds
			// nothing.
			searchObjectsInProjectIteration(ref sites, new Type[] { typeof(SysElrivexMultiSite) }, sysNode);
			foreach (SysElrivexMultiSite sysMultiSite in sites)
			{
				if (sysMultiSite.sites != null)
				{
					foreach (ElrivexMultiSite site in sysMultiSite.sites)
					{
						validSiteNames.Add(site.site_name);
					}
				}
			}
			return validSiteNames;
		}

		public HashSet<string> GetValidMultiSiteFiles()
		{
			// Builds archive file names from resource indexes. For example, res_index 3 gives
			// "res3.site". A site whose index is -1 is left out.
			HashSet<string> validSiteNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			List<object> sites = new List<object>();
			searchObjectsInProjectIteration(ref sites, new Type[] { typeof(SysElrivexMultiSite) }, sysNode);
			foreach (SysElrivexMultiSite sysMultiSite in sites)
			{
				if (sysMultiSite.sites != null)
				{
					foreach (ElrivexMultiSite site in sysMultiSite.sites)
					{
						if (site.res_index != -1)
						{
							validSiteNames.Add($"res{site.res_index}.site");
						}
					}
				}
			}
			return validSiteNames;
		}

		/// <summary>
		/// Recursively copies an XML subtree into tree nodes, skipping "trs" children. Depth
		/// decides meaning: the root passed in from siteClick is at level 1, so level-2 nodes
		/// become functions or trend lines and level-3 nodes become pages. Recursion stops once a
		/// node reaches level 4, so level-4 nodes are added but their children are not read.
		/// </summary>
		private void BuildTreeNode(XmlNode inXmlNode, TreeNode inProLineTreeNode, bool isProline, ref Dictionary<int, Dictionary<int, string>> hierarchy)
		{
			TreeNode tNode;
			XmlNode xNode;
			XmlNodeList nodeList;
			int i = 0;
			if (inXmlNode.HasChildNodes)
			{
				nodeList = inXmlNode.ChildNodes;
				for (i = 0; i <= nodeList.Count - 1; i++)
				{
					if (nodeList[i].Name != "trs")
					{
						xNode = inXmlNode.ChildNodes[i];
						tNode = new TreeNode(xNode.Name);

						if (xNode.Name == "UIGroup")
						{
							// UIGroup elements are built by UIGroupManager with
							// AddUiFlashObjectFromXml as the callback for their members, and take
							// the group icon.
							tNode = UIGroupManager.InitializeGroup(
									(XmlElement)xNode,
									inProLineTreeNode,
									null,
									AddUiFlashObjectFromXml,
									false);

							tNode.ImageIndex = treeViewIcons.Images.IndexOfKey("UI_GROUPS");
							tNode.SelectedImageIndex = tNode.ImageIndex;

						}
						else if (xNode.Attributes["guid"] != null && xNode.Name != "Page")
						{
							tNode = new TreeNode(xNode.Name);
							tNode.Name = xNode.Attributes["guid"].Value;
							if (availableUITypes.ContainsKey(xNode.Name) ||
								availableUIWidgetTypes.ContainsKey(xNode.Name))
							{
								AddUiFlashObjectFromXml(null, inProLineTreeNode, null, xNode, tNode, null);
							}
						}
						else
						{
							tNode = new TreeNode(xNode.Name);
							tNode.Name = xNode.Name;
						}

						// The node is added through Invoke so the tree change runs on the form's
						// thread.
						this.Invoke((Action)(() =>
							inProLineTreeNode.Nodes.Add(tNode)
							));
						if (tNode.Level == 2)
						{
							FunctionBaseClass tFunction = null;
							// The flag picks the level-2 object type: Function_class when true,
							// TrendLine otherwise.
							if (isProline)
							{
								tFunction = new Function_class();
							}
							else
							{
								tFunction = new TrendLine();
							}
							tFunction.initWithDelegate(m_set_qt_page_property,
								m_set_qt_page_property_by_guid,
								m_refresh_delegate,
								m_validateNewFile_delegate,
								m_addFont_delegate, m_getFont_delegate,
								m_fontExists_delegate,
								m_viewInLandscape_delegate,
								m_searchObjByType_delegate,
								m_searchCommandDescs_delegate,
								m_searchStatusDescs_delegate,
								RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);
							tFunction.init(xNode);
							tNode.Text = tFunction.GetNodeText();
							tNode.Tag = tFunction;
							if (tFunction is Function_class)
							{
								if (tFunction.act)
								{
									tNode.ImageIndex = treeViewIcons.Images.IndexOfKey("function_enabled");
									tNode.SelectedImageIndex = tNode.ImageIndex;
								}
								else
								{
									tNode.ImageIndex = treeViewIcons.Images.IndexOfKey("function_disabled");
									tNode.SelectedImageIndex = tNode.ImageIndex;
								}
							}
							else
							{
								// A trend line copies its icon key from its current tr_node before
								// tr_node is replaced by this node on the next line, so this order
								// matters.
								tNode.ImageKey = tNode.SelectedImageKey = tFunction.tr_node.ImageKey;
							}
							tFunction.tr_node = tNode;
							// Each function index gets one empty page map. If two functions share
							// an index, Add throws and siteClick's catch shows the message.
							hierarchy.Add(tFunction.index, new Dictionary<int, string>());
						}
						if (tNode.Level == 3)
						{
							Pagina_class tPagina = new Pagina_class();
							tPagina.initWithDelegate(m_set_qt_page_property,
								m_set_qt_page_property_by_guid,
								m_refresh_delegate,
								m_validateNewFile_delegate,
								m_addFont_delegate,
								m_getFont_delegate,
								m_fontExists_delegate,
								m_viewInLandscape_delegate,
								m_searchObjByType_delegate,
								m_searchCommandDescs_delegate,
								m_searchStatusDescs_delegate,
								RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);
							// The page text is page_description, " - ", then the element's label
							// attribute. An element with no label attribute throws here.
							tNode.Text = page_description + " - " + xNode.Attributes["label"].Value;
							tNode.ImageIndex = treeViewIcons.Images.IndexOfKey(typeof(Pagina_class).FullName);
							tNode.SelectedImageIndex = tNode.ImageIndex;
							Function_class tFunction;
							if (isProline)
							{
								// The parent tree node's Tag must already hold the Function_class
								// set at level 2, which is why parents are built before their
								// children.
								tFunction = (Function_class)tNode.Parent.Tag;
								tPagina.init(xNode, tFunction._index);
								tPagina.tr_node = tNode;
								tNode.Tag = tPagina;
								tNode.Name = tPagina.guid;
								// Records the parent label used by ImportObjects. For example,
								// function "Hall" with page "Lights" stores "Hall - Lights" under
								// the function's index and the page's index.
								hierarchy[tFunction.index].Add(tPagina.index, tFunction.name + " - " + tPagina.name);
							}
							else
							{
								TrendLine tTrendLine;
								tTrendLine = (TrendLine)tNode.Parent.Tag;
								tPagina.init(xNode, tTrendLine.index);
								tPagina.initWithDelegate(m_set_qt_page_property,
									m_set_qt_page_property_by_guid,
									m_refresh_delegate,
									m_validateNewFile_delegate,
									m_addFont_delegate,
									m_getFont_delegate,
									m_fontExists_delegate,
									m_viewInLandscape_delegate,
									m_searchObjByType_delegate,
									m_searchCommandDescs_delegate,
									m_searchStatusDescs_delegate,
									RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);
								setDelegatesToUIComp(tTrendLine);
								tPagina.tr_node = tNode;
								tNode.Tag = tPagina;
								tNode.Name = tPagina.guid;
								hierarchy[tTrendLine.index].Add(tPagina.index, tTrendLine.name + " - " + tPagina.name);
							}
						}
						if (tNode.Level < 4)
						{
							BuildTreeNode(xNode, tNode, isProline, ref hierarchy);
						}
					}
				}
			}
		}

		private void BuildTreeNodePopup(XmlNode inXmlNode, TreeNode inProLineTreeNode, ref Dictionary<int, Dictionary<int, string>> hierarchy)
		{
			TreeNode tNode;
			XmlNode xNode;
			XmlNodeList nodeList;
			int i = 0;
			if (inXmlNode.HasChildNodes)
			{
				// Verifcar se é requerido o Add no Popup Function
				if (hierarchy.Any(f => f.Key == QT_POPUPS_FUNCTION) == false)
				{
					hierarchy.Add(QT_POPUPS_FUNCTION, new Dictionary<int, string>());
				}
				nodeList = inXmlNode.ChildNodes;
				for (i = 0; i <= nodeList.Count - 1; i++)
				{
					if (nodeList[i].Name != "trs")
					{
						xNode = inXmlNode.ChildNodes[i];
						tNode = new TreeNode(xNode.Name);

						if (xNode.Name == "UIGroup")
						{
							tNode = UIGroupManager.InitializeGroup(
									(XmlElement)xNode,
									inProLineTreeNode,
									null,
									AddUiFlashObjectFromXml,
									false);

							tNode.ImageIndex = treeViewIcons.Images.IndexOfKey("UI_GROUPS");
							tNode.SelectedImageIndex = tNode.ImageIndex;
						}
						else if (xNode.Attributes["guid"] != null && xNode.Name != "Popup")
						{
							tNode = new TreeNode(xNode.Name);
							tNode.Name = xNode.Attributes["guid"].Value;
							if (availableUITypes.ContainsKey(xNode.Name) ||
								availableUIWidgetTypes.ContainsKey(xNode.Name))
							{
								AddUiFlashObjectFromXml(null, inProLineTreeNode, null, xNode, tNode, null);
							}
						}
						else
						{
							tNode = new TreeNode(xNode.Name);
							tNode.Name = xNode.Name;
						}

						this.Invoke((Action)(() =>
							inProLineTreeNode.Nodes.Add(tNode)
							));

						// Popups sit at level 3 because siteClick passes the inner Popups node,
						// which is itself at level 2.
						if (tNode.Level == 3)
						{
							Assembly sourceAssembly = Assembly.GetAssembly(typeof(UIflashObj));
							ResourceManager rm = new ResourceManager("UIComponents.Resources.PopupItem", sourceAssembly);
							PopupItem tPagina = new PopupItem();
							tPagina.initWithDelegate(m_set_qt_page_property,
													m_set_qt_page_property_by_guid,
													m_refresh_delegate,
													m_validateNewFile_delegate,
													m_addFont_delegate,
													m_getFont_delegate,
													m_fontExists_delegate,
													m_viewInLandscape_delegate,
													m_searchObjByType_delegate,
													m_searchCommandDescs_delegate,
													m_searchStatusDescs_delegate,
													RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);
							tPagina.init(xNode, QT_POPUPS_FUNCTION);
							// The label prefix comes from the PopupItem resource's
							// object_description string, followed by the popup's name.
							tNode.Text = rm.GetString("object_description") + " - " + tPagina.name;
							tNode.Tag = tPagina;
							tNode.Name = xNode.Attributes["guid"].Value;
							tNode.ImageIndex = treeViewIcons.Images.IndexOfKey("UIComponents.PopupItem");
							tNode.SelectedImageIndex = tNode.ImageIndex;
							tPagina.tr_node = tNode;
							// Popups store just their name as the parent label, with no function
							// prefix.
							hierarchy[QT_POPUPS_FUNCTION].Add(tPagina.index, tPagina.name);
						}
						if (tNode.Level < 4)
						{
							BuildTreeNodePopup(xNode, tNode, ref hierarchy);
						}
					}
				}
			}
		}
		private void ImportObjects(ElrivexMultiSite site, List<object> results)
		{
			string sourcePath = Path.Combine(commonDefs.curr_project_dir, "MultiSite");
			if (!Directory.Exists(sourcePath))
			{
				Directory.CreateDirectory(sourcePath);
			}
			// Each site is extracted into MultiSite/<site_name> under the current project
			// directory. CreateDirectory does nothing when the folder already exists.
			sourcePath = Path.Combine(sourcePath, site.site_name);
			Directory.CreateDirectory(sourcePath);
			using (ZipFile sourceZipFile = new ZipFile(site.project_path))
			{
				sourceZipFile.Password = StaticRes.ImportDefaultPassword;
				string baseFullPath = Path.GetFullPath(sourcePath);
				// The trailing separator stops a sibling folder from passing the prefix test.
				// Without it, "MultiSite\A" would match "MultiSite\AB".
				if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					baseFullPath += Path.DirectorySeparatorChar;
				}
				foreach (ZipEntry entry in sourceZipFile)
				{
					// Each entry's full path is resolved, and entries that would land outside the
					// site folder (for example a name beginning with "../") are skipped. Existing
					// files are overwritten.
					string entryFullPath = Path.GetFullPath(Path.Combine(baseFullPath, entry.FileName));
					if (!entryFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase)
						&& !string.Equals(entryFullPath, baseFullPath.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}
					entry.Extract(sourcePath, ExtractExistingFileAction.OverwriteSilently);
				}
			}
			CfgXml tempFlashCfg = _primaryFlashCfgFile;
			string currProj = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
			string siteCfgServer = Path.Combine(sourcePath, "cfg_server.xml");
			foreach (object element in results)
			{
				Exception failure = null;
				try
				{
					// While one element is converted, the site's cfg_server.xml is the main
					// configuration and the site folder is the project directory, so objects
					// resolve against the site's files.
					_primaryFlashCfgFile = ReadSiteConfiguration(siteCfgServer);
					RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory = sourcePath;
					List<UIflashObj> myObjs = new List<UIflashObj>();
					string parentName = "";
					bool noParent = false;
					TreeNode node = null;
					if (element.GetType() == typeof(Pagina_class))
					{
						Pagina_class pag = (Pagina_class)element;
						node = pag.tr_node;
						// The parent label is read from hierarchy using the page's function index
						// and page index. That is why siteClick keeps hierarchy in step with the
						// tree used.
						parentName = hierarchy[pag.m_funct_index][pag.index];
					}
					else if (element.GetType() == typeof(PopupItem))
					{
						PopupItem popUpPai = (PopupItem)element;
						node = popUpPai.tr_node;
						parentName = hierarchy[QT_POPUPS_FUNCTION][popUpPai.index];
					}
					else
					{
						// Anything that is not a page or popup is treated as a single UI object.
						// Its own name becomes the parent label and it is its only child.
						noParent = true;
					}
					List<object> children = new List<object>();
					if (!noParent)
					{
						// A page or popup brings every UIflashObj found under its tree node.
						children = searchUIObjectsByType(node, new Type[] { typeof(UIflashObj) });
					}
					else
					{
						UIflashObj single = (UIflashObj)element;
						node = single.tr_node;
						parentName = single._name;
						children.Add(single);
					}
					myObjs.AddRange(ConvertObject(site, children, parentName));
					// The group list is always empty here, so no groups are passed to the
					// clipboard.
					var uiGroups = new List<UIGroup>();
					if (element.GetType() == typeof(Pagina_class))
					{
						_clipboardManager.TryAddLiveItem(out var liveItem, (Pagina_class)element, myObjs.ToArray(), uiGroups.ToArray());
					}
					else if (element.GetType() == typeof(PopupItem))
					{
						_clipboardManager.TryAddLiveItem(out var liveItem, (PopupItem)element, myObjs.ToArray(), uiGroups.ToArray());
					}
					else
					{
						// page not selected
						if (selected_page == null)
						{
							// A bare object needs a target page. If none is selected, a blank
							// container is added, and it is used as the selected page only if it
							// is a Pagina_class.
							var blank = AddContainer("", null);
							if (blank.GetType() == typeof(Pagina_class))
							{
								selected_page = (Pagina_class)blank;
							}
						}
						_clipboardManager.TryAddLiveItem(out var liveItem, out var buffer, myObjs.ToArray(), uiGroups.ToArray());
						liveItem.MembershipProject = liveItem.ItemDirectoryInfo.FullName;
					}
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				// The local project configuration and directory must be restored before
				// PasteMainEntryPoint, otherwise the paste would write into the site folder with
				// the site configuration. They are restored after each element, whether or not the
				// import above threw; an element that failed is reported and not pasted.
				_primaryFlashCfgFile = tempFlashCfg;
				RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory = currProj;
				if (failure != null)
					MessageBox.Show(this, failure.Message);
				else
					PasteMainEntryPoint(false, false);
				// Live items are cleared after each element so the next paste carries only that
				// element's objects.
				_clipboardManager.ClipboardLiveItems.Clear();
			}
		}

		/// <summary>
		/// Returns the objects ready to paste. Lamps, rollers, comfort and analog values are
		/// changed in place: they are bound to the site, and a multi-site wrapper built from their
		/// XML node is attached to them. Type checks use exact types, so subclasses pass through
		/// unchanged.
		/// </summary>
		private List<UIflashObj> ConvertObject(ElrivexMultiSite site, List<object> myObjects, string parentName)
		{
			List<UIflashObj> flashObjs = new List<UIflashObj>();
			
			foreach (object obj in myObjects)
			{
				UIflashObj test = (UIflashObj)obj;
				if (obj.GetType() == typeof(UILampada))
				{
					UILampada lamp = (UILampada)obj;
					lamp.bus_type = UILampadaBusType.SUBPROJECT;
					lamp.site = site;
					// preserve properties
					UILampadaMultiSite newLamp = new UILampadaMultiSite();
					// The wrapper's index comes from the node's "index" attribute. A missing
					// attribute or a non-integer value throws, which ImportObjects reports for
					// that element.
					int indexToTake = int.Parse(lamp.my_node.Attributes["index"].Value);
					newLamp.init(lamp._name,
								indexToTake,
									lamp.guid,
									parentName, (XmlElement)lamp.my_node);

					lamp.site_light = newLamp;
					flashObjs.Add(lamp);
				}
				else if (obj.GetType() == typeof(UIRoller))
				{
					UIRoller lamp = (UIRoller)obj;
					lamp.bus_type = UIRollerBusType.SUBPROJECT;
					lamp.site = site;
					// preserve properties
					UIRollerMultiSite newLamp = new UIRollerMultiSite();
					int indexToTake = int.Parse(lamp.my_node.Attributes["index"].Value);
					newLamp.init(
							lamp._name,
							indexToTake,
							lamp.guid,
							parentName,
							(XmlElement)lamp.my_node);

					lamp.site_roller = newLamp;
					flashObjs.Add(lamp);
				}
				else if (obj.GetType() == typeof(UIComfort))
				{
					UIComfort lamp = (UIComfort)obj;
					lamp.source = UIComfortSource.SUBPROJECT;
					lamp.site = site;
					// preserve properties
					UIComfortMultiSite newLamp = new UIComfortMultiSite();
					int indexToTake = int.Parse(lamp.my_node.Attributes["index"].Value);
					newLamp.init(
						lamp._name,
						indexToTake,
						lamp.guid,
						parentName,
						(XmlElement)lamp.my_node);

					lamp.site_thermo = newLamp;
					flashObjs.Add(lamp);
				}
				else if (obj.GetType() == typeof(UIAnalogVal))
				{
					UIAnalogVal lamp = (UIAnalogVal)obj;
					lamp.source = UIAnalogSource.SUBPROJECT;
					lamp.site = site;
					// preserve properties
					UIAnalogValMultiSite newLamp = new UIAnalogValMultiSite();
					int indexToTake = int.Parse(lamp.my_node.Attributes["index"].Value);
					newLamp.init(
						lamp._name,
						indexToTake,
						lamp.guid,
						parentName,
						(XmlElement)lamp.my_node);

					lamp.site_val = newLamp;
					flashObjs.Add(lamp);
				}
				// The Generic button is a special case and in the beginning, it wasn't thought
				else if (obj.GetType() == typeof(UIGenericButton))
				{
					// Generic buttons are replaced by a fresh object initialised from a deep clone
					// of the source node. It gets no-op delegates and the site's project folder,
					// so the source object is left untouched.
					UIGenericButton genBtn = (UIGenericButton)GetNewObject(typeof(UIGenericButton));
					genBtn.initWithDelegate((int functionIndex, int pageIndex, string property, string value) => { },
						(string pageGuid, string objectGuid, string property, string value) => { },
						() => { },
						null, null, null, null,
						null, null, null, null,
						Path.GetDirectoryName(site.project_path), true);
					genBtn.init(test.my_node.CloneNode(true), 0, 0);

					if (!string.IsNullOrEmpty(genBtn.command_id) && genBtn.command_code != -1)
					{
						string olfIndex = "";
						// The command description's parent is read through reflection on the
						// _main_comm_object field to get the communication object's index.
						// olfIndex stays empty if the field is absent, and becomes "-1" if the
						// field holds null.
						var go = (commComponents.GlobalizedPropertyGrid.GlobalizedObject)site
							.commandDescs[genBtn.command_id][genBtn.command_code].parent;
						System.Reflection.FieldInfo getMainObjectInfo =
							go.GetType().GetField("_main_comm_object");

						if (getMainObjectInfo != null)
						{
							commComponents.CommunicationObject cObj =
								(commComponents.CommunicationObject)getMainObjectInfo.GetValue(go);
							if (cObj != null)
							{
								olfIndex = cObj._index.ToString();
							}
							else
							{
								olfIndex = "-1";
							}
						}
						var hisCID = commonDefs.convertCommandIDFromStdToMultisite(genBtn.command_id);
						// The old command is folded into the parameters. For example, converted id
						// X, code 5, index 2 and parameters "p" give "X#5|2|p". The command is
						// then pointed at this site's entry.
						genBtn.cmd_params = $"{hisCID}#{genBtn.command_code}|{olfIndex}|{genBtn.cmd_params}";
						genBtn.command_id = "MultiSite@0|Site||" + site.index;
						genBtn.command_code = 1400;
					}
					flashObjs.Add(genBtn);
				}
				else
				{
					flashObjs.Add((UIflashObj)obj);
				}
			}
			return flashObjs;
		}

	    /// <summary>
	    /// Collects display names and types for the allowed types, or for every type when
	    /// allowedTypes is empty. Each hashtable value is an object array with the type at position
	    /// 0. The description comes from the type's own resource file.
	    /// </summary>
	    private void GetObjectNames(Assembly sourceAssembly, Type[] allowedTypes, Hashtable availableTypes, ref List<Tuple<string, Type>> objectNames)
	    {
		    foreach (DictionaryEntry itemEntry in availableTypes)
		    {
				Type myType = (Type)(((object[])itemEntry.Value)[0]);
			    if (allowedTypes.Length == 0 || allowedTypes.Contains(myType))
			    {
				    ResourceManager rm = new ResourceManager(myType.Namespace + ".Resources." + myType.Name, sourceAssembly);
				    string objName = rm.GetString("object_description");
				    // Every listed type must carry UIComponentPriority. Indexing [0] throws when
				    // the attribute is missing.
				    commComponents.CustomAttributes.UIComponentPriority componentPriority = (commComponents.CustomAttributes.UIComponentPriority)myType.GetCustomAttributes(typeof(commComponents.CustomAttributes.UIComponentPriority), false)[0];
				    // Priority is used as an insert position only when it is inside the list. For
				    // example, with three names, priority 1 inserts at index 1 and priority 5
				    // appends. The final order also depends on hashtable enumeration order.
				    if (componentPriority.priority < objectNames.Count)
				    {
					    objectNames.Insert(componentPriority.priority ,Tuple.Create(objName, myType));
				    }
				    else
				    {
					    objectNames.Add(Tuple.Create(objName, myType));
				    }
			    }
		    }
	    }

		public void LogicModuleVisibility(bool enabled)
		{
			// The logic button and its separator are shown or hidden together.
			logicToolStripButton.Visible = enabled;
			toolStripSeparator21.Visible = enabled;
		}

		private void proLineTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// While suppression is set, expanding never changes the selection, whatever the user
			// setting says.
			if (_suppressSelectNodeOnExpand)
			{
				return;
			}
			if (ApplicationSettings.GetSelectNodesOnExpand())
			{
				proLineTreeView.SelectedNode = e.Node;
			}
		}
	}
}
