/*
 * Creates and deletes UI objects on pages and popups, keeping the project XML, the tree views and
 * the external component's object list in step, and records each addition for undo.
 * CreateAndSetupObject resolves a type name, builds the object under the container's XML node,
 * adds a tree node whose Name is the object's guid, registers it through
 * m_AddObjectToPageInFuntion and pushes an undo entry. DeleteUIObject reverses the same steps,
 * finding the tree node by that guid. A nested layered form draws an update balloon with per-pixel
 * alpha. The remaining methods build dictionaries of components (pro line and trend line
 * functions, popups, address book entries, web browsers, MQTT gateways, languages), apply
 * translated values behind a guard held in shared static fields, and forward undo and redo data to
 * the restore routines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using System.Drawing.Design;
using UIComponents;
using UIComponents.UIGroups;
using calnoRel;

using Svg;
using System.Data.SQLite;
using System.Threading;
using sysComponents;
using commComponents;
using Ionic.Zip;
using System.Collections.Generic;
using System.Data;
using LordaLix.Clipboard;
using System.Linq;
using LordaLix.TranslatorTool;
using LordaLix.TranslatorTool.Culture;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;
using System.Timers;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// When true, ApplyTranslate skips the first-item guard and timer and applies the value
        /// directly, just as it does when a TranslatorForm is open.
        /// </summary>
        public static bool FROM_LANGUAGES_CONTEXT_MENU_STRIP_FLAG = false;
        static bool SelTraceEnabled = false;
        static int _selTraceSeq = 0;
        /// <summary>
        /// A unique object used only for its identity, so a tag can be matched against it by
        /// reference.
        /// </summary>
        static readonly object DragPreviewTag = new object();

        /// <summary>
        /// Built once, when the type is initialised, from a fixed prefix and the three-part version
        /// string.
        /// </summary>
        static String _defaultApplicationName = "Elrivex UP Configurator ver. " + GetAppVersion3Digits();
        public static int currentTheme = 0;
        public static bool EnableTreeViewSelectionEvent = false;
        /// <summary>
        /// The objects currently selected; DeleteUIObject takes a deleted object out of this set.
        /// </summary>
        HashSet<UIflashObj> selected_objs;
        public static bool AddingProduct = false;
        public static bool ChangingLine = false;
        public static bool EnableTreeViewSelectionEventGlobally = false;
        /// <summary>
        /// Computed once at static initialisation, so a later change of the projects container
        /// directory does not change this path.
        /// </summary>
        public static String fileCfgTmp = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory + "\\~cfg.xml";
        public static XmlNode currSelNode = null;
        public static bool prevent_grid_refresh = false;

        /// <summary>
        /// Called by CreateAndSetupObject with the function index, page index and XML description
        /// of each new object, so it must be assigned before any object is created.
        /// </summary>
        private commComponents.d_AddObjectToPageInFuntion m_AddObjectToPageInFuntion;

        /// <summary>
        /// Used by DeleteUIObject to drop an object's guid from its function and page.
        /// </summary>
        private QElrivexAx elrivex;

        /// <summary>
        /// Returns the new UIflashObj, or null when the type cannot be resolved, the container is
        /// neither a Pagina_class nor a PopupItem, object creation fails or initWithPage fails. On
        /// these failures nothing has been appended to the XML or the tree yet. On success the XML
        /// node, tree node, registration and undo entry are all in place.
        /// </summary>
        public object CreateAndSetupObject(string typeName, object objectContainer, string initialName = null, Point? initialPosition = null)
        {
            // With throwOnError false this returns null instead of throwing. Without an assembly
            // qualifier it only searches the calling assembly and the core library, so the
            // fallbacks below are needed.
            var objType = Type.GetType(typeName, false, true);
            if (objType == null)
            {
                // First fallback: ask every loaded assembly for the full name, case-insensitively.
                // An assembly that throws counts as no match.
                objType = AppDomain.CurrentDomain.GetAssemblies()
                             .Select(a => { try { return a.GetType(typeName, false, true); } catch { return (Type)null; } })
                             .FirstOrDefault(tt => tt != null);
                // Last resort: match only the simple name, so "A.B.UIButton" matches any loaded
                // type named UIButton. The first match in assembly enumeration order wins.
                if (objType == null && typeName.Contains("."))
                {
                    string shortName = typeName.Split('.').Last();
                    objType = AppDomain.CurrentDomain.GetAssemblies()
                                 .SelectMany(a => { try { return a.GetTypes(); } catch { return Type.EmptyTypes; } })
                                 .FirstOrDefault(tt => string.Equals(tt.Name, shortName, StringComparison.OrdinalIgnoreCase));
                }
            }
            if (objType == null)
                return null;

            // Exactly one of these casts succeeds for a valid container; the other stays null.
            Pagina_class page = objectContainer as Pagina_class;
            PopupItem popup = objectContainer as PopupItem;
            if (page == null && popup == null)
                return null;

            XmlNode parentXNode = page?.my_node ?? popup?.my_node;

            // The -1 branch cannot be reached here, because the check above returned when both
            // casts were null.
            int pageIndex = page != null ? page.m_index : (popup != null ? popup.m_index : -1);
            // Popups have no function index of their own and share the QT_POPUPS_FUNCTION value.
            int funcIndex = page != null ? page.m_funct_index : QT_POPUPS_FUNCTION;

            var flashObjTmp = (UIflashObj)GetNewObject(objType);
            if (flashObjTmp == null)
                return null;

            // For trend line functions, swap to the TypeForTrendLine subclass.
            if (funcIndex >= 20 && flashObjTmp.TypeForTrendLine != null
                && flashObjTmp.GetType() != flashObjTmp.TypeForTrendLine) {
                // objType is updated too, so the icon lookup below uses the subclass's full name.
                // The first instance is discarded.
                objType = flashObjTmp.TypeForTrendLine;
                flashObjTmp = (UIflashObj)GetNewObject(objType);
            }
            // Delegates are wired before initWithPage, so anything the object does while
            // initialising can already reach the form.
            setDelegatesToUIComp(flashObjTmp);

            // The index is taken per HTML name, so objects of the same kind get distinct indices.
            int nextAvailableIndex = _primaryFlashCfgFile.getNextAvailableIndexForObject(flashObjTmp.getHtmlName());
            int numPorXXX = _primaryFlashCfgFile.getPortraitPositionForObject(parentXNode);

            // initWithPage builds my_node but does not attach it. A false result returns before
            // anything is appended.
            if (!flashObjTmp.initWithPage((XmlElement)parentXNode, nextAvailableIndex, numPorXXX, null))
                return null;

            // If a specific drop point was given, override the default initialized position.
            if (initialPosition.HasValue)
            {
                ((XmlElement)flashObjTmp.my_node).SetAttribute("posX", initialPosition.Value.X.ToString());
                ((XmlElement)flashObjTmp.my_node).SetAttribute("posY", initialPosition.Value.Y.ToString());
                // Both the XML attributes and the Posizione property are set, so the saved data
                // and the live object agree on the drop point.
                flashObjTmp.Posizione = initialPosition.Value;
            }
            parentXNode.AppendChild(flashObjTmp.my_node);

            // IndexOfKey gives -1 when no image is keyed by the type's full name.
            int imgIdx = treeViewIcons.Images.IndexOfKey(objType.FullName);

            // The label is the description, a dash, then initialName or the default label, for
            // example "Button - Start".
            TreeNode flashObjTreeNode = new TreeNode(flashObjTmp.getDescription()
                + " - " + (string.IsNullOrEmpty(initialName) ? flashObjTmp.getDefaultLabel() : initialName),
                imgIdx, imgIdx);
            // The guid as Name is what lets DeleteUIObject find this node with Nodes.Find.
            flashObjTreeNode.Name = flashObjTmp._guid;
            flashObjTreeNode.Tag = flashObjTmp;

            flashObjTmp.tr_node = flashObjTreeNode;

            // Apply initialName to the object.
            if (!string.IsNullOrEmpty(initialName))
                flashObjTmp.Etichetta = initialName;

            // The container's own tree node; when it is null the object gets no place in any tree
            // view.
            TreeNode parentTrNode = page?.tr_node ?? popup?.tr_node;
            if (parentTrNode != null)
            {
                parentTrNode.Nodes.Add(flashObjTreeNode);
                if (!parentTrNode.IsExpanded)
                    parentTrNode.Expand();
            }

            try
            {
                // Assigning the property to itself runs its setter again with the current value,
                // so whatever the setter does also runs for the new object. Any exception it
                // throws is ignored.
                flashObjTmp.Graphic = flashObjTmp.Graphic;
            }
            catch (Exception ex) { }

            // Registration happens only after the XML node and tree node are attached.
            m_AddObjectToPageInFuntion(funcIndex, pageIndex, flashObjTmp.getDescriptionXml(), flashObjTmp);

            // If this object supports integrated text and the user selected a default
            // position in the settings, assign it once the window message loop runs.
            if (flashObjTmp.SupportIntegratedText() &&
                commComponents.commonDefs.InitialTextPosition != 0)
            {
                // The setting is cast to the position enum. BeginInvoke defers the assignment
                // until the message loop next runs, after this method has returned.
                UISceneTextPosition initialPos = (UISceneTextPosition)commComponents.commonDefs.InitialTextPosition;
                this.BeginInvoke((MethodInvoker)delegate
                {
                    flashObjTmp.text_position = initialPos;
                });
            }

            // The container's parent tree node, stored so the undo step can put the object back in
            // the same place.
            TreeNode groupTreeNode = parentTrNode?.Parent;

            // The backup holds the node's index, its XML node, its tree node and both ancestor
            // tree nodes, which is what ReverseAddUIObject gets.
            var groupBackupInfo = new UIflashObjBackup(flashObjTmp.tr_node.Index, flashObjTmp.my_node, flashObjTreeNode, parentTrNode, groupTreeNode);
            // The undo label is formatted with the object's _name.
            PushUndo(new UndoMethods.UndoRedoOperation<UIflashObjBackup>(a => ReverseAddUIObject(a)), groupBackupInfo, string.Format(LordaLix.Properties.MyResources.UndoAddObject, flashObjTmp._name));
            return flashObjTmp;
        }

        /// <summary>
        /// Returns false when the argument is not a UIflashObj, has no my_node, or when any step
        /// throws. Steps finished before an exception are not rolled back.
        /// </summary>
        public bool DeleteUIObject(object uiObject)
        {
            if (!(uiObject is UIflashObj obj))
                return false;

            if (obj.my_node == null)
                return false;

            try
            {
                // These values are read before removal, while the object is still intact.
                int functionIndex = obj.m_funct_index;
                int pageIndex = obj.m_page_index;
                string guidOfObject = obj._guid;

                // A detached node has no parent to remove it from, so its children and attributes
                // are cleared instead.
                XmlNode objMyNodeParentNode = obj.my_node.ParentNode;
                if (objMyNodeParentNode != null)
                {
                    objMyNodeParentNode.RemoveChild(obj.my_node);
                }
                else
                {
                    obj.my_node.RemoveAll();
                }

                if (obj.tr_node != null)
                {
                    // Find searches recursively by Name, which is the guid. The trend line tree is
                    // searched only when the pro line tree has no match, and every match found is
                    // removed.
                    var searchResultNodes = proLineTreeView.Nodes.Find(guidOfObject, true);
                    if (searchResultNodes.Length == 0)
                        searchResultNodes = trendLineTreeView.Nodes.Find(guidOfObject, true);

                    if (searchResultNodes.Length > 0)
                    {
                        foreach (var node in searchResultNodes)
                            node.Remove();
                    }
                    else
                    {
                        // When neither tree has the guid, the object's own tree node is removed
                        // directly and any error is ignored.
                        try
                        {
                            obj.tr_node.Remove();
                        }
                        catch (Exception ex) { }
                    }
                }

                // The guid is passed as one semicolon-terminated entry.
                elrivex.deleteObjectsInPageInFunction(functionIndex, pageIndex, guidOfObject + ";");

                if (selected_objs.Contains(obj))
                    selected_objs.Remove(obj);

                obj.TryGetOwnGroup(out _);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Borderless layered form that displays the update notification balloon.
        /// Each frame is rendered into a 32-bit ARGB Bitmap and composited via native
        /// UpdateLayeredWindow(ULW_ALPHA) with AC_SRC_ALPHA, so the window's per-pixel
        /// alpha channel is used.
        /// </summary>
        private partial class UpdateBalloonPopupForm : Form
        {
            // UpdateLayeredWindow blend params: AC_SRC_OVER + AC_SRC_ALPHA per-pixel alpha blend.
            private const byte AC_SRC_OVER = 0x00;
            /// <summary>
            /// Tells UpdateLayeredWindow that the source bitmap has its own per-pixel alpha.
            /// </summary>
            private const byte AC_SRC_ALPHA = 0x01;
            /// <summary>
            /// Makes UpdateLayeredWindow use the BLENDFUNCTION rather than a colour key, so the
            /// crKey argument of 0 is not used for transparency.
            /// </summary>
            private const int ULW_ALPHA = 0x00000002;

            /// <summary>
            /// Native user32 and gdi32 entry points needed to push a bitmap into a layered window.
            /// SetLastError lets a failure code be read through Marshal.GetLastWin32Error.
            /// </summary>
            [DllImport("user32.dll", SetLastError = true, ExactSpelling = true)]
            private static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst,
                ref System.Drawing.Point pptDst, ref System.Drawing.Size psize,
                IntPtr hdcSrc, ref System.Drawing.Point pptSrc, int crKey,
                ref BLENDFUNCTION pblend, int dwFlags);
            [DllImport("gdi32.dll", SetLastError = true, ExactSpelling = true)]
            private static extern IntPtr CreateCompatibleDC(IntPtr hDC);
            [DllImport("gdi32.dll", SetLastError = true, ExactSpelling = true)]
            private static extern bool DeleteDC(IntPtr hdc);
            [DllImport("gdi32.dll", ExactSpelling = true)]
            private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
            [DllImport("gdi32.dll", SetLastError = true, ExactSpelling = true)]
            private static extern bool DeleteObject(IntPtr hObject);
            [DllImport("user32.dll", ExactSpelling = true)]
            private static extern IntPtr GetDC(IntPtr hWnd);
            [DllImport("user32.dll", ExactSpelling = true)]
            private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

            /// <summary>
            /// The two strings drawn on each render; they are fixed at construction.
            /// </summary>
            private readonly string _versionText;
            private readonly string _bodyText;
            private readonly Action _onClickAction;

            // The window should NOT steal focus from the main form when shown.
            protected override bool ShowWithoutActivation => true;

            protected override CreateParams CreateParams
            {
                get
                {
                    var cp = base.CreateParams;
                    // WS_EX_NOACTIVATE = never steals focus. WS_EX_LAYERED = per-pixel alpha
                    // supplied through UpdateLayeredWindow.
                    cp.ExStyle |= 0x08000000;  // WS_EX_NOACTIVATE
                    cp.ExStyle |= 0x00080000;  // WS_EX_LAYERED
                    return cp;
                }
            }

            /// <summary>
            /// The size is fixed at 244 by 72 and StartPosition is Manual, so the caller must set
            /// Location. TopMost keeps the balloon above other windows, and the hand cursor marks
            /// it as clickable.
            /// </summary>
            public UpdateBalloonPopupForm(string versionText, string bodyText, Action onClickAction)
            {
                _versionText = versionText;
                _bodyText = bodyText;
                _onClickAction = onClickAction;

                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                TopMost = true;

                this.DoubleBuffered = true;
                this.Cursor = Cursors.Hand;

                Size = new System.Drawing.Size(244, 72);
            }

            /// <summary>
            /// Renders the balloon into a 32-bit ARGB Bitmap at the window's current size, then
            /// pushes it via UpdateLayeredWindow. Called from OnVisibleChanged and
            /// OnLocationChanged.
            /// </summary>
            public void RenderLayeredBalloon()
            {
                int w = Width, h = Height;
                // A zero or negative size would make the Bitmap constructor throw, so nothing is
                // drawn.
                if (w <= 0 || h <= 0) return;

                using (var bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                        // Clear to fully transparent so the margin stays transparent, then fill the
                        // card opaque inside it.
                        g.Clear(Color.Transparent);

                        // Card rect with 1 px margin so the path border renders intact (the outer
                        // pixel column would otherwise be clipped at the buffer edge).
                        int cardX = 1, cardY = 1;
                        // With the default 244 by 72 size the card is 241 by 69 at (1,1). Its
                        // right edge at x=242 and bottom at y=70 stay inside the bitmap, so the
                        // outline is not clipped.
                        int cardW = w - 3, cardH = h - 3;
                        // CreateBalloonPath supplies the card's outline. The same path is filled
                        // and then stroked, and it is disposed afterwards.
                        using (var path = CreateBalloonPath(cardX, cardY, cardW, cardH))
                        {
                            // Card body.
                            using (var brush = new SolidBrush(Color.White))
                            {
                                g.FillPath(brush, path);
                            }
                            // Soft 1 px gray outline.
                            using (var pen = new Pen(Color.FromArgb(170, 170, 170), 1f))
                            {
                                g.DrawPath(pen, path);
                            }
                        }

                        // Blue circle with white 'i' — anchored top-left inside the padding.
                        var circleRect = new Rectangle(14, 12, 22, 22);
                        // Filled circle behind the letter; it spans x 14 to 36 and y 12 to 34.
                        using (var brush = new SolidBrush(Color.FromArgb(0, 120, 215)))
                        {
                            g.FillEllipse(brush, circleRect);
                        }
                        using (var italic = new Font("Georgia", 11, FontStyle.Bold))
                        using (var textBrush = new SolidBrush(Color.White))
                        {
                            // The letter is centred both ways inside the circle's rectangle.
                            var iFormat = new StringFormat
                            {
                                Alignment = StringAlignment.Center,
                                LineAlignment = StringAlignment.Center
                            };
                            g.DrawString("i", italic, textBrush,
                                new RectangleF(circleRect.X, circleRect.Y, circleRect.Width, circleRect.Height), iFormat);
                        }

                        // Text block — version bold dark blue, body 8.5pt gray.
                        using (var bold = new Font(SystemFonts.DefaultFont.FontFamily, 9.5f, FontStyle.Bold))
                        using (var brush = new SolidBrush(Color.FromArgb(0, 102, 204)))
                        {
                            // x=43 places the text 7 px right of the circle's right edge at 36.
                            // The body line below starts 20 px lower, at y=32.
                            g.DrawString(_versionText, bold, brush, 43, 12);
                        }
                        using (var small = new Font(SystemFonts.DefaultFont.FontFamily, 8.5f, FontStyle.Regular))
                        using (var brush = new SolidBrush(Color.FromArgb(0x32, 0x32, 0x32)))
                        {
                            g.DrawString(_bodyText, small, brush, 43, 32);
                        }
                    }

                    // Layered windows exist only on Windows: elsewhere the card is the form's background.
                    if (Environment.OSVersion.Platform != PlatformID.Win32NT) { BackgroundImage?.Dispose(); BackgroundImage = (Bitmap)bmp.Clone(); return; }

                    // Composite the rendered bitmap into the layered window. Use the screen DC.
                    IntPtr screenDC = GetDC(IntPtr.Zero);
                    // Memory DC compatible with the screen. It holds the GDI bitmap that
                    // UpdateLayeredWindow reads as its source.
                    IntPtr memDC = CreateCompatibleDC(screenDC);
                    IntPtr hBitmap = IntPtr.Zero;
                    IntPtr hOld = IntPtr.Zero;
                    try
                    {
                        // GetHbitmap creates a separate GDI bitmap from the GDI+ image, which must
                        // later be freed with DeleteObject.
                        hBitmap = bmp.GetHbitmap(Color.FromArgb(0));
                        // The DC's previous object is kept so it can be selected back before the
                        // bitmap is deleted.
                        hOld = SelectObject(memDC, hBitmap);

                        var size = new System.Drawing.Size(w, h);
                        var srcLoc = new System.Drawing.Point(0, 0);
                        // The form's screen position is passed as the destination, so the window
                        // is placed there together with the new content.
                        var dstLoc = Location;
                        // A constant alpha of 0xFF adds no overall fading, so only the bitmap's
                        // own alpha decides what shows.
                        var blend = new BLENDFUNCTION
                        {
                            BlendOp = AC_SRC_OVER,
                            BlendFlags = 0,
                            SourceConstantAlpha = 0xFF,
                            AlphaFormat = AC_SRC_ALPHA
                        };

                        UpdateLayeredWindow(Handle, screenDC, ref dstLoc, ref size, memDC, ref srcLoc, 0, ref blend, ULW_ALPHA);
                    }
                    finally
                    {
                        // Cleanup runs even when a call throws: release the screen DC, reselect
                        // the old object, delete the bitmap, then delete the memory DC.
                        ReleaseDC(IntPtr.Zero, screenDC);
                        if (hBitmap != IntPtr.Zero) { SelectObject(memDC, hOld); DeleteObject(hBitmap); }
                        DeleteDC(memDC);
                    }
                }
            }

            protected override void OnVisibleChanged(EventArgs e)
            {
                base.OnVisibleChanged(e);
                // A layered window shows nothing until its content is pushed, so the balloon is
                // rendered each time it becomes visible.
                if (Visible) RenderLayeredBalloon();
            }

            protected override void OnLocationChanged(EventArgs e)
            {
                base.OnLocationChanged(e);
                // Moving the form renders again so the layered content follows the new Location.
                if (Visible) RenderLayeredBalloon();
            }
        }

        /// <summary>
        /// The Win32 broadcast handle value, which addresses all top-level windows when passed to
        /// message-sending functions.
        /// </summary>
        static IntPtr HWND_BROADCAST = new IntPtr(0xFFFF);

        /// <summary>
        /// Helper windows; the SetResources wrappers below forward to them and assume they have
        /// been created.
        /// </summary>
        private AddObjForm _addObjectsForm;
        private ClipboardUI _clipboardUI;
        private SearchKnxWindow _searchKnxGroupForm;

        private void SearchKnxGroupsForm_SetResources()
        {
            _searchKnxGroupForm.SetResources();
        }

        private void AddObjForm_SetResources()
        {
            _addObjectsForm.SetResources();
        }

        private void ClipboardUI_SetResources()
        {
            _clipboardUI.SetResources();
        }

        private void HideTrendLineTab()
        {
            // Removing the page from the collection hides it; ShowTrendLineTab puts the same page
            // back.
            mainTabControl.TabPages.Remove(interfaceProLineTabPage);
        }

        private void HideExportForProLineMenuItem()
        {
            deployOrUploadToolStripButton.DropDownItems.Remove(ExportForProLineMenuItem);
        }

        private void ShowTrendLineTab()
        {
            // Inserted at index 0, so the page becomes the first tab again.
            mainTabControl.TabPages.Insert(0, interfaceProLineTabPage);
        }

        private void MakeTextBoxSearchEnabled()
        {
            searchTextBox.Enabled = true;
        }

        private void DoActionFormOpenClosedEvent()
        {
            // Calls the handler with a null sender and null arguments, so formOpen_Closed must not
            // depend on either.
            formOpen_Closed(null, null);
        }
        private void DoActionUIPropertyGrid_SortChanged(PropertyGrid grid)
        {
            // The grid argument is not used; the default sort order is always reapplied.
            ApplyDefaultSorting();
        }

        /// <summary>
        /// Returns an empty dictionary when no project is loaded or a ProjectWizard is open.
        /// Otherwise the keys are function guids plus the header keys "~" and "~~", whose entries
        /// have index -1 and IsGroup set.
        /// </summary>
        private Dictionary<string, ComponentInfo> GetProLineComponents()
        {
            var retComponent = new Dictionary<string, ComponentInfo>();

            if (ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject == null)
                return retComponent;

            bool isOpenWizard = false;
            // Stops at the first open ProjectWizard; if none is open the flag ends false.
            foreach (var openForm in Application.OpenForms)
            {
                isOpenWizard = openForm.GetType() == typeof(ProjectWizard);
                if (isOpenWizard)
                    break;
            }
            if (isOpenWizard)
                return retComponent;

            // The pro line header and its functions are listed only when more than two tab pages
            // exist.
            if (mainTabControl.TabPages.Count > 2)
            {
                ComponentInfo group = new ComponentInfo("Pro Line", -1, false);
                group.IsGroup = true;
                group.lineType = LineTypeEnum.ProLine;
                retComponent.Add("~", group);

                foreach (TreeNode objForm in proLineTreeView.Nodes[0].Nodes)
                {
                    // IsSubclassOf excludes a Tag whose type is exactly FunctionBaseClass. Pro
                    // line entries take _index, while trend line entries below take index.
                    if (objForm.Tag.GetType().IsSubclassOf(typeof(FunctionBaseClass)))
                    {
                        var func = objForm.Tag as FunctionBaseClass;
                        ComponentInfo c = new ComponentInfo(func.name, func._index, func.act);
                        c.lineType = LineTypeEnum.ProLine;
                        // Dictionary.Add throws on a repeated key, so every guid must be unique
                        // across both lines and must not equal a header key.
                        retComponent.Add(func._guid, c);
                    }
                }
            }


            // Only the trend line header depends on the tab count; the trend line functions below
            // are added whatever the count.
            if (mainTabControl.TabPages.Count > 2)
            {
                ComponentInfo group = new ComponentInfo("Trend Line", -1, false);
                group.IsGroup = true;
                group.lineType = LineTypeEnum.TrendLine;
                retComponent.Add("~~", group);
            }
            foreach (TreeNode objForm in trendLineTreeView.Nodes[0].Nodes)
            {
                if (objForm.Tag.GetType().IsSubclassOf(typeof(FunctionBaseClass)))
                {
                    var func = objForm.Tag as FunctionBaseClass;

                    ComponentInfo c = new ComponentInfo(func.name, func.index, func.act);
                    c.lineType = LineTypeEnum.TrendLine;
                    retComponent.Add(func._guid, c);
                }
            }

            return retComponent;
        }

        private Dictionary<string, ComponentInfo> GetPopupComponents()
        {
            var retComponent = new Dictionary<string, ComponentInfo>();

            // Entries are keyed by each popup's tree node Name and are always marked active; with
            // no popup container the dictionary is empty.
            if (PopupItemManager.ExistContainer(out var popupContainer))
            {
                foreach (TreeNode popupNode in popupContainer.Nodes)
                {
                    var popup = (PopupItem)popupNode.Tag;
                    ComponentInfo c = new ComponentInfo(popup.name, popup.index, true);
                    retComponent.Add(popupNode.Name, c);
                }
            }

            return retComponent;
        }


        /// <summary>
        /// Keyed by the address book index as a string. Null entries are skipped, and for a
        /// repeated index only the first entry is kept.
        /// </summary>
        private Dictionary<string, ComponentInfo> GetLOGICComponents()
        {
            var retComponent = new Dictionary<string, ComponentInfo>();

            if (this.sysNode != null)
            {
                sysComponents.SysComp sysComponent = this.sysNode.Tag as sysComponents.SysComp;

                if (sysComponent != null && sysComponent.address_book != null)
                {
                    foreach (SysAddressBook obj in sysComponent.address_book)
                    {
                        if (obj != null)
                        {
                            if (!retComponent.ContainsKey(obj.index.ToString()))
                                retComponent.Add(obj.index.ToString(), new ComponentInfo(obj.name, obj.index, true));
                        }
                    }
                }
            }

            return retComponent;
        }

        /// <summary>
        /// Unlike the other getters, this returns null rather than an empty dictionary when there
        /// are no web browser nodes. Each ComponentInfo index is the tree node's position among its
        /// siblings, not an object index.
        /// </summary>
        private Dictionary<string, ComponentInfo> GetWEBComponents()
        {
            var webnodes = GetAllNodesOfType(typeof(UIWebBrowser));
            if (webnodes.Count() == 0)
                return null;
            // ToDictionary throws if two nodes share a Name.
            return webnodes.ToDictionary(key => key.Name, val => new ComponentInfo(((UIWebBrowser)val.Tag).Etichetta, val.Index, true));
        }

        private Dictionary<string, SysGatewayMQTTServerInterfaces> GetMQTTServerInterfacesDictionary()
        {
            //Controlli sui cicli (ad esempio viene invocata prima del caricamento comopleto della struttura in systree
            if (sysNode == null)
                return new Dictionary<string, SysGatewayMQTTServerInterfaces>();

            // Only the first SysGatewayMQTTServer found below the system node is used.
            var serverMqttNode = FindFirstSystemObjectRecursively(sysNode, typeof(SysGatewayMQTTServer));

            if (serverMqttNode == null)
                return new Dictionary<string, SysGatewayMQTTServerInterfaces>();

            var serverMqttNodeSysComp = (SysGatewayMQTTServer)serverMqttNode.Tag;
            // A null interface list makes this comparison false, so the empty dictionary is
            // returned.
            if (serverMqttNodeSysComp.SysGatewayMQTTServerInterfaces?.Count > 0)
            {
                var dictToRet = new Dictionary<string, SysGatewayMQTTServerInterfaces>();
                foreach (SysGatewayMQTTServerInterfaces val in serverMqttNodeSysComp.SysGatewayMQTTServerInterfaces)
                {
                    // Keyed by each interface's Guid; a repeated Guid makes Add throw.
                    dictToRet.Add(val.Guid, val);
                }
                return dictToRet;
            }
            else
                return new Dictionary<string, SysGatewayMQTTServerInterfaces>();

        }

        private Dictionary<string, string> GetMQTTServerUsernameAndPasswordDictionary()
        {
            //Controlli sui cicli (ad esempio viene invocata prima del caricamento comopleto della struttura in systree
            if (sysNode == null)
                return new Dictionary<string, string>();

            var serverMqttNode = FindFirstSystemObjectRecursively(sysNode, typeof(SysGatewayMQTTServer));

            if (serverMqttNode == null)
                return new Dictionary<string, string>();

            var serverMqttNodeSysComp = (SysGatewayMQTTServer)serverMqttNode.Tag;

            // Returns the value of the server's UsernameAndPasswordDictionary property.
            return serverMqttNodeSysComp.UsernameAndPasswordDictionary;
        }

        /// <summary>
        /// The type test is exact, so subclasses of SysGatewayMQTTClient are not included. Clients
        /// are keyed by tree node Name.
        /// </summary>
        private Dictionary<string, SysGatewayMQTTClient> GetMQTTClientsDictionary()
        {
            //Controlli sui cicli (ad esempio viene invocata prima del caricamento comopleto della struttura in systree
            if (this.sysNode == null)
                return new Dictionary<string, SysGatewayMQTTClient>();

            var subscribeList = new Dictionary<string, SysGatewayMQTTClient>();

            //Ricavo l'elenco di tutti i nodi della systree che siano del tipo SysGatewayMQTTClient
            var clientMqttNodes =
                GetAllNodesFromSystemTreeView(
                    tn => tn.Tag?.GetType() == typeof(SysGatewayMQTTClient));

            if (clientMqttNodes.Count() <= 0)
                return subscribeList;

            foreach (TreeNode mqttNode in clientMqttNodes)
            {
                subscribeList.Add(mqttNode.Name, (SysGatewayMQTTClient)mqttNode.Tag);
            }

            return subscribeList;
        }

        /// <summary>
        /// The default language, when its ID is above -1, gets index 0; the others follow from 1.
        /// For example, with default 3 and others [5,7] the entries have indices 0, 1 and 2. Keys
        /// come from ToName, and two languages with the same name make Add throw.
        /// </summary>
        private Dictionary<string, ComponentInfo> GetLanguagesComponent()
        {
            var retComponent = new Dictionary<string, ComponentInfo>();

            //Ricavo il numero di lingue configuarte dal progetto
            if (_primaryFlashCfgFile.TryGetProjectLanguages(out var defaultProjectLanguageID, out var projectLanguageIDs))
            {
                //Verifico e ricavao i dati della lingua di default (utento puo; lasciare in bianco)
                if (defaultProjectLanguageID > -1)
                {
                    AvailableLanguage defaultProjLang = new AvailableLanguage(true, defaultProjectLanguageID);

                    var name = defaultProjLang.ToName();
                    ComponentInfo c = new ComponentInfo(defaultProjLang.ToString(), 0, true);
                    retComponent.Add(name, c);
                }
                //Ciclo tutte le lingue associate a questo progetto a meno della prima che è la defult
                for (int i = 0; i < projectLanguageIDs.Length; i++)
                {
                    AvailableLanguage lang = new AvailableLanguage(false, projectLanguageIDs[i]);
                    var index = i + 1;
                    var name = lang.ToName();
                    ComponentInfo c = new ComponentInfo(lang.ToString(), index, true);
                    retComponent.Add(name, c);
                }
            }
            return retComponent;
        }

        private Tuple<bool, int, int[]> GetLanguagesIsValideAndDefaultLanguageIDAndOtherLanguageIDs()
        {
            // When TryGetProjectLanguages returns false, the IDs in the tuple are whatever it left
            // in its out parameters.
            return Tuple.Create(_primaryFlashCfgFile.TryGetProjectLanguages(out int defaultProjectLanguageID, out int[] projectLanguageIDs), defaultProjectLanguageID, projectLanguageIDs);
        }

        /// <summary>
        /// Setter del value, eseguito da TranslatorStaticWoorkload, passando il valroe tradotto e l'istanza da impostare.
        /// </summary>
        private void ApplyTranslate(ITranslatableComponent i, string s)
        {
            // Finds an open TranslatorForm; while one is open, or the static flag is set, values
            // are applied directly without the guard below.
            var translatorWindow = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType() == typeof(TranslatorForm));

            if (translatorWindow == null && !FROM_LANGUAGES_CONTEXT_MENU_STRIP_FLAG)
            {

                // The shared Call field marks that an apply is in progress. Any call made while it
                // is non-null, whether re-entrant or from another thread, returns without applying
                // anything.
                if (commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemCall == null)
                {
                    commComponents.commonDefs.LastStringApplied = s;
                    commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemCall = i;
                    // Interval of 500 ms. System.Timers.Timer raises Elapsed on a thread-pool
                    // thread, so the tick handler runs off the UI thread unless the timer is
                    // stopped first.
                    commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemTimer = new System.Timers.Timer(500 * 1);
                    commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Elapsed += WhileChainginAppliedLanguageFirstItemTimer_Tick;
                    commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Enabled = true;
                    commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Start();
                }
                else
                    return;

                // The value is applied synchronously; the timer is then stopped, disposed and
                // cleared, so the guard only spans this call.
                TranslatorStaticWorkload.SetValue(ref i, s, null);
                commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Stop();
                commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Enabled = false;
                commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Dispose();
                commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemTimer = null;

                // The wait dialog is hidden and closed through BeginInvoke, so the close runs on
                // the form's UI thread.
                if (commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemWaitDialog?.Visible == true)
                    this.BeginInvoke(new Action(() =>
                    {
                        commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemWaitDialog.Visible = false;
                        commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemWaitDialog.Close();
                    }));

                // Clearing the item and the string reopens the guard for the next call.
                commComponents.commonDefs.WhileChainginAppliedLanguageFirstItemCall = null;
                commComponents.commonDefs.LastStringApplied = null;
            }
            else
                TranslatorStaticWorkload.SetValue(ref i, s, null);
        }

        void AddPopupItem(Tuple<int, XmlNode, int> backupContainerInfo)
        {
            // The container is added with an empty name and the given backup information.
            AddContainer(string.Empty, backupContainerInfo);
        }

        private void AddPopupsFromUndoInfo(XmlNode xBackupData)
        {
            // Any active search filter is reset before the stored popups are added back.
            if (SearchTextBoxHasValueToSearch)
                ResetSearchTextBoxToDefaultStatus(true);

            if (TryAddStoredProjectPopupsAlsoAfterEraseAll(xBackupData, true))
            {
                // On success the first node of the popup container is selected and expanded.
                PopupItemManager.Container.TreeView.SelectedNode = PopupItemManager.Container.Nodes[0];
                PopupItemManager.Container.TreeView.SelectedNode.Expand();
            }
        }

        private void RestoreUIObjFromUndo(UIflashObjBackup a)
        {
            // Undo of a UI object funnels into the same restoreUIObj routine.
            restoreUIObj(a);
        }

        private void RestoreSysObjFromUndo(sysComponents.SysGenObjBackup a)
        {
            // Undo and redo of system objects both go through restoreSysObj.
            restoreSysObj(a);
        }

        private void RestoreSysObjFromRedo(sysComponents.SysGenObjBackup a)
        {
            restoreSysObj(a);
        }
    }

}
