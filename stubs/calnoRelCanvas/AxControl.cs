// Stand-in for the page-editor canvas, an ActiveX control (class id 50477337-...-6F6199CEAE09) that
// renders the project's pages and can't be had here. It is a plain panel that reads the project's
// pages, popups and objects from the folder it is given, keeps what the calls set (functions, pages,
// objects, popups and their properties, addressed by index or guid), moves the selected objects when
// asked to align them, and raises the events those calls imply. It draws nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using calnoRel;

namespace LordaLix
{
    /// <summary>
    /// GetOcx here returns this panel itself, while AxHost.GetOcx returns the ActiveX object it
    /// hosts, which is a separate object from the control.
    /// </summary>
    public class AxControl : Panel, ISupportInitialize, QElrivexAx
    {
        /// <summary>A function, page, object or popup: the attributes of its XML root, and its pages or objects.</summary>
        class Item
        {
            public Dictionary<string, string> Props = new Dictionary<string, string>();
            public List<Item> Children = new List<Item>();
            public string Guid => Props.TryGetValue("guid", out var g) ? g : Props.TryGetValue("id", out var i) ? i : "";
            public int Index(int position) => Props.TryGetValue("index", out var s) && int.TryParse(s, out var n) ? n : position;
        }

        // Popups live in the function with this index, as the callers address them.
        const int PopupsFunction = 1000;

        readonly Dictionary<int, Item> functions = new Dictionary<int, Item>();
        readonly List<Item> selection = new List<Item>();
        readonly Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
        readonly List<string> resources = new List<string>();
        int currentFunction = -1, currentPage = -1;
        string shownPage;
        bool sendMousePosition;

        public string ClassId { get; }
        public string ProjectPath { get; private set; }
        public int Theme { get; private set; }
        public bool HeaderShown { get; private set; }
        public int SnapGridSize { get; private set; }

        public AxControl(string clsid)
        {
            ClassId = clsid;
            BackColor = Color.White;
        }

        /// <summary>The control object whose methods and events the host uses, as AxHost.GetOcx gives it.</summary>
        public object GetOcx() => this;

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>Reads back an attribute of the function, page, object or popup with this guid.</summary>
        public string getPropertyByGuid(string guid, string attribute)
        {
            Item item = Find(guid);
            return item != null && item.Props.TryGetValue(attribute, out var v) ? v : null;
        }

        static Item Parse(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return Read(doc.DocumentElement);
        }

        static Item Read(XmlElement element)
        {
            Item item = new Item();
            foreach (XmlAttribute a in element.Attributes)
                item.Props[a.Name] = a.Value;
            return item;
        }

        /// <summary>Adds the page's objects, those in its groups too, and keeps each group's object ids.</summary>
        Item ReadObjects(Item page, XmlElement element)
        {
            foreach (XmlElement child in element.SelectNodes("*[@guid]"))
            {
                if (child.Name != "UIGroup")
                {
                    page.Children.Add(Read(child));
                    continue;
                }
                ReadObjects(page, child);
                groups[child.GetAttribute("guid")] = child.SelectNodes("*/@guid").Cast<XmlAttribute>().Select(a => a.Value).ToList();
            }
            return page;
        }

        IEnumerable<Item> All() => functions.Values.SelectMany(f => new[] { f }.Concat(f.Children).Concat(f.Children.SelectMany(p => p.Children)));

        Item Find(string guid) => string.IsNullOrEmpty(guid) ? null : All().FirstOrDefault(i => i.Guid == guid);

        Item Function(int index) => functions.TryGetValue(index, out var f) ? f : null;

        Item Page(int functIndex, int pageIndex)
        {
            Item f = Function(functIndex);
            return f?.Children.Where((p, pos) => p.Index(pos) == pageIndex).FirstOrDefault();
        }

        Item PopupFunction()
        {
            if (!functions.ContainsKey(PopupsFunction))
                functions[PopupsFunction] = new Item();
            return functions[PopupsFunction];
        }

        void Set(Item item, string attribute, string value)
        {
            if (item != null) item.Props[attribute] = value;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (sendMousePosition) fromUImouseMoved?.Invoke(e.X, e.Y);
        }

        #region QElrivexAx
        public void setText(string p_string_) => Text = p_string_;
        // A new theme reloads the page, which is reported when done, as after a new project path.
        public void setTheme(int p_themeIndex)
        {
            Theme = p_themeIndex;
            BeginInvoke(new Action(() => fromUIProjectLoaded?.Invoke()));
        }

