using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using calnoRel;
using commComponents;
using commComponents.CustomAttributes;
using LordaLix.Clipboard;
using LordaLix.Updater;
using ServerMgr;
using sysComponents;
using UIComponents;
using UIComponents.UIGroups;
using UndoMethods;
using UndoMethods.Interfaces;

namespace LordaLix
{
    /// <summary>
    /// The main window's state and helpers that its other parts use: the page-editor canvas, the
    /// current selection, the delegates handed to every component, the undo layer over
    /// <see cref="UndoRedoManager"/>, and the arrange, tree and language helpers.
    /// </summary>
    public partial class Form1 : Form
    {
        #region Languages

        public const string ENGLISH_CULTURE = "en-US";
        public const string FRENCH_CULTURE = "fr-FR";
        public const string GERMANY_CULTURE = "de-DE";
        public const string ITALIAN_CULTURE = "it-IT";
        public const string OLAND_CULTURE = "nl-NL";
        public const string RUSSIAN_CULTURE = "ru-RU";

        public const string ENGLISH = "English";
        public const string FRENCH = "Français";
        public const string GERMANY = "Deutsch";
        public const string ITALIAN = "Italiano";
        public const string DUTCH = "Nederlands";
        public const string RUSSIAN = "Русский";

        #endregion

        #region Constants

        /// <summary>Below this window width the status strip buttons show their images only.</summary>
        private const int WORKING_AREA_BOTTON_STATUS_STRIP_MINIMUM_SIZE = 1100;

        /// <summary>
        /// The panels' provisioning port, on which they take the update command that points them at
        /// the package served on 5050; the firewall rule opens the same two ports.
        /// </summary>
        private const int UPDATE_PORT = 6060;

        /// <summary>Masks the low word of a message parameter (the x of a click point).</summary>
        private const int LOW_WORD_MASK = 0xFFFF;

        #endregion

        #region Canvas

        private PanelExt panel1;
        private AxControl m_axCtrl;

        /// <summary>
        /// Takes the canvas object from its host control and subscribes the window to the events
        /// the canvas raises.
        /// </summary>
        private void InitializeUpAx()
        {
            elrivex = (QElrivexAx)m_axCtrl.GetOcx();
            elrivex.fromUIConsoleMessage += Elrivex_fromUIConsoleMessage;
            elrivex.fromUIProjectLoaded += Elrivex_fromUIProjectLoaded;
            elrivex.fromUICurrentSelectedFunctionChanged += Elrivex_fromUICurrentSelectedFunctionChanged;
            elrivex.fromUICurrentSelectedPageChanged += Elrivex_fromUICurrentSelectedPageChanged;
            elrivex.fromUISelectedObjectChanged += Elrivex_fromUISelectedObjectChanged;
            elrivex.fromUIObjectDeselected += Elrivex_fromUIObjectDeselected;
            elrivex.fromUIObjectPositionChanged += Elrivex_fromUIObjectPositionChanged;
            elrivex.fromUIObjectSizeChanged += Elrivex_fromUIObjectSizeChanged;
            elrivex.fromUIRequestProjectPath += Elrivex_fromUIRequestProjectPath;
            elrivex.allPopupsAreClosedAdvice += Elrivex_allPopupsAreClosedAdvice;
            elrivex.fromUICaptureScreenEndStatus += Elrivex_fromUICaptureScreenEndStatus;
            elrivex.fromUIAdvicePageReady += Elrivex_fromUIAdvicePageReady;
            elrivex.changingLineEnded += Elrivex_changeLineEnded;
            elrivex.fromUIfuncDeleted += Elrivex_fromUIfuncDeleted;
            elrivex.fromUIfuncCreated += Elrivex_fromUIfuncCreated;
            elrivex.fromUImouseMoved += Elrivex_fromUImouseMoved;
            elrivex.fromUIFontInstalledStatus += Elrivex_fontInstalled;
        }

        #endregion

        #region Component delegates

