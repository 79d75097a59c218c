/*
 * Handles the view settings of the form (interface and page aspect ratios, orientation, zoom,
 * theme and header visibility) along with label-suffix removal, locking, tree-view search
 * filtering and multi-object undo. Each page-ratio handler sets WorkingAreaViewSize, calls
 * editPageSize to push it to elrivex and the project XML, then calls the matching interface-ratio
 * handler, which sizes the preview through editInterfaceSize. editInterfaceSize scales the
 * unscaled viewSize by the viewZoom percentage, so the zoom buttons only change viewZoom and
 * resize again. The fields viewInLandscape, suppressSizeChange, OldProLinePageRatio and
 * OldProlinelandscape are shared across handlers, and RestoreTrendline and RestoreProLine use them
 * to switch between product families. Search filtering keeps the unfiltered tree root in
 * NodeBackUpForFilter until the search text is cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;


using System.Runtime;
using System.Net.Sockets;

using commComponents;
using UIComponents;
using CustomFontDialog;
using System.IO.Ports;
using System.Reflection;

using Pulsar.UI.Controls;


using Svg;

using PulsarWeb;
using ProjectManager;
using ProjectManager.Business;
using UndoMethods;
using Utils;



namespace LordaLix
{
    public partial class Form1 : Form
    {

        private void openGraphicEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the graphic editor on the system node's Tag. The descriptor context carries
            // that Tag and a DataGridView reference that is null here.
            var graphicEditorProvider = new sysComponents.GraphicEditorProvider();
            DataGridView dgv = null;
            var sCtx = new commComponents.DescriptorContext(null, sysNode.Tag, null,ref dgv);
            graphicEditorProvider.EditValue(sCtx, null, sysNode.Tag);
        }

        private void serverManBtn_Click(object sender, EventArgs e)
        {
        }

        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Picks the interface ratio from the root attributes of the loaded project XML. A
        /// line_type of "1" takes priority and selects the Piccolo page layout. A missing int_ratio
        /// falls back to standard. Any value that matches none of the known strings also falls back
        /// to standard.
        /// </summary>
        private void UpdateIntRatio()
        {
            XmlAttribute xnPag;
            if (_primaryFlashCfgFile.DocumentElement.Attributes["line_type"] != null && _primaryFlashCfgFile.DocumentElement.Attributes["line_type"].Value == "1")
            {
                pageRationPiccolo_Click(null, null);
            }
            else if (_primaryFlashCfgFile.DocumentElement.Attributes["int_ratio"] == null)
            {
                intRatioStd_Click(null, null);
            }
            else
            {
                xnPag = _primaryFlashCfgFile.DocumentElement.Attributes["int_ratio"];
                // The comparisons are exact and case-sensitive against the resource strings, so a
                // value saved under a different UI language falls through to the standard branch.
                if (xnPag.Value == LordaLix.Properties.MyResources.PageInt_balanced)
                {
                    intRatioComp_Click(null, null);
                }
                else if (xnPag.Value == LordaLix.Properties.MyResources.PageInt_envision)
                {
                    intRatioEnv_Click(null, null);
                }
                else if (xnPag.Value == LordaLix.Properties.MyResources.PageInt_wide)
                {
                    intRatioWide_Click(null, null);
                }
                else if (xnPag.Value == "Piccolo")
                {
                    intRatioPiccolo_Click(null, null);
                }
                else
                {
                    intRatioStd_Click(null, null);
                }
            }
        }

        private void SetIntRatio(string intRatio)
        {
        }

        /// <summary>
        /// Marks only the standard item as checked and sizes the preview to 1024x768 in landscape
        /// or 768x1024 otherwise. It then records _43 as the ratio RestoreProLine will reapply.
        /// </summary>
        private void intRatioStd_Click(object sender, EventArgs e)
        {
            intRatioStd.Checked = true;
            intRatioWide.Checked = false;
            intRatioEnv.Checked = false;
            intRatioComp.Checked = false;
            intRatioK.Checked = false;
            intRatioPiccolo.Checked = false;
            if (viewInLandscape)
                editInterfaceSize(1024, 768);
            else
                editInterfaceSize(768, 1024);
            OldProLinePageRatio = pageRatio._43;
            intRatioButton.Text = LordaLix.Properties.MyResources.PageInt_standard;
            SetIntRatio(LordaLix.Properties.MyResources.PageInt_standard);


        }

        /// <summary>
        /// Sets the wide ratio: 1024x576 in landscape, the same 768x1024 portrait size as the other
        /// ratios otherwise.
        /// </summary>
        private void intRatioWide_Click(object sender, EventArgs e)
        {
            intRatioStd.Checked = false;
            intRatioWide.Checked = true;
            intRatioEnv.Checked = false;
            intRatioComp.Checked = false;
            intRatioK.Checked = false;
            intRatioPiccolo.Checked = false;
            if (viewInLandscape)
                editInterfaceSize(1024, 576);
            else
                editInterfaceSize(768, 1024);
            OldProLinePageRatio = pageRatio._169;
            intRatioButton.Text = LordaLix.Properties.MyResources.PageInt_wide;
            SetIntRatio(LordaLix.Properties.MyResources.PageInt_wide);

        }

        /// <summary>
        /// Sets the envision ratio: 1024x600 in landscape, 768x1024 otherwise.
        /// </summary>
        private void intRatioEnv_Click(object sender, EventArgs e)
        {
            intRatioStd.Checked = false;
            intRatioWide.Checked = false;
            intRatioEnv.Checked = true;
            intRatioComp.Checked = false;
            intRatioK.Checked = false;
            intRatioPiccolo.Checked = false;

            if (viewInLandscape)
                editInterfaceSize(1024, 600);
            else
                editInterfaceSize(768, 1024);


            OldProLinePageRatio = pageRatio._envision;
            intRatioButton.Text = LordaLix.Properties.MyResources.PageInt_envision;
            SetIntRatio(LordaLix.Properties.MyResources.PageInt_envision);


        }




        /// <summary>
        /// Piccolo has one fixed square size whatever the orientation. It leaves
        /// OldProLinePageRatio as it was, so a later RestoreProLine still finds one of the four
        /// ratios it handles.
        /// </summary>
        private void intRatioPiccolo_Click(object sender, EventArgs e)
        {
            intRatioStd.Checked = false;
            intRatioWide.Checked = false;
            intRatioEnv.Checked = false;
            intRatioComp.Checked = false;
            intRatioK.Checked = false;
            intRatioPiccolo.Checked = true;
            editInterfaceSize(480, 480);
            intRatioButton.Text = "Piccolo";
            SetIntRatio("Piccolo");

        }

        /// <summary>
        /// K/K2 uses a fixed 720x1280 size whatever the orientation. Like Piccolo, it does not
        /// touch OldProLinePageRatio.
        /// </summary>
        private void intRatioK_Click(object sender, EventArgs e)
        {
            intRatioStd.Checked = false;
            intRatioWide.Checked = false;
            intRatioEnv.Checked = false;
            intRatioComp.Checked = false;
            intRatioK.Checked = true;
            intRatioPiccolo.Checked = false;
            editInterfaceSize(720, 1280);
            intRatioButton.Text = "K/K2";
            SetIntRatio("K/K2");

        }

        /// <summary>
        /// Sets the balanced ratio: 1024x672 in landscape, 768x1024 otherwise.
        /// </summary>
        private void intRatioComp_Click(object sender, EventArgs e)
        {
            intRatioStd.Checked = false;
            intRatioWide.Checked = false;
            intRatioEnv.Checked = false;
            intRatioComp.Checked = true;
            intRatioK.Checked = false;
            intRatioPiccolo.Checked = false;
            if (viewInLandscape)
                editInterfaceSize(1024, 672);
            else
                editInterfaceSize(768, 1024);
            OldProLinePageRatio = pageRatio.compomised;
            intRatioButton.Text = LordaLix.Properties.MyResources.PageInt_balanced;
            SetIntRatio(LordaLix.Properties.MyResources.PageInt_balanced);

        }
        /// <summary>
        /// Resizes the preview control to the requested size scaled by viewZoom percent. For
        /// example, 1024x768 at 75% gives 768x576. Convert.ToInt32 rounds, so 1024 at 33% gives
        /// 337.92, which becomes 338. While suppressSizeChange is true nothing happens at all, not
        /// even the viewSize update.
        /// </summary>
        private void editInterfaceSize(int n_width, int n_height)
        {
            int _width;
            int _height;
            if (!suppressSizeChange)
            {
                // viewSize keeps the unscaled size, so the zoom handlers can rescale from it
                // without compounding rounding.
                viewSize = new Size(n_width, n_height);
                _width = Convert.ToInt32(n_width * viewZoom / 100.0);
                _height = Convert.ToInt32(n_height * viewZoom / 100.0);
                // The size change is marshalled to the UI thread through Invoke, so this method
                // also works when called from a worker thread.
                Invoke(new Action(() => { m_axCtrl.Width = _width; m_axCtrl.Height = _height; }));
                elrivex.setInterfaceScreenSize(_width, _height);
                panel1.Refresh();
            }
        }


        /// <summary>
        /// Sets a standard page working area of 1024x703 and writes it out through editPageSize. It
        /// then switches the interface ratio to standard and publishes the same size as
        /// commonDefs.AspectRatio.
        /// </summary>
        private void pageRatioStd_Click(object sender, EventArgs e)
        {
            pageRatioStd.Checked = true;
            pageRatioWide.Checked = false;
            pageRatioEnv.Checked = false;
            pageRatioComp.Checked = false;
            pageRatioK.Checked = false;
            pageRatioPiccolo.Checked = false;
            WorkingAreaViewSize.Width = 1024;
            WorkingAreaViewSize.Height = 703;
            OldProLinePageRatio = pageRatio._43;
            editPageSize();

            pageRatioButton.Text = LordaLix.Properties.MyResources.PageInt_standard;
            intRatioStd_Click(null, null);
            commonDefs.AspectRatio = new Size(1024, 703);


        }

        /// <summary>
        /// Same sequence as the standard page, with a 1024x511 working area and the wide interface
        /// ratio.
        /// </summary>
        private void pageRatioWide_Click(object sender, EventArgs e)
        {
            pageRatioStd.Checked = false;
            pageRatioWide.Checked = true;
            pageRatioEnv.Checked = false;
            pageRatioComp.Checked = false;
            pageRatioK.Checked = false;
            pageRatioPiccolo.Checked = false;
            WorkingAreaViewSize.Width = 1024;
            WorkingAreaViewSize.Height = 511;
            OldProLinePageRatio = pageRatio._169;
            editPageSize();
            pageRatioButton.Text = LordaLix.Properties.MyResources.PageInt_wide;
            intRatioWide_Click(null, null);
            commonDefs.AspectRatio = new Size(1024, 511);

        }

        /// <summary>
        /// Same sequence, with a 1024x535 working area and the envision interface ratio.
        /// </summary>
        private void pageRationEnv_Click(object sender, EventArgs e)
        {
            pageRatioStd.Checked = false;
            pageRatioWide.Checked = false;
            pageRatioEnv.Checked = true;
            pageRatioComp.Checked = false;
            pageRatioK.Checked = false;
            pageRatioPiccolo.Checked = false;
            WorkingAreaViewSize.Width = 1024;
            WorkingAreaViewSize.Height = 535;
            OldProLinePageRatio = pageRatio._envision;
            editPageSize();
            pageRatioButton.Text = LordaLix.Properties.MyResources.PageInt_envision;
            intRatioEnv_Click(null, null);
            commonDefs.AspectRatio = new Size(1024, 535);

        }

        /// <summary>
        /// Before switching to K/K2, this checks whether one of the four pro-line page ratios is
        /// active. Only then does it save the current orientation into OldProlinelandscape.
        /// Landscape is stored as landscape, portrait as list, and neither as grid. Switching from
        /// Piccolo to K therefore keeps the orientation saved earlier.
        /// </summary>
        public void pageRatioK_Click(object sender, EventArgs e)
        {
            {
                pageRatio currentIntRatio = pageRatio.NULL;
                if (pageRatioStd.Checked)
                    currentIntRatio = pageRatio._43;
                else if (pageRatioWide.Checked)
                    currentIntRatio = pageRatio._169;
                else if (pageRatioEnv.Checked)
                    currentIntRatio = pageRatio._envision;
                else if (pageRatioComp.Checked)
                    currentIntRatio = pageRatio.compomised;
                if (currentIntRatio != pageRatio.NULL)
                    OldProlinelandscape = intLandscape.Checked ? orientation.landscape : intPortrait.Checked ? orientation.list : orientation.grid;

                pageRatioStd.Checked = false;
                pageRatioWide.Checked = false;
                pageRatioEnv.Checked = false;
                pageRatioComp.Checked = false;
                pageRatioK.Checked = true;
                pageRatioPiccolo.Checked = false;
                // Page and interface both use 720x1280 for K/K2.
                WorkingAreaViewSize.Width = 720;
                WorkingAreaViewSize.Height = 1280;
                editPageSize();
                pageRatioButton.Text = "K/K2";
                intRatioK_Click(null, null);
            }
        }

        /// <summary>
        /// Piccolo counterpart of pageRatioK_Click. It uses the same orientation capture but a
        /// 480x480 square for page, interface and commonDefs.AspectRatio.
        /// </summary>
        public void pageRationPiccolo_Click(object sender, EventArgs e)
        {
            {
                pageRatio currentIntRatio = pageRatio.NULL;
                if (pageRatioStd.Checked)
                    currentIntRatio = pageRatio._43;
                else if (pageRatioWide.Checked)
                    currentIntRatio = pageRatio._169;
                else if (pageRatioEnv.Checked)
                    currentIntRatio = pageRatio._envision;
                else if (pageRatioComp.Checked)
                    currentIntRatio = pageRatio.compomised;
                if (currentIntRatio != pageRatio.NULL)
                    OldProlinelandscape = intLandscape.Checked ? orientation.landscape : intPortrait.Checked ? orientation.list : orientation.grid;

                pageRatioStd.Checked = false;
                pageRatioWide.Checked = false;
                pageRatioEnv.Checked = false;
                pageRatioComp.Checked = false;
                pageRatioK.Checked = false;
                pageRatioPiccolo.Checked = true;
                WorkingAreaViewSize.Width = 480;
                WorkingAreaViewSize.Height = 480;
                editPageSize();
                pageRatioButton.Text = "Piccolo";
                intRatioPiccolo_Click(null, null);
                commonDefs.AspectRatio = new Size(480, 480);

            }
        }

        /// <summary>
        /// Balanced page ratio with a 1024x607 working area, followed by the balanced interface
        /// ratio.
        /// </summary>
        private void pageRatioComp_Click(object sender, EventArgs e)
        {
            pageRatioStd.Checked = false;
            pageRatioWide.Checked = false;
            pageRatioEnv.Checked = false;
            pageRatioK.Checked = false;
            pageRatioPiccolo.Checked = false;
            pageRatioComp.Checked = true;
            WorkingAreaViewSize.Width = 1024;
            WorkingAreaViewSize.Height = 607;
            editPageSize();
            pageRatioButton.Text = LordaLix.Properties.MyResources.PageInt_balanced;
            intRatioComp_Click(null, null);
            commonDefs.AspectRatio = new Size(1024, 607);
        }

        /// <summary>
        /// Restores the view for the trend-line product of the selected node. The loop climbs to
        /// the level-1 ancestor. A root node (level 0) instead descends through first children
        /// until it reaches level 1, and the method returns if a node on the way has no children.
        /// </summary>
        private void RestoreTrendline()
        {
            TreeNode tn = trendLineTreeView.SelectedNode, tnTemp;

            if (tn != null)
            {
                for (tnTemp = tn; tnTemp.Level > 1; tnTemp = tnTemp.Parent)
                    ;
                while (tnTemp.Level < 1)
                {
                    if (tnTemp.FirstNode != null)
                        tnTemp = tnTemp.FirstNode;
                    else return;
                }
                // Portrait is forced with suppressSizeChange set, so the interface-ratio handler
                // that intPortrait_Click re-runs does not resize. The page-ratio handler that
                // follows sets the final size.
                suppressSizeChange = true;
                intPortrait_Click(null, null);
                suppressSizeChange = false;


                // Only Piccolo and K/K2 products change the page ratio here. Any other product
                // type keeps the current ratio, already switched to portrait.
                switch ((tnTemp.Tag as TrendLine).ProductType)
                {
                    case TrendLineProductTypes.Piccolo:
                        {
                            pageRationPiccolo_Click(null, null);
                            return;
                        }
                    case TrendLineProductTypes.K:
                    case TrendLineProductTypes.K2:
                        {
                            pageRatioK_Click(null, null);
                            return;
                        }
                }

            }
        }

        /// <summary>
        /// Returns to pro-line layout: landscape with resizing suppressed, then the page ratio last
        /// stored in OldProLinePageRatio. That page handler also applies the matching interface
        /// size. A NULL ratio matches no case, so the layout stays as it is apart from orientation.
        /// </summary>
        private void RestoreProLine()
        {
            suppressSizeChange = true;
            intLandscape_Click(null, null);
            suppressSizeChange = false;
            switch (OldProLinePageRatio)
            {
                case pageRatio._43:
                    pageRatioStd_Click(null, null);
                    break;
                case pageRatio._169:
                    pageRatioWide_Click(null, null);
                    break;
                case pageRatio._envision:
                    pageRationEnv_Click(null, null);
                    break;
                case pageRatio.compomised:
                    pageRatioComp_Click(null, null);
                    break;

            }
        }



        /// <summary>
        /// Switches to landscape and re-runs whichever of the four orientation-dependent ratio
        /// handlers is checked, so its landscape size is applied. K/K2 and Piccolo are not re-run
        /// because their sizes do not depend on orientation.
        /// </summary>
        private void intLandscape_Click(object sender, EventArgs e)
        {
            TreeView selectedTreeView;
            TreeNode firstSelectedTreeNode;

            intLandscape.Checked = true;
            intPortrait.Checked = false;
            viewInLandscape = true;
            intOrientationBtn.Text = intLandscape.Text;
            if (intRatioStd.Checked)
                intRatioStd_Click(null, null);
            else if (intRatioWide.Checked)
                intRatioWide_Click(null, null);
            else if (intRatioEnv.Checked)
                intRatioEnv_Click(null, null);
            else if (intRatioComp.Checked)
                intRatioComp_Click(null, null);
            CloseAllArrangeWindows();
            // After the layout change, the property editor of the focused object is refreshed. The
            // orientation is recorded for the pro-line tree only.
            TryGetFocusedTreeNode(out firstSelectedTreeNode, out selectedTreeView);
            RefreshNode(firstSelectedTreeNode);
            if (selectedTreeView == proLineTreeView)
                OldProlinelandscape = orientation.landscape;



        }

        /// <summary>
        /// Portrait counterpart of intLandscape_Click. It records orientation.list when the
        /// pro-line tree has focus.
        /// </summary>
        private void intPortrait_Click(object sender, EventArgs e)
        {
            TreeView selectedTreeView;
            TreeNode firstSelectedTreeNode;

            intLandscape.Checked = false;
            intPortrait.Checked = true;
            viewInLandscape = false;
            intOrientationBtn.Text = intPortrait.Text;
            if (intRatioStd.Checked)
                intRatioStd_Click(null, null);
            else if (intRatioWide.Checked)
                intRatioWide_Click(null, null);
            else if (intRatioEnv.Checked)
                intRatioEnv_Click(null, null);
            else if (intRatioComp.Checked)
                intRatioComp_Click(null, null);
            CloseAllArrangeWindows();
            TryGetFocusedTreeNode(out firstSelectedTreeNode, out selectedTreeView);
            RefreshNode(firstSelectedTreeNode);
            if (selectedTreeView == proLineTreeView)
                OldProlinelandscape = orientation.list;



        }
        /// <summary>
        /// Refreshes the property editor only for tags whose immediate base type is UIflashObj.
        /// Deeper subclasses, UIflashObj itself and null nodes or tags are skipped.
        /// </summary>
        private void RefreshNode(TreeNode tn)
        {
            if (tn != null && tn.Tag != null && (tn.Tag.GetType()).BaseType == typeof(UIComponents.UIflashObj))
            {
                UIComponents.UIflashObj flObj = (UIComponents.UIflashObj)tn.Tag;
                flObj.updatePropertyEditorWhenSelected();
                flObj.propEditorRefresh();

            }
        }

        /// <summary>
        /// Clears both orientation items and treats the view as non-landscape, so the re-run ratio
        /// handler applies its 768x1024 size. Unlike the other two orientation handlers, it changes
        /// neither the button text nor OldProlinelandscape.
        /// </summary>
        private void intGrid_Click(object sender, EventArgs e)
        {
            intLandscape.Checked = false;
            intPortrait.Checked = false;
            viewInLandscape = false;
            if (intRatioStd.Checked)
                intRatioStd_Click(null, null);
            else if (intRatioWide.Checked)
                intRatioWide_Click(null, null);
            else if (intRatioEnv.Checked)
                intRatioEnv_Click(null, null);
            else if (intRatioComp.Checked)
                intRatioComp_Click(null, null);
            CloseAllArrangeWindows();

        }

        /// <summary>
        /// Zooms out in 5-point steps. The check happens before the step, so from 25 it reaches 20
        /// and stops there.
        /// </summary>
        private void zoomOutBtn_Click(object sender, EventArgs e)
        {
            if (viewZoom > 20)
            {
                viewZoom -= 5;
                zoomLabel.Text = viewZoom.ToString() + "%";
                editInterfaceSize(viewSize.Width, viewSize.Height);
            }
        }

        /// <summary>
        /// Zooms in in 5-point steps up to 200.
        /// </summary>
        private void zoomInBtn_Click(object sender, EventArgs e)
        {
            if (viewZoom < 200)
            {
                viewZoom += 5;
                zoomLabel.Text = viewZoom.ToString() + "%";
                editInterfaceSize(viewSize.Width, viewSize.Height);
            }
        }

        /// <summary>
        /// Resets the zoom to 100% and rescales from the unscaled viewSize.
        /// </summary>
        private void zoomResetBtn_Click(object sender, EventArgs e)
        {
            viewZoom = 100;
            zoomLabel.Text = viewZoom.ToString() + "%";
            editInterfaceSize(viewSize.Width, viewSize.Height);
        }

        /// <summary>
        /// Chooses the zoom that fits the preview into panel1 while keeping the view's aspect
        /// ratio. If the panel is relatively wider than the view, height limits the zoom. For
        /// example, a 1200x600 panel and a 1024x768 view give 600/768*100 = 78. Otherwise width
        /// limits it. The result can fall outside the 20–200 range enforced by the zoom buttons.
        /// </summary>
        private void zoomFitBtn_Click(object sender, EventArgs e)
        {
            double origin_ratio = (viewSize.Width / (viewSize.Height * 1.0));
            if (panel1.Width / (panel1.Height * 1.0) > origin_ratio)
            {
                viewZoom = Convert.ToInt32((panel1.Height / (viewSize.Height * 1.0)) * 100);
            }
            else
                viewZoom = Convert.ToInt32((panel1.Width / (viewSize.Width * 1.0)) * 100);
            zoomLabel.Text = viewZoom.ToString() + "%";
            editInterfaceSize(viewSize.Width, viewSize.Height);
        }
        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Pushes WorkingAreaViewSize to elrivex every time. It writes width and height into the
        /// project XML only when the trend-line tree does not have focus and a document element
        /// exists.
        /// </summary>
        public void editPageSize()
        {
            int _width = WorkingAreaViewSize.Width;
            int _height = WorkingAreaViewSize.Height;
            elrivex.setProjectViewSize(_width, _height);
            TreeView selectedTreeView;
            TreeNode firstSelectedTreeNode;
            TryGetFocusedTreeNode(out firstSelectedTreeNode, out selectedTreeView);
            if (selectedTreeView == trendLineTreeView)
                return;
            if (_primaryFlashCfgFile.DocumentElement != null)
            {
                // Each attribute is rewritten only when it differs from the stored value. The read
                // starts from 0, so a stored 0 and the new size are always compared against that
                // baseline.
                int oldwidth = 0;
                _primaryFlashCfgFile.DocumentElement.GetAttributeAsInt("width", ref oldwidth);
                if (oldwidth != _width)
                    _primaryFlashCfgFile.DocumentElement.SetAttribute("width", _width.ToString());
                int oldheight = 0;
                _primaryFlashCfgFile.DocumentElement.GetAttributeAsInt("height", ref oldheight);
                if (oldheight != _height)
                    _primaryFlashCfgFile.DocumentElement.SetAttribute("height", _height.ToString());

            }
        }

        /// <summary>
        /// Applies currentTheme, where 0 means dark and 1 means light. The toolbar is always
        /// updated. setIntoQT pushes the theme to elrivex, and saveIntoXML stores it both in the
        /// XML root and in the loaded project info.
        /// </summary>
        public void editTheme(bool setIntoQT, bool saveIntoXML)
        {
            int new_theme = currentTheme;
            updateToolStripForTheme();
            if (setIntoQT)
                elrivex.setTheme(new_theme);
            if (saveIntoXML && _primaryFlashCfgFile.DocumentElement != null)
            {
                _primaryFlashCfgFile.DocumentElement.SetAttribute("theme", new_theme.ToString());
                RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.Theme = new_theme;
            }
        }

        /// <summary>
        /// Re-enters itself on the UI thread when called from another thread, so the menu items and
        /// button text are only touched by the thread that owns them.
        /// </summary>
        private void updateToolStripForTheme() {
            if (InvokeRequired) {
                Invoke(new Action(updateToolStripForTheme));
                return;
            }
            intThemeButton.Text = ((currentTheme == 0) ? LordaLix.Properties.MyResources.Wiz_GUI_darkTheme : LordaLix.Properties.MyResources.Wiz_GUI_lightTheme);
            darkThemeToolStripMenuItem.Checked = (currentTheme == 0) ? true : false;
            whiteThemeToolStripMenuItem.Checked = (currentTheme == 1) ? true : false;
        }

        /// <summary>
        /// Same UI-thread pattern as updateToolStripForTheme, driven by headerStatus instead of
        /// currentTheme.
        /// </summary>
        private void updateToolStripForHeader() {
            if (InvokeRequired) {
                Invoke(new Action(updateToolStripForHeader));
                return;
            }
            headerVisibilityButton.Text = ((headerStatus) ? LordaLix.Properties.MyResources.headerEnable : LordaLix.Properties.MyResources.headerDisable);
            headerEnableToolStripMenuItem.Checked = (headerStatus) ? true : false;
            headerDisableToolStripMenuItem.Checked = (!headerStatus) ? true : false;
        }

        /// <summary>
        /// If the project has unsaved changes (the save button is enabled), the user is asked
        /// first. Yes saves and continues. No and Cancel both leave the theme unchanged. After
        /// saving, the save button is disabled again before the theme is applied.
        /// </summary>
        private void darkThemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (saveProjectToolStripButton.Enabled == true)
            {
                DialogResult result;
                result = MessageBox.Show(this, LordaLix.Properties.MyResources.MessageBox_save_bef_exp_question, LordaLix.Properties.MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        Save();
                        break;
                    case DialogResult.No:
                        return;
                    case DialogResult.Cancel:
                        return;
                }
                saveProjectToolStripButton.Enabled = false;
            }
            currentTheme = 0;
            this.editTheme(true, true);
        }

        /// <summary>
        /// Same save prompt as the dark theme handler. Before applying theme 1, it also hides
        /// panel1.
        /// </summary>
        private void whiteThemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (saveProjectToolStripButton.Enabled == true)
            {
                DialogResult result;
                result = MessageBox.Show(this, LordaLix.Properties.MyResources.MessageBox_save_bef_exp_question, LordaLix.Properties.MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        Save();
                        break;
                    case DialogResult.No:
                        return;
                    case DialogResult.Cancel:
                        return;
                }
                saveProjectToolStripButton.Enabled = false;
            }
            this.panel1.Visible = false;
            currentTheme = 1;
            this.editTheme(true, true);
        }

        private void headerEnableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.HeaderStatus = true;
        }

        /// <summary>
        /// The notice is shown only when the header is currently enabled, so disabling an already
        /// disabled header shows nothing.
        /// </summary>
        private void headerDisableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (headerStatus) {
                MessageBox.Show(commonDefs.main_form, LordaLix.Properties.MyResources.headerChange, LordaLix.Properties.MyResources.headerChangeTitle);
            }
            this.HeaderStatus = false;
        }

        /// <summary>
        /// Strips a trailing "(number)" or "_c" from the labels of all selected objects. It runs
        /// only when the pro-line tree's selection is deeper than level 2. An active search is
        /// reset first, so the tree is back to its unfiltered state.
        /// </summary>
        void removeSuffixes()
        {
            TreeView selectedTreeView;
            TreeNode firstSelectedTreeNode;
            TryGetFocusedTreeNode(out firstSelectedTreeNode, out selectedTreeView);
            if (selectedTreeView.SelectedNode != null)
            {
                if (SearchTextBoxHasValueToSearch)
                {
                    ResetSearchTextBoxToDefaultStatus(true);
                }
                if (proLineTreeView.SelectedNode != null && proLineTreeView.SelectedNode.Level > 2)
                {
                    if (selected_objs.Count > 0)
                    {
                        foreach (UIflashObj flObj in selected_objs)
                        {                                                                                  //Remove default/suffixes
                            // The first match decides the cut and everything from it onward is
                            // dropped. "Pump (2)" has its match at index 5 after a space, giving
                            // "Pump". "Valve_c" gives "Valve". A label that starts with the match,
                            // such as "(3)", becomes empty.
                            Regex reg = new Regex(@"\((\d+)\)|_c$");
                            Match match = reg.Match(flObj.Etichetta);
                            if (match.Success && match.Captures.Count > 0)
                            {
                                if (match.Captures[0].Index == 0)
                                {
                                    flObj.Etichetta = "";
                                }
                                else if (flObj.Etichetta[match.Captures[0].Index - 1] == ' ')
                                {
                                    flObj.Etichetta = flObj.Etichetta.Substring(0, match.Captures[0].Index - 1);
                                }
                                else
                                {
                                    flObj.Etichetta = flObj.Etichetta.Substring(0, match.Captures[0].Index);
                                }
                            }
                        }
                        PropertyGridRefresh();
                    }
                }
            }
        }

        /// <summary>
        /// Locks or unlocks the selected objects at tree levels 3 and 4. When the selected node is
        /// a group, the selection is replaced by the group's members and the group's own Locked
        /// flag is set too. The three flags choose whether the per-object locked field is written,
        /// whether property rows are made read-only, and whether the grid is repainted.
        /// </summary>
        void set_Lock(bool isLocked, bool setLockFlag, bool disableProperties, bool refreshPropGrid)
        {
            TreeView selectedTreeView;
            TreeNode firstSelectedTreeNode;
            TryGetFocusedTreeNode(out firstSelectedTreeNode, out selectedTreeView);
            if (selectedTreeView.SelectedNode != null)
            {
                if (selectedTreeView.SelectedNode.Level == 3 || selectedTreeView.SelectedNode.Level == 4)
                {
                    if (selectedTreeView.SelectedNode.Tag is UIComponents.UIGroups.UIGroup)
                    {
                        UIComponents.UIGroups.UIGroup group = (UIComponents.UIGroups.UIGroup)selectedTreeView.SelectedNode.Tag;
                        selected_objs.Clear();
                        selected_objs = new HashSet<UIflashObj>(group.GetObjectsInGroup());
                        propertyGrid1.SelectedObjects = selected_objs.ToArray();
                        group.Locked = isLocked;
                    }

                    if (selected_objs.Count > 0)
                    {
                        // The loop iterates propertyGrid1.SelectedObjects rather than
                        // selected_objs. For a group, both were just set to the same members.
                        foreach (UIflashObj flObj in propertyGrid1.SelectedObjects)
                        {

                            if (setLockFlag)
                            {
                                {
                                    flObj.locked = isLocked;
                                }
                            }

                            if (disableProperties)
                            {
                                // Reaches the PropertyGrid's non-public gridView field and calls
                                // its non-public GetAllGridEntries through reflection. It then
                                // sets the private isReadOnly field of each row's
                                // ReadOnlyAttribute to the lock state.
                                object grid = propertyGrid1.GetType().GetField("gridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(propertyGrid1);
                                GridItemCollection items = (GridItemCollection)grid.GetType().InvokeMember("GetAllGridEntries", BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance, null, grid, null);
                                foreach (GridItem gItem in items)
                                {
                                    ReadOnlyAttribute attr = (ReadOnlyAttribute)gItem.PropertyDescriptor.Attributes[typeof(ReadOnlyAttribute)];
                                    attr.GetType().GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attr, isLocked);
                                }
                            }

                            if (refreshPropGrid)
                            {
                                propertyGrid1.Invalidate();
                            }
                        }
                    }
                }
            }
        }

        private void removeSuffixMenuItem_Click(object sender, EventArgs e)
        {
            removeSuffixes();
        }

        /// <summary>
        /// Lock sets the flag and repaints the grid but leaves property rows editable.
        /// </summary>
        private void lockMenuItem_Click(object sender, EventArgs e)
        {
            bool isLocked = true;
            bool setLockFlag = true;
            bool disableProperties = false;
            bool refreshPropGrid = true;
            set_Lock(isLocked, setLockFlag, disableProperties, refreshPropGrid);
        }

        /// <summary>
        /// Unlock mirrors the lock handler with isLocked false.
        /// </summary>
        private void unlockMenuItem_Click(object sender, EventArgs e)
        {
            bool isLocked = false;
            bool setLockFlag = true;
            bool disableProperties = false;
            bool refreshPropGrid = true;
            set_Lock(isLocked, setLockFlag, disableProperties, refreshPropGrid);
        }

        private void clipboardButton_Click(object sender, EventArgs e)
        {
            ShowClipboardWindow();
        }

        /// <summary>
        /// True only when the search box holds non-blank text that is not the localized hint for
        /// the current UI culture. The comparison ignores case, so the hint counts as empty in any
        /// capitalisation.
        /// </summary>
        private bool SearchTextBoxHasValueToSearch
        {
            get
            {
                bool searchTextIsNullOrWhiteSpace = string.IsNullOrWhiteSpace(searchTextBox.Text);
                string hintText = _resourceManager.GetString("SearchHint", Thread.CurrentThread.CurrentUICulture);
                return !searchTextIsNullOrWhiteSpace && (string.Compare(searchTextBox.Text, hintText, true) != 0);
            }
        }

        /// <summary>
        /// Brickbox mode skips filtering entirely. Otherwise the focused tree is filtered on every
        /// keystroke.
        /// </summary>
        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            if (isBrickbox) {
                return;
            }
            TreeView selectedTreeView;
            TreeNode firstSelectedTreeNode;
            TryGetFocusedTreeNode(out firstSelectedTreeNode, out selectedTreeView);
            FilterObjectsInTreeViewAfterTextChanged(firstSelectedTreeNode, selectedTreeView, searchTextBox.Text);
        }

        private void FilterObjectsInTreeViewAfterTextChanged(TreeNode selectednode, TreeView activeTreeView, string valueToSearch)
        {
            // The expand handler is detached while nodes are swapped so that clearing and
            // re-adding the tree does not fire it; every path that returns early reattaches it
            // first.
            proLineTreeView.BeforeExpand -= proLineTreeView_BeforeExpand;
            // With no project loaded, nothing is filtered.
            if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject == null)
            {
                proLineTreeView.BeforeExpand += proLineTreeView_BeforeExpand;
                return;
            }
            // The first search since the last clear saves the complete root node. Later keystrokes
            // filter from that saved root, not from the already filtered tree.
            if (NodeBackUpForFilter == null)
            {
                NodeBackUpForFilter = activeTreeView.Nodes[0];
            }

            previousSelectedTreeView = activeTreeView;

            TreeNode selThis = selectednode;
            bool selectedNodeIsVisible = selectednode != null && selectednode.IsVisible;
            bool? isExplicitlyVisible = null;
            // Empty or whitespace text puts the saved root back and clears the backup, so the next
            // search saves a fresh root.
            if (string.IsNullOrWhiteSpace(valueToSearch))
            {
                // The tree is hidden with layout suspended during the swap, so the clear, the add
                // and ExpandAll are not redrawn node by node.
                activeTreeView.Hide();
                activeTreeView.SuspendLayout();
                activeTreeView.Nodes.Clear();
                activeTreeView.Nodes.Add(NodeBackUpForFilter);
                NodeBackUpForFilter = null;
                activeTreeView.ExpandAll();
                activeTreeView.ResumeLayout();
                activeTreeView.Show();
                if (selThis != null)
                {
                    // The previous selection is found again by node name across the whole tree.
                    // Selection events are disabled around the assignment so that restoring the
                    // selection does not trigger the normal selection handling.
                    EnableTreeViewSelectionEvent = false;
                    activeTreeView.SelectedNode = activeTreeView.Nodes.Find(selThis.Name, true).OfType<TreeNode>().FirstOrDefault();
                    EnableTreeViewSelectionEvent = true;
                }

            }

            else
            {
                // This check is exact and case-sensitive, unlike SearchTextBoxHasValueToSearch. It
                // stops the hint text itself from being used as a filter.
                if (valueToSearch == LordaLix.Properties.MyResources.SearchHint)
                {
                    proLineTreeView.BeforeExpand += proLineTreeView_BeforeExpand;
                    return;
                }

                FilterableTreeView ftv = new FilterableTreeView();




                // GetFilteredTreeView may replace selThis with the matching node in the filtered
                // copy and set isExplicitlyVisible. The selection is restored only when that flag
                // comes back true.
                TreeNode[] filteredNodes = ftv.GetFilteredTreeView(NodeBackUpForFilter, valueToSearch, ref selThis, ref isExplicitlyVisible);
                activeTreeView.Hide();
                activeTreeView.SuspendLayout();
                activeTreeView.Nodes.Clear();
                activeTreeView.Nodes.AddRange(filteredNodes);
                activeTreeView.ExpandAll();
                activeTreeView.ResumeLayout();
                activeTreeView.Show();
                if (isExplicitlyVisible ?? false)
                {
                    EnableTreeViewSelectionEvent = false;
                    activeTreeView.SelectedNode = selThis;
                    EnableTreeViewSelectionEvent = true;
                    // The view scrolls to the selection only if the node was visible before
                    // filtering.
                    if (selectedNodeIsVisible)
                    {
                        activeTreeView.SelectedNode.EnsureVisible();
                    }
                }
            }
            proLineTreeView.BeforeExpand += proLineTreeView_BeforeExpand;


        }

        /// <summary>
        /// Depth-first search for the node whose Tag is the same object reference as the given one,
        /// which then becomes the tree's selected node. The return leaves only the current level of
        /// recursion.
        /// </summary>
        private void ResetPreviousSelectedNodeRecursive(TreeView activeTree, TreeNodeCollection activeTreeChildNodes, object tagOfPreviousSelectedTreeNode)
        {
            foreach (TreeNode selectedTN in activeTreeChildNodes)
            {
                if (selectedTN.Tag == tagOfPreviousSelectedTreeNode)
                {
                    activeTree.SelectedNode = selectedTN;
                    return;
                }
                else
                {
                    if (selectedTN.Nodes.Count > 0)
                    {
                        ResetPreviousSelectedNodeRecursive(activeTree, selectedTN.Nodes, tagOfPreviousSelectedTreeNode);
                    }
                }
            }
        }

        /// <summary>
        /// Records one undo transaction covering a property change across several selected objects.
        /// oldValues must line up index by index with propertyGrid1.SelectedObjects.
        /// </summary>
        private void CommitTransactionOfMultipleItemsChanged(PropertyValueChangedEventArgs e, GridItem changedRow, object[] oldValues)
        {
            StartUndoRedoTransaction(string.Format(LordaLix.Properties.MyResources.UndoMultiPropertyChangeTransaction, propertyGrid1.SelectedObjects));
            for (int i = 0; i < oldValues.Length; i++)
            {
                // selectedItem is declared inside the loop, so each undo delegate captures its own
                // object rather than the last one.
                object selectedItem = propertyGrid1.SelectedObjects[i];
                PushUndo(new UndoRedoOperation<object>(delegate (object oldVal) {
                    // On undo, the property is looked up by descriptor name on each object's
                    // runtime type, and that object's old value is written back through
                    // SetValueRestore.
                    this.SetValueRestore(selectedItem, selectedItem.GetType().GetProperty(changedRow.PropertyDescriptor.Name), oldVal);
                }), oldValues[i], "Change " + e.ChangedItem.PropertyDescriptor.DisplayName);
            }
            EndUndoRedoTransaction();
        }




    }
}
