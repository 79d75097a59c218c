/*
 * Builds the add-component context menu from the component library, writes the embedded Flash
 * movies to disk, loads the movie and answers the calls it makes through ExternalInterface.
 * createUIComponentsAddMenu reads each component's UIComponentPriority attribute and resource
 * strings, then sorts and groups the menu and registers tree icons.
 * mRecreateAllExecutableResources writes the "base" file that loadFlash loads, so it has to run
 * before loadFlash. Calls from the movie reach proxy_ExternalInterfaceCall, which finds nodes in
 * treeView1 and updates selected_obj, selected_objs, selected_page, selected_function and
 * propertyGrid1. In that tree, root Nodes[0] holds function nodes, whose children are page nodes
 * tagged Pagina_class, whose children are object nodes keyed by a label string.
 */
using Flash.External;
using LordaLix.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using commComponents;
using commComponents.CustomAttributes;
using sysComponents;
using UIComponents;
using System.Reflection;
using serverMgmt;
using System.Globalization;
using UIComponents.PropertyGrids;
using System.Text;
using PulsarWeb;
using PulsarIOT.Tester;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rebuilds addMenu2 and availableUITypes from scratch, so calling it again replaces both
        /// rather than appending; it also adds images to treeViewIcons under fixed keys.
        /// </summary>
        private void createUIComponentsAddMenu()
        {
            this.addMenu2.Items.Clear();
            // Keyed by each component's "object_name_in_html" string with value {Type, menu text};
            // Hashtable.Add throws if two components share that string.
            this.availableUITypes = new Hashtable();
            // Paired with ResumeLayout/PerformLayout at the end so the many inserts below do not
            // relayout the menu each time.
            this.addMenu2.SuspendLayout();

            Assembly ass = Assembly.GetAssembly(typeof(UIflashObj));
            Type[] ty = ass.GetExportedTypes();

            foreach (Type t in ty)
            {
                // Only direct subclasses of UIflashObj qualify; a type deriving from another
                // component is skipped.
                if (t.BaseType == typeof(UIflashObj))
                {
                    object[] att = t.GetCustomAttributes(typeof(UIComponentPriority), false);
                    // Every direct subclass is expected to carry UIComponentPriority; without it
                    // att is empty and att[0] throws.
                    UIComponentPriority customAtt = (UIComponentPriority)att[0];
                    if (customAtt.showInMenu)
                    {
                        ToolStripMenuItem tool1 = new ToolStripMenuItem();
                        // The item name holds the assembly-qualified type name, so the menu item
                        // alone identifies the component type.
                        tool1.Name = t.AssemblyQualifiedName;

                        // Resource base name is namespace + ".Resources." + type name, e.g. type T
                        // in namespace N reads "N.Resources.T" from the component assembly.
                        ResourceManager rs = new ResourceManager(t.Namespace + ".Resources." + t.Name, ass);
                        tool1.Text = rs.GetString("object_description");
                        tool1.Image = (Image)rs.GetObject("default_img");
                        // The attribute kept in Tag drives the sorting and separator passes below.
                        tool1.Tag = att[0];
                        // Tree icon keyed by the type's full name so nodes of that type can look
                        // it up.
                        this.treeViewIcons.Images.Add(t.FullName, (Image)rs.GetObject("default_img"));

                        this.addMenu2.Items.Add(tool1);
                        this.availableUITypes.Add(rs.GetString("object_name_in_html"), new object[] { t, tool1.Text });
                    }
                }
            }

            // Reorder items in Menu
            bool redo = false;
            // Bubble-style sort: find the first adjacent pair out of order, move the later item in
            // front, restart. Order is group ascending, then priority ascending. Example
            // (group,priority) (2,1),(1,5),(1,3) becomes (1,5),(2,1),(1,3), then
            // (1,5),(1,3),(2,1), then (1,3),(1,5),(2,1).
            do
            {
                redo = false;
                for (int i = 0; i < this.addMenu2.Items.Count - 1; i++)
                {
                    UIComponentPriority att1 = (UIComponentPriority)this.addMenu2.Items[i].Tag;
                    UIComponentPriority att2 = (UIComponentPriority)this.addMenu2.Items[i + 1].Tag;

                    // ensure group order
                    if (att2.group < att1.group)
                    {
                        ToolStripMenuItem tool1 = (ToolStripMenuItem)this.addMenu2.Items[i + 1];
                        // Inserting an item already in the collection moves it, so the count stays
                        // the same and the loop ends.
                        this.addMenu2.Items.Insert(i, tool1);
                        redo = true;
                        break;
                    }

                    // order by priority
                    if (att2.group == att1.group && att2.priority < att1.priority)
                    {
                        ToolStripMenuItem tool1 = (ToolStripMenuItem)this.addMenu2.Items[i + 1];
                        this.addMenu2.Items.Insert(i, tool1);
                        redo = true;
                        break;
                    }
                }
            } while (redo);

            // insert group separators
            do
            {
                // Each pass inserts one separator at the first group boundary and restarts.
                // Separators have a null Tag, so the null check skips every pair that touches one;
                // that is why the loop ends. Example: groups 1,1,2 gives 1,1,separator,2.
                redo = false;
                for (int i = 0; i < this.addMenu2.Items.Count - 1; i++)
                {
                    UIComponentPriority att1 = (UIComponentPriority)this.addMenu2.Items[i].Tag;
                    UIComponentPriority att2 = (UIComponentPriority)this.addMenu2.Items[i + 1].Tag;

                    if (att1 != null && att2 != null && att2.group != att1.group)
                    {
                        ToolStripSeparator att = new ToolStripSeparator();
                        this.addMenu2.Items.Insert(i + 1, att);
                        redo = true;
                        break;
                    }
                }
            } while (redo);

            // create special submenu
            ToolStripSeparator special = new ToolStripSeparator();
            // The page entry is added after sorting; its Tag is the string "pagina", which the
            // UIComponentPriority casts above would reject.
            this.addMenu2.Items.Add(special);

            ToolStripMenuItem tool = new ToolStripMenuItem();
            // The page entry's resources come from a fixed resource name instead of the reflected
            // naming pattern.
            ResourceManager rm = new ResourceManager("UIComponents.Resources.Pagina_Class", ass);
            this.treeViewIcons.Images.Add(typeof(Pagina_class).FullName, (Image)rm.GetObject("default_img")); 
            // Label and description are kept in fields for reuse outside this menu.
            page_dafault_label = rm.GetString("object_default_label");
            page_description = rm.GetString("object_description");
            tool.Name = "pagina";
            tool.Text = page_description;
            tool.Image = (Image)rm.GetObject("default_img");
            tool.Tag = "pagina";
            this.addMenu2.Items.Add(tool);

            addMenu2.ResumeLayout();
            addMenu2.PerformLayout();

            // Icons for function nodes (enabled and disabled) and the root node, which are not
            // UIflashObj types.
            this.treeViewIcons.Images.Add("function_enabled", MyResources.funct_en);
            this.treeViewIcons.Images.Add("function_disabled", MyResources.funct_dis);
            this.treeViewIcons.Images.Add("UI_home", MyResources.home);
        }

        /// <summary>
        /// Copies embedded .swf resources next to the executable. A name ending in "Chart.swf" goes
        /// to a hidden "chart" folder; any other .swf is written to the single file "base", so
        /// several such resources would all go to that one path.
        /// </summary>
        private void mRecreateAllExecutableResources()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] names = asm.GetManifestResourceNames();
            foreach (string name in names)
            {
                if (name.EndsWith("Chart.swf"))
                {
                    string appdatadir = Application.StartupPath + Path.DirectorySeparatorChar + "chart";
                    // The folder is created and marked hidden only the first time; an existing
                    // folder keeps its attributes.
                    if (!Directory.Exists(appdatadir))
                    {
                        DirectoryInfo dif = Directory.CreateDirectory(appdatadir);
                        dif.Attributes = FileAttributes.Directory | FileAttributes.Hidden;
                    }
                    appdatadir = appdatadir + Path.DirectorySeparatorChar + "Chart.swf";
                    FileInfo newFile = new FileInfo(appdatadir);
                    bool exists = newFile.Exists;
                    FileStream fos = newFile.OpenWrite();
                    Stream data = asm.GetManifestResourceStream(name);

                    // Copies in 4096-byte chunks until Read returns 0.
                    byte[] buffer = new byte[0x1000];
                    int read;
                    while ((read = data.Read(buffer, 0, 0x1000)) > 0)
                        fos.Write(buffer, 0, read);

                    fos.Close();
                    data.Close();

                    // Replaces the file's attributes with Hidden after the stream is closed.
                    File.SetAttributes(appdatadir, FileAttributes.Hidden);
                }
                else if (name.EndsWith(".swf"))
                {
                    // This is the movie that loadFlash loads from the same path.
                    FileInfo newFile = new FileInfo(Application.StartupPath + "\\base");
                    bool exists = newFile.Exists;
                    FileStream fos = newFile.OpenWrite();
                    Stream data = asm.GetManifestResourceStream(name);

                    byte[] buffer = new byte[0x1000];
                    int read;
                    while ((read = data.Read(buffer, 0, 0x1000)) > 0)
                        fos.Write(buffer, 0, read);

                    fos.Close();
                    data.Close();
                    File.SetAttributes(Application.StartupPath + "\\base", FileAttributes.Hidden);
                }

            }
        }

        /// <summary>
        /// Needs the "base" file to exist. Loads it into level 0, wraps the control in
        /// ExternalInterfaceProxy so movie calls reach proxy_ExternalInterfaceCall, hooks the
        /// right-button and focus delegates, then sets appReady, which isReady reports back to the
        /// movie.
        /// </summary>
        public void loadFlash()
        {
            this.Flash.LoadMovie(0, Application.StartupPath + "\\base");
            this.proxy = new ExternalInterfaceProxy((AxShockwaveFlash)this.Flash);
            this.proxy.ExternalInterfaceCall += new ExternalInterfaceCallEventHandler(proxy_ExternalInterfaceCall);
            this.Flash.buttondel = flashRightButtonNotification;
            this.Flash.backFocusDel = focusBackToForm1;
            appReady = true;
        }

        /// <summary>
        /// Matches page nodes by their Pagina_class.m_index, not by position, because the two can
        /// differ; returns null when no child has that index or the tag is null.
        /// </summary>
        private TreeNode retrieveNodeForPageInFunction(TreeNode function, int index)
        {
            foreach (TreeNode page in function.Nodes)
            {
                Pagina_class tag = (Pagina_class)page.Tag;
                if (tag != null && tag.m_index == index)
                {
                    return page;
                }
            }
            return null;
        }
        /// <summary>
        /// Dispatches a movie call by name. Arguments arrive as object[] and are converted by
        /// position; the returned object goes back to the movie, and commands return null.
        /// </summary>
        private object proxy_ExternalInterfaceCall(object sender, ExternalInterfaceCallEventArgs e)
        {

            switch (e.FunctionCall.FunctionName)
            {
                case "FROM_UI_SelectPage":
                    // Arguments are [page m_index, function position].
                    int iPage = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[0]);
                    int iFunction = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[1]);

                    // The function is taken by position with no bounds check, so an out-of-range
                    // index throws.
                    TreeNode node1 = this.treeView1.Nodes[0].Nodes[iFunction];
                    foreach (TreeNode page in node1.Nodes)
                    {
                        Pagina_class tag = (Pagina_class)page.Tag;
                        if (tag != null && tag.m_index == iPage)
                        {
                            this.treeView1.CollapseAll();
                            page.Expand();
                            this.treeView1.SelectedNode = page;
                            // Selecting a page clears both the single and the multiple object
                            // selection.
                            this.selected_obj = null;
                            // reset the list of selected libraries
                            this.selected_objs.Clear();
                            break;
                        }

                    }
                    break;
                case "FROM_UI_SelectFunction":
                    int iFunction1 = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[0]);
                    this.treeView1.CollapseAll();
                    // Unlike the page case, an out-of-range function index is ignored here.
                    if (iFunction1 < this.treeView1.Nodes[0].Nodes.Count)
                    {
                        TreeNode node = this.treeView1.Nodes[0].Nodes[iFunction1];
                        if (node.Nodes.Count > 0)
                        {
                            if (node.Nodes[0] != null)
                            {
                                node.Nodes[0].Expand();
                            }
                            this.selected_obj = null;
                            this.selected_objs.Clear();
                        }
                        node.Expand();
                        this.treeView1.SelectedNode = node;
                    }
                    break;
                case "FROM_UI_selectObj":
                    // The first argument is used as the function position and the second as the
                    // page m_index, whatever the variable names say.
                    int iPage1 = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[0]);
                    int iFunction11 = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[1]);
                    string lb = ((object[])e.FunctionCall.Arguments)[2].ToString();
                    // The third argument is a label with a '|' in it; the part after the first '|'
                    // must parse as an int, e.g. "name|2" gives 2, or the conversion throws.
                    int lay1 = Convert.ToInt32(lb.Split('|')[1]);

                    TreeNode page1 = retrieveNodeForPageInFunction(this.treeView1.Nodes[0].Nodes[iPage1], iFunction11);
                    if (page1 != null)
                    {
                        // Object nodes are looked up by key, which is the full label string.
                        TreeNode obj = page1.Nodes[(string)((object[])e.FunctionCall.Arguments)[2]];
                        // Setting SelectedNode to the node already selected raises no AfterSelect,
                        // so the grid is filled directly.
                        if (this.treeView1.SelectedNode == obj)
                        {
                            this.propertyGrid1.SelectedObject = obj.Tag;
                        }
                        else
                            this.treeView1.SelectedNode = obj;
                        this.treeView1.Select();
                    }

                    // The flag is set before the index changes so it is already set when the
                    // tab-change handling runs.
                    if (this.tabControl1.SelectedIndex != 0)
                    {
                        this.disable_Tab_treeview_check = true;
                        this.tabControl1.SelectedIndex = 0;
                    }

                    break;
                case "FROM_UI_resetSelectedBis":
                    this.selected_objs.Clear();
                    break;
                case "FROM_UI_selectObjExt":

                    int iPage12 = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[0]);
                    int iFunction111 = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[1]);
                    string lb1 = ((object[])e.FunctionCall.Arguments)[2].ToString();
                    int lay11 = Convert.ToInt32(lb1.Split('|')[1]);
                    TreeNode page12 = retrieveNodeForPageInFunction(this.treeView1.Nodes[0].Nodes[iPage12], iFunction111);
                    if (page12 != null)
                    {
                        // AfterSelect is unhooked so that selecting the node here does not run
                        // treeView1_AfterSelect; the selection fields are set by hand instead and
                        // the handler is rehooked below.
                        this.treeView1.AfterSelect -= new TreeViewEventHandler(this.treeView1_AfterSelect);

                        TreeNode obj = page12.Nodes[(string)((object[])e.FunctionCall.Arguments)[2]];
                        if (obj != null)
                        {
                            if (this.treeView1.SelectedNode == obj)
                            {
                                this.propertyGrid1.SelectedObject = obj.Tag;
                            }
                            else
                            {
                                // save oldPage and Function to be reselect after sending the request "select the new object"
                                this.treeView1.SelectedNode = obj;
                                this.selected_page = (Pagina_class)page12.Tag;
                                // A page node's parent is its function node.
                                this.selected_function = (Function_class)page12.Parent.Tag;
                                this.selected_obj = (UIflashObj)obj.Tag;
                                this.propertyGrid1.SelectedObject = obj.Tag;
                            }
                            this.treeView1.Select();
                            // A single external selection ends any multiple selection.
                            this.selected_objs.Clear();
                        }
                        this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);

                    }

                    if (this.tabControl1.SelectedIndex != 0)
                    {
                        this.disable_Tab_treeview_check = true;
                        this.tabControl1.SelectedIndex = 0;
                    }

                    break;
                case "FROM_UI_selectObjBisExt":
                    {
                        // Adds the object to selected_objs once; a repeat call leaves the list
                        // unchanged.
                        int iPage11Bis = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[0]);
                        int iFunction11Bis = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[1]);
                        string lbBis = ((object[])e.FunctionCall.Arguments)[2].ToString();
                        int lay1Bis = Convert.ToInt32(lbBis.Split('|')[1]);
                        TreeNode page11Bis = retrieveNodeForPageInFunction(this.treeView1.Nodes[0].Nodes[iPage11Bis], iFunction11Bis);
                        if (page11Bis != null)
                        {
                            TreeNode obj = page11Bis.Nodes[(string)((object[])e.FunctionCall.Arguments)[2]];
                            if (obj != null && obj.Tag != null)
                            {
                                UIflashObj flashObj = (UIflashObj)obj.Tag;
                                if (!this.selected_objs.Contains(flashObj))
                                {
                                    this.selected_objs.Add(flashObj);
                                }
                            }
                        }

                    }
                    break;
                case "FROM_UI_deselectObjBisExt":
                    {
                        // Removes the object if present; an object not in the list is ignored.
                        int iPage11Bis = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[0]);
                        int iFunction11Bis = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[1]);
                        string lbBis = ((object[])e.FunctionCall.Arguments)[2].ToString();
                        int lay1Bis = Convert.ToInt32(lbBis.Split('|')[1]);
                        TreeNode page11Bis = retrieveNodeForPageInFunction(this.treeView1.Nodes[0].Nodes[iPage11Bis], iFunction11Bis);
                        if (page11Bis != null)
                        {
                            TreeNode obj = page11Bis.Nodes[(string)((object[])e.FunctionCall.Arguments)[2]];
                            if (obj != null && obj.Tag != null)
                            {
                                UIflashObj flashObj = (UIflashObj)obj.Tag;
                                if (this.selected_objs.Contains(flashObj))
                                {
                                    this.selected_objs.Remove(flashObj);
                                }
                            }
                        }
                    }
                    break;

                case "FROM_UI_saveObjPosition":
                    // Applies the position to whatever the property grid shows, so the grid must
                    // hold a UIflashObj; an empty grid throws at SetPositionFromInside.
                    int x = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[0]);
                    int y = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[1]);
                    UIflashObj flashObj1;
                    flashObj1 = (UIflashObj)this.propertyGrid1.SelectedObject;
                    flashObj1.SetPositionFromInside(new Point(x, y));

                    // refreshPropertyGrid forces property grid "re-selection"
                    object refreshPropertyGrid1 = this.propertyGrid1.SelectedObject;
                    this.propertyGrid1.SelectedObject = null;
                    this.propertyGrid1.SelectedObject = refreshPropertyGrid1;
                    break;

                case "FROM_UI_saveObjPositionExt":
                    //save the position for the external object (topbar, menu...)
                    int function1 = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[0]);
                    // Arguments are [function position, page m_index, object key, x, y]; the page
                    // must exist because pg1 is used without a null check.
                    int pageIndex1 = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[1]);

                    TreeNode pg1 = retrieveNodeForPageInFunction(this.treeView1.Nodes[0].Nodes[function1], pageIndex1);

                    TreeNode obj1 = pg1.Nodes[(string)((object[])e.FunctionCall.Arguments)[2]];

                    int x1Bis = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[3]);
                    int y1Bis = Convert.ToInt32(((object[])e.FunctionCall.Arguments)[4]);

                    UIflashObj flashObj1Ext;
                    flashObj1Ext = (UIflashObj)obj1.Tag;
                    flashObj1Ext.SetPositionFromInside(new Point(x1Bis, y1Bis));

                    // refreshPropertyGrid forces property grid "re-selection"
                    object refreshPropertyGrid11 = this.propertyGrid1.SelectedObject;
                    this.propertyGrid1.SelectedObject = null;
                    this.propertyGrid1.SelectedObject = refreshPropertyGrid11;
                    break;

                // The query cases return a value that goes back to the movie as the call's result.
                case "isReady":
                    return this.isReady();

                case "isPlayer":
                    return this.isPlayer();
                // Sent once the movie has loaded; enables tree-selection handling and selects the
                // root.
                case "setSWFIsReady":
                    this.setSWFIsReady();
                    break;
                case "getLanguage":
                    return this.CurrentLanguage();
                case "set_label":
                    set_all_properties((String)((object[])e.FunctionCall.Arguments)[0]);
                    break;
                // Accepted with no action, so these return null.
                case "selectNode":
                    break;

                case "savePosition":
                    savePosition((string)((object[])e.FunctionCall.Arguments)[0], (string)((object[])e.FunctionCall.Arguments)[1], (string)((object[])e.FunctionCall.Arguments)[2]);
                    break;

                case "setXmlFile":
                    // Returns fileCfgLoaded to the movie as is.
                    return fileCfgLoaded;

                case "trace":
                    break;
            }
            return null;
        }
        private bool isReady()
        {
            return appReady;
        }

        private bool isPlayer()
        {
            return this.player;
        }

        /// <summary>
        /// Returns only the language part of the culture name, e.g. "it-IT" gives "it" and "en"
        /// stays "en".
        /// </summary>
        private string CurrentLanguage()
        {
            string name = CultureInfo.CurrentCulture.Name;
            char[] separator = new char[]
            {
				'-'
			};
            return name.Split(separator)[0];
        }
        /// <summary>
        /// swfReady and enable_TreeViewSelection_Event are set before the root is selected, so the
        /// selection change that follows sees both set.
        /// </summary>
        private void setSWFIsReady()
        {
            this.swfReady = true;
            enable_TreeViewSelection_Event = true;

            if (treeView1.Nodes.Count > 0)
            {
                this.treeView1.SelectedNode = this.treeView1.Nodes[0];
            }
        }


        private void set_all_properties(string lb)
        {
        }
        /// <summary>
        /// Stores the instance name in current_instance.
        /// </summary>
        private void tmp_instance(string tmp)
        {

            this.current_instance = tmp;
        }
        private void savePosition(string instance, string x, string y)
        {
        }

        /// <summary>
        /// Disposes designer components only on explicit disposal, then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