        private d_setObjProperty m_set_qt_obj_property;
        private d_setPageProperty m_set_qt_page_property;
        private d_setPagePropertyByGuid m_set_qt_page_property_by_guid;
        private d_setFunctionPropertyByGuid m_set_qt_function_property_by_guid;
        private d_setFunctProperty m_set_qt_funct_property;
        private d_Refresh m_refresh_delegate;
        private d_searchObjByType m_searchObjByType_delegate;
        private d_validateNewFile m_validateNewFile_delegate;
        private d_GetFont m_getFont_delegate;
        private d_AddFont m_addFont_delegate;
        private d_FontExists m_fontExists_delegate;
        private d_ViewInLandscape m_viewInLandscape_delegate;
        private d_searchCommandDescs m_searchCommandDescs_delegate;
        private d_searchStatusDescs m_searchStatusDescs_delegate;
        private GetUsedResourcesDelegate _getUsedResourcesDelegate;
        private d_removeResource m_removeResource_delegate;

        #endregion

        #region Selection and window state

        private FunctionBaseClass selected_function;
        private Pagina_class selected_page;
        private PopupItem selected_popup;
        private HashSet<UIGroup> selected_groups;

        private TreeNode currSelTnNode => TryGetFocusedTreeNode(out TreeNode node, out _) ? node : null;

        public static string my_guid;
        private DateTime start_up_time;
        private DateTime last_use_time;

        public static int snapSize = 10;
        public static bool snapEnabled;
        public static bool headerStatus;

        private LineTypeEnum _currentLine = LineTypeEnum.Unset;
        private pageRatio OldProLinePageRatio;
        private orientation OldProlinelandscape;
        private string page_description;
        private Home home;
        private Hashtable available_sysNode_subgroups = new Hashtable();
        private Hashtable _availableProSysTypes = new Hashtable();
        private Hashtable _availableTrendSysTypes = new Hashtable();
        private Dictionary<ElrivexMultiSite, (TreeNode, XmlDocument)> objectList;
        private Dictionary<int, Dictionary<int, string>> hierarchy;
        private int webBrowserObjectsCount;

        private TreeView SelectedTreeViewBeforSystem;
        private TreeView previousSelectedTreeView;
        private TreeNode NodeBackUpForFilter;
        private TreeNode systemNodesBackup;
        private TreeNode interfaceNodesBackup;
        private TreeNode trendLineNodesBackup;
        private TreeNode _coalescedFallbackNode;
        private TreeView _dragTree;
        private TreeNode _dragNode;
        private TreeNode _dragPreviewNode;

        private bool systemSelected;
        private bool addingUiProline;
        private bool addingUiTrendline;
        private bool suppressSizeChange;
        private bool handleFirstClickOnActivated;
        private bool _suppressSelectNodeOnExpand;
        private bool _suppressUiEchoReselect;
        private bool _suppressCategorySave;
        private bool _selectionUiUpdateQueued;
        private bool _propertyGridInvalidateQueued;
        private bool _isMovingFromArrowKeys;
        private bool _systemTabToolbarLocked;
        private bool _pasteEnabledBeforeSystemTab;
        private bool _pasteSplitEnabledBeforeSystemTab;
        private bool _hasShownUpdateBalloon;

        private Dictionary<string, bool> _categoryExpandedState;
        private int _categoryRestorePasses;
        private string _lastSelectedPropertyLabel;
        private FieldInfo _isPasswordVisibleFieldInfo;
        private ToolStripButton categoryButton;
        private ToolStripButton listedButton;
        private ToolStripButton alphabeticalButton;

        #endregion

        #region Windows and workers

        private ProjectWizard _wizardForm;
        private ServerMgrForm _serverManagementForm;
        public ProjectManager.CloudManager cloud_manager;
        private ClipboardManager _clipboardManager;
        private WaitDialog wait;
        private arrForm2 _landscapeArrangeForm;
        private ArrFormPortrait _portraitArrangeForm;
        private ArrFormProlinePortrait _prolinePortraitArrangeForm;
        private DeployHelp _deployHelp;
        private UpdatesForm updatesForm;
        private UpdateBalloonPopupForm _updateBalloonPopup;
        private BalloonDismissMessageFilter _balloonDismissFilter;
        private commComponents.CheckForUpdate checkClass;
        private BackgroundWorker _availableUpdateDownloaderBackgroundWorker;
        private BackgroundWorker _languageBackgroundWorker;
        private System.Timers.Timer _updateNewsTimer;
        private Thread _updateNewsThread;
        private QtCallBackUI QtCallBackUI;

