/*
 * Keeps three views of the same configuration in step: the tree control, the in-memory XML nodes
 * and the display driven through proxy.Call. These views change as the user selects, reorders,
 * aligns and deletes items, and when a configuration is loaded. Tree depth decides what a node's
 * Tag holds: level 1 a Function_class, level 2 a Pagina_class, level 3 a UIflashObj. Reordering
 * moves a cloned TreeNode, moves the backing XmlNode to match and, for pages, swaps m_index values
 * and rewrites the "index" attributes. Loading runs on openBackWork after the open dialog closes.
 * Deletions push undo entries whose restore callbacks rebuild the tree node and the XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Resources;
using Flash.External;
using UIComponents;
using sysComponents;
using sysComponents.sysUIComponents;
using commComponents;
using serverMgmt;
using System.Xml.Xsl;
using Ionic.Zip;
using UndoMethods;
using LordaLix.Properties;

namespace LordaLix
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region childrenButtonActions

        #region uiEditor

        #region treeView1_AfterSelect
        /// <summary>
        /// Syncs the selection fields, the property grid and the display with the clicked tree
        /// node, picking the case by the node's depth.
        /// </summary>
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Setting enable_TreeViewSelection_Event to false lets other code change the selection
            // without any of the work below running.
            if (enable_TreeViewSelection_Event == false) return;
            currSelTnNode = treeView1.SelectedNode;
            
            TreeNode TNode = treeView1.SelectedNode;

            // Owners are reached through Parent.Tag, so the chain Home > function > page > object
            // must hold for these casts to succeed.
            switch (TNode.Level)
            {
                case 0:     //we are on 'Home'
                    // Home shows the "Home" properties, clears the selection on the display side
                    // and makes the current UIConfiguration entry the selected XML node.
                    set_all_properties("Home");
                    proxy.Call("setVisible", "");
                    currSelNode = flashCfgFile.UIConfiguration[currentCfg];
                    proxy.Call("selObj", "", "", "");
                    current_instance = "";
                    break;

                case 1:     //we are on a function
                    selected_function = (Function_class)TNode.Tag;
                    // The object selection is cleared and the display switched to the function
                    // only when its act flag is true; otherwise only the property grid changes.
                    if (selected_function.act == true)
                    {
                        selected_obj = null;
                        selected_objs.Clear();
                        proxy.Call("TO_UI_setFunctionByIndex", selected_function._index.ToString());
                    }
                    propertyGrid1.SelectedObject = TNode.Tag;
                    break;

                case 2:     //we are on a page
                    selected_page = (Pagina_class)TNode.Tag;
                    selected_function = (Function_class)TNode.Parent.Tag;
                    propertyGrid1.SelectedObject = TNode.Tag;
                    selected_obj = null;
                    selected_objs.Clear();
                    proxy.Call("TO_UI_setPageOfFunctionByIndex", selected_function._index.ToString(), selected_page.m_index.ToString());
                    break;
                    
                case 3:     //we are on a flashObj
                    selected_obj = (UIflashObj)TNode.Tag;
                    selected_objs.Clear();
                    selected_page = (Pagina_class)TNode.Parent.Tag;
                    selected_function = (Function_class)TNode.Parent.Parent.Tag;
                    // The object is named to the display by TNode.Name, which restoreUIObj builds
                    // as "elementName|index".
                    proxy.Call("TO_UI_setObjOfPageByIndex", selected_function._index.ToString(), selected_page.m_index.ToString(), TNode.Name);
                    propertyGrid1.SelectedObject = TNode.Tag;
                    break;
            }
            // The first selection made while the tree is not scrollable turns scrolling on and
            // expands every node; later selections skip this.
            if (treeView1.Scrollable == false)
            {
                treeView1.Scrollable = true;
                treeView1.ExpandAll();
            }
        }
        #endregion

        #region getRestrictedObjsInTree
        /// <summary>
        /// Starts the search at the first root node, so every function, page and object below it is
        /// checked.
        /// </summary>
        public List<Object> checkRestrictedObjects(Object groupUser)
        {
            return checkRestrictionsInNode(treeView1.Nodes[0], groupUser);
        }

        /// <summary>
        /// Walks the subtree depth first and returns the Tags of nodes whose restrictions name the
        /// given group or user, each node before its own descendants. A Tag that is neither a
        /// function nor a page is cast to UIflashObj, so every descendant must carry one of those
        /// three types.
        /// </summary>
        public List<Object> checkRestrictionsInNode(TreeNode nodeToCheck, Object groupUser)
        {
            List<Object> obj_list = new List<Object>();
            PrivilegesObj restrictions;
            foreach (TreeNode node in nodeToCheck.Nodes)
            {
                if (node.Tag is Function_class)
                {
                    restrictions = ((Function_class)node.Tag).restrictions;
                }
                else if (node.Tag is Pagina_class)
                {
                    restrictions = ((Pagina_class)node.Tag).restrictions;
                }
                else
                {
                    restrictions = ((UIflashObj)node.Tag).restrictions;
                }
                if (restrictions != null)
                {
                    // A node whose restriction lists are both empty counts as unrestricted and is
                    // not collected.
                    if (restrictions.groups.Count > 0 || restrictions.users.Count > 0)
                    {
                        // A group matches only when it appears in the groups list itself.
                        if (groupUser is GroupObj)
                        {
                            if (restrictions.groups.IndexOf((GroupObj)groupUser) >= 0)
                            {
                                obj_list.Add(node.Tag);
                            }
                        }
                        else if (groupUser is UserObj)
                        {
                            // A user matches through its memberOf group or through its own entry
                            // in users. For example, a user in group G on a node listing G is
                            // added once, and the users list is not consulted. Each node is added
                            // at most once per call.
                            if (((UserObj)groupUser).memberOf != null)
                            {
                                if (restrictions.groups.IndexOf(((UserObj)groupUser).memberOf) >= 0)
                                {
                                    obj_list.Add(node.Tag);
                                }
                                else if (restrictions.users.IndexOf((UserObj)groupUser) >= 0)
                                {
                                    obj_list.Add(node.Tag);
                                }
                            }
                            else if (restrictions.users.IndexOf((UserObj)groupUser) >= 0)
                            {
                                obj_list.Add(node.Tag);
                            }
                        }
                    }
                }
                // The recursion reaches pages under functions and objects under pages.
                if (node.Nodes.Count > 0)
                {
                    obj_list.AddRange(checkRestrictionsInNode(node, groupUser));
                }
            }
            return obj_list;
        }
        #endregion

        #endregion

        #endregion
        
        #region timerActions
        private void Form1_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// On each autosave tick the third status panel shows the autosave message and autoSaveMess
        /// is started to clear it. Then the temporary save runs.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            StatusBarPanel statusPanel = m_statusBar.Panels[2];
            statusPanel.Text = MyResources.AutoSaveMessage;
            autoSaveMess.Start();
            flashCfgFile.SaveXmlChange_tmp();
        }
        private void autoSaveMess_Tick(object sender, System.EventArgs e)
        {
            // Stopping first makes the message clear once per autosave instead of on every later
            // tick.
            autoSaveMess.Stop();
            StatusBarPanel statusPanel = m_statusBar.Panels[2];
            statusPanel.Text = "";
        }
        #endregion

        #region arrangeObjInPanel
        /// <summary>
        /// Moves the selected object or page to the first position among its siblings. The tree,
        /// the XML and, for pages, the m_index numbering are all updated.
        /// </summary>
        public void setObjBack(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 3)
                {
                    // The display is told first, with "0" as the arrange code used for moving to
                    // the back.
                    proxy.Call("TO_UI_arrangeSelectedObj", "0");
                    // The clone carries the same Tag, so tr_node is rebound below to point at the
                    // node that stays in the tree.
                    TreeNode newNode = (TreeNode)treeView1.SelectedNode.Clone();
                    TreeNode parent = treeView1.SelectedNode.Parent;
                    parent.Nodes.Remove(treeView1.SelectedNode);
                    parent.Nodes.Insert(0, newNode);
                    treeView1.SelectedNode = newNode;
                    UIflashObj tn_obj = (UIflashObj)newNode.Tag;
                    if (tn_obj != null)
                    {
                        tn_obj.tr_node = newNode;
                        // Moving the element in front of the first child makes the XML order match
                        // the new tree order.
                        tn_obj.my_node.ParentNode.InsertBefore(tn_obj.my_node, tn_obj.my_node.ParentNode.ChildNodes[0]);
                    }
                }
                else if (treeView1.SelectedNode.Level == 2)
                {
                    // The old position is captured before removal, because it sets how many swaps
                    // the renumbering loop makes.
                    int index = treeView1.SelectedNode.Index;
                    TreeNode newNode = (TreeNode)treeView1.SelectedNode.Clone();
                    TreeNode parent = treeView1.SelectedNode.Parent;
                    // The page first in line is captured before the move, because its m_index is
                    // sent to the display.
                    TreeNode firstPage = parent.Nodes[0];
                    parent.Nodes.Remove(treeView1.SelectedNode);
                    parent.Nodes.Insert(0, newNode);
                    treeView1.SelectedNode = newNode;
                    Pagina_class firstPage_class = (Pagina_class)firstPage.Tag;
                    Pagina_class page = (Pagina_class)newNode.Tag;
                    page.tr_node = newNode;
                    Function_class function = (Function_class)newNode.Parent.Tag;
                    if (page != null && firstPage_class != null)
                    {
                        // The display gets the moved page's index and the old first page's index
                        // before any renumbering.
                        proxy.Call("TO_UI_sendPageInFunctionBack", page.m_index, firstPage_class.m_index, function._index);
                        // Swapping adjacent m_index values from the front restores 0..n order over
                        // the shifted range. With A0 B1 C2 and C moved to the front, the tree
                        // reads C2 A0 B1. i=0 swaps C and A, giving C0 A2. i=1 swaps A and B,
                        // giving A1 B2. The result is C0 A1 B2, and each swap rewrites both
                        // "index" attributes.
                        for (int i = 0; i < index; i++)
                        {
                            Pagina_class child_1 = (Pagina_class)parent.Nodes[i].Tag;
                            Pagina_class child_2 = (Pagina_class)parent.Nodes[i + 1].Tag;
                            int index_child_1 = child_1.m_index;
                            child_1.m_index = child_2.m_index;
                            child_2.m_index = index_child_1;
                            ((XmlElement)child_1.my_node).SetAttribute("index", child_1.m_index.ToString());
                            ((XmlElement)child_2.my_node).SetAttribute("index", child_2.m_index.ToString());
                        }
                        // The page element becomes the first child of its XML parent, matching the
                        // tree.
                        page.my_node.ParentNode.InsertBefore(page.my_node, page.my_node.ParentNode.ChildNodes[0]);
                    }
                }
            }
        }
        /// <summary>
        /// Moves the selected object or page one step toward the front. Nothing happens when it is
        /// already first.
        /// </summary>
        public void setObjBackward(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 3)
                {
                    if (treeView1.SelectedNode.Index > 0)
                    {
                        // The display gets "2", the arrange code for one step back.
                        proxy.Call("TO_UI_arrangeSelectedObj", "2");
                        TreeNode newNode = (TreeNode)treeView1.SelectedNode.Clone();
                        TreeNode parent = treeView1.SelectedNode.Parent;
                        // The previous sibling is read before insertion shifts the indexes,
                        // because its XML element is the insertion anchor.
                        TreeNode prevNode = parent.Nodes[treeView1.SelectedNode.Index - 1];
                        // The clone goes in at Index-1 before the original is removed. Removal is
                        // by reference, so the shifted original is still the node taken out.
                        parent.Nodes.Insert(treeView1.SelectedNode.Index - 1, newNode);
                        parent.Nodes.Remove(treeView1.SelectedNode);
                        treeView1.SelectedNode = newNode;
                        UIflashObj tn_obj = (UIflashObj)newNode.Tag;
                        UIflashObj tn_prev = (UIflashObj)prevNode.Tag;
                        if (tn_obj != null && tn_prev != null)
                        {
                            tn_obj.tr_node = newNode;
                            // The object's element is placed directly before the previous
                            // sibling's element, matching the tree.
                            tn_obj.my_node.ParentNode.InsertBefore(tn_obj.my_node, tn_prev.my_node);
                        }
                    }
                }
                else if (treeView1.SelectedNode.Level == 2)
                {
                    if (treeView1.SelectedNode.Index > 0)
                    {
                        TreeNode newNode = (TreeNode)treeView1.SelectedNode.Clone();
                        TreeNode parent = treeView1.SelectedNode.Parent;
                        TreeNode prevPage = parent.Nodes[treeView1.SelectedNode.Index - 1];
                        parent.Nodes.Insert(treeView1.SelectedNode.Index - 1, newNode);
                        parent.Nodes.Remove(treeView1.SelectedNode);
                        treeView1.SelectedNode = newNode;
                        Pagina_class firstPage_class = (Pagina_class)prevPage.Tag;
                        Pagina_class page = (Pagina_class)newNode.Tag;
                        page.tr_node = newNode;
                        Function_class function = (Function_class)newNode.Parent.Tag;
                        // The display is told to exchange the two pages by their indexes before
                        // those indexes are swapped.
                        proxy.Call("TO_UI_exchangePagesInFunction", page.m_index, firstPage_class.m_index, function._index);
                        // The two pages trade m_index values; a page at 3 moving before a page at
                        // 2 ends with 2, and the other page gets 3.
                        int tmp = page.m_index;
                        page.m_index = firstPage_class.m_index;
                        firstPage_class.m_index = tmp;
                        if (page != null && firstPage_class != null)
                        {
                            // The page element is moved before its former predecessor, then both
                            // "index" attributes are written from the swapped values.
                            page.my_node.ParentNode.InsertBefore(page.my_node, firstPage_class.my_node);
                            ((XmlElement)page.my_node).SetAttribute("index", page.m_index.ToString());
                            ((XmlElement)firstPage_class.my_node).SetAttribute("index", firstPage_class.m_index.ToString());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the selected object or page one step toward the end. Nothing happens when it is
        /// already last.
        /// </summary>
        public void setObjForward(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 3)
                {
                    if (treeView1.SelectedNode.Index < treeView1.SelectedNode.Parent.Nodes.Count - 1)
                    {
                        // The display gets "3", the arrange code for one step forward.
                        proxy.Call("TO_UI_arrangeSelectedObj", "3");
                        TreeNode newNode = (TreeNode)treeView1.SelectedNode.Clone();
                        TreeNode parent = treeView1.SelectedNode.Parent;
                        TreeNode nextNode = parent.Nodes[treeView1.SelectedNode.Index + 1];
                        // The target is Index+2 because the original still holds its slot. With A
                        // B C and A selected, the clone goes to position 2, giving A B A' C.
                        // Removing A leaves B A' C.
                        parent.Nodes.Insert(treeView1.SelectedNode.Index + 2, newNode);
                        parent.Nodes.Remove(treeView1.SelectedNode);
                        treeView1.SelectedNode = newNode;
                        UIflashObj tn_obj = (UIflashObj)newNode.Tag;
                        UIflashObj tn_next = (UIflashObj)nextNode.Tag;
                        if (tn_obj != null && tn_next != null)
                        {
                            tn_obj.tr_node = newNode;
                            // The object's element is placed directly after the next sibling's
                            // element.
                            tn_obj.my_node.ParentNode.InsertAfter(tn_obj.my_node, tn_next.my_node);
                        }
                    }
                }
                else if (treeView1.SelectedNode.Level == 2)
                {
                    if (treeView1.SelectedNode.Index < treeView1.SelectedNode.Parent.Nodes.Count - 1)
                    {
                        TreeNode newNode = (TreeNode)treeView1.SelectedNode.Clone();
                        TreeNode parent = treeView1.SelectedNode.Parent;
                        TreeNode nextPage = parent.Nodes[treeView1.SelectedNode.Index + 1];
                        parent.Nodes.Insert(treeView1.SelectedNode.Index + 2, newNode);
                        parent.Nodes.Remove(treeView1.SelectedNode);
                        treeView1.SelectedNode = newNode;
                        Pagina_class nextPage_class = (Pagina_class)nextPage.Tag;
                        Pagina_class page = (Pagina_class)newNode.Tag;
                        page.tr_node = newNode;
                        Function_class function = (Function_class)newNode.Parent.Tag;
                        // The display exchanges the pages using their indexes as they were before
                        // the swap below.
                        proxy.Call("TO_UI_exchangePagesInFunction", page.m_index, nextPage_class.m_index, function._index);
                        // The two pages trade m_index values, the mirror of the backward move.
                        int tmp = page.m_index;
                        page.m_index = nextPage_class.m_index;
                        nextPage_class.m_index = tmp;
                        if (page != null && nextPage_class != null)
                        {
                            // The page element goes after its former successor, then both "index"
                            // attributes are rewritten.
                            page.my_node.ParentNode.InsertAfter(page.my_node, nextPage_class.my_node);
                            ((XmlElement)page.my_node).SetAttribute("index", page.m_index.ToString());
                            ((XmlElement)nextPage_class.my_node).SetAttribute("index", nextPage_class.m_index.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected object or page to the last position among its siblings.
        /// </summary>
        public void setObjFront(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 3)
                {
                    // The display gets "1", the arrange code for moving to the front.
                    proxy.Call("TO_UI_arrangeSelectedObj", "1");
                    TreeNode newNode = (TreeNode)treeView1.SelectedNode.Clone();
                    TreeNode parent = treeView1.SelectedNode.Parent;
                    parent.Nodes.Remove(treeView1.SelectedNode);
                    parent.Nodes.Add(newNode);
                    treeView1.SelectedNode = newNode;
                    UIflashObj tn_obj = (UIflashObj)newNode.Tag;
                    if (tn_obj != null)
                    {
                        tn_obj.tr_node = newNode;
                        // Removing and then appending the element makes it the last child,
                        // matching the tree.
                        XmlNode p = tn_obj.my_node.ParentNode;
                        p.RemoveChild(tn_obj.my_node);
                        p.AppendChild(tn_obj.my_node);
                    }
                }
                else if (treeView1.SelectedNode.Level == 2)
                {
                    // The old position bounds the renumbering loop below.
                    int index = treeView1.SelectedNode.Index;
                    TreeNode newNode = (TreeNode)treeView1.SelectedNode.Clone();
                    TreeNode parent = treeView1.SelectedNode.Parent;
                    // The page last in line is captured before the move, because its index is sent
                    // to the display.
                    TreeNode lastPage = parent.Nodes[parent.Nodes.Count - 1];
                    parent.Nodes.Remove(treeView1.SelectedNode);
                    parent.Nodes.Add(newNode);
                    treeView1.SelectedNode = newNode;
                    Pagina_class lastPage_class = (Pagina_class)lastPage.Tag;
                    Pagina_class page = (Pagina_class)newNode.Tag;
                    page.tr_node = newNode;
                    Function_class function = (Function_class)newNode.Parent.Tag;
                    proxy.Call("TO_UI_sendPageInFunctionFront", page.m_index, lastPage_class.m_index, function._index);
                    if (page != null && lastPage_class != null)
                    {
                        // Swapping adjacent m_index values from the end down to the old position
                        // restores the order. With A0 B1 C2 and A moved last, the tree reads B1 C2
                        // A0. i=2 swaps A and C, giving A2 C0. i=1 swaps C and B, giving C1 B0.
                        // The result is B0 C1 A2.
                        for (int i = parent.Nodes.Count - 1; i > index; i--)
                        {
                            Pagina_class child_1 = (Pagina_class)parent.Nodes[i].Tag;
                            Pagina_class child_2 = (Pagina_class)parent.Nodes[i - 1].Tag;
                            int index_child_1 = child_1.m_index;
                            child_1.m_index = child_2.m_index;
                            child_2.m_index = index_child_1;
                            ((XmlElement)child_1.my_node).SetAttribute("index",child_1.m_index.ToString());
                            ((XmlElement)child_2.my_node).SetAttribute("index", child_2.m_index.ToString());
                        }
                        // The page element is re-appended so it becomes the last child of its XML
                        // parent.
                        XmlNode parentPageNode = page.my_node.ParentNode;
                        parentPageNode.RemoveChild(page.my_node);
                        parentPageNode.AppendChild(page.my_node);
                    }
                }
            }
        }
        /// <summary>
        /// Asks the display to align the selected object by the given type code. Page and function
        /// selections are ignored, and neither the tree nor the XML changes here.
        /// </summary>
        public void setObjAlign(int align_type)
        {
            if (treeView1.SelectedNode!=null)
            {
                if(treeView1.SelectedNode.Level == 3 && treeView1.SelectedNode.Index >= 0 )
                {
                    proxy.Call("TO_UI_alignSelectedObj", align_type.ToString());
                }
            }
        }
        #endregion

        #region changeStatusComboBox

        /// <summary>
        /// Lets flash_cfg_NodeChanged re-run itself on the UI thread through Invoke.
        /// </summary>
        private delegate void executeUIAction();
        /// <summary>
        /// Can be raised off the UI thread, so it first marshals itself onto toolStrip1's thread.
        /// While autoSave is stopped, a change starts it and enables Save; changes made while it
        /// runs do nothing more.
        /// </summary>
        private void flash_cfg_NodeChanged()
        {
            if (toolStrip1.InvokeRequired)
            {
                toolStrip1.Invoke(new executeUIAction(flash_cfg_NodeChanged));
                return;
            }
            if (!autoSave.Enabled)
            {
                autoSave.Start();
                saveBtn.Enabled = true;
            }
        }
        #endregion

        #region manageXMLFile
        /// <summary>
        /// Refreshes the open dialog's language and state and shows it modally. Loading starts only
        /// from formOpen_Closed.
        /// </summary>
        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            formOpen.UpdateForLanguage();
            formOpen.init();
            formOpen.ShowDialog();
        }
        private void formOpen_Closed(object sender, System.EventArgs e)
        {
            // Loading happens only when the dialog produced a cfgPath and cancClosing is not set.
            // Resetting cancClosing afterward makes it cover just one close.
            if (formOpen.cfgPath != null && cancClosing == false)
            {
                Cursor.Current = Cursors.WaitCursor;
                wait = new WaitDialog();
                wait.Owner = this;
                wait.Show(this);
                // The wait dialog stays up until openBackWork_RunWorkerCompleted closes it.
                openBackWork.RunWorkerAsync();
            }
            cancClosing = false;
        }

        

        /// <summary>
        /// Runs on the worker thread. It clears the displayed objects, loads cfg.xml from
        /// currentDir, sets server_type, prepares the matching workspace and fills the tree.
        /// </summary>
        private void openBackWork_DoWork(object sender, DoWorkEventArgs e)
        {
            cancAllObj();
            fileCfgLoaded = currentDir + @"\cfg.xml";
            flashCfgFile.Load(fileCfgLoaded);

            XmlAttribute server_type_attr = flashCfgFile.SysConfiguration.Attributes["server_type"];

            // When the server_type attribute is missing or empty, PULSARBOX is used. Otherwise its
            // integer text is cast to the enum, and non-numeric text makes int.Parse throw, which
            // reaches e.Error.
            server_type = SysServerType.PULSARBOX;
            if (server_type_attr != null && !string.IsNullOrEmpty(server_type_attr.Value))
            {
                server_type = (SysServerType)int.Parse(server_type_attr.Value);
            }

            // Every type but BRICKBOX sends the directory and "go" to the display and uses the
            // flash workspace. BRICKBOX skips those calls.
            if (server_type != SysServerType.BRICKBOX)
            {
                proxy.Call("setCurrentDir", currentDir);
                proxy.Call("go");
                setFlashWorkspace();
            }
            else
            {
                setBrickWorkspace();
            }
            Thread.Sleep(500);
            populateTree();
        }

        private void openBackWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            splitContainer1.Panel1.AutoScroll = false;
            splitContainer1.Panel1.AutoScroll = true;
            if (wait != null) wait.Close();
            Cursor.Current = Cursors.Default;
            // An exception thrown in DoWork arrives here and is shown in an error box titled with
            // the form's caption.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cancAllObj()
        {
            // Asks the display to delete all of its objects, so a new load starts from an empty
            // surface.
            proxy.Call("TO_UI_delAllObjs");
        }
        /// <summary>
        /// Deletes the current selection after a confirmation. On the UIs tab, and when isBrickbox
        /// is false, it handles pages and objects in treeView1. Otherwise it handles system objects
        /// in treeViewSystem.
        /// </summary>
        private void cancObj()
        {
            if (tabControl1.SelectedIndex == (int)tabButtons.UIs && isBrickbox == false)
            {
                if (treeView1.SelectedNode != null)
                {
                    XmlNode node_to_remove = null;
                    Object tn_obj = treeView1.SelectedNode.Tag;
                    // Pages match on their exact type, objects on their immediate base type
                    // UIflashObj.
                    if (tn_obj.GetType() == typeof(Pagina_class))
                    {
                        Pagina_class page_to_remove = (Pagina_class)tn_obj;
                        node_to_remove = page_to_remove.my_node;
                        DialogResult response_page = MessageBox.Show(MyResources.MessageBox_delete_page_part1 + page_to_remove.name + "?", MyResources.MessageBox_delete_page_caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        // Cancel returns before anything is changed.
                        if (response_page == DialogResult.Cancel)
                        {
                            return;
                        }
                        // Page removal order: the XML element, then the display by function and
                        // page index, then the tree node. Selection and the property grid then
                        // move to the owning function.
                        node_to_remove.ParentNode.RemoveChild(node_to_remove);
                        selected_page = (Pagina_class)treeView1.SelectedNode.Tag;
                        selected_function = (Function_class)treeView1.SelectedNode.Parent.Tag;
                        proxy.Call("TO_UI_delPageOfFunctionByIndex", selected_function._index.ToString(), selected_page.m_index.ToString());

                        TreeNode parentTN = treeView1.SelectedNode.Parent;
                        
                        treeView1.Nodes.Remove(treeView1.SelectedNode);
                        treeView1.SelectedNode = parentTN;
                        propertyGrid1.SelectedObject = treeView1.SelectedNode.Tag;

                        // Any deletion empties the copy buffers and disables Paste.
                        obj_to_copy = null;
                        obj_to_copy_bis.Clear();
                        pasteBtn.Enabled = false;
                    }
                    else if (tn_obj.GetType().BaseType == typeof(UIflashObj))
                    {
                        List<TreeNode> objToDelete = new List<TreeNode>();
                        // With a multi-selection, one confirmation covers every selected object.
                        // Each one's element, page node and position are pushed with restoreUIObj
                        // inside one "Remove objects" transaction, and then its element is
                        // removed.
                        if (selected_objs.Count > 0)
                        {
                            DialogResult response_page = MessageBox.Show(MyResources.MessageBox_delete_all_selected_obj + "?", MyResources.MessageBox_delete_page_caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            if (response_page == DialogResult.Cancel)
                            {
                                return;
                            }
                            using (UndoTransaction transaction = new UndoTransaction("Remove objects"))
                            {
                                foreach (UIflashObj obj_to_delete in selected_objs)
                                {
                                    UIflashObjBackup backup = new UIflashObjBackup();
                                    backup.object_xml = obj_to_delete.my_node;
                                    backup.page_node = obj_to_delete.tr_node.Parent;
                                    backup.object_position = obj_to_delete.tr_node.Index;
                                    UndoRedoManager.Instance().Push<UIflashObjBackup>(restoreUIObj, backup, "Remove " + obj_to_delete._name);
                                    node_to_remove = obj_to_delete.my_node;
                                    node_to_remove.ParentNode.RemoveChild(node_to_remove);
                                    if (obj_to_delete.tr_node != null)
                                    {
                                        objToDelete.Add(obj_to_delete.tr_node);
                                    }
                                }
                            }
                        }
                        // The focused object gets its own undo entry and XML removal, outside the
                        // transaction and without a separate prompt.
                        UIflashObj obj = (UIflashObj)tn_obj;
                        node_to_remove = obj.my_node;
                        UIflashObjBackup objBackup = new UIflashObjBackup();
                        objBackup.object_xml = node_to_remove;
                        objBackup.page_node = obj.tr_node.Parent;
                        objBackup.object_position = obj.tr_node.Index;
                        UndoRedoManager.Instance().Push<UIflashObjBackup>(restoreUIObj, objBackup, "Remove " + obj._name);
                        node_to_remove.ParentNode.RemoveChild(node_to_remove);
                        if (obj.tr_node != null)
                        {
                            objToDelete.Add(obj.tr_node);
                        }
                        // The display removes its selected objects in a single call.
                        proxy.Call("TO_UI_delSelectedObj");
                        
                        TreeNode parentTN = null;
                        try
                        {
                            // AfterSelect is detached while nodes vanish, so selection changes
                            // caused by removal do not drive the display. It is always reattached
                            // in finally, even when a removal throws.
                            treeView1.AfterSelect -= treeView1_AfterSelect;
                            foreach (TreeNode node in objToDelete)
                            {
                                parentTN = node.Parent;
                                treeView1.Nodes.Remove(node);
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            treeView1.AfterSelect += treeView1_AfterSelect;
                        }

                        // parentTN is the parent of the last removed node, and it becomes the
                        // selection.
                        if (parentTN != null) treeView1.SelectedNode = parentTN;

                        obj_to_copy = null;
                        obj_to_copy_bis.Clear();
                        pasteBtn.Enabled = false;
                    }
                }
            }
            else
            {
                if (treeViewSystem.SelectedNode != null)
                {
                    XmlNode node_to_remove = null;
                    TreeNode selectedNode = treeViewSystem.SelectedNode;
                    // Root nodes of the system tree cannot be deleted.
                    if (selectedNode.Parent == null) return;
                    Object tn_obj = selectedNode.Tag;
                    if (tn_obj != null && tn_obj.GetType().BaseType == typeof(SysGenericObj))
                    {
                        SysGenericObj sys_obj_to_remove = (SysGenericObj)tn_obj;
                        
                        node_to_remove = sys_obj_to_remove.my_node;

                        DialogResult response_page = MessageBox.Show(MyResources.MessageBox_delete_sysobj_part1 + sys_obj_to_remove.name + "?", MyResources.MessageBox_delete_sysobj_caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (response_page == DialogResult.Cancel)
                        {
                            return;
                        }
                        // Keeps the element, tree node and position so restoreSysObj can put the
                        // object back on undo.
                        SysGenObjBackup objToDelete = new SysGenObjBackup();
                        objToDelete.object_xml = node_to_remove;
                        objToDelete.object_node = sys_obj_to_remove.tr_node;
                        objToDelete.object_position = sys_obj_to_remove.tr_node.Index;
                        UndoRedoManager.Instance().Push<SysGenObjBackup>(restoreSysObj, objToDelete, "Remove " + sys_obj_to_remove._name);

                        // Deleting the SysEtsComp object clears the shared commonDefs.ets_node
                        // reference.
                        if (sys_obj_to_remove.GetType() == typeof(SysEtsComp))
                        {
                            commonDefs.ets_node = null;
                        }

                        // Linked status and command entries are dropped before the element leaves
                        // its XML parent.
                        sys_obj_to_remove.removeStatusAndCommandWhenDeleted();
                        node_to_remove.ParentNode.RemoveChild(node_to_remove);
                        
                        TreeNode parentTN = selectedNode.Parent;
                        treeViewSystem.Nodes.Remove(selectedNode);

                        // Below level 1, a grouping node left with a single child is collapsed.
                        // For a group holding B and C, deleting B moves C up to the group's parent
                        // and removes the group.
                        if (parentTN.Level > 1)
                        {
                            if (parentTN.Nodes.Count == 1)
                            {
                                TreeNode child = parentTN.Nodes[0];
                                parentTN.Tag = child;
                                parentTN.Nodes.Remove(child);
                                parentTN.Parent.Nodes.Add(child);
                                parentTN.Parent.Nodes.Remove(parentTN);
                            }
                        }
                        else
                        {
                            // For a top-level parent, the subgroup registered under the element's
                            // name drops its Tag if that Tag is the deleted node.
                            TreeNode tmp_tn = (TreeNode)available_sysNode_subgroups[node_to_remove.Name];
                            if (tmp_tn != null)
                            {
                                if (tmp_tn.Tag == selectedNode)
                                {
                                    tmp_tn.Tag = null;
                                }
                            }
                        }

                        // An emptied non-root parent is removed and its own parent is selected.
                        // Otherwise the parent stays selected.
                        if (parentTN.Nodes.Count == 0)
                        {
                            if (parentTN.Level > 0)
                            {
                                treeViewSystem.SelectedNode = parentTN.Parent;
                                treeViewSystem.Nodes.Remove(parentTN);
                            }
                        }
                        else treeViewSystem.SelectedNode = parentTN;
                        propertyGrid1.SelectedObject = treeViewSystem.SelectedNode.Tag;
                    }
                }
            }
        }

        /// <summary>
        /// Undo callback for an object deletion. It recreates a tree node at the saved position
        /// under the saved page node, and rebuilds the object when its element has an "index"
        /// attribute. It also pushes reverseAddUIObj so the restore can itself be undone.
        /// </summary>
        private void restoreUIObj(UIflashObjBackup obj_to_restore)
        {
            TreeNode parent_node = new TreeNode(obj_to_restore.object_xml.Name);
            obj_to_restore.page_node.Nodes.Insert(obj_to_restore.object_position, parent_node);
            if (obj_to_restore.object_xml.Attributes["index"] != null)
            {
                // The "element|index" form matches what treeView1_AfterSelect sends to the
                // display.
                parent_node.Name = obj_to_restore.object_xml.Name + "|" + obj_to_restore.object_xml.Attributes["index"].Value;
                UIflashObj obj_parsed = null;
                if (availableUITypes.ContainsKey(obj_to_restore.object_xml.Name))
                {
                    // Each availableUITypes entry is an object array: the object's Type first,
                    // then its display name.
                    object[] types = (object[])availableUITypes[obj_to_restore.object_xml.Name];
                    obj_parsed = (UIflashObj)GetNewObject((Type)types[0]);

                    UndoRedoManager.Instance().Push<UIflashObjBackup>(reverseAddUIObj, obj_to_restore, "Add " + obj_parsed._name);

                    // The node text reads "display name - label" and uses the icon keyed by the
                    // type's full name.
                    parent_node.Text = types[1] + " - " + obj_to_restore.object_xml.Attributes["label"].Value;
                    parent_node.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)types[0]).FullName);
                    parent_node.SelectedImageIndex = parent_node.ImageIndex;

                    Pagina_class parent = (Pagina_class)parent_node.Parent.Tag;
                    // The element is appended when the page has no children or the saved position
                    // is past the last one. Otherwise it goes after the child at position-1, so
                    // position 2 lands after child 1.
                    if (parent.my_node.ChildNodes.Count == 0 || obj_to_restore.object_position == parent.my_node.ChildNodes.Count)
                    {
                        parent.my_node.AppendChild(obj_to_restore.object_xml);
                    }
                    else parent.my_node.InsertAfter(obj_to_restore.object_xml, parent.my_node.ChildNodes[obj_to_restore.object_position-1]);

                    // Delegates are wired and tr_node set before init, which receives the element
                    // and the page and function indexes.
                    setDelegatesToUIComp(obj_parsed);
                    obj_parsed.tr_node = parent_node;
                    obj_parsed.init(obj_to_restore.object_xml, parent.m_index, parent.m_funct_index);
                    parent_node.Tag = obj_parsed;
                    // The rebuilt object is sent to the display, and selecting its node then runs
                    // treeView1_AfterSelect.
                    proxy.Call("TO_UI_addObjToPageInFunction", obj_parsed.getDescriptionXml(), parent.m_index, parent.m_funct_index);
                    treeView1.SelectedNode = parent_node;
                }
            }
            else
            {
                // Elements without an "index" attribute get only a bare named node with no Tag.
                parent_node.Name = obj_to_restore.object_xml.Name;
            }
        }
        #endregion
    }
}