        public void setFunctionByIndex(int p_functIndex)
        {
            // The canvas tells of a change only: the main window answers it by selecting the function again.
            bool changed = currentFunction != p_functIndex;
            currentFunction = p_functIndex;
            Item f = Function(p_functIndex);
            if (f != null && changed) fromUICurrentSelectedFunctionChanged?.Invoke(f.Guid);
        }

        public void setFunctionPropertyByIndex(int p_functIndex, string p_attribute, string p_value)
        {
            Set(Function(p_functIndex), p_attribute, p_value);
            setFunctionByIndex(p_functIndex);
        }

        public void setFunctionPropertyByIndexNoMove(string p_functGuid, string p_attribute, string p_value) => Set(Find(p_functGuid), p_attribute, p_value);

        public void setFunctionPropertyByGuid(string p_functGuid, string p_attribute, string p_value, bool p_moveToFunction)
        {
            setFunctionPropertyByIndexNoMove(p_functGuid, p_attribute, p_value);
            if (p_moveToFunction) selectFunctionOrDevByGuid(p_functGuid);
        }

        public void setPageOfFunctionByIndex(int p_functIndex, int p_pageIndex)
        {
            currentFunction = p_functIndex;
            currentPage = p_pageIndex;
            Item page = Page(p_functIndex, p_pageIndex);
            // As for functions, the canvas tells of another page shown only.
            if (page == null || page.Guid == shownPage) return;
            shownPage = page.Guid;
            fromUICurrentSelectedPageChanged?.Invoke(Function(p_functIndex).Guid, page.Guid);
        }

        public void setPagePropertyByIndex(int p_functIndex, int p_pageIndex, string p_attribute, string p_value) => Set(Page(p_functIndex, p_pageIndex), p_attribute, p_value);

        public string getDllInfo() => "calnoRelCanvas;" + GetType().Assembly.GetName().Version;

        public void updatePresenceOfWidget(bool p_present) { }

        public void setPagePropertyByGuid(string p_functId, string p_pageId, string p_attribute, string p_value) => Set(Find(p_pageId), p_attribute, p_value);

        public void selectObjectOfPage(int p_functIndex, int p_pageIndex, string p_objId, bool p_multiOn)
        {
            Item obj = Page(p_functIndex, p_pageIndex)?.Children.FirstOrDefault(o => o.Guid == p_objId);
            if (obj == null) return;
            if (!p_multiOn) selection.Clear();
            selection.Add(obj);
            fromUISelectedObjectChanged?.Invoke(Function(p_functIndex).Guid, p_pageIndex, p_objId, p_multiOn);
        }

        public void setShowGridEnable(bool p_enable) { }
        public void setShowGridEnable_1(string p_enable) { }

        public void selectGroupOfPage(int p_functIndex, int p_pageIndex, string p_groupId)
        {
            if (!groups.TryGetValue(p_groupId, out var ids)) return;
            selection.Clear();
            foreach (string id in ids) selectObjectOfPage(p_functIndex, p_pageIndex, id, true);
        }

        public void selectAllObjectsOfPage(int p_functIndex, int p_pageIndex)
        {
            selection.Clear();
            foreach (Item obj in Page(p_functIndex, p_pageIndex)?.Children.ToList() ?? new List<Item>())
                selectObjectOfPage(p_functIndex, p_pageIndex, obj.Guid, true);
        }