        #endregion

        #region Selection getters

        public FunctionBaseClass GetLastSelectedFunction() => selected_function;

        public Pagina_class GetLastSelectedPage() => selected_page;

        public PopupItem GetLastSelectedPopup() => selected_popup;

        public UIflashObj GetLastSelectedObject() => selected_objs?.LastOrDefault();

        #endregion

        #region Undo layer

        /// <summary>
        /// Records one undo step. Inside a transaction the step is kept and becomes part of the
        /// single step that <see cref="EndUndoRedoTransaction"/> records.
        /// </summary>
        private void PushUndo<T>(UndoRedoOperation<T> operation) => UndoRedoManager.Instance().Push(operation);

        private void PushUndo<T>(UndoRedoOperation<T> operation, T value, string description)
        {
            operation.Value = value;
            operation.Description = description;
            PushUndo(operation);
        }

        private void PushUndo<T>(Action<T> action, T value, string description = "")
        {
            PushUndo(new UndoRedoOperation<T>(action, value, description));
        }

        /// <summary>
        /// Records the step that repeats an undone one. It is pushed while an undo runs, when the
        /// manager files every new step on the redo stack.
        /// </summary>
        private void PushRedo<T>(UndoRedoOperation<T> operation) => PushUndo(operation);

        private void PushRedo<T>(UndoRedoOperation<T> operation, T value, string description) => PushUndo(operation, value, description);

        private void PushRedo<T>(Action<T> action, T value, string description = "") => PushUndo(action, value, description);

        /// <summary>
        /// Starts collecting every step pushed, here or by the components, into one; nested calls
        /// join the outer transaction.
        /// </summary>
        private void StartUndoRedoTransaction(string name) => UndoRedoManager.Instance().StartTransaction(name);

        /// <summary>
        /// Records the collected steps as one, which undoes them in reverse order.
        /// </summary>
        private void EndUndoRedoTransaction() => UndoRedoManager.Instance().EndTransaction();

        private void ClearUndoRedoStack() => UndoRedoManager.Instance().Clear();

        private void SetUndoRedoOnStackStatusChanged()
        {
            UndoRedoManager.Instance().UndoStackStatusChanged += Form1_UndoStackStatusChanged;
            UndoRedoManager.Instance().RedoStackStatusChanged += Form1_RedoStackStatusChanged;
        }

        private void Undo()
        {
            UndoRedoManager.Instance().Undo();
            PropertyGridRefresh();
        }

        private void Redo()
        {
            UndoRedoManager.Instance().Redo();
            PropertyGridRefresh();
        }

        private void undoToolStripButton_Click(object sender, EventArgs e) => Undo();

        private void redoToolStripButton_Click(object sender, EventArgs e) => Redo();

        #endregion

        #region Arrange

        /// <summary>
        /// The alignment codes the canvas takes, as the arrange window passes them.
        /// </summary>
        public enum ALIGN4
        {
            ALIGN_RIGHT = 1,
            ALIGN_LEFT = 2,
            ALIGN_CENTER = 3,
            ALIGN_TOP = 4,
            ALIGN_BOTTOM = 5,
            ALIGN_MIDDLE = 6,
            ALIGN_SPACE4_HORIZONTAL = 7,
            ALIGN_SPACE4_VERTICAL = 8,
            ALIGN_CENTER4_HORIZONTAL = 9,
            ALIGN_CENTER4_VERTICAL = 10
        }

        public void setObjAlign(ALIGN4 align_type) => setObjAlign((int)align_type);

