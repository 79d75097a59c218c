/*
 * Shows a dialog where the user picks imported logical functions from three category tabs and
 * inserts them into a chosen function or device page of the project. It also compares imported
 * functions with objects already in the project, then builds and applies a list of new, updated,
 * renamed and deleted items. The line-type combo drives the rest of the form: its change handler
 * reloads the function/device combo, and that combo's change handler reloads the pages combo, so
 * selections must be set in that order. Project data is reached only through delegates on
 * commonDefs and through the main form's tree, with node tags read by reflection. Each function
 * node keeps its checked state in two places that the click, select-all and deselect-all code keep
 * in step: Checked, which the import button reads, and a state image index (0 unchecked, 1
 * checked).
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Linq;

namespace commComponents
{
    /// <summary>
    /// Serves as the interactive import window, and its static members also hold the sync analysis;
    /// ApplySyncActions opens a second instance of this form for new items.
    /// </summary>
    public class ImportEtsUI : Form
    {
        /// <summary>
        /// Lookups for message texts. GetString returns null for a missing key, which is why nearly
        /// every use has a ?? fallback literal. It is static so the static sync methods can use it
        /// too.
        /// </summary>
        private static readonly ResourceManager rm = new ResourceManager(typeof(ImportEtsUI));

        /// <summary>
        /// The three pages receive the trees built in PopulateFunctions: page 0 holds lights,
        /// switches and dimmers, page 1 shutters, and page 2 thermostats and HVAC. Code reaches
        /// them by index, so their order in TabPages matters.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;

        /// <summary>
        /// Line type selector. Its items come from resources, and the code compares the selected
        /// text with the literal "Proline", so any other text counts as the non-Proline mode.
        /// </summary>
        private ComboBox comboBoxProlineTrendLine;
        /// <summary>
        /// Holds ComponentReference items (name plus guid): functions in Proline mode, devices
        /// otherwise. Import and add-page both require a ComponentReference selection here.
        /// </summary>
        private ComboBox comboBoxFunctionsDevice;
        /// <summary>
        /// Pages of the selected function or device, as ComponentReference items whose guid is the
        /// delegate's dictionary key or empty.
        /// </summary>
        private ComboBox comboBoxPages;

        private Label labelTrendOrPro;
        private Label labelFunctionsAndDevice;
        private Label labelPages;
        private Button buttonDeselectAll;
        private Button buttonSelectAll;
        private Button buttonImportSelected;
        private Button buttonReportAnalysis;
        private Button buttonAggiornaSync;

        /// <summary>
        /// Holds two images: index 0 unchecked and index 1 checked. InitStateImageList builds it
        /// before any tree is created, because each tree uses it as its StateImageList.
        /// </summary>
        private ImageList _checkboxImageList;
        /// <summary>
        /// The last list passed to PopulateFunctions. It is never null, because it starts as an
        /// empty list and PopulateFunctions replaces null with an empty list. The sync button
        /// analyses this list.
        /// </summary>
        private List<ImportableLogicalFunction> _functions = new List<ImportableLogicalFunction>();
        /// <summary>
        /// True when the line type combo shows "Proline". It is recomputed from the combo in the
        /// constructor, in the combo handler and in LoadFunctionsOrDevices, and it is read by the
        /// delegate result filter and by the import.
        /// </summary>
        private bool _isProline = true;
        /// <summary>
        /// Name-to-guid lookup, consulted only in non-Proline mode when the selected device has no
        /// guid.
        /// </summary>
        private Dictionary<string, string> functions_guid = new Dictionary<string, string>();
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shown and enabled only in Proline mode; the import uses its value only while it is
        /// visible.
        /// </summary>
        private CheckBox checkBoxEtichetta;
        private Button buttonAddPage;

        /// <summary>
        /// Snapshot of one project object found in the main form tree. Instance is the node's Tag,
        /// TypeName is that tag's full type name, PageName is the parent node's text and
        /// FunctionName is the grandparent's text.
        /// </summary>
        public class ProjectObjectRef
        {
            public object Instance;
            public string TypeName;
            public string PageName;
            public string FunctionName;
        }

        private class FunctionItem
        {
            public ImportableLogicalFunction Function { get; set; }
            public string Display { get; set; }
            public override string ToString() => Display;
        }

        /// <summary>
        /// Order matters here. InitializeComponent creates the controls and wires their handlers,
        /// InitStateImageList must run before PopulateFunctions builds any tree, and choosing the
        /// line type below already raises the combo's SelectedIndexChanged handler, which loads
        /// functions and pages.
        /// </summary>
        public ImportEtsUI()
        {
            InitializeComponent();
            InitStateImageList();

            // Default to Proline 
            if (comboBoxProlineTrendLine.Items.Contains("Proline"))
            {
                comboBoxProlineTrendLine.SelectedItem = "Proline";
            }
            else if (comboBoxProlineTrendLine.Items.Count > 0)
            {
                comboBoxProlineTrendLine.SelectedIndex = 0;
            }
            _isProline = comboBoxProlineTrendLine.SelectedItem?.ToString() == "Proline";

            // checkBoxEtichetta visible and active only for Proline project
            checkBoxEtichetta.Visible = _isProline;
            checkBoxEtichetta.Enabled = _isProline;

            // Loads the function/device list even when no selection change was raised above. Its
            // own selection of index 0 then triggers the page load.
            LoadFunctionsOrDevices();
        }

        /// <summary>
        /// Builds the two state images that stand in for checkboxes, since the trees have
        /// CheckBoxes off. The add order fixes index 0 as unchecked and index 1 as checked, which
        /// ToggleNodeState, SetChildNodesChecked and PopulateFunctions rely on. With visual styles
        /// a themed checkbox is drawn; otherwise a classic 13x13 box is painted at (1,1). On a
        /// drawing exception, two blank 16x16 images keep indices 0 and 1 usable.
        /// </summary>
        private void InitStateImageList()
        {
            _checkboxImageList = new ImageList();
            _checkboxImageList.ImageSize = new Size(16, 16);
            
            try
            {
                if (Application.RenderWithVisualStyles)
                {
                    // Stato uncheck - standard checkbox
                    var bmpUnchecked = new Bitmap(16, 16);
                    using (Graphics g = Graphics.FromImage(bmpUnchecked))
                    {
                        g.Clear(Color.Transparent);
                        CheckBoxRenderer.DrawCheckBox(g, new Point(1, 1), System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
                    }
                    _checkboxImageList.Images.Add(bmpUnchecked);

                    // Stato check - standard checkbox
                    var bmpChecked = new Bitmap(16, 16);
                    using (Graphics g = Graphics.FromImage(bmpChecked))
                    {
                        g.Clear(Color.Transparent);
                        CheckBoxRenderer.DrawCheckBox(g, new Point(1, 1), System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal);
                    }
                    _checkboxImageList.Images.Add(bmpChecked);
                }
                else
                {
                    // Fallback
                    var bmpUnchecked = new Bitmap(16, 16);
                    using (Graphics g = Graphics.FromImage(bmpUnchecked))
                    {
                        ControlPaint.DrawCheckBox(g, 1, 1, 13, 13, ButtonState.Normal);
                    }
                    _checkboxImageList.Images.Add(bmpUnchecked);

                    var bmpChecked = new Bitmap(16, 16);
                    using (Graphics g = Graphics.FromImage(bmpChecked))
                    {
                        ControlPaint.DrawCheckBox(g, 1, 1, 13, 13, ButtonState.Checked);
                    }
                    _checkboxImageList.Images.Add(bmpChecked);
                }
            }
            catch
            {
                // Fallback finale
                _checkboxImageList.Images.Add(new Bitmap(16, 16));
                _checkboxImageList.Images.Add(new Bitmap(16, 16));
            }
        }

        /// <summary>
        /// Rebuilds the three category trees from the given list, replaces whatever the tab pages
        /// held, and remembers the list for sync. Each function becomes a top-level node tagged
        /// with the function itself and starting unchecked (state image 0). Each group address key
        /// with a list becomes a dark blue child without a state image. Functions whose type is not
        /// one of the six listed names are left out of every tree. A null list is treated as empty.
        /// </summary>
        public void PopulateFunctions(List<ImportableLogicalFunction> functions)
        {
            _functions = functions ?? new List<ImportableLogicalFunction>();

            // Old trees are removed before new ones are added, so each page holds one tree. The
            // select-all, deselect-all and import code find that tree with
            // OfType<TreeView>().FirstOrDefault().
            tabControl1.TabPages[0].Controls.Clear();
            tabControl1.TabPages[1].Controls.Clear();
            tabControl1.TabPages[2].Controls.Clear();

            TreeView lightsTree = CreateFunctionTreeView();
            TreeView roomsTree = CreateFunctionTreeView();
            TreeView themesTree = CreateFunctionTreeView();

            tabControl1.TabPages[0].Controls.Add(lightsTree);
            tabControl1.TabPages[1].Controls.Add(roomsTree);
            tabControl1.TabPages[2].Controls.Add(themesTree);

            foreach (ImportableLogicalFunction function in _functions)
            {
                // Type names are compared ignoring case. A null type becomes empty, so it falls
                // through to the skip.
                string type = function.Type ?? "";
                TreeView targetTree;

                if (string.Equals(type, "LIGHT", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(type, "SWITCH", StringComparison.OrdinalIgnoreCase)  ||
                    string.Equals(type, "DIMMER", StringComparison.OrdinalIgnoreCase)) targetTree = lightsTree;
                else if (string.Equals(type, "SHUTTER", StringComparison.OrdinalIgnoreCase)) targetTree = roomsTree;
                else if (string.Equals(type, "THERMOSTAT", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(type, "HVAC", StringComparison.OrdinalIgnoreCase)) targetTree = themesTree;
                else continue;

                // Confidence handling
                double confidenceValue = 0.0;
                // Parsing uses the invariant culture first and falls back to the current culture
                // only when that fails. A null or unparsable value leaves confidenceValue at 0.
                if (function.Confidence != null && !double.TryParse(function.Confidence, NumberStyles.Any, CultureInfo.InvariantCulture, out confidenceValue))
                {
                    double.TryParse(function.Confidence, out confidenceValue);
                }
                
                // Calculate score as percentage (confidence ranges 0-1, so multiply by 100)
                double score = confidenceValue * 100;
                string displayName = function.Name ?? "(unnamed)";
                // Example: confidence "0.3" gives a score of 30, which is below 50, so the label
                // becomes the name followed by "(Confidence: 0.3)". A value of "0.8" gives 80 and
                // the plain name. A missing confidence scores 0 and therefore always gets the
                // suffix.
                if (score < 50)
                {
                    // TreeView_DrawNode looks for this "(Confidence:" text to paint it red, so the
                    // two must stay in step.
                    displayName = function.Name + "(Confidence: " + confidenceValue.ToString(CultureInfo.InvariantCulture) + ")";
                }

                // The Tag holds the function itself. The click handler, the draw handler and the
                // import button identify function nodes by this Tag type.
                TreeNode funcNode = new TreeNode(displayName)
                { 
                    Tag = function, 
                    StateImageIndex = 0,
                    Checked = false
                };

                targetTree.Nodes.Add(funcNode);

                if (function.GroupAddresses != null)
                {
                    // Each key of GroupAddresses becomes one child node: the key followed by an
                    // address summary built from its list. Keys that are empty or have a null list
                    // get no child.
                    foreach (KeyValuePair<string, List<ImportableGroupAddress>> groupKvp in function.GroupAddresses)
                    {
                        if (!string.IsNullOrEmpty(groupKvp.Key) && groupKvp.Value != null)
                        {
                            var gAds=String.Empty;
                            foreach (ImportableGroupAddress group in groupKvp.Value)
                            {
                                // The summary has the form " (address - name [DPT: dpt])". A null
                                // address shows "?", and the DPT part appears only when present.
                                // gAds is reassigned for each non-null entry of the list.
                                if (group != null) { gAds = " (" + (group.Address ?? "?") + " - " + group.Name;
                                    if (!string.IsNullOrEmpty(group.Dpt))
                                    {
                                        gAds += " [DPT: " + group.Dpt + "])";
                                    }else
                                    {
                                        gAds += ")";
                                    }
                                    
                                } 
                            }

                            // StateImageIndex -1 leaves the child without a checkbox image. The
                            // click handler and SetChildNodesChecked skip nodes with a negative
                            // index.
                            TreeNode gaNode = new TreeNode(groupKvp.Key + gAds)
                            {
                                ForeColor = Color.DarkBlue,
                                StateImageIndex = -1
                            };
                            funcNode.Nodes.Add(gaNode);
                        }
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Creates a fill-docked tree that shows check state through the shared state image list
        /// instead of native checkboxes. It draws node text itself so the confidence suffix can be
        /// colored. Each call attaches the draw and click handlers to the new tree.
        /// </summary>
        private TreeView CreateFunctionTreeView()
        {
            TreeView tv = new TreeView
            {
                Dock = DockStyle.Fill,
                CheckBoxes = false,
                StateImageList = _checkboxImageList,
                ShowLines = true,
                ShowPlusMinus = true,
                ShowRootLines = true,
                FullRowSelect = false,
                DrawMode = TreeViewDrawMode.OwnerDrawText
            };

            tv.DrawNode += TreeView_DrawNode;
            tv.NodeMouseClick += TreeView_NodeMouseClick;

            return tv;
        }
       

        // Custom node drawing to color the confidence suffix " (Confidence: ...)" in red
        // and the rest of the name in the node's normal color. This avoids affecting
        // child nodes (group addresses) which remain plain.
        private void TreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // With OwnerDrawText, e.Bounds covers only the label, so this method fills and writes
            // only the text area; the tree still draws lines, expanders and state images itself.
            TreeView tv = sender as TreeView;
            Graphics g = e.Graphics;
            Font font = e.Node.NodeFont ?? tv.Font;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Color backColor = selected ? SystemColors.Highlight : tv.BackColor;
            // Selection overrides the node color. Otherwise an unset ForeColor falls back to the
            // tree's, so the dark blue address children keep their color.
            Color foreColor = selected ? SystemColors.HighlightText : (e.Node.ForeColor.IsEmpty ? tv.ForeColor : e.Node.ForeColor);

            // Fill background
            using (Brush b = new SolidBrush(backColor))
            {
                g.FillRectangle(b, e.Bounds);
            }

            string txt = e.Node.Text ?? string.Empty;
            // Example: "Lamp(Confidence: 0.3)" gives idx 4 and closeIdx at the final ')', so
            // baseText is "Lamp", suffix is "(Confidence: 0.3)" and tail is empty. Address
            // children never take the split branch, even if their text contains the marker,
            // because their Tag is not a function.
            int idx = txt.IndexOf("(Confidence:", StringComparison.OrdinalIgnoreCase);
            // Only apply the bright-red two-part rendering for top-level function nodes
            bool isFunctionNode = e.Node.Tag is ImportableLogicalFunction;
            if (idx >= 0 && isFunctionNode)
            {
                int closeIdx = txt.IndexOf(')', idx);
                // Without a closing parenthesis, the suffix runs to the end of the text.
                if (closeIdx < 0) closeIdx = txt.Length - 1;

                string baseText = txt.Substring(0, idx);
                // Math.Max keeps the substring length at least 1.
                string suffix = txt.Substring(idx, Math.Max(1, closeIdx - idx + 1));
                string tail = (closeIdx + 1) < txt.Length ? txt.Substring(closeIdx + 1) : string.Empty;

                Size baseSize = TextRenderer.MeasureText(g, baseText, font);
                Size suffixSize = TextRenderer.MeasureText(g, suffix, font);

                // Each segment starts where the previous one ends, and widths are clamped to the
                // node bounds. A long base name therefore leaves zero width for the suffix and
                // tail instead of drawing past the label area.
                Rectangle baseRect = new Rectangle(e.Bounds.Left, e.Bounds.Top, Math.Min(e.Bounds.Width, baseSize.Width), e.Bounds.Height);
                Rectangle suffixRect = new Rectangle(baseRect.Right, e.Bounds.Top, Math.Max(0, Math.Min(e.Bounds.Width - baseRect.Width, suffixSize.Width)), e.Bounds.Height);
                Rectangle tailRect = new Rectangle(suffixRect.Right, e.Bounds.Top, Math.Max(0, e.Bounds.Right - suffixRect.Right), e.Bounds.Height);

                // Draw base text centered vertically
                TextRenderer.DrawText(g, baseText, font, baseRect, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);

                // Draw suffix in red
                TextRenderer.DrawText(g, suffix, font, suffixRect, Color.Red, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);

                // Draw any trailing text in normal color
                if (!string.IsNullOrEmpty(tail))
                {
                    // Base and suffix use NoPadding so they join without a gap. Only the tail
                    // keeps default padding and may be cut with an ellipsis at the right edge.
                    TextRenderer.DrawText(g, tail, font, tailRect, foreColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
                }
            }
            else
            {
                // Plain nodes, including address children, are drawn in one color, with an
                // ellipsis when cut off.
                TextRenderer.DrawText(g, txt, font, e.Bounds, foreColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
            }

            // Draw focus rectangle if needed
            if ((e.State & TreeNodeStates.Focused) != 0)
            {
                ControlPaint.DrawFocusRectangle(g, e.Bounds, foreColor, backColor);
            }
        }

        /// <summary>
        /// Toggles a function node only when the left button hits its state image. Clicks on the
        /// label, on address children, or with other buttons only change the selection as usual.
        /// HitTest is needed because the event fires for a click anywhere on the node row.
        /// </summary>
        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left && 
                e.Node.TreeView.HitTest(e.Location).Location == TreeViewHitTestLocations.StateImage &&
                e.Node.Tag is ImportableLogicalFunction &&  // Solo per nodi funzione
                e.Node.StateImageIndex >= 0)  // Il nodo ha checkbox
            {
                ToggleNodeState(e.Node);
            }
        }

        /// <summary>
        /// Keeps Checked and the state image in step: the user sees the image, while the import
        /// button reads Checked. A node whose index is neither 0 nor 1 is left unchanged.
        /// </summary>
        private void ToggleNodeState(TreeNode node)
        {
            if (node.StateImageIndex == 0) // Deselezionato -> Selezionato
            {
                node.StateImageIndex = 1;
                node.Checked = true;
            }
            else if (node.StateImageIndex == 1) // Selezionato -> Deselezionato  
            {
                node.StateImageIndex = 0;
                node.Checked = false;
            }
        }

        /// <summary>
        /// Refills the function/device combo for the current line type and selects the first entry,
        /// which reloads the pages through the combo's change handler; an empty result clears the
        /// pages instead. Proline mode asks GetFunctionNamesDelegate and scans the main form tree
        /// when that delegate is missing or throws. A result that is not a dictionary adds nothing
        /// and does not fall back. The other mode lists the top-level nodes returned by
        /// GetDevicesDelegate, and any failure there leaves the combo empty.
        /// </summary>
        private void LoadFunctionsOrDevices()
        {
            _isProline = comboBoxProlineTrendLine.SelectedItem?.ToString() == "Proline";
            comboBoxFunctionsDevice.Items.Clear();

            if (_isProline)
            {

                if (commonDefs.GetFunctionNamesDelegate != null)
                {
                    try
                    {
                        // DynamicInvoke is used because the delegate's type is not fixed here. Any
                        // exception, including one raised inside the delegate, reaches the catch
                        // below.
                        var resultObj = commonDefs.GetFunctionNamesDelegate.DynamicInvoke();
                        var functionsResult = ExtractFunctionsFromDelegateResult(resultObj);
                        if (functionsResult != null)
                        {
                            foreach (var f in functionsResult)
                            {
                                comboBoxFunctionsDevice.Items.Add(f);
                            }
                        }
                    }
                    catch { LoadFunctionsFromTree(); }
                }
                else { LoadFunctionsFromTree(); }
            }
            else
            {
                if (commonDefs.GetDevicesDelegate != null)
                {
                    try
                    {
                        System.Windows.Forms.TreeNodeCollection devices =
                            commonDefs.GetDevicesDelegate.DynamicInvoke() as System.Windows.Forms.TreeNodeCollection;
                        if (devices != null)
                        {
                            foreach (System.Windows.Forms.TreeNode device in devices)
                            {
                                string deviceGuid = string.Empty;
                                if (device.Tag != null)
                                {
                                    // The guid is read by reflection from a property named _guid,
                                    // else guid. A tag with neither property, or with a non-string
                                    // value, gives an empty guid.
                                    PropertyInfo guidProp = device.Tag.GetType().GetProperty("_guid")
                                        ?? device.Tag.GetType().GetProperty("guid");
                                    deviceGuid = guidProp?.GetValue(device.Tag) as string ?? string.Empty;
                                }
                                comboBoxFunctionsDevice.Items.Add(new ComponentReference(device.Text, deviceGuid));
                            }
                        }
                    }
                    catch { }
                }
            }

            // Setting SelectedIndex raises comboBoxFunctionsDevice_SelectedIndexChanged, because
            // Items.Clear above reset the selection to -1.
            if (comboBoxFunctionsDevice.Items.Count > 0)
            {
                comboBoxFunctionsDevice.SelectedIndex = 0;
            }
            else
            {
                // Pages are cleared here because, with no selection, no change event will do it.
                comboBoxPages.Items.Clear();
            }
        }

        /// <summary>
        /// Turns a delegate result shaped as an IDictionary into references: each value's text
        /// becomes the name and each key's text the guid, and entries with a null value are
        /// dropped. In Proline mode, entries named "Trend Line" or "Pro Line" (in any case) are
        /// skipped. Returns null for a null or non-dictionary result, and an empty list for an
        /// empty dictionary.
        /// </summary>
        private List<ComponentReference> ExtractFunctionsFromDelegateResult(object raw)
        {
            if (raw == null) {
                return null;
            }
            var list = new List<ComponentReference>();
            var dict = raw as System.Collections.IDictionary;
            if (dict != null)
            {
                foreach (object dictKey in dict.Keys)
                {
                    object val = dict[dictKey];
                    if (val != null)
                    {
                        var name = val.ToString();
                        var objKey = dictKey != null ? dictKey.ToString() ?? string.Empty : string.Empty;

                        if (_isProline && (string.Equals(name, "Trend Line", StringComparison.OrdinalIgnoreCase) ||
                                           string.Equals(name, "Pro Line", StringComparison.OrdinalIgnoreCase)))
                        {
                            continue;
                        }
                        else
                            list.Add(new ComponentReference(name, objKey));
                    }
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Fallback source for Proline functions. It finds the main form's tree control by its
        /// configured name and walks all its nodes. Nothing is added when the control is missing or
        /// is not a TreeView.
        /// </summary>
        private void LoadFunctionsFromTree()
        {
            System.Windows.Forms.Control prolineTree;
            if (commonDefs.TryFindMainFormControlByName(commonDefs.PROLINE_TREE_VIEW_CONTROL_NAME, out prolineTree))
            {
                System.Windows.Forms.TreeView treeView = prolineTree as System.Windows.Forms.TreeView;
                if (treeView != null)
                {
                    ScanTreeNodesForFunctions(treeView.Nodes);
                }
            }
        }

        /// <summary>
        /// Adds one reference per node whose tag type name is exactly
        /// "UIComponents.Function_class", reading its label and guid by reflection. It recurses
        /// into every node's children, whether or not the node matched. A label already in the
        /// combo (compared with each item's ToString) is not added again, so the first occurrence
        /// in depth-first order wins. A reflection failure on one node is swallowed so the scan
        /// continues.
        /// </summary>
        private void ScanTreeNodesForFunctions(System.Windows.Forms.TreeNodeCollection nodes)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                if (node.Tag != null && node.Tag.GetType().ToString() == "UIComponents.Function_class")
                {
                    try
                    {
                        PropertyInfo labelProp = node.Tag.GetType().GetProperty("label");
                        PropertyInfo guidProp = node.Tag.GetType().GetProperty("_guid")
                            ?? node.Tag.GetType().GetProperty("guid");
                        if (labelProp != null)
                        {
                            string label = labelProp.GetValue(node.Tag) as string;
                            string guid = guidProp?.GetValue(node.Tag) as string ?? string.Empty;
                            if (!string.IsNullOrEmpty(label) && !comboBoxFunctionsDevice.Items.Cast<object>().Any(x => x.ToString() == label))
                            {
                                comboBoxFunctionsDevice.Items.Add(new ComponentReference(label, guid));
                            }
                        }
                    }
                    catch { }
                }
                if (node.Nodes.Count > 0)
                {
                    ScanTreeNodesForFunctions(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Refills the pages combo for the selected function or device and selects the first page.
        /// The delegate receives the guid when there is one, otherwise a key derived from the name.
        /// A dictionary result gives references with the value as name and the key as guid, and a
        /// string sequence gives references with an empty guid. Any other result adds nothing.
        /// Errors go to the console and leave the combo empty.
        /// </summary>
        private void LoadPagesForSelectedFunction()
        {
            // Everything is reset first, so a failed or empty load never leaves the previous
            // function's pages selected.
            comboBoxPages.Items.Clear();
            comboBoxPages.Text = string.Empty;
            comboBoxPages.SelectedIndex = -1;

            string functionName = string.Empty;
            string functionGuid = string.Empty;

            var selectedRef = comboBoxFunctionsDevice.SelectedItem as ComponentReference;
            if (selectedRef != null)
            {
                functionName = selectedRef.Name;
                functionGuid = selectedRef.Guid;
            }
            else
            {
                // Items that are not references fall back to their text, with no guid.
                functionName = comboBoxFunctionsDevice.SelectedItem?.ToString();
            }

            if (string.IsNullOrEmpty(functionName))
            {
                return;
            }


            if (commonDefs.GetPagesByFunctionDelegate != null)
            {
                try
                {
                    string param = !string.IsNullOrEmpty(functionGuid) ? functionGuid : functionName;
                    // In non-Proline mode without a guid, the second '-'-separated part, trimmed,
                    // becomes the key. Example: "12 - Kitchen" gives "Kitchen", which is then
                    // replaced by its guid if functions_guid holds a non-empty one. A name without
                    // '-' is used whole.
                    if (!_isProline && string.IsNullOrEmpty(functionGuid))
                    {
                        string[] nameParts = functionName.Split('-');
                        param = nameParts.Length > 1 ? nameParts[1].Trim() : functionName;
                        if (functions_guid.TryGetValue(param, out string g) && !string.IsNullOrEmpty(g))
                        {
                            param = g;
                        }
                    }

                    object result = commonDefs.GetPagesByFunctionDelegate.DynamicInvoke(param);

                    var dict = result as System.Collections.IDictionary;
                    if (dict != null)
                    {
                        foreach (object dictKey in dict.Keys)
                        {
                            object val = dict[dictKey];
                            if (val != null)
                            {
                                var name = val.ToString();
                                var objKey = dictKey != null ? dictKey.ToString() ?? string.Empty : string.Empty;
                                comboBoxPages.Items.Add(new ComponentReference(name, objKey));
                            }
                        }
                    }
                    else
                    {
                        var enumerable = result as IEnumerable<string>;
                        if (enumerable != null)
                        {
                            foreach (var p in enumerable)
                            {
                                comboBoxPages.Items.Add(new ComponentReference(p, string.Empty));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error loading pages: " + ex.Message);
                }
            }

            if (comboBoxPages.Items.Count > 0)
            {
                comboBoxPages.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Switching line type also toggles the label checkbox and reloads the functions, which
        /// then reloads the pages.
        /// </summary>
        private void comboBoxProlineTrendLine_SelectedIndexChanged(object sender, EventArgs e)
        {
            _isProline = comboBoxProlineTrendLine.SelectedItem?.ToString() == "Proline";

            // Update checkbox visibility / enabled state when types change
            checkBoxEtichetta.Visible = _isProline;
            checkBoxEtichetta.Enabled = _isProline;

            LoadFunctionsOrDevices();
        }

        private void comboBoxFunctionsDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadPagesForSelectedFunction();
        }

        /// <summary>
        /// Selects the first item whose text equals the name ignoring case, which raises the change
        /// handler and reloads the pages. No match, or an empty name, leaves the selection as it
        /// is. Call this after SetSelectedLineType, since changing the line type rebuilds this
        /// list.
        /// </summary>
        public void SetSelectedFunction(string functionName)
        {
            if (string.IsNullOrEmpty(functionName)) {
                return;
            }

            for (int i = 0; i < comboBoxFunctionsDevice.Items.Count; i++)
            {
                if (string.Equals(comboBoxFunctionsDevice.Items[i].ToString(), functionName, StringComparison.OrdinalIgnoreCase))
                {
                    comboBoxFunctionsDevice.SelectedIndex = i;
                    return;
                }
            }
            
        }

        /// <summary>
        /// Uses the same matching for pages. Call it after SetSelectedFunction, which reloads the
        /// page list. buttonAddPage_Click uses it to select the page just added.
        /// </summary>
        public void SetSelectedPage(string pageName)
        {
            if (string.IsNullOrEmpty(pageName)) {
                return;
            }
            for (int i = 0; i < comboBoxPages.Items.Count; i++)
            {
                if (string.Equals(comboBoxPages.Items[i].ToString(), pageName, StringComparison.OrdinalIgnoreCase))
                {
                    comboBoxPages.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Selecting a line type raises its handler, which rebuilds the function list and the
        /// pages. Choosing the index already selected raises no change event, and an unknown value
        /// changes nothing.
        /// </summary>
        public void SetSelectedLineType(string lineType)
        {
            if (string.IsNullOrEmpty(lineType)) {
                return;
            }
            for (int i = 0; i < comboBoxProlineTrendLine.Items.Count; i++)
            {
                if (string.Equals(comboBoxProlineTrendLine.Items[i].ToString(), lineType, StringComparison.OrdinalIgnoreCase))
                {
                    comboBoxProlineTrendLine.SelectedIndex = i;
                    return;
                }
            }
        }

    
        // "Select All" button
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            // Acts only on the tree in the visible tab.
            var currentTabPage = tabControl1.SelectedTab;
            if (currentTabPage == null) {
                return;
            }
            var treeView = currentTabPage.Controls.OfType<TreeView>().FirstOrDefault();
            if (treeView == null) {
                return;
            }


            // Only top-level nodes are touched: Checked is set here, and SetChildNodesChecked then
            // matches the state image to it. BeginUpdate/EndUpdate batch the redraw.
            treeView.BeginUpdate();
            foreach (TreeNode functionNode in treeView.Nodes)
            {
                functionNode.Checked = true;
                SetChildNodesChecked(functionNode, true);
            }
            treeView.EndUpdate();
            
        }

        // "Deselect All" button
        private void buttonDeselectAll_Click(object sender, EventArgs e)
        {
            var currentTabPage = tabControl1.SelectedTab;
            if (currentTabPage == null) {
                return;
            }
            var treeView = currentTabPage.Controls.OfType<TreeView>().FirstOrDefault();
            if (treeView == null) {
                return;
            }


            treeView.BeginUpdate();
            foreach (TreeNode functionNode in treeView.Nodes)
            {
                functionNode.Checked = false;
                SetChildNodesChecked(functionNode, false);
            }
            treeView.EndUpdate();
        }

        /// <summary>
        /// Updates only the node passed in, not its children. When the node has a state image, it
        /// sets the image (1 checked, 0 unchecked) and Checked; nodes with index -1 are left alone.
        /// </summary>
        private void SetChildNodesChecked(TreeNode node, bool isChecked)
        {
            // Update state image index and checked property for function nodes
            if (node.StateImageIndex >= 0)
            {
                node.StateImageIndex = isChecked ? 1 : 0;
                node.Checked = isChecked;
            }
            
            // Child nodes (group addresses) don't have checkboxes, so we skip them
        }

        /// <summary>
        /// Entry point of the sync flow. It snapshots the project objects from the main form tree,
        /// classifies each imported function against them with deletions included, and, if anything
        /// differs, shows UpdateEtsObjUI and applies only the items confirmed there. A null or
        /// empty input, and an empty result, each end with an information message. Target page and
        /// function are passed as empty strings, so New items carry empty location names.
        /// </summary>
        public static void CheckAndPromptForUpdates(List<ImportableLogicalFunction> etsObjects)
        {
            if (etsObjects == null || etsObjects.Count == 0)
            {
                MessageBox.Show(commonDefs.main_form, rm.GetString("NoEtsSync", Thread.CurrentThread.CurrentUICulture) ?? "No ETS objects to synchronize.", rm.GetString("ETS Sync", Thread.CurrentThread.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Get project snapshot
            var projectObjects = GetAllProjectObjects();

            // Analyze and calculate sync status
            var syncList = AnalyzeSyncStatus(etsObjects, projectObjects, "", "", true);

            if (syncList.Count == 0)
            {
                MessageBox.Show(commonDefs.main_form, rm.GetString("msgBox_NoChangesDetected", Thread.CurrentThread.CurrentUICulture) ?? "No changes detected. The project is already synchronized with ETS.", rm.GetString("ETS Sync", Thread.CurrentThread.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var updateUI = new UpdateEtsObjUI(syncList))
            {
                if (updateUI.ShowDialog(commonDefs.main_form) == DialogResult.OK)
                {
                    ApplySyncActions(updateUI.ConfirmedItems);
                }
            }
        }

        /// <summary>
        /// Applies confirmed sync items and reports counts. New items are not inserted directly:
        /// they are shown in a new import dialog, and created becomes their full count when that
        /// dialog closes with OK. Updates copy properties through EtsImporter.ApplyProperties.
        /// Renames do the same and also write the import name to the name and Etichetta properties.
        /// Deletions go through DeleteUIObjectDelegate and count only when it returns true. A
        /// failure on one item is logged and the rest continue.
        /// </summary>
        private static void ApplySyncActions(List<SyncItem> confirmedItems)
        {
            int created = 0;
            int updated = 0;
            int renamed = 0;
            int deleted = 0;

            // 1. Create New Objects
            var newItems = confirmedItems
                .Where(x => x.Action == SyncActionType.New && x.ImportData != null)
                .Select(x => x.ImportData)
                .ToList();

            if (newItems.Count > 0)
            {
                try
                {
                    // This dialog's own import button performs the insertion and sets
                    // DialogResult.OK, so closing it any other way leaves created at 0.
                    using (var importForm = new ImportEtsUI())
                    {
                        importForm.PopulateFunctions(newItems);
                        if (importForm.ShowDialog(commonDefs.main_form) == DialogResult.OK)
                        {
                            created = newItems.Count;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error creating new objects: " + ex.Message);
                    // The resource text stores line breaks as a literal backslash-n, which is
                    // replaced with real line breaks before the count and error message are
                    // formatted in.
                    MessageBox.Show(commonDefs.main_form, String.Format(rm.GetString("msgBoxErrCreatingObj", Thread.CurrentThread.CurrentUICulture)?.Replace("\\n", Environment.NewLine) ?? 
                        "Unable to open the Import dialog for {0} new objects.\nError: {1}", 
                        newItems.Count, 
                        ex.Message), 
                        rm.GetString("ETS Sync"), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                }
            }

            // 2 e 3. Update e Rename
            foreach (var item in confirmedItems)
            {
                try
                {
                    switch (item.Action)
                    {
                        case SyncActionType.Update:
                            if (item.ProjectObject != null && item.ImportData != null)
                            {
                                EtsImporter.ApplyProperties(item.ProjectObject, item.ImportData);
                                updated++;
                            }
                            break;

                        case SyncActionType.Rename:
                            if (item.ProjectObject != null && item.ImportData != null)
                            {
                                EtsImporter.ApplyProperties(item.ProjectObject, item.ImportData);
                                // Both property names are matched ignoring case and skipped
                                // silently when missing or read-only (see SetObjectProperty).
                                SetObjectProperty(item.ProjectObject, "name", item.ImportData.Name);
                                SetObjectProperty(item.ProjectObject, "Etichetta", item.ImportData.Name);
                                renamed++;
                            }
                            break;

                        case SyncActionType.Delete:
                            // Deletion is skipped when no delete delegate is registered.
                            if (item.ProjectObject != null && commonDefs.DeleteUIObjectDelegate != null)
                            {
                                bool success = commonDefs.DeleteUIObjectDelegate(item.ProjectObject);
                                if (success) deleted++;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error processing sync item: " + ex.Message);
                }
            }

            // Build the summary of the applied changes
            List<string> parts = new List<string>();
            if (created > 0) parts.Add($"Created: {created}");
            if (updated > 0) parts.Add($"Updated: {updated}");
            if (renamed > 0) parts.Add($"Renamed: {renamed}");
            if (deleted > 0) parts.Add($"Deleted: {deleted}");

            // Ensure UI is refreshed if we modified existing objects
            if (updated > 0 || renamed > 0 || deleted > 0)
            {
                // The main form's property grid, reached by reflection on the private field
                // propertyGrid1, and its project tree are redrawn only when existing objects
                // changed. A missing field or control is passed over, and any exception only logs
                // a warning.
                try
                {
                    // Refresh PropertyGrid
                    FieldInfo gridField = commonDefs.main_form.GetType().GetField("propertyGrid1", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (gridField != null)
                    {
                        PropertyGrid grid = gridField.GetValue(commonDefs.main_form) as PropertyGrid;
                        if (grid != null) grid.Refresh();
                    }
                    
                    // Refresh TreeView
                    System.Windows.Forms.Control prolineTreeControl;
                    if (commonDefs.TryFindMainFormControlByName(commonDefs.PROLINE_TREE_VIEW_CONTROL_NAME, out prolineTreeControl))
                    {
                        TreeView tv = prolineTreeControl as TreeView;
                        if (tv != null) tv.Refresh();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[SYNC] UI refresh warning: " + ex.Message);
                }
            }
            if (parts.Count > 0)
            {
                // When strSyncCompleted exists in the resources, its text replaces the built list,
                // so the counts appear only in the fallback message.
                MessageBox.Show(commonDefs.main_form, rm.GetString("strSyncCompleted", Thread.CurrentThread.CurrentUICulture) ?? ("Synchronization completed:\n" + string.Join("\n", parts)), rm.GetString("msgBoxUpdateCompleted", Thread.CurrentThread.CurrentUICulture) ?? "Sync Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens AddPageUI for the selected function or device. On OK, the page list is reloaded
        /// and the page it reports is selected by name. Without a ComponentReference selection,
        /// nothing happens.
        /// </summary>
        private void buttonAddPage_Click(object sender, EventArgs e)
        {
            var selectedComp = comboBoxFunctionsDevice.SelectedItem as ComponentReference;
            if (selectedComp == null) {    
                return;
            }

            using (var addPageUI = new AddPageUI(selectedComp))
            {
                if (addPageUI.ShowDialog(this) == DialogResult.OK)
                {
                    LoadPagesForSelectedFunction();
                    SetSelectedPage(addPageUI.SelectedPage);
                }
            }
        }

        /// <summary>
        /// Collects checked top-level function nodes from all three tabs, checks the destination,
        /// then inserts them through EtsImporter. When the target page overflows, the user is asked
        /// whether to create another page. Each Yes creates one through CreatePageHandler and
        /// retries with the leftovers; No, or a failed creation, ends the loop. The summary always
        /// reports the total created, and the form closes with OK even if some functions stayed
        /// pending.
        /// </summary>
        private void buttonImportSelected_Click(object sender, EventArgs e)
        {
            // Raccolta oggetti da tutte le TreeView
            List<ImportableLogicalFunction> selectedFunctions = new List<ImportableLogicalFunction>();

            // Tabs without a tree, as before PopulateFunctions runs, are skipped.
            foreach (TabPage tabPage in tabControl1.TabPages)
            {
                TreeView tv = tabPage.Controls.OfType<TreeView>().FirstOrDefault();
                if (tv == null) continue;

                foreach (TreeNode node in tv.Nodes)
                {
                    // Address child nodes are never collected; only Checked on top-level nodes
                    // counts.
                    if (node.Checked && node.Tag is ImportableLogicalFunction func)
                        selectedFunctions.Add(func);
                }
            }

            if (selectedFunctions.Count == 0)
            {
                MessageBox.Show(this, rm.GetString("msgBoxErr1") ?? "Please select at least one function to import.", rm.GetString("msgBoxErr1_caption") ?? "Selection Required",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Controlla selezioni comboBox
            var selectedPage = comboBoxPages.SelectedItem as ComponentReference;
            var selectedFunction = comboBoxFunctionsDevice.SelectedItem as ComponentReference;
            if (selectedPage == null || selectedFunction == null)
            {
                MessageBox.Show(this, rm.GetString("msgBoxErr2") ?? "Please select a destination function/device and page.", rm.GetString("msgBoxErr1_caption") ?? "Selection Required",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Crea ImportableObjects
            var importedObjs = new ImportableObjects
            {
                LineType = _isProline ? LineTypeEnum.ProLine : LineTypeEnum.TrendLine,
                FunctionOrDevice = selectedFunction,
                Page = selectedPage,
                LogicalFunctions = selectedFunctions
            };

            // The label option below counts only while the checkbox is visible, that is in Proline
            // mode. A missing GetPageObjectDelegate yields null in the page check and is reported
            // as page not found.
            var importer = new EtsImporter(importedObjs);

            // Etichetta param only visible/active for Proline
            bool useEtichetta = checkBoxEtichetta.Visible && checkBoxEtichetta.Checked;

            // Check: does target page exist?
            if (commonDefs.GetPageObjectDelegate?.Invoke(importedObjs.FunctionOrDevice, importedObjs.Page) == null) {
                MessageBox.Show(this,
                    string.Format(rm.GetString("msgPageNotFound") ?? "Target page '{0}' not found. Please select or create a valid page.", importedObjs.Page.Name),
                    rm.GetString("msgErrorTitle") ?? "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // First attempt at inserting
            (int createdObjects, List<ImportableLogicalFunction> overflow) = importer.InsertObjectsIntoProject(useEtichetta);
            // InsertObjectsIntoProject returns the number created and the functions that did not
            // fit. A null overflow ends the loop just as an empty one does.
            int totalCreated = createdObjects;
            List<ImportableLogicalFunction> stillPending = overflow;

            // Iteration until: no more functions, user refuses page creation, or no pending ones remain
            while (stillPending?.Count > 0)
            {
                var answer = MessageBox.Show(this,
                    string.Format(rm.GetString("msgBoxPageFull") ?? "Page is full. Create a new page in '{0}' to continue?", selectedFunction.Name),
                    rm.GetString("msgBoxPageFull_caption") ?? "Page Full",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer != DialogResult.Yes)
                    break;

                
                // Auto-name the new page and create it via delegate
                string autoName = selectedPage.Name + " (" + (totalCreated / 10 + 1).ToString() + ")";
                // The page name above uses integer division. Example: page "Living" with 23
                // objects created so far gives 23 / 10 + 1 = 3, so "Living (3)". A null handler,
                // or a null page returned by it, stops the loop.
                var newPage =  commonDefs.CreatePageHandler?.Invoke(selectedFunction, autoName);
                if (newPage == null) {
                    break;
                }

                // The new page's guid is read by reflection (_guid, else guid). The new page
                // becomes the target, and only the pending functions go to the next importer.
                string newPageGuid = (newPage.GetType().GetProperty("_guid") ?? newPage.GetType().GetProperty("guid"))
                    ?.GetValue(newPage) as string ?? string.Empty;
                importedObjs.Page = new ComponentReference(autoName, newPageGuid);
                importedObjs.LogicalFunctions = stillPending;

                importer = new EtsImporter(importedObjs);
                (createdObjects, stillPending) = importer.InsertObjectsIntoProject(useEtichetta);
                totalCreated += createdObjects;
            }

            MessageBox.Show(this, string.Format(rm.GetString("msgImportSuccess") ?? "Import completed: {0} objects created.", totalCreated), rm.GetString("msgSuccessTitle") ?? "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult before Close lets a caller of ShowDialog, such as
            // ApplySyncActions, see OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Sets a public instance property, found by name ignoring case, when it is writable. A
        /// missing property, a read-only one, or a setter that throws (for example on a type
        /// mismatch) is ignored.
        /// </summary>
        private static void SetObjectProperty(object obj, string propName, object value)
        {
            try
            {
                var type = obj.GetType();
                PropertyInfo p = type.GetProperty(propName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(obj, value);
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the name property, else Etichetta, both ignoring case. A non-string value, no such
        /// property, or any exception gives null.
        /// </summary>
        private static string GetObjectName(object obj)
        {
            try
            {
                PropertyInfo nameProp = obj.GetType().GetProperty("name", 
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) ?? 
                    obj.GetType().GetProperty("Etichetta", 
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    
                return nameProp?.GetValue(obj) as string;
            }
            catch { return null; }
        }

        /// <summary>
        /// Classifies each import against the project objects in three passes. Imports are handled
        /// in list order and each project object can be claimed once, so an earlier import wins a
        /// contested object. A name match of compatible type gives Update when addresses differ, or
        /// no item when they agree. Failing that, an address overlap of at least 0.5 gives Rename.
        /// An import with neither kind of match is New. With includeDeleted, every unclaimed
        /// project object becomes Delete.
        /// </summary>
        public static List<SyncItem> AnalyzeSyncStatus(List<ImportableLogicalFunction> imports, List<ProjectObjectRef> projectObjects, string targetPage, string targetFunc, bool includeDeleted = false)
        {
            List<SyncItem> syncList = new List<SyncItem>();
            HashSet<object> matchedProjectObjects = new HashSet<object>();

            foreach (var import in imports)
            {
                HashSet<string> importFingerprint = ExtractFingerprint(import);
                
                // Pass 1: Match by Name
                List<ProjectObjectRef> matches = new List<ProjectObjectRef>();
                bool isRenamedMatch = false;

                foreach (var proj in projectObjects)
                {
                    // Name matching collects every unclaimed compatible object with the same name
                    // (ignoring case), so duplicates in the project all attach to this import.
                    if (matchedProjectObjects.Contains(proj.Instance)) continue;

                    if (AreTypesCompatible(import.Type, proj.TypeName))
                    {
                        string projName = GetObjectName(proj.Instance);
                        if (string.Equals(projName, import.Name, StringComparison.OrdinalIgnoreCase))
                        {                            
                            matches.Add(proj);
                            matchedProjectObjects.Add(proj.Instance);
                        }
                    }
                }

                if (matches.Count == 0)
                {
                    // Pass 2: Match by Type and Address overlap >= 50%
                    foreach (var proj in projectObjects)
                    {
                        if (matchedProjectObjects.Contains(proj.Instance)) continue;

                        if (AreTypesCompatible(import.Type, proj.TypeName))
                        {
                            HashSet<string> projFingerprint = ExtractFingerprint(proj.Instance);
                            // Example: import addresses {1/1/1, 1/1/2} against project addresses
                            // {1/1/1, 1/1/2, 1/1/3} share 2 of 3, giving 0.67, a match. Sharing 1
                            // of 3 gives 0.33 and no match. Every object over the threshold is
                            // claimed.
                            double overlap = CalculateOverlap(importFingerprint, projFingerprint);
                            
                            if (overlap >= 0.5)
                            {
                                matches.Add(proj);
                                matchedProjectObjects.Add(proj.Instance);
                                isRenamedMatch = true;
                            }
                        }
                    }
                }

                // Each match yields its own item. Matched objects with no differences produce no
                // item but stay claimed, so pass 3 does not report them as deleted.
                if (matches.Count > 0)
                {
                    foreach (var match in matches)
                    {
                        SyncActionType action = SyncActionType.NoChange;
                        List<string> forensicDiffs = new List<string>();
                        string actualName = GetObjectName(match.Instance);

                        if (isRenamedMatch)
                        {
                            action = SyncActionType.Rename;
                            forensicDiffs.Add($"Name changed: \"{actualName}\" -> \"{import.Name}\"");
                            
                            var addressDiffs = GetDetailedAddressDifferences(match.Instance, import);
                            if (addressDiffs.Count > 0)
                            {
                                forensicDiffs.AddRange(addressDiffs);
                            }
                        }
                        else
                        {
                            // Forensic check: detect detailed address mismatches by role
                            var addressDiffs = GetDetailedAddressDifferences(match.Instance, import);
                            if (addressDiffs.Count > 0)
                            {
                                action = SyncActionType.Update;
                                forensicDiffs.Add($"Name matched: \"{actualName}\"");
                                forensicDiffs.AddRange(addressDiffs);
                            }
                            else
                            {
                                action = SyncActionType.NoChange;
                            }
                        }

                        if (action != SyncActionType.NoChange)
                        {
                            syncList.Add(new SyncItem
                            {
                                Action = action,
                                ImportData = import,
                                ProjectObject = match.Instance,
                                ProjectObjectName = actualName,
                                PageName = match.PageName ?? targetPage,
                                FunctionName = match.FunctionName ?? targetFunc,
                                Differences = forensicDiffs
                            });
                        }
                    }
                }
                else
                {
                    // 0 match: New object
                    List<string> diffList = new List<string>();
                    diffList.Add($"New object: \"{import.Name}\"");
                    diffList.Add($"Type: {import.Type}");
                    
                    // The preview lists at most the first three address keys, each with its first
                    // address. Example: 5 keys give three lines plus "... and 2 more addresses".
                    if (import.GroupAddresses != null && import.GroupAddresses.Count > 0)
                    {
                        int count = 0;
                        foreach (var kvp in import.GroupAddresses)
                        {
                            if (count >= 3) break;
                            string mainAddr = kvp.Value?.FirstOrDefault()?.Address ?? "?";
                            diffList.Add($"  - {kvp.Key}: {mainAddr}");
                            count++;
                        }
                        if (import.GroupAddresses.Count > 3)
                            diffList.Add($"   ... and {import.GroupAddresses.Count - 3} more addresses");
                    }

                    syncList.Add(new SyncItem
                    {
                        Action = SyncActionType.New,
                        ImportData = import,
                        ProjectObject = null,
                        ProjectObjectName = null,
                        PageName = targetPage,
                        FunctionName = targetFunc,
                        Differences = diffList
                    });
                }
            }

            // Pass 3: Identify objects that are in the project but no longer in the import set
            if (includeDeleted)
            {
                // Pass 3 reuses the claim set filled by the first two passes.
                foreach (var projObj in projectObjects)
                {
                    if (!matchedProjectObjects.Contains(projObj.Instance))
                    {
                        string name = GetObjectName(projObj.Instance);

                        // Try to find a human-readable type name from TypeMap values
                        string typeName = EtsImporter.TypeMap
                            .FirstOrDefault(x => projObj.TypeName.IndexOf(x.Value, StringComparison.OrdinalIgnoreCase) >= 0).Key;
                        // The readable type is the TypeMap key whose value appears in the project
                        // type name; otherwise it is the last dotted segment of that name.
                        if (string.IsNullOrEmpty(typeName))
                        {
                            typeName = projObj.TypeName.Split('.').LastOrDefault() ?? projObj.TypeName;
                        }

                        syncList.Add(new SyncItem
                        {
                            Action = SyncActionType.Delete,
                            ImportData = null,
                            ProjectObject = projObj.Instance,
                            ProjectObjectName = name,
                            PageName = projObj.PageName,
                            FunctionName = projObj.FunctionName,
                            Differences = new List<string>
                            {
                                $"Object not found in ETS: \"{name}\"",
                                $"Type: {typeName}",
                                $"Location: {projObj.FunctionName} > {projObj.PageName}"
                            }
                        });
                    }
                }
            }

            return syncList;
        }


        /// <summary>
        /// Compares the addresses of a project object against an ETS import and returns detailed mismatches by role.
        /// Format of each difference: "RoleName: OldAddress -> NewAddress" or "RoleName: (empty) -> NewAddress"
        /// This is used in the Frontend to show exactly which addresses changed, not just the object name match.
        /// </summary>
        private static List<string> GetDetailedAddressDifferences(object projectObject, ImportableLogicalFunction import)
        {
            // A null GroupAddresses yields no differences at all.
            var differences = new List<string>();
            if (import.GroupAddresses == null) return differences;

            // Build address lookup from import: GroupAddress_Name -> joined Address string
            var importAddresses = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Only keys with at least one non-empty address enter the lookup. A key listing two
            // addresses maps to "1/1/1;1/1/2".
            foreach (var kvp in import.GroupAddresses)
            {
                string gaName = kvp.Key;
                if (kvp.Value != null && kvp.Value.Count > 0)
                {
                    string joinedAddr = string.Join(";", kvp.Value.Where(a => !string.IsNullOrEmpty(a?.Address)).Select(a => a.Address));
                    if (!string.IsNullOrEmpty(joinedAddr))
                    {
                        importAddresses[gaName] = joinedAddr;
                    }
                }
            }

            // Map each import GA name to actual project property by matching the role keyword
            var roleToProperty = GetRoleToPropertyMap(projectObject.GetType().Name);

            // The role map is chosen by the project object's type name, and types without a map
            // produce no differences. Import keys that contain no role keyword are not reported
            // either.
            foreach (var importGa in importAddresses)
            {
                string importGaName = importGa.Key;
                string newAddr = importGa.Value;

                // Find matching property via role keyword (e.g. "on_off" matches "on_off_group")
                string matchedProp = null;
                // The first role keyword contained in the GA name, in the map's enumeration order,
                // decides the property. That order matters for overlapping keywords such as
                // "state_feedback" and "feedback", or "setpoint_feedback" and "setpoint".
                foreach (var roleProp in roleToProperty)
                {
                    if (importGaName.IndexOf(roleProp.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        matchedProp = roleProp.Value;
                        break;
                    }
                }

                if (matchedProp != null)
                {
                    // Old and new values are compared as whole joined strings, ignoring case.
                    // Example: a lamp whose on_off_group holds 1/1/2, against an import key
                    // "on_off" with 1/1/1, gives "[~] on_off: 1/1/2 -> 1/1/1". An empty old value
                    // gives a "[+]" line instead.
                    string oldAddr = GetKnxAddressFromProperty(projectObject, matchedProp);
                    
                    if (string.IsNullOrEmpty(oldAddr) && !string.IsNullOrEmpty(newAddr))
                    {
                        differences.Add($"[+] {importGaName}: (empty) -> {newAddr}");
                    }
                    else if (!string.IsNullOrEmpty(oldAddr) && string.IsNullOrEmpty(newAddr))
                    {
                        differences.Add($"[-] {importGaName}: {oldAddr} -> (removed)");
                    }
                    else if (!string.Equals(oldAddr, newAddr, StringComparison.OrdinalIgnoreCase))
                    {
                        differences.Add($"[~] {importGaName}: {oldAddr} -> {newAddr}");
                    }
                }
            }

            return differences;
        }


        /// <summary>
        /// Returns a dictionary mapping role keywords to project property names for a given type.
        /// This allows us to match ETS group address names (e.g. "on_off_feedback") 
        /// to actual project properties (e.g. "on_off_fb_group").
        /// </summary>
        private static Dictionary<string, string> GetRoleToPropertyMap(string typeName)
        {
            // The type name is tested by substring in this order, so a name containing several of
            // these markers gets the first matching map. Any other type gets an empty map.
            if (typeName.Contains("UILampada"))
            {
                return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                {
                    { "on_off", "on_off_group" },
                    { "switch", "on_off_group" },
                    { "brightness_state", "value_fb_group" },
                    { "dimming_feedback", "value_fb_group" },
                    { "state_feedback", "on_off_fb_group" },
                    { "status", "on_off_fb_group" },
                    { "feedback", "on_off_fb_group" },
                    { "brightness_command", "value_set_group" },
                    { "dimming_value", "value_set_group" }
                };
            }
            else if (typeName.Contains("UIRoller"))
            {
                return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                {
                    { "up_down", "move_group_roller" },
                    { "move", "move_group_roller" },
                    { "step_stop", "stop_group_roller" },
                    { "stop", "stop_group_roller" },
                    { "position_state", "value_fb_group_roller" },
                    { "position_feedback", "value_fb_group_roller" },
                    { "position_command", "value_set_group_roller" },
                    { "position", "value_set_group_roller" }
                };
            }
            else if (typeName.Contains("UIComfort"))
            {
                return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                {
                    { "temperature", "actual_temp_group" },
                    { "setpoint_feedback", "setpoint_temp_fb_group" },
                    { "setpoint", "setpoint_temp_group" },
                    { "hvac_mode", "mode_group" },
                    { "hvac_status", "status_group" },
                    { "valve_command", "valve_group" }, 
                    { "valve_state", "valve_fb_group" },
                    { "heating_command", "heating_group" },
                    { "cooling_command", "cooling_group" }
                };
            }

            return new Dictionary<string, string>();
        }


        /// <summary>
        /// Tries all known KNX address property names from a project object component.
        ///  Supports multiple KNX addresses (via lists or semicolon-separated strings) 
        ///  and reads groups lists via reflection.
        /// </summary>
        private static string GetKnxAddressFromProperty(object instance, string propertyName)
        {
            try
            {
                PropertyInfo propInfo = instance.GetType().GetProperty(propertyName, 
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (propInfo == null) return null;

                object propValue = propInfo.GetValue(instance);
                if (propValue == null) return null;

                // Lookup order: a string value is returned as is. Otherwise a public groups field
                // holding a non-empty IList gives its non-blank Address values joined with ';'.
                // Otherwise the value's ObjAddress, Address or GroupAddress property is used. An
                // empty groups list falls through to those properties. Any reflection failure
                // returns null.
                if (propValue is string strAddr) return strAddr;

                FieldInfo groupsField = propValue.GetType().GetField("groups", BindingFlags.Public | BindingFlags.Instance);
                if (groupsField != null)
                {
                    var groupsCol = groupsField.GetValue(propValue) as System.Collections.IList;
                    if (groupsCol != null && groupsCol.Count > 0)
                    {
                        var addresses = new List<string>();
                        foreach (var g in groupsCol)
                        {
                            if (g != null)
                            {
                                PropertyInfo addrProp = g.GetType().GetProperty("Address", BindingFlags.Public | BindingFlags.Instance);
                                if (addrProp != null)
                                {
                                    string ga = addrProp.GetValue(g) as string;
                                    if (!string.IsNullOrWhiteSpace(ga))
                                    {
                                        addresses.Add(ga);
                                    }
                                }
                            }
                        }
                        return addresses.Count > 0 ? string.Join(";", addresses) : null;
                    }
                }

                PropertyInfo groupAddressProp = propValue.GetType().GetProperty("ObjAddress") 
                                             ?? propValue.GetType().GetProperty("Address") 
                                             ?? propValue.GetType().GetProperty("GroupAddress");
                if (groupAddressProp != null)
                {
                    return groupAddressProp.GetValue(propValue) as string;
                }
            }
            catch { }

            return null;
        }


        /// <summary>
        /// Extracts the knx group address fingerprint of an ETS object
        /// </summary>
        private static HashSet<string> ExtractFingerprint(ImportableLogicalFunction import)
        {
            // Collects every non-empty address under all keys into one set, so duplicates count
            // once. Unlike the project-side overload, addresses here need not contain '/'.
            HashSet<string> fingerprint = new HashSet<string>();
            if (import.GroupAddresses != null)
            {
                foreach (var kvp in import.GroupAddresses)
                {
                    if (kvp.Value != null)
                    {
                        foreach (var ga in kvp.Value)
                        {
                            if (!string.IsNullOrEmpty(ga.Address))
                                fingerprint.Add(ga.Address);
                        }
                    }
                }
            }
            return fingerprint;
        }

        /// <summary>
        /// Scans every public property whose lower-cased name contains "group", "knx" or "address",
        /// and keeps only entries that contain '/'. String values are split on ';'. Other values
        /// are read through a groups list of Address items, or, without that field, through an
        /// ObjAddress, Address or GroupAddress property whose text may also be ';'-separated. A
        /// property that throws is skipped.
        /// </summary>
        private static HashSet<string> ExtractFingerprint(object instance)
        {
            HashSet<string> fingerprint = new HashSet<string>();
            if (instance == null) return fingerprint;

            PropertyInfo[] properties = instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var prop in properties)
            {
                try
                {
                    string propName = prop.Name.ToLower();
                    if (propName.Contains("group") || propName.Contains("knx") || propName.Contains("address"))
                    {
                        object val = prop.GetValue(instance);
                        if (val == null) continue;

                        if (val is string strAddr && !string.IsNullOrWhiteSpace(strAddr))
                        {
                            var addrs = strAddr.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var a in addrs)
                            {
                                string clean = a.Trim();
                                if (!string.IsNullOrEmpty(clean) && clean.Contains("/"))
                                {
                                    fingerprint.Add(clean);
                                }
                            }
                        }
                        else
                        {
                            FieldInfo groupsField = val.GetType().GetField("groups", BindingFlags.Public | BindingFlags.Instance);
                            if (groupsField != null)
                            {
                                var groupsCol = groupsField.GetValue(val) as System.Collections.IList;
                                if (groupsCol != null && groupsCol.Count > 0)
                                {
                                    foreach (var g in groupsCol)
                                    {
                                        if (g != null)
                                        {
                                            PropertyInfo addrProp = g.GetType().GetProperty("Address", BindingFlags.Public | BindingFlags.Instance);
                                            if (addrProp != null)
                                            {
                                                string gaAddr = addrProp.GetValue(g) as string;
                                                if (!string.IsNullOrWhiteSpace(gaAddr) && gaAddr.Contains("/"))
                                                {
                                                    fingerprint.Add(gaAddr);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                PropertyInfo groupProp = val.GetType().GetProperty("ObjAddress", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) 
                                                      ?? val.GetType().GetProperty("Address", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                                                      ?? val.GetType().GetProperty("GroupAddress", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                                if (groupProp != null)
                                {
                                    string objAddr = groupProp.GetValue(val) as string;
                                    if (!string.IsNullOrWhiteSpace(objAddr))
                                    {
                                        var addrs = objAddr.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (var a in addrs)
                                        {
                                            string clean = a.Trim();
                                            if (!string.IsNullOrEmpty(clean) && clean.Contains("/"))
                                            {
                                                fingerprint.Add(clean);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {}
            }

            return fingerprint;
        }

        /// <summary>
        /// Calculates the Jaccard Overlap index between two sets of group addresses 
        /// to determine structural similarity.
        /// </summary>
        private static double CalculateOverlap(HashSet<string> setA, HashSet<string> setB)
        {
            // An empty side gives 0, so an object with no addresses never matches by address.
            if (setA.Count == 0 || setB.Count == 0) return 0.0;
            
            int intersection = 0;
            foreach (var item in setA)
            {
                if (setB.Contains(item))
                    intersection++;
            }
            
            // Example: sets of 2 and 3 addresses sharing 2 give a union of 2 + 3 - 2 = 3, and an
            // index of 2/3.
            int union = setA.Count + setB.Count - intersection;
            return (double)intersection / (double)union;
        }

        /// <summary>
        /// Looks up the import type in EtsImporter.TypeMap; an empty or unmapped type is never
        /// compatible. A mapped value A.B.C matches a project type equal to it ignoring case, or
        /// any project type name ending in C.
        /// </summary>
        private static bool AreTypesCompatible(string importType, string projectType)
        {
            if (string.IsNullOrEmpty(importType) || string.IsNullOrEmpty(projectType)) return false;
            if (EtsImporter.TypeMap.TryGetValue(importType, out string mappedType))
            {
                if (string.Equals(projectType, mappedType, StringComparison.OrdinalIgnoreCase)) return true;
                string simpleName = mappedType.Split('.').LastOrDefault() ?? mappedType;
                return projectType.EndsWith(simpleName, StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }

        /// <summary>
        /// Snapshot of every recognised object in the main form's project tree. Returns an empty
        /// list when the tree control is missing or is not a TreeView.
        /// </summary>
        public static List<ProjectObjectRef> GetAllProjectObjects()
        {
            List<ProjectObjectRef> list = new List<ProjectObjectRef>();

            System.Windows.Forms.Control prolineTreeControl;
            if (commonDefs.TryFindMainFormControlByName(commonDefs.PROLINE_TREE_VIEW_CONTROL_NAME, out prolineTreeControl))
            {
                System.Windows.Forms.TreeView tv = prolineTreeControl as System.Windows.Forms.TreeView;
                if (tv != null)
                {
                    ScanProjectTreeRecursive(tv.Nodes, list);
                }
            }

            return list;
        }

        /// <summary>
        /// A node counts as an object when its tag's full type name contains a TypeMap value, or is
        /// contained in one. Its location is the text of its parent (page) and grandparent
        /// (function), with the "Unknown" defaults for shallower nodes. Recursion continues beneath
        /// object nodes too.
        /// </summary>
        private static void ScanProjectTreeRecursive(System.Windows.Forms.TreeNodeCollection nodes, List<ProjectObjectRef> list)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                if (node.Tag != null)
                {
                    string typeName = node.Tag.GetType().FullName;
                    
                    // Consider the node an object if it matches any of the model names
                    bool isObject = EtsImporter.TypeMap.Values.Any(v => typeName.Contains(v) || v.Contains(typeName));

                    if (isObject)
                    {
                        string pageName = "Unknown Page";
                        string funcName = "Unknown Func";

                        if (node.Parent != null)
                        {
                            pageName = node.Parent.Text;
                            if (node.Parent.Parent != null)
                            {
                                funcName = node.Parent.Parent.Text;
                            }
                        }

                        list.Add(new ProjectObjectRef
                        {
                            Instance = node.Tag,
                            TypeName = typeName,
                            PageName = pageName,
                            FunctionName = funcName
                        });
                    }
                }

                if (node.Nodes.Count > 0)
                {
                    ScanProjectTreeRecursive(node.Nodes, list);
                }
            }
        }

        /// <summary>
        /// Reads ProjectName, TotalFunctionsIdentified and FunctionTypeCounts from the last
        /// analysis by reflection, so the metadata type only needs those property names. The counts
        /// are listed only when the value is a Dictionary&lt;string, int&gt;, sorted with the
        /// largest count first. Any other type falls back to the no-data line.
        /// </summary>
        private void buttonReportAnalysis_Click(object sender, EventArgs e)
        {
            object metadata = commonDefs.LastAnalyzedMetadata;

            if (metadata == null)
            {
                MessageBox.Show("No analysis metadata available.", "ETS Analysis Report", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                Type metaType = metadata.GetType();
                string projectName = (metaType.GetProperty("ProjectName")?.GetValue(metadata) as string) ?? "Unknown";
                object totalFunctionsObj = metaType.GetProperty("TotalFunctionsIdentified")?.GetValue(metadata);
                
                var functionTypeCounts = metaType.GetProperty("FunctionTypeCounts")?.GetValue(metadata) 
                    as Dictionary<string, int>;

                var sb = new StringBuilder();
                
                sb.AppendLine((rm.GetString("msgB_Project")??"Project")+": " + projectName);
                if (totalFunctionsObj != null)
                {
                    sb.AppendLine($"{rm.GetString("msgB_TotalFunctions")??"Total functions"}: {totalFunctionsObj}");
                }
                sb.AppendLine();
                sb.AppendLine((rm.GetString("msgB_FunctionsBreakdown")??"Division of functions")+":");
                
                if (functionTypeCounts != null && functionTypeCounts.Count > 0)
                {
                    foreach (var kvp in functionTypeCounts.OrderByDescending(x => x.Value))
                    {
                        sb.AppendLine($"- {kvp.Key}: {kvp.Value}");
                    }
                }
                else
                {
                    sb.AppendLine(rm.GetString("msgB_NoData")??"(No details available on the type)");
                }

                MessageBox.Show(sb.ToString(), rm.GetString("msgB_Title")??"ETS Analysis Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show((rm.GetString("msgB_Error")??"Error reading metadata")+": " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the sync flow on the functions last passed to PopulateFunctions.
        /// </summary>
        private void buttonAggiornaSync_Click(object sender, EventArgs e)
        {
            CheckAndPromptForUpdates(_functions);
        }

        /// <summary>
        /// Releases the designer component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout code: texts, sizes and positions come from the form's resource file through
        /// ApplyResources, and the two line-type items come from resource strings. The button and
        /// combo handlers are attached here, so they already exist when the constructor sets the
        /// first line-type selection.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportEtsUI));
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            tabPage2 = new TabPage();
            tabPage3 = new TabPage();
            buttonDeselectAll = new Button();
            buttonSelectAll = new Button();
            comboBoxProlineTrendLine = new ComboBox();
            comboBoxFunctionsDevice = new ComboBox();
            comboBoxPages = new ComboBox();
            buttonAddPage = new Button();
            labelTrendOrPro = new Label();
            labelFunctionsAndDevice = new Label();
            labelPages = new Label();
            buttonImportSelected = new Button();
            buttonReportAnalysis = new Button();
            buttonAggiornaSync = new Button();
            checkBoxEtichetta = new CheckBox();
            tabControl1.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Name = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Name = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            resources.ApplyResources(tabPage3, "tabPage3");
            tabPage3.Name = "tabPage3";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // buttonDeselectAll
            // 
            resources.ApplyResources(buttonDeselectAll, "buttonDeselectAll");
            buttonDeselectAll.Name = "buttonDeselectAll";
            buttonDeselectAll.UseVisualStyleBackColor = true;
            buttonDeselectAll.Click += buttonDeselectAll_Click;
            // 
            // buttonSelectAll
            // 
            resources.ApplyResources(buttonSelectAll, "buttonSelectAll");
            buttonSelectAll.Name = "buttonSelectAll";
            buttonSelectAll.UseVisualStyleBackColor = true;
            buttonSelectAll.Click += buttonSelectAll_Click;
            // 
            // comboBoxProlineTrendLine
            // 
            comboBoxProlineTrendLine.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxProlineTrendLine.FormattingEnabled = true;
            comboBoxProlineTrendLine.Items.AddRange(new object[] { resources.GetString("comboBoxProlineTrendLine.Items"), resources.GetString("comboBoxProlineTrendLine.Items1") });
            resources.ApplyResources(comboBoxProlineTrendLine, "comboBoxProlineTrendLine");
            comboBoxProlineTrendLine.Name = "comboBoxProlineTrendLine";
            comboBoxProlineTrendLine.SelectedIndexChanged += comboBoxProlineTrendLine_SelectedIndexChanged;
            // 
            // comboBoxFunctionsDevice
            // 
            comboBoxFunctionsDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFunctionsDevice.FormattingEnabled = true;
            resources.ApplyResources(comboBoxFunctionsDevice, "comboBoxFunctionsDevice");
            comboBoxFunctionsDevice.Name = "comboBoxFunctionsDevice";
            comboBoxFunctionsDevice.SelectedIndexChanged += comboBoxFunctionsDevice_SelectedIndexChanged;
            // 
            // comboBoxPages
            // 
            comboBoxPages.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPages.FormattingEnabled = true;
            resources.ApplyResources(comboBoxPages, "comboBoxPages");
            comboBoxPages.Name = "comboBoxPages";
            // 
            // buttonAddPage
            // 
            resources.ApplyResources(buttonAddPage, "buttonAddPage");
            buttonAddPage.Name = "buttonAddPage";
            buttonAddPage.UseVisualStyleBackColor = true;
            buttonAddPage.Click += buttonAddPage_Click;
            // 
            // labelTrendOrPro
            // 
            resources.ApplyResources(labelTrendOrPro, "labelTrendOrPro");
            labelTrendOrPro.Name = "labelTrendOrPro";
            // 
            // labelFunctionsAndDevice
            // 
            resources.ApplyResources(labelFunctionsAndDevice, "labelFunctionsAndDevice");
            labelFunctionsAndDevice.Name = "labelFunctionsAndDevice";
            // 
            // labelPages
            // 
            resources.ApplyResources(labelPages, "labelPages");
            labelPages.Name = "labelPages";
            // 
            // buttonImportSelected
            // 
            resources.ApplyResources(buttonImportSelected, "buttonImportSelected");
            buttonImportSelected.Name = "buttonImportSelected";
            buttonImportSelected.UseVisualStyleBackColor = true;
            buttonImportSelected.Click += buttonImportSelected_Click;
            // 
            // buttonReportAnalysis
            // 
            resources.ApplyResources(buttonReportAnalysis, "buttonReportAnalysis");
            buttonReportAnalysis.Name = "buttonReportAnalysis";
            buttonReportAnalysis.UseVisualStyleBackColor = true;
            buttonReportAnalysis.Click += buttonReportAnalysis_Click;
            // 
            // buttonAggiornaSync
            // 
            resources.ApplyResources(buttonAggiornaSync, "buttonAggiornaSync");
            buttonAggiornaSync.Name = "buttonAggiornaSync";
            buttonAggiornaSync.UseVisualStyleBackColor = true;
            buttonAggiornaSync.Click += buttonAggiornaSync_Click;
            // 
            // checkBoxEtichetta
            // 
            resources.ApplyResources(checkBoxEtichetta, "checkBoxEtichetta");
            checkBoxEtichetta.Name = "checkBoxEtichetta";
            checkBoxEtichetta.UseVisualStyleBackColor = true;
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonAddPage);
            Controls.Add(checkBoxEtichetta);
            Controls.Add(buttonAggiornaSync);
            Controls.Add(buttonReportAnalysis);
            Controls.Add(buttonDeselectAll);
            Controls.Add(buttonImportSelected);
            Controls.Add(buttonSelectAll);
            Controls.Add(labelPages);
            Controls.Add(labelFunctionsAndDevice);
            Controls.Add(labelTrendOrPro);
            Controls.Add(comboBoxPages);
            Controls.Add(comboBoxFunctionsDevice);
            Controls.Add(comboBoxProlineTrendLine);
            Controls.Add(tabControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImportEtsUI";
            tabControl1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    
    }
}