        public void setObjectOfPageToPosition(int p_functIndex, int p_pageIndex, string p_objId, float p_x, float p_y)
        {
            List<Item> objects = Page(p_functIndex, p_pageIndex)?.Children;
            Item obj = objects?.FirstOrDefault(o => o.Guid == p_objId);
            if (obj == null) return;
            Set(obj, "x", p_x.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Set(obj, "y", p_y.ToString(System.Globalization.CultureInfo.InvariantCulture));
            fromUIObjectPositionChanged?.Invoke(p_objId, (int)p_x, (int)p_y, objects.IndexOf(obj), objects.Count);
        }

        public void setSelectedObjectProperty(string p_attribute, string p_value) => selection.ForEach(o => Set(o, p_attribute, p_value));
        public void setObjectPropertyByGuid(string p_objId, string p_attribute, string p_value) => Set(Find(p_objId), p_attribute, p_value);
        public void setPortraitOrderForObject(string p_objId, int p_value) => Set(Find(p_objId), "portrait_order", p_value.ToString());

        public void addObjectToPageInFunction(int p_functIndex, int p_pageIndex, string p_objXml) => Page(p_functIndex, p_pageIndex)?.Children.Add(Parse(p_objXml));

        public void addNewDevice(string p_objXml)
        {
            Item function = Parse(p_objXml);
            functions[function.Index(functions.Keys.DefaultIfEmpty(0).Max() + 1)] = function;
            fromUIfuncCreated?.Invoke(function.Guid);
        }

        public void addPageToFunction(int p_functIndex, string p_objXml) => Function(p_functIndex)?.Children.Add(Parse(p_objXml));

        public void addPageToFunctionAtPos(int p_functIndex, string p_objXml, string p_indexPos)
        {
            List<Item> pages = Function(p_functIndex)?.Children;
            if (pages == null) return;
            int pos = int.TryParse(p_indexPos, out var n) ? Math.Max(0, Math.Min(n, pages.Count)) : pages.Count;
            pages.Insert(pos, Parse(p_objXml));
        }

        public void deleteSelectedObjects()
        {
            foreach (Item obj in selection)
                foreach (Item function in functions.Values)
                    foreach (Item page in function.Children.Where(p => p.Children.Remove(obj)))
                        fromUIObjectDeselected?.Invoke(function.Guid, page.Index(function.Children.IndexOf(page)), obj.Guid);
            selection.Clear();
        }

        public void removeGroup(string p_groupId) => groups.Remove(p_groupId);

        public void removeObjectsFromGroup(string p_groupId, string p_objsIds)
        {
            if (groups.TryGetValue(p_groupId, out var ids))
                ids.RemoveAll(p_objsIds.Split(';').Contains);
        }

        public void deleteObjectsInPageInFunction(int p_functIndex, int p_pageIndex, string p_objsIds)
        {
            string[] ids = p_objsIds.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            Page(p_functIndex, p_pageIndex)?.Children.RemoveAll(o => ids.Contains(o.Guid));
            selection.RemoveAll(o => ids.Contains(o.Guid));
        }

        public void deletePageInFunction(int p_functIndex, int p_pageIndex)
        {
            Item page = Page(p_functIndex, p_pageIndex);
            if (page != null) Function(p_functIndex).Children.Remove(page);
        }

        public void refreshPagesInFunction(string p_functId) { }

        public void addGroupToPageInFunction(int p_functIndex, int p_pageIndex, string p_groupId, string p_objsIds) =>
            groups[p_groupId] = p_objsIds.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();

        static void Move<T>(List<T> list, T item, bool toFront, bool all)
        {
            int i = list.IndexOf(item);
            if (i < 0) return;
            list.RemoveAt(i);
            int to = all ? (toFront ? list.Count : 0) : Math.Max(0, Math.Min(list.Count, toFront ? i + 1 : i - 1));
            list.Insert(to, item);
        }

        void MoveObject(int f, int p, string objId, bool toFront, bool all)
        {
            List<Item> objects = Page(f, p)?.Children;
            if (objects != null) Move(objects, objects.FirstOrDefault(o => o.Guid == objId), toFront, all);
        }

        void MovePage(int f, int p, bool toFront, bool all)
        {
            Item page = Page(f, p);
            if (page != null) Move(Function(f).Children, page, toFront, all);
        }

        public void sendObjectInPageBackward(int p_functIndex, int p_pageIndex, string p_objId, bool p_allBack) => MoveObject(p_functIndex, p_pageIndex, p_objId, false, p_allBack);
        public void sendPageInFunctionBackward(int p_functIndex, int p_pageIndex, bool p_allBack) => MovePage(p_functIndex, p_pageIndex, false, p_allBack);
        public void sendFunctionBackward(int p_functIndex, bool p_allBack) { }
        public void sendObjectInPageFrontward(int p_functIndex, int p_pageIndex, string p_objId, bool p_allFront) => MoveObject(p_functIndex, p_pageIndex, p_objId, true, p_allFront);
        public void sendPageInFunctionFrontward(int p_functIndex, int p_pageIndex, bool p_allFront) => MovePage(p_functIndex, p_pageIndex, true, p_allFront);
        public void sendFunctionFrontward(int p_functIndex, bool p_allFront) { }

        // What each alignment code (1 right, 2 left, 3 centre, 4 top, 5 bottom, 6 middle, 7 and 8 equal gaps,
        // 9 and 10 centred in the page) does along x and along y: see Align.
        static readonly int[] AlignX = { 0, 1, 2, 3, 0, 0, 0, 4, 0, 5, 0 }, AlignY = { 0, 0, 0, 0, 2, 1, 3, 0, 4, 0, 5 };

        static float Number(Item item, string attribute) =>
            item.Props.TryGetValue(attribute, out var s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : 0;

        /// <summary>
        /// The new starts along one axis: 1 to the far edge of the objects' span, 2 to its near edge,
        /// 3 centred on its middle, 4 spread with equal gaps, 5 the span centred in the page's length.
        /// </summary>
        static float[] Align(float[] start, float[] size, int how, float length)
        {
            float near = start.Min(), far = start.Select((s, i) => s + size[i]).Max();
            float gap = (far - near - size.Sum()) / Math.Max(1, start.Length - 1), at = near;
            float[] result = start.Select((s, i) => how == 1 ? far - size[i] : how == 2 ? near : how == 3 ? (near + far - size[i]) / 2 : how == 5 ? s + (length - far - near) / 2 : s).ToArray();
            if (how == 4)
                foreach (int i in Enumerable.Range(0, start.Length).OrderBy(i => start[i]))
                {
                    result[i] = at;
                    at += size[i] + gap;
                }
            return result;
        }

        // Moves the selected objects and tells of each move as after a drag, the last one ending the batch.
        public void alignSelectedObjects(int p_option)
        {
            if (selection.Count == 0 || p_option < 1 || p_option >= AlignX.Length) return;
            float[] x = Align(selection.Select(o => Number(o, "posX")).ToArray(), selection.Select(o => Number(o, "obj_width")).ToArray(), AlignX[p_option], pageSize.Width);
            float[] y = Align(selection.Select(o => Number(o, "posY")).ToArray(), selection.Select(o => Number(o, "obj_height")).ToArray(), AlignY[p_option], pageSize.Height);
            List<Item> moved = selection.ToList();
            for (int i = 0; i < moved.Count; i++)
            {
                Set(moved[i], "posX", ((int)x[i]).ToString());
                Set(moved[i], "posY", ((int)y[i]).ToString());
                fromUIObjectPositionChanged?.Invoke(moved[i].Guid, (int)x[i], (int)y[i], i, moved.Count);
            }
        }
        public void reorderPortraitList() { }
        public void addResourceToTable(string p_fileName) => resources.Add(p_fileName);
        public void setInterfaceScreenSize(int p_width, int p_height) { }

        public void setCurrentProjectClosed()
        {
            functions.Clear();
            selection.Clear();
            groups.Clear();
            ProjectPath = shownPage = null;
        }

        Size pageSize;
        public void setProjectViewSize(int p_width, int p_height) => Size = pageSize = new Size(p_width, p_height);

        public void captureScreenToFile(string p_fileName, bool p_complete)
        {
            bool saved = false;
            try
            {
                using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
                {
                    DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    bitmap.Save(p_fileName);
                }
                saved = true;
            }
            catch (Exception ex)
            {
                fromUIConsoleMessage?.Invoke(ex.Message);
            }
            fromUICaptureScreenEndStatus?.Invoke(saved);
        }

        public void setSnapGrid(bool p_snap, int p_grid_size) => SnapGridSize = p_snap ? p_grid_size : 0;

        // The canvas reads the project's pages, popups and objects from its file in that folder.
        public void setProjectPath(string p_path, int p_themeInd)
        {
            setCurrentProjectClosed();
            string file = Path.Combine(p_path, "cfg.xml");
            XmlDocument project = new XmlDocument();
            if (File.Exists(file)) project.Load(file);
            foreach (XmlElement element in project.SelectNodes("/*/Functions/Function"))
            {
                Item function = Read(element);
                functions[function.Index(functions.Count)] = function;
                foreach (XmlElement page in element.SelectNodes("Page"))
                    function.Children.Add(ReadObjects(Read(page), page));
            }
            foreach (XmlElement popup in project.SelectNodes("/*/Popups/Popup"))
                PopupFunction().Children.Add(ReadObjects(Read(popup), popup));
            ProjectPath = p_path;
            Theme = p_themeInd;
            fromUIProjectLoaded?.Invoke();
        }

        public void set_value_2(int p_val) => setValue(p_val);
        public void about() { }
        public void setValue(int p_i) => valueChanged?.Invoke();

        public void setPopupByGuid(string p_guidPopup)
        {
            Item popup = PopupFunction().Children.FirstOrDefault(p => p.Guid == p_guidPopup);
            if (popup != null) fromUICurrentSelectedPageChanged?.Invoke(PopupFunction().Guid, shownPopup = popup.Guid);
        }

        public void createNewPopup(string p_objXml) => PopupFunction().Children.Add(Parse(p_objXml));
        public void setPopupPropertyByGuid(string p_popupGuid, string p_attribute, string p_value) => Set(Find(p_popupGuid), p_attribute, p_value);
        public void deletePopup(string p_popupGuid) => PopupFunction().Children.RemoveAll(p => p.Guid == p_popupGuid);
        public void deleteAllPopups() => PopupFunction().Children.Clear();
        // The advice tells that a shown popup was closed; with none shown there is nothing to tell.
        string shownPopup;
        public void closeAllPopup()
        {
            if (shownPopup == null) return;
            shownPopup = null;
            allPopupsAreClosedAdvice?.Invoke();
        }
        public void changeIsHiddenOfGroup(string p_groupGuid, bool p_isHidden) { }
        public void changeProductLine(string p_lineName, string p_devGuid) => changingLineEnded?.Invoke(p_lineName);

        public void removeDevice(string p_devGuid)
        {
            int key = functions.Where(f => f.Value.Guid == p_devGuid).Select(f => f.Key).DefaultIfEmpty(int.MinValue).First();
            bool removed = functions.Remove(key);
            fromUIfuncDeleted?.Invoke(removed, p_devGuid);
        }

        public void selectFunctionOrDevByGuid(string p_guidToCheck)
        {
            foreach (var f in functions.Where(f => f.Value.Guid == p_guidToCheck).ToList())
                setFunctionByIndex(f.Key);
        }

        public void installNewFontTTF(string p_fontPath, string p_fontName, int p_indexFont) => fromUIFontInstalledStatus?.Invoke(File.Exists(p_fontPath));
        public void changeSendMousePositionEnable(bool p_option) => sendMousePosition = p_option;
        public void changeAlertColorHeader(string p_newColor) { }
        public void changeAlertHeaderVisible(bool p_statusVis) { }
        public void showHeaderPro(bool p_statusVis) => HeaderShown = p_statusVis;
        #endregion

        #region IQElrivexAxEvents_Event
        public event IQElrivexAxEvents_valueChangedEventHandler valueChanged;
        public event IQElrivexAxEvents_fromUIConsoleMessageEventHandler fromUIConsoleMessage;
        public event IQElrivexAxEvents_fromUIProjectLoadedEventHandler fromUIProjectLoaded;
        public event IQElrivexAxEvents_fromUICurrentSelectedFunctionChangedEventHandler fromUICurrentSelectedFunctionChanged;
        public event IQElrivexAxEvents_fromUICurrentSelectedPageChangedEventHandler fromUICurrentSelectedPageChanged;
        public event IQElrivexAxEvents_fromUISelectedObjectChangedEventHandler fromUISelectedObjectChanged;
        public event IQElrivexAxEvents_fromUIObjectDeselectedEventHandler fromUIObjectDeselected;
        public event IQElrivexAxEvents_fromUIObjectPositionChangedEventHandler fromUIObjectPositionChanged;
        public event IQElrivexAxEvents_fromUIObjectSizeChangedEventHandler fromUIObjectSizeChanged;
        public event IQElrivexAxEvents_fromUIRequestProjectPathEventHandler fromUIRequestProjectPath;
        public event IQElrivexAxEvents_allPopupsAreClosedAdviceEventHandler allPopupsAreClosedAdvice;
        public event IQElrivexAxEvents_fromUICaptureScreenEndStatusEventHandler fromUICaptureScreenEndStatus;
        public event IQElrivexAxEvents_fromUIAdvicePageReadyEventHandler fromUIAdvicePageReady;
        public event IQElrivexAxEvents_changingLineEndedEventHandler changingLineEnded;
        public event IQElrivexAxEvents_fromUIfuncDeletedEventHandler fromUIfuncDeleted;
        public event IQElrivexAxEvents_fromUIfuncCreatedEventHandler fromUIfuncCreated;
        public event IQElrivexAxEvents_fromUImouseMovedEventHandler fromUImouseMoved;
        public event IQElrivexAxEvents_fromUIFontInstalledStatusEventHandler fromUIFontInstalledStatus;
        #endregion
    }
}