        /// <summary>
        /// Alignment applies only to screen objects, at level 3 or inside a group at level 4.
        /// </summary>
        public void setObjAlign(int align_type)
        {
            if (TryGetFocusedTreeNode(out TreeNode selectedNode, out TreeView srcTV) && selectedNode != null && selectedNode.Level >= 3)
                elrivex.alignSelectedObjects(align_type);
        }

        /// <summary>
        /// Moves the node to the last place among its siblings, in the tree, the preview and the
        /// project XML.
        /// </summary>
        public void setObjFront(object sender, EventArgs e)
        {
            MoveNodeFrontward(true);
        }

        /// <summary>
        /// Swaps the node with its next sibling, in the tree, the preview and the project XML.
        /// </summary>
        public void setObjForward(object sender, EventArgs e)
        {
            MoveNodeFrontward(false);
        }

        private void MoveNodeFrontward(bool allFront)
        {
            EnableTreeViewSelectionEvent = false;
            if (TryGetFocusedTreeNode(out TreeNode selectedNode, out TreeView srcTV) && selectedNode?.Parent != null)
            {
                TreeNode parentNode = selectedNode.Parent;
                int last = parentNode.Nodes.Count - 1;
                int target = allFront ? last : selectedNode.Index + 1;
                if (selectedNode.Level == 3 || selectedNode.Level == 4)
                {
                    if (selectedNode.Index < last)
                        MoveInterfaceNodeToIndex(srcTV, selectedNode, target);
                }
                else if ((selectedNode.Level == 2 && selectedNode.Tag is Pagina_class) || (selectedNode.Level == 1 && selectedNode.Tag is FunctionBaseClass))
                {
                    if (selectedNode.Index < last)
                    {
                        TreeNode nextNode = parentNode.Nodes[target];
                        TreeNode tmp_node = (TreeNode)selectedNode.Clone();
                        parentNode.Nodes.Insert(target + 1, tmp_node);
                        parentNode.Nodes.Remove(selectedNode);
                        XmlNode movedXml, nextXml;
                        if (tmp_node.Tag is Pagina_class page)
                        {
                            page.tr_node = tmp_node;
                            if (parentNode.Tag is FunctionBaseClass)
                                elrivex.sendPageInFunctionFrontward(page.m_funct_index, page.index, allFront);
                            movedXml = page.my_node;
                            nextXml = ((Pagina_class)nextNode.Tag).my_node;
                        }
                        else
                        {
                            FunctionBaseClass function = (FunctionBaseClass)tmp_node.Tag;
                            function.tr_node = tmp_node;
                            elrivex.sendFunctionFrontward(function.index, allFront);
                            movedXml = function.my_node;
                            nextXml = ((FunctionBaseClass)nextNode.Tag).my_node;
                        }
                        movedXml.ParentNode.InsertAfter(movedXml, nextXml);
                        srcTV.SelectedNode = tmp_node;
                    }
                }
            }
            EnableTreeViewSelectionEvent = true;
        }

        /// <summary>
        /// What the grid layout dialog starts from: the number of selected objects, the largest
        /// of them, the page they lie on and the largest icon.
        /// </summary>
        public void GetGridLayoutContext(out int count, out int maxWidth, out int maxHeight, out int containerWidth, out int containerHeight, out int maxIconWidth, out int maxIconHeight)
        {
            List<UIflashObj> objects = selected_objs?.ToList() ?? new List<UIflashObj>();
            count = objects.Count;
            maxWidth = objects.Count == 0 ? 60 : objects.Max(o => o.obj_size.Width);
            maxHeight = objects.Count == 0 ? 60 : objects.Max(o => o.obj_size.Height);
            containerWidth = WorkingAreaViewSize.Width;
            containerHeight = WorkingAreaViewSize.Height;
            maxIconWidth = maxWidth;
            maxIconHeight = maxHeight;
        }

