/*
 * Provides the object context-menu handlers for a tree of functions, pages and objects, along with
 * static path and configuration state shared across the form. Menu clicks either forward to
 * layering and alignment helpers or call into the Flash UI through proxy.Call, using function and
 * page indexes read from the tree node tags. Tree helpers step the selection to the next or
 * previous visible node, and a recursive walker flattens property-grid items into a list.
 * IForcePlayer, a Flash control subclass, intercepts right-click and key-down messages and hands
 * them to optional delegates instead of the base control.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml;
using commComponents;
using Flash.External;
using Ionic.Zip;
using Microsoft.Win32;
using UIComponents;
using System.Windows.Forms;
using System.Drawing;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        public static string applName = "SelveNo ver. " + Application.ProductVersion;

        /// <summary>
        /// Built under the user's local application data folder. Static initializers run in
        /// declaration order, so this must stay above fileCfgTmp, which concatenates onto it;
        /// otherwise the temp path would lose its directory.
        /// </summary>
        public static string localDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\ElrivexCfg";
        public static string currentDir = "";
        public static string currentCfg = "";

        public static bool enable_TreeViewSelection_Event = false;

        public static string fileCfgTmp = localDir + @"\~cfg.xml";

        public static XmlNode currSelNode = null;
        public static string fileCfgLoaded = null;

        public delegate void AutoScrollPositionDelegate(ScrollableControl sender, Point p);
        
        public static bool isBrickbox = false;

        #region treeView1 Auto Selection Item
        /// <summary>
        /// Requires a selected node. Returns false only when no visible node lies in that
        /// direction. If the step lands on a shallower level, the walk has left the current branch,
        /// so selection wraps to the first sibling instead. For example, on a page's last object
        /// (level 3), the next visible node is the following page (level 2), so the page's first
        /// object is selected. A level drop implies level above 0, so Parent exists there.
        /// </summary>
        private bool SelectNextTreeViewItemUI(bool increase)
        {
            TreeNode t=null;
            if (increase)
            {
                t = treeView1.SelectedNode.NextVisibleNode;
            }
            else
            {
                t=treeView1.SelectedNode.PrevVisibleNode;
            }
            if (t != null)//you have next node
            {
                if ((t.Level < treeView1.SelectedNode.Level))
                {
                    t = treeView1.SelectedNode.Parent.FirstNode;
                    this.treeView1.SelectedNode = t;
                    return true;
                }
                else
                {
                    this.treeView1.SelectedNode = t;
                    return true;
                }
            }
            
            return(false);
        }

        /// <summary>
        /// Same stepping as the tree above, but without wrapping: selection simply moves to
        /// whatever visible node comes next or before, at any level.
        /// </summary>
        private bool SelectNextTreeViewItemSys(bool increase)
        {
            TreeNode t = null;
            if (increase)
            {
                t = treeViewSystem.SelectedNode.NextVisibleNode;
            }
            else
            {
                t = treeViewSystem.SelectedNode.PrevVisibleNode;
            }
            if (t != null)//you have next node
            {
                this.treeViewSystem.SelectedNode = t;
                return true;
                
            }
            return (false);
        }
        #endregion

        #region resize control specs
        //Multithreading
        private delegate void d_refresh();
        public delegate void executeUIAction();
        public delegate void repaintDel();
        delegate void showDialogVersDel(DownloadedVersionInfo version_info); 
        //End
        #endregion

        #region property grid handling
        // collects the property items of the PropertyGrid, descending into expanded properties
        void FindPropertyGridItems(GridItem item, List<GridItem> gridItems)
        {
            // Category and Root items are only containers, so only their children are collected.
            // Property items are added, and their children are visited only when expanded, so
            // collapsed sub-properties are left out. Any other item type is ignored.
            switch (item.GridItemType)
            {
                case GridItemType.Category:
                case GridItemType.Root:
                    foreach (GridItem subItem in item.GridItems)
                    {
                        FindPropertyGridItems(subItem, gridItems);
                    }
                    break;

                case GridItemType.Property:
                    gridItems.Add(item);

                    if (item.Expanded)
                    {
                        foreach (GridItem subItem in item.GridItems)
                        {
                            FindPropertyGridItems(subItem, gridItems);
                        }
                    }
                    break;
            }
        }
        #endregion

        private void deleteObjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cancObj();
        }


        /// <summary>
        /// Level 3 is an object node, whose parent tag is its page and grandparent tag its
        /// function; level 2 is a page node. Other levels do nothing. The selection list is cleared
        /// before the UI call.
        /// </summary>
        private void selectAllObjectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode t;
            t = treeView1.SelectedNode;
            
            switch (t.Level)
            {
                case (3):
                    UIflashObj obj;
                    obj = (UIflashObj)t.Tag;
                    this.selected_objs.Clear();
                    Pagina_class pgNode;
                    pgNode = (Pagina_class)t.Parent.Tag;
                    Function_class fuNode;
                    fuNode = (Function_class)t.Parent.Parent.Tag;
                    selected_function = fuNode;
                    selected_page = pgNode;
                    // The object node's Name goes as the third argument; the page case at level 2
                    // passes an empty string there.
                    proxy.Call("TO_UI_selectAllObjsOfPage", fuNode._index.ToString(), pgNode.m_index.ToString(), t.Name);
                    break;
                case (2):
                    this.selected_objs.Clear();
                    selected_page = (Pagina_class)t.Tag;
                    selected_function = (Function_class)t.Parent.Tag;
                    proxy.Call("TO_UI_selectAllObjsOfPage", selected_function._index.ToString(), selected_page.m_index.ToString(),"");
                    break;
            }
        }

        private void bringForwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjForward(sender,e);        
        }

        private void sendBackwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjBackward(sender,e);
        }

        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjFront(sender, e);
        }

        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjBack(sender, e);
        }

        /// <summary>
        /// The alignment codes do not follow the menu order: right 1, left 2, center 3, top 4,
        /// bottom 5, middle 6, horizontal spacing 7, vertical spacing 8. Keep these numbers matched
        /// to what setObjAlign expects.
        /// </summary>
        private void alignRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(1);
        }

        private void alignCenterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(3);
        }
        private void alignLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(2);
        }

        private void alignTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(4);
        }

        private void alignMiddleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(6);
        }

        private void alignBottomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(5);
        }

        private void spaceHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(7);
        }

        private void spaceVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(8);
        }
    }

    public class IForcePlayer : AxShockwaveFlashObjects.AxShockwaveFlash
    {
        // Override WndProc for detecting right-click + other keys
        private const int WM_RBUTTONDOWN = 516;
        private const int WM_RBUTTONUP = 517;
        private const int WM_LBUTTONDOWN = 513;
        private const int WM_LBUTTONUP = 514;
        private const int WM_KEYDOWN = 256;


        /// <summary>
        /// Handled messages return without calling base.WndProc, so the Flash control never sees
        /// right-button down or up, nor any key-down. That keeps its own right-click handling out
        /// of the way.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_RBUTTONDOWN)
            {
                if (buttondel != null)
                {   
                    // The whole message goes to the delegate; when no delegate is set, the click
                    // is still swallowed.
                    buttondel(m);
                }
                return;
            }
            else if (m.Msg == WM_RBUTTONUP)
            {
                return;
            }
            else if (m.Msg == WM_KEYDOWN)
            {
  
                // wParam 16 is the Win32 virtual-key code for Shift, so a lone Shift press is not
                // forwarded. The key-down is still swallowed either way.
                if(m.WParam.ToInt32() != 16)
                if(backFocusDel != null)
                {
                    backFocusDel(m);
                }
                return;
            }
            //Be sure the base class continues to listen to the message
            base.WndProc(ref m);
        }

        /// <summary>
        /// Both delegates start null and are called only when assigned, so the player works without
        /// them; assigning one is how the owning form receives right-clicks and key presses.
        /// </summary>
        public NotifyButtonRightButtonDel buttondel;
        public SetBackFocusDel backFocusDel;

        public delegate void NotifyButtonRightButtonDel(Message m);
        public delegate void SetBackFocusDel(Message m);
    }
}