        /// <summary>
        /// Places the selected objects row by row in a grid of the given size, from the top-left
        /// object of the selection, or spread over the whole page when fillPage is set. The moves
        /// are undone as one step.
        /// </summary>
        public void ArrangeSelectedObjectsInGrid(int rows, int cols, int colSpacing, int rowSpacing, bool portraitOrder, bool fillPage)
        {
            List<UIflashObj> objects = selected_objs?.ToList() ?? new List<UIflashObj>();
            if (objects.Count == 0 || rows <= 0 || cols <= 0)
                return;
            objects = portraitOrder
                ? objects.OrderBy(o => o.PortraitOrder).ToList()
                : objects.OrderBy(o => o.Posizione.Y).ThenBy(o => o.Posizione.X).ToList();
            GetGridLayoutContext(out _, out int cellWidth, out int cellHeight, out int pageWidth, out int pageHeight, out _, out _);
            int x0 = fillPage ? 0 : objects.Min(o => o.Posizione.X);
            int y0 = fillPage ? 0 : objects.Min(o => o.Posizione.Y);
            if (fillPage)
            {
                cellWidth = pageWidth / cols;
                cellHeight = pageHeight / rows;
                colSpacing = rowSpacing = 0;
            }
            StartUndoRedoTransaction(string.Empty);
            for (int i = 0; i < objects.Count && i < rows * cols; i++)
                objects[i].Posizione = new Point(x0 + (i % cols) * (cellWidth + colSpacing), y0 + (i / cols) * (cellHeight + rowSpacing));
            EndUndoRedoTransaction();
            PropertyGridRefresh();
        }

        #endregion

        #region Tree helpers

        /// <summary>All nodes of the three trees, depth first.</summary>
        private IEnumerable<TreeNode> GetAllNodes(TreeView treeView)
        {
            Stack<TreeNode> pending = new Stack<TreeNode>(treeView.Nodes.Cast<TreeNode>().Reverse());
            while (pending.Count > 0)
            {
                TreeNode node = pending.Pop();
                yield return node;
                foreach (TreeNode child in node.Nodes.Cast<TreeNode>().Reverse())
                    pending.Push(child);
            }
        }

        /// <summary>The interface nodes, of both lines, whose object is of the given type.</summary>
        private IEnumerable<TreeNode> GetAllNodesOfType(Type type)
        {
            return GetAllNodes(proLineTreeView).Concat(GetAllNodes(trendLineTreeView)).Where(n => n.Tag != null && n.Tag.GetType() == type).ToList();
        }

        private IEnumerable<TreeNode> GetAllNodesFromSystemTreeView(Func<TreeNode, bool> predicate)
        {
            return GetAllNodes(systemTreeView).Where(predicate).ToList();
        }

        /// <summary>The function or device node whose object has the given guid, in either line.</summary>
        private TreeNode FindFunctionNodeByGuid(string guid)
        {
            return new[] { proLineTreeView, trendLineTreeView }
                .Where(tv => tv.Nodes.Count > 0)
                .SelectMany(tv => tv.Nodes[0].Nodes.Cast<TreeNode>())
                .FirstOrDefault(n => n.Tag is FunctionBaseClass f && string.Equals(f._guid, guid, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The function with the given index, in either line, or null.</summary>
        private FunctionBaseClass GetFunctionByIndex(int index)
        {
            return new[] { proLineTreeView, trendLineTreeView }
                .Where(tv => tv.Nodes.Count > 0)
                .SelectMany(tv => tv.Nodes[0].Nodes.Cast<TreeNode>())
                .Select(n => n.Tag as FunctionBaseClass)
                .FirstOrDefault(f => f != null && f.index == index);
        }

        /// <summary>
        /// The page named by its function and its own reference (guid first, then name), or null.
        /// </summary>
        private object GetPageObject(ComponentReference functionRef, ComponentReference pageRef)
        {
            if (functionRef == null || pageRef == null)
                return null;
            TreeNode functionNode = (string.IsNullOrEmpty(functionRef.Guid) ? null : FindFunctionNodeByGuid(functionRef.Guid)) ?? FindFunctionNodeByName(functionRef.Name);
            if (functionNode == null)
                return null;
            foreach (TreeNode pageNode in functionNode.Nodes)
            {
                if (pageNode.Tag is Pagina_class page &&
                    ((!string.IsNullOrEmpty(pageRef.Guid) && string.Equals(page._guid, pageRef.Guid, StringComparison.OrdinalIgnoreCase)) ||
                     string.Equals(page.name, pageRef.Name, StringComparison.OrdinalIgnoreCase)))
                    return page;
            }
            return null;
        }

        /// <summary>The resource files (res plus index, as CfgXml.addResourceWithIndex names them) in the project folder.</summary>
        private static string[] GetAllResourcesFilesFromFSNames(string projectDirectory)
        {
            if (!Directory.Exists(projectDirectory))
                return new string[0];
            return Directory.GetFiles(projectDirectory, "res*").Select(Path.GetFileName)
                .Where(name => System.Text.RegularExpressions.Regex.IsMatch(name, @"^res\d+\.")).ToArray();
        }

        /// <summary>The size of an object's own text, at the font size its XML gives.</summary>
        private static Size MeasureIntegratedTextSize(UIflashObj obj)
        {
            float fontSize = 12;
            if (obj.my_node is XmlElement element && float.TryParse(element.GetAttribute("font-size"), NumberStyles.Float, CultureInfo.InvariantCulture, out float size) && size > 0)
                fontSize = size;
            using (Font font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel))
                return TextRenderer.MeasureText(obj._name ?? string.Empty, font);
        }

        #endregion

        #region Interface types

        /// <summary>
        /// Rebuilds the "add interface object" menu and the interface type table from the
        /// UIComponents assembly in the current culture; the tables are refilled in place, so the
        /// clipboard keeps seeing them.
        /// </summary>
        private void PopulateAddInterfaceItemsContextMenuStrip()
        {
            availableUITypes = availableUITypes ?? new Hashtable();
            availableUIWidgetTypes = availableUIWidgetTypes ?? new Hashtable();
            availableUITypes.Clear();
            availableUIWidgetTypes.Clear();
            addInterfaceItemsContextMenuStrip.Items.Clear();
            addInterfaceWidgetItemsContextMenuStrip.Items.Clear();
            Assembly assembly = Assembly.GetAssembly(typeof(UIflashObj));
            foreach (Type type in assembly.GetExportedTypes().Where(t => (t.IsSubclassOf(typeof(UIflashObj)) || typeof(Pagina_class).IsAssignableFrom(t)) && !t.IsAbstract))
            {
                object[] priorities = type.GetCustomAttributes(typeof(UIComponentPriority), false);
                if (priorities.Length == 0)
                    continue;
                ResourceManager resources = new ResourceManager(type.Namespace + ".Resources." + type.Name, assembly);
                string description = resources.GetString("object_description");
                string htmlName = resources.GetString("object_name_in_html");
                // Widgets, the trend line's objects, have a table and a menu of their own.
                bool widget = type.GetCustomAttributes(typeof(IsAWidget), false).Length > 0;
                Hashtable table = widget ? availableUIWidgetTypes : availableUITypes;
                if (htmlName == null || table.ContainsKey(htmlName))
                    continue;
                table.Add(htmlName, new object[] { type, description });
                Image image = resources.GetObject("default_img", CultureInfo.InvariantCulture) as Image;
                if (image != null && !treeViewIcons.Images.ContainsKey(type.FullName))
                    treeViewIcons.Images.Add(type.FullName, image);
                if (((UIComponentPriority)priorities[0]).showInMenu)
                    (widget ? addInterfaceWidgetItemsContextMenuStrip : addInterfaceItemsContextMenuStrip).Items.Add(new ToolStripMenuItem(description, image) { Name = type.AssemblyQualifiedName, Tag = priorities[0] });
            }
        }

        #endregion

        #region Clipboard

        /// <summary>
        /// Pastes the newest clipboard item where it belongs: a device, a function, a page, or
        /// objects into the selected page.
        /// </summary>
        private void PasteMainEntryPoint(bool addSuffix, bool addDisplacement)
        {
            ClipboardLiveItem item = _clipboardManager.ClipboardLiveItems.FirstOrDefault();
            if (item == null)
                return;
            List<object> objects = _clipboardManager.GetObjectsBuffer(item, PopupItemManager);
            switch (item.LevelType)
            {
                case ClipboardLiveItem.ObjectLevel.FUNCTION:
                    if (objects.FirstOrDefault() is TrendLine)
                        PasteDeviceContainer(addSuffix, item, objects);
                    else
                        PasteSingleContainer(false, addSuffix, item, objects);
                    break;
                case ClipboardLiveItem.ObjectLevel.PAGE:
                    PasteSingleContainer(true, addSuffix, item, objects);
                    break;
                default:
                    PasteInterfaceElements(addSuffix, addDisplacement, item, objects);
                    break;
            }
        }

        /// <summary>Copies the selection and pastes it back with a suffix and a displacement.</summary>
        private void DuplicateMainEntryPoint()
        {
            copyUImenuItem_Click(null, null);
            PasteMainEntryPoint(true, true);
        }

        #endregion

        #region Groups

        /// <summary>
        /// Runs the group action the menu item was last set to: create a group from the selected
        /// objects, dissolve the selected groups, or take the selected objects out of theirs.
        /// </summary>
        private void UpdateInterfaceGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!manageInterfaceGroupToolStripMenuItem.Enabled || !(manageInterfaceGroupToolStripMenuItem.Tag is AllowedAction action))
                return;
            if (action == AllowedAction.Add)
                CreateGroup();
            else if (action == AllowedAction.Remove)
                UIGroupManager.Ungroup(selected_groups.ToArray());
            else if (action == AllowedAction.Ungroup)
                UIGroupManager.Ungroup(selected_objs.ToArray());
            UpdateCreateInterfaceGroupToolStripMenuItem(AllowedAction.None);
        }

        #endregion

        #region Language switch

        /// <summary>
        /// The worker runs on a pool thread, which does not take the culture set in SetAppLanguage,
        /// so it is set again before the open windows reload their texts.
        /// </summary>
        private void langBackWork_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture;
            Thread.Sleep(500);
        }

        /// <summary>
        /// Raised on the thread that started the worker: rebuilds the type tables, the texts, the
        /// trees and the open tool windows in the new language, then offers to keep the language
        /// for the next start.
        /// </summary>
        private void langBackWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            reloadResourcesSysAndUI();
            SetResources();
            updateLanguageForTrees();
            if (_addObjectsForm != null && !_addObjectsForm.IsDisposed) AddObjForm_SetResources();
            if (_clipboardUI != null && !_clipboardUI.IsDisposed) ClipboardUI_SetResources();
            if (_searchKnxGroupForm != null && !_searchKnxGroupForm.IsDisposed) SearchKnxGroupsForm_SetResources();
            if (_landscapeArrangeForm != null && !_landscapeArrangeForm.IsDisposed) _landscapeArrangeForm.SetResources();
            SetLanguageToolStripDropDownButtonControl();
            PropertyGridRefresh();
            wait?.Close();
            if (MessageBox.Show(this, Properties.MyResources.MessageBox_change_lang, Properties.MyResources.Risorsa_esistente_caption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_rootRegistryPath).SetValue("PreferredLang", Thread.CurrentThread.CurrentUICulture.IetfLanguageTag);
            }
        }

        #endregion

        #region Start

        /// <summary>
        /// A change in the project file enables saving. It can be raised off the UI thread, so it
        /// re-invokes itself on the window's thread. What the open itself writes while the trees
        /// are filled (the version stamp) is no change of the user's.
        /// </summary>
        private void flash_cfg_NodeChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(flash_cfg_NodeChanged));
                return;
            }
            if (openBackWork.IsBusy)
                return;
            saveProjectToolStripButton.Enabled = true;
            // A change starts the autosave, which a save stops again.
            if (!autoSave.Enabled)
                autoSave.Start();
        }

        #endregion

        #region Native

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, WM msg, IntPtr wParam, IntPtr lParam);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern int AddFontResource(string lpFileName);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern bool RemoveFontResource(string lpFileName);

        #endregion
    }
}
