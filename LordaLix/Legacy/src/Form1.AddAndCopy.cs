/*
 * Adds, copies, pastes, duplicates and removes components in two trees, keeping each tree in step
 * with the XML configuration held by flashCfgFile. In the UI tree (treeView1), level-1 nodes carry
 * a Function_class, pages hang under them at level 2, and page objects sit below the pages. The
 * system tree (treeViewSystem) groups system components under category nodes beneath sysNode. Each
 * operation builds a component through its parameterless constructor, wires it with
 * setDelegatesToUIComp, asks flashCfgFile for the next free index and initialises the component
 * against its XML parent. It then appends the component's XmlNode and links the component and its
 * TreeNode both ways through Tag and tr_node. UI additions are reported to the ECMAScript side
 * through proxy.Call, and the system add and remove handlers, like the UI object add handler, push
 * entries on the UndoRedoManager singleton.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using LordaLix.Properties;


using PulsarWeb.Web;


using System.Security.Permissions;

using System.Xml.XPath;
using System.Xml.Xsl;
using System.Reflection;
using System.Resources;

using commComponents;

using pulsarServerMgmt;

using SelveNo;
using ExternalInterfaceProxy;
using Ionic.Zip;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        #region Constructors

        /// <summary>
        /// Adds a new instance of the given type and picks one of three paths: a page, another UI
        /// flash object, or a system component. A null type does nothing. The first
        /// UIComponentPriority attribute declared on the type supplies max_instances for the system
        /// path.
        /// </summary>
        public void addObject(Type tp)
        {
            if (tp == null)
                return;

            // Passing false for inherit means only attributes declared on tp itself are found, and
            // prop stays null when there are none.
            object[] props = tp.GetCustomAttributes(typeof(commComponents.CustomAttributes.UIComponentPriority), false);
            commComponents.CustomAttributes.UIComponentPriority prop = null;
            if (props.Length > 0)
                prop = (commComponents.CustomAttributes.UIComponentPriority)props[0];

            // Only types whose direct base class is UIflashObj take the UI path, so a type that
            // derives through an intermediate class goes to the system branch. Pagina_class is
            // matched by name.
            if (tp.BaseType == typeof(UIComponents.UIflashObj) || tp == typeof(UIComponents.Pagina_class)) // UIflashObj (page or other objects)
            {
                // With nothing selected, the walk below starts from the first root node so it
                // always has a node to move from.
                if (treeView1.SelectedNode == null)
                    treeView1.SelectedNode = treeView1.Nodes[0];

                if (tp == typeof(UIComponents.Pagina_class)) // page
                {
                    // Moves the selection to level 1, the function node. Deeper nodes climb
                    // through Parent, and the root descends through FirstNode. For example, a
                    // selected object at level 3 goes to its page (2) and then to its function
                    // (1). A root with no children ends the call with no message.
                    while (treeView1.SelectedNode.Level > 1)
                        treeView1.SelectedNode = treeView1.SelectedNode.Parent;
                    while (treeView1.SelectedNode.Level < 1)
                        if (treeView1.SelectedNode.FirstNode != null)
                            treeView1.SelectedNode = treeView1.SelectedNode.FirstNode;
                        else
                            return;

                    UIComponents.Pagina_class new_obj = new UIComponents.Pagina_class();
                    if (new_obj != null)
                    {
                        setDelegatesToUIComp(new_obj);

                        // The level-1 node's Tag is cast to Function_class, and its XML node
                        // becomes the parent of the new page.
                        UIComponents.Function_class funct_ui_obj = (UIComponents.Function_class)treeView1.SelectedNode.Tag;
                        // The index is taken from the function's XML before initWithFunction, so
                        // the page is initialised with the next free page slot of that function.
                        int index = flashCfgFile.getNextAvailableIndexForPage(funct_ui_obj.my_node);

                        // XML and tree are only changed when initialisation succeeds, so a failed
                        // init leaves the configuration and tree untouched.
                        if (new_obj.initWithFunction(funct_ui_obj.my_node, index))
                        {
                            funct_ui_obj.my_node.AppendChild(new_obj.my_node);

                            TreeNode node = new TreeNode();
                            // The label comes from the form fields page_description and
                            // page_dafault_label, not from the new page object.
                            node.Text = page_description + " - " + page_dafault_label;

                            // imagenes nos nudos del treeview
                            node.ImageIndex = treeViewIcons.Images.IndexOfKey(new_obj.GetType().FullName);
                            // IndexOfKey returns -1 when no image is registered under the type's
                            // full name, and the node then shows no specific icon.
                            node.SelectedImageIndex = treeViewIcons.Images.IndexOfKey(new_obj.GetType().FullName);

                            node.Tag = (UIComponents.Pagina_class)new_obj;
                            // The two-way link matters: later code such as removal and the undo
                            // backups reaches the tree node through tr_node.
                            new_obj.tr_node = node;

                            // After the node is attached, the ECMAScript side is told about the
                            // page through proxy.Call, with the page description XML and the
                            // function's index.
                            treeView1.SelectedNode.Nodes.Add(node);

                            // chamar a function ECMAScript
                            proxy.Call("TO_UI_addPageToFunction", new object[] { new_obj.getDescriptionXml(), funct_ui_obj._index });

                        }
                    }
                }
                else // outros obj ui
                {
                    // Moves the selection to level 2, a page node, by climbing from objects or
                    // descending from the root or a function. If the descent finds no child, there
                    // is no page yet, so the user is warned and nothing is added.
                    while (treeView1.SelectedNode.Level > 2)
                        treeView1.SelectedNode = treeView1.SelectedNode.Parent;
                    while (treeView1.SelectedNode.Level < 2)
                        if (treeView1.SelectedNode.FirstNode != null)
                            treeView1.SelectedNode = treeView1.SelectedNode.FirstNode;
                        else
                        {
                            MessageBox.Show(Properties.MyResources.MessageBox_addPageBeforeObject, Properties.MyResources.MessageBox_warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    // The level-2 node's Tag is the Pagina_class whose XML will receive the new
                    // object.
                    UIComponents.Pagina_class pi = (UIComponents.Pagina_class)treeView1.SelectedNode.Tag;

                    // Meteo can be added only if it is the only object  0.75.51
                    if (treeView1.SelectedNode.Nodes.Count > 0)
                    {
                        // A Meteo object must be alone on its page. A page with any child refuses
                        // a Meteo, and a page whose single child is a Meteo refuses anything else.
                        // Example: a page holding one Meteo gets Count == 1, and its child's Tag
                        // type is UIMeteo, so adding any object is refused.
                        if (tp == typeof(UIComponents.UIMeteo))
                        {
                            MessageBox.Show(Properties.MyResources.Add_obj_failed);
                            return;
                        }

                        if (treeView1.SelectedNode.Nodes.Count == 1 && treeView1.SelectedNode.Nodes[0].Tag.GetType() == typeof(UIComponents.UIMeteo))
                        {
                            MessageBox.Show(Properties.MyResources.Add_obj_failed);
                            return;
                        }
                    }

                    // GetNewObject returns null when the type has no public parameterless
                    // constructor or the constructor throws.
                    UIComponents.UIflashObj new_obj2 = (UIComponents.UIflashObj)GetNewObject(tp);
                    setDelegatesToUIComp(new_obj2);

                    // The next index is requested by the component's HTML name rather than by
                    // page.
                    int index = flashCfgFile.getNextAvailableIndexForObject(new_obj2.getHtmlName());
                    // initWithPage receives the page XML as parent and the index, and the object
                    // is appended to the page XML only on success.
                    if (new_obj2.initWithPage(pi.my_node, index))
                    {
                        pi.my_node.AppendChild(new_obj2.my_node);

                        // imagens nos nudos do treeview
                        int img_index = treeViewIcons.Images.IndexOfKey(tp.FullName);
                        TreeNode node = new TreeNode(new_obj2.getDescription() + " - " + new_obj2.getDefaultLabel(), img_index, img_index);
                        // The node name joins the XML element name and the index with a pipe, so
                        // element "x" with index 3 gives "x|3".
                        node.Name = new_obj2.my_node.Name + "|" + index.ToString();
                        node.Tag = (UIComponents.UIflashObj)new_obj2;
                        new_obj2.tr_node = node;

                        treeView1.SelectedNode.Nodes.Add(node);

                        // chamar a function ECMAScript
                        proxy.Call("TO_UI_addObjToPageInFunction", new object[] { new_obj2.getDescriptionXml(), pi.m_index, pi.m_funct_index });
                    }
                }
            }
            else // system
            {
                ResourceManager rManager = new ResourceManager("sysComponents.Resources.SysComp", Assembly.GetAssembly(typeof(sysComponents.SysComp)));
                string group_name = rManager.GetString("group_" + prop.group.ToString() + "_name");

                // System branch. The object is created first because its HTML name is the key into
                // both availableSysTypes and the subgroup cache.
                sysComponents.SysGenericObj new_obj = (sysComponents.SysGenericObj)GetNewObject(tp);
                if (new_obj != null)
                {
                    // The availableSysTypes entry is an object array: [0] the Type used for the
                    // subgroup icon, [1] subgroup text, [2] category key, [3] category text and
                    // [4] the prefix of the category image key.
                    object[] tmp1 = (object[])availableSysTypes[new_obj.getHtmlName()];

                    TreeNode tmp_node_sub = null;
                    // One subgroup node is kept per HTML name in available_sysNode_subgroups. It
                    // is created on first use but only attached to the tree once a second instance
                    // exists.
                    if (!available_sysNode_subgroups.ContainsKey(new_obj.getHtmlName()))
                    {
                        tmp_node_sub = new TreeNode();
                        tmp_node_sub.Name = tmp1[2].ToString() + "_grouping";
                        tmp_node_sub.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)tmp1[0]).FullName);
                        tmp_node_sub.SelectedImageIndex = tmp_node_sub.ImageIndex;
                        tmp_node_sub.Text = tmp1[1].ToString();
                        available_sysNode_subgroups.Add(new_obj.getHtmlName(), tmp_node_sub);
                    }
                    else
                        tmp_node_sub = (TreeNode)available_sysNode_subgroups[new_obj.getHtmlName()];


                    TreeNode tmp_node_parent = null;
                    // The category node under sysNode is keyed by tmp1[2] and created when
                    // missing. Find with false searches only direct children, and the first match
                    // is taken.
                    if (!sysNode.Nodes.ContainsKey(tmp1[2].ToString()))
                    {
                        tmp_node_parent = new TreeNode();
                        tmp_node_parent.Name = tmp1[2].ToString();
                        tmp_node_parent.ImageIndex = treeViewIcons.Images.IndexOfKey(tmp1[4] + "_img");
                        tmp_node_parent.SelectedImageIndex = tmp_node_parent.ImageIndex;
                        tmp_node_parent.Text = tmp1[3].ToString();
                        sysNode.Nodes.Add(tmp_node_parent);
                    }
                    else
                        tmp_node_parent = sysNode.Nodes.Find(tmp1[2].ToString(), false)[0];

                    setDelegatesToUIComp(new_obj);

                    int index = flashCfgFile.getNextAvailableIndexForObject(new_obj.getHtmlName());
                    // Zero max_instances means no limit. Otherwise the next index is compared with
                    // the limit: with max_instances 2, a returned index of 2 is refused.
                    if (prop.max_instances > 0 && index >= prop.max_instances)
                    {
                        MessageBox.Show(Properties.MyResources.Text_limit_for_obj_reached);
                        return;
                    }

                    // The component is initialised against SysConfiguration with its index and
                    // currentDir, and its node is appended there only when that succeeds.
                    if (new_obj.initWithContainer(flashCfgFile.SysConfiguration, index, currentDir))
                    {
                        flashCfgFile.SysConfiguration.AppendChild(new_obj.my_node);

                        // imagens nos nudos do treeview
                        int img_index = treeViewIcons.Images.IndexOfKey(tp.FullName);
                        TreeNode node = new TreeNode(new_obj.getDescription() + " - " + new_obj.getDefaultLabel(), img_index, img_index);
                        node.Tag = new_obj;
                        new_obj.tr_node = node;

                        // Grouping rule. The subgroup has no children and a null Tag when no
                        // instance is shown yet, so the node goes straight under the category and
                        // Tag remembers it. A set Tag with no children means one ungrouped
                        // instance, which is moved into the subgroup together with the new node
                        // before the subgroup is attached. Example: first x under category, second
                        // gives category/sub/{x1,x2}, third joins the subgroup.
                        if (tmp_node_sub.Nodes.Count == 0)
                        {
                            if (tmp_node_sub.Tag == null)
                            {
                                tmp_node_sub.Tag = node;
                                tmp_node_parent.Nodes.Add(node);
                            }
                            else
                            {
                                tmp_node_parent.Nodes.Remove((TreeNode)tmp_node_sub.Tag);
                                tmp_node_sub.Nodes.Add((TreeNode)tmp_node_sub.Tag);
                                tmp_node_sub.Tag = null;
                                tmp_node_sub.Nodes.Add(node);
                                tmp_node_parent.Nodes.Add(tmp_node_sub);
                            }
                        }
                        else
                        {
                            tmp_node_sub.Nodes.Add(node);
                        }

                        // Both levels are expanded so the new node is visible before it is
                        // selected.
                        tmp_node_sub.Expand();
                        tmp_node_parent.Expand();

                        treeViewSystem.SelectedNode = node;
                    }
                }
            }
        }

        /// <summary>
        /// Menu handler for adding a system component. It follows the system branch of addObject,
        /// but takes the type from the clicked item's Name and pushes an undo entry. Type.GetType
        /// returns null for a name it cannot resolve, and the handler then stops.
        /// </summary>
        private void sysMenuAdd_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            UndoMethods.UndoRedoOperation<sysComponents.SysGenObjBackup> reverse = null;

            Type tp = Type.GetType(e.ClickedItem.Name);
            if (tp == null)
                return;

            // The item's Tag is cast to UIComponentPriority, and its max_instances drives the
            // limit check below.
            commComponents.CustomAttributes.UIComponentPriority attribute = (commComponents.CustomAttributes.UIComponentPriority)e.ClickedItem.Tag;
            ResourceManager rManager = new ResourceManager("sysComponents.Resources.SysComp", Assembly.GetAssembly(typeof(sysComponents.SysComp)));
            string group_name = rManager.GetString("group_" + attribute.group.ToString() + "_name");

            sysComponents.SysGenericObj new_obj = (sysComponents.SysGenericObj)GetNewObject(tp);
            if (new_obj != null)
            {
                // Same availableSysTypes layout as in addObject: type, subgroup text, category
                // key, category text and image prefix.
                object[] tmp1 = (object[])availableSysTypes[new_obj.getHtmlName()];

                TreeNode tmp_node_sub = null;
                if (!available_sysNode_subgroups.ContainsKey(new_obj.getHtmlName()))
                {
                    tmp_node_sub = new TreeNode();
                    tmp_node_sub.Name = tmp1[2].ToString() + "_grouping";
                    tmp_node_sub.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)tmp1[0]).FullName);
                    tmp_node_sub.SelectedImageIndex = tmp_node_sub.ImageIndex;
                    tmp_node_sub.Text = tmp1[1].ToString();
                    available_sysNode_subgroups.Add(new_obj.getHtmlName(), tmp_node_sub);
                }
                else
                    tmp_node_sub = (TreeNode)available_sysNode_subgroups[new_obj.getHtmlName()];


                TreeNode tmp_node_parent = null;
                if (!sysNode.Nodes.ContainsKey(tmp1[2].ToString()))
                {
                    tmp_node_parent = new TreeNode();
                    tmp_node_parent.Name = tmp1[2].ToString();
                    tmp_node_parent.ImageIndex = treeViewIcons.Images.IndexOfKey(tmp1[4] + "_img");
                    tmp_node_parent.SelectedImageIndex = tmp_node_parent.ImageIndex;
                    tmp_node_parent.Text = tmp1[3].ToString();
                    sysNode.Nodes.Add(tmp_node_parent);
                }
                else
                    tmp_node_parent = sysNode.Nodes.Find(tmp1[2].ToString(), false)[0];

                setDelegatesToUIComp(new_obj);

                // The index is requested before the limit check, so a refused add changes nothing
                // in the XML or the tree.
                int index = flashCfgFile.getNextAvailableIndexForObject(new_obj.getHtmlName());
                if (attribute.max_instances > 0 && index >= attribute.max_instances)
                {
                    MessageBox.Show(Properties.MyResources.Text_limit_for_obj_reached);
                    return;
                }

                if (new_obj.initWithContainer(flashCfgFile.SysConfiguration, index, currentDir))
                {
                    flashCfgFile.SysConfiguration.AppendChild(new_obj.my_node);

                    // imagens nos nudos do treeview
                    int img_index = treeViewIcons.Images.IndexOfKey(tp.FullName);
                    TreeNode node = new TreeNode(new_obj.getDescription() + " - " + new_obj.getDefaultLabel(), img_index, img_index);
                    node.Tag = new_obj;
                    new_obj.tr_node = node;

                    // Same grouping rule as addObject: the first instance goes under the category,
                    // and the second moves both into the subgroup.
                    if (tmp_node_sub.Nodes.Count == 0)
                    {
                        if (tmp_node_sub.Tag == null)
                        {
                            tmp_node_sub.Tag = node;
                            tmp_node_parent.Nodes.Add(node);
                        }
                        else
                        {
                            tmp_node_parent.Nodes.Remove((TreeNode)tmp_node_sub.Tag);
                            tmp_node_sub.Nodes.Add((TreeNode)tmp_node_sub.Tag);
                            tmp_node_sub.Tag = null;
                            tmp_node_sub.Nodes.Add(node);
                            tmp_node_parent.Nodes.Add(tmp_node_sub);
                        }
                    }
                    else
                    {
                        tmp_node_sub.Nodes.Add(node);
                    }
                     
                    // The backup keeps the XML node, the tree node and its position among its
                    // siblings, read after insertion, so reverseAddSysObj can take the addition
                    // back.
                    sysComponents.SysGenObjBackup tb_obj = new sysComponents.SysGenObjBackup();
                    tb_obj.object_xml = new_obj.my_node;
                    tb_obj.object_node = node;
                    tb_obj.object_position = new_obj.tr_node.Index;

                    UndoMethods.UndoRedoManager undo = UndoMethods.UndoRedoManager.Instance();

                    // reverse is a local that starts as null on every call, so a new operation
                    // wrapping reverseAddSysObj is built each time.
                    if (reverse == null)
                    {
                        reverse = new UndoMethods.UndoRedoOperation<sysComponents.SysGenObjBackup>((param) => reverseAddSysObj(param));
                    }
                    // The entry is pushed on the shared UndoRedoManager instance and described as
                    // "Add " followed by the component's _name.
                    undo.Push(reverse, tb_obj, "Add " + new_obj._name);

                    tmp_node_sub.Expand();
                    tmp_node_parent.Expand();

                    treeViewSystem.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// Calls the public parameterless constructor of t. GetConstructor returns null when no
        /// such constructor exists, and Invoke on that null throws. Every exception in the try is
        /// caught, so callers get null rather than an exception.
        /// </summary>
        private static Object GetNewObject(Type t)
        {
            try
            {
                return t.GetConstructor(new Type[] { }).Invoke(new object[] { });
            }

            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Handler for the UI add menu. The item named "pagina" adds a page under a function, and
        /// any other item name is resolved as a component type and added to a page. Only the object
        /// path pushes an undo entry.
        /// </summary>
        private void addMenu2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            UndoMethods.UndoRedoOperation<UIComponents.UIflashObjBackup> reverse_ui = null;

            // The menus are hidden first, so the early returns and warning boxes below never leave
            // a menu open.
            addMenu2.Hide();

            if (treeUIMenu.Visible)
                treeUIMenu.Hide();

            // An empty selection falls back to the first root node so the level walks below have a
            // starting point.
            if (treeView1.SelectedNode == null)
                treeView1.SelectedNode = treeView1.Nodes[0];

            if (e.ClickedItem.Name == "pagina")
            {
                // Moves the selection to the function node at level 1, or stops when the root has
                // no function child.
                while (treeView1.SelectedNode.Level > 1)
                    treeView1.SelectedNode = treeView1.SelectedNode.Parent;
                while (treeView1.SelectedNode.Level < 1)
                    if (treeView1.SelectedNode.FirstNode != null)
                        treeView1.SelectedNode = treeView1.SelectedNode.FirstNode;
                    else
                        return;

                UIComponents.Pagina_class new_obj = new UIComponents.Pagina_class();
                if (new_obj != null)
                {
                    setDelegatesToUIComp(new_obj);

                    // The function's XML gives both the parent element and the next free page
                    // index.
                    UIComponents.Function_class funct_ui_obj = (UIComponents.Function_class)treeView1.SelectedNode.Tag;
                    int index = flashCfgFile.getNextAvailableIndexForPage(funct_ui_obj.my_node);

                    // Only when the page initialises are the XML, the tree and the ECMAScript side
                    // updated.
                    if (new_obj.initWithFunction(funct_ui_obj.my_node, index))
                    {
                        funct_ui_obj.my_node.AppendChild(new_obj.my_node);

                        TreeNode node = new TreeNode();
                        node.Text = page_description + " - " + page_dafault_label;

                        // imagenes nos nudos do treeview
                        node.ImageIndex = treeViewIcons.Images.IndexOfKey(new_obj.GetType().FullName);
                        node.SelectedImageIndex = treeViewIcons.Images.IndexOfKey(new_obj.GetType().FullName);

                        node.Tag = (UIComponents.Pagina_class)new_obj;
                        new_obj.tr_node = node;

                        treeView1.SelectedNode.Nodes.Add(node);

                        // chamar a function ECMAScript
                        proxy.Call("TO_UI_addPageToFunction", new object[] { new_obj.getDescriptionXml(), funct_ui_obj._index });
                        
                    }
                }
            }
            else
            {
                // Moves the selection to a page node at level 2. Without any page, the user is
                // told to add one first.
                while (treeView1.SelectedNode.Level > 2)
                    treeView1.SelectedNode = treeView1.SelectedNode.Parent;
                while (treeView1.SelectedNode.Level < 2)
                    if (treeView1.SelectedNode.FirstNode != null)
                        treeView1.SelectedNode = treeView1.SelectedNode.FirstNode;
                    else
                    {
                        MessageBox.Show(Properties.MyResources.MessageBox_addPageBeforeObject, Properties.MyResources.MessageBox_warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                UIComponents.Pagina_class pi = (UIComponents.Pagina_class)treeView1.SelectedNode.Tag;

                // The type is resolved only after the selection has moved to the page, so an
                // unknown name returns with the selection already changed.
                Type tp = Type.GetType(e.ClickedItem.Name);
                if (tp == null)
                    return;

            // Meteo can be added only if it is the only object  0.75.51
				if (treeView1.SelectedNode.Nodes.Count > 0)
				{
					// Same Meteo rule as addObject: a Meteo needs an empty page, and a page
					// holding only a Meteo takes nothing else.
					if (tp == typeof(UIComponents.UIMeteo))
					{
						MessageBox.Show(Properties.MyResources.Add_obj_failed);
						return;
					}

					if (treeView1.SelectedNode.Nodes.Count == 1 && treeView1.SelectedNode.Nodes[0].Tag.GetType() == typeof(UIComponents.UIMeteo))
					{
						MessageBox.Show(Properties.MyResources.Add_obj_failed);
						return;
					}
				}


                UIComponents.UIflashObj new_obj2 = (UIComponents.UIflashObj)GetNewObject(tp);
                setDelegatesToUIComp(new_obj2);

                // The index is requested by HTML name before initWithPage.
                int index = flashCfgFile.getNextAvailableIndexForObject(new_obj2.getHtmlName());
                if (new_obj2.initWithPage(pi.my_node, index))
                {
                    pi.my_node.AppendChild(new_obj2.my_node);

                    // imagens nos nudos do treeview
                    int img_index = treeViewIcons.Images.IndexOfKey(tp.FullName);
                    TreeNode node = new TreeNode(new_obj2.getDescription() + " - " + new_obj2.getDefaultLabel(), img_index, img_index);
                    // The name is the XML element name and the index joined by "|".
                    node.Name = new_obj2.my_node.Name + "|" + index.ToString();
                    node.Tag = (UIComponents.UIflashObj)new_obj2;
                    new_obj2.tr_node = node;

                    treeView1.SelectedNode.Nodes.Add(node);

                    // chamar a function ECMAScript
                    proxy.Call("TO_UI_addObjToPageInFunction", new object[] { new_obj2.getDescriptionXml(), pi.m_index, pi.m_funct_index });
                    
                    // The backup keeps the object's XML, its page's tree node and the object's
                    // position under that page, for reverseAddUIObj.
                    UIComponents.UIflashObjBackup tb_obj = new UIComponents.UIflashObjBackup();
                    tb_obj.object_xml = new_obj2.my_node;
                    tb_obj.page_node = pi.tr_node;
                    tb_obj.object_position = new_obj2.tr_node.Index;

                    UndoMethods.UndoRedoManager undo = UndoMethods.UndoRedoManager.Instance();

                    // reverse_ui is a local null on every call, so the wrapper is always newly
                    // built.
                    if (reverse_ui == null)
                    {
                        reverse_ui = new UndoMethods.UndoRedoOperation<UIComponents.UIflashObjBackup>((param) => reverseAddUIObj(param));
                    }
                    // The description is "Add " plus the new object's _name.
                    undo.Push(reverse_ui, tb_obj, "Add " + new_obj2._name);
                }
            }
        }

        /// <summary>
        /// No action is taken when the property grid's parent changes.
        /// </summary>
        private void propertyGrid1_ParentChanged(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// When the grid's selection changes, updatePropertyEditorWhenSelected is called on the
        /// selected object according to its type, checked in the order UIflashObj, SysGenericObj,
        /// Function_class, Pagina_class, and the first match wins. Any exception in the call is
        /// caught and dropped, and a null selection does nothing.
        /// </summary>
        private void propertyGrid1_SelectedObjectsChanged(object sender, EventArgs e)
        {

            try
            {
                if (propertyGrid1.SelectedObject != null)
                {
                    if (propertyGrid1.SelectedObject is UIComponents.UIflashObj)
                        ((UIComponents.UIflashObj)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                    else
                        if (propertyGrid1.SelectedObject is sysComponents.SysGenericObj)
                            ((sysComponents.SysGenericObj)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                        else
                            if (propertyGrid1.SelectedObject is UIComponents.Function_class)
                                ((UIComponents.Function_class)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                            else
                                if (propertyGrid1.SelectedObject is UIComponents.Pagina_class)
                                    ((UIComponents.Pagina_class)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Removes the selected system component. The backup and undo entry are made first, while
        /// the tree node still has its original position.
        /// </summary>
        private void RemoveCmd_Click(object sender, EventArgs e)
        {
            UndoMethods.UndoRedoOperation<sysComponents.SysGenObjBackup> reverse_rem = null;

            // The selected system node's Tag is cast to SysGenericObj, so category and subgroup
            // nodes, whose Tag is not a component, give null here and nothing is removed.
            sysComponents.SysGenericObj node = (sysComponents.SysGenericObj)treeViewSystem.SelectedNode.Tag;
            if (node != null)
            {
                sysComponents.SysGenObjBackup tb_obj = new sysComponents.SysGenObjBackup();
                tb_obj.object_xml = node.my_node;
                tb_obj.object_node = node.tr_node;
                tb_obj.object_position = node.tr_node.Index;

                UndoMethods.UndoRedoManager undo = UndoMethods.UndoRedoManager.Instance();

                if (reverse_rem == null)
                {
                    // The undo operation wraps restoreSysObj, so undoing the removal puts the
                    // object back from the backup.
                    reverse_rem = new UndoMethods.UndoRedoOperation<sysComponents.SysGenObjBackup>((param) => restoreSysObj(param));
                }
                undo.Push(reverse_rem, tb_obj, "Remove " + node._name);

                // The component leaves the XML configuration first, then its tree node leaves
                // treeViewSystem.
                flashCfgFile.SysConfiguration.RemoveChild(node.my_node);
                treeViewSystem.SelectedNode.Remove();
                // If the removed node was the lone ungrouped instance remembered in its subgroup's
                // Tag, the Tag is cleared. The next add then treats the group as empty and places
                // the node straight under the category.
                if (available_sysNode_subgroups.ContainsKey(node.getHtmlName()) && ((TreeNode)available_sysNode_subgroups[node.getHtmlName()]).Tag == (object)node.tr_node)
                    ((TreeNode)available_sysNode_subgroups[node.getHtmlName()]).Tag = null;
            }
        }

        /// <summary>
        /// A right click first selects the node under the mouse, so prepareRightClickMenu and the
        /// menu actions work on it. The menu opens at the click point converted to screen
        /// coordinates, and only when prepareRightClickMenu returns true.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                treeView1.SelectedNode = e.Node;

                if (prepareRightClickMenu())
                    treeUIMenu.Show(treeView1.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Copy. At level 3 and below the selected object becomes obj_to_copy and the
        /// multi-selection is copied into obj_to_copy_bis. At level 2 the page is copied, but only
        /// when no object is selected. Paste is enabled in both cases.
        /// </summary>
        private void copyUImenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
                if (treeView1.SelectedNode.Level > 2)
                {
                    if (selected_obj != null)
                    {
                        obj_to_copy = selected_obj;
                        pasteBtn.Enabled = true;

                        //multiple selection
                        obj_to_copy_bis.Clear();
                        // obj_to_copy_bis is cleared before refilling so objects from an earlier
                        // copy are not pasted again. It stays empty when selected_objs is empty.
                        if (selected_objs.Count > 0)
                        {
                            foreach (UIComponents.UIflashObj tmp_obj in selected_objs)
                               obj_to_copy_bis.Add(tmp_obj);
                        }

                    }
                }
                else
                    if (treeView1.SelectedNode.Level > 1)
                        if (selected_page != null && selected_obj == null)
                        {
                            // Only the page reference is stored, and pasting later builds a new
                            // page from its XML.
                            obj_to_copy = selected_page;
                            pasteBtn.Enabled = true;
                        }
        }

        /// <summary>
        /// Duplicates the selected system component. Levels 2 and deeper hold component nodes, and
        /// a node with a null Tag is ignored. The selected XML is cloned with a new index, a
        /// "_Copy" label and a fresh storage_id, initialised into a new instance, appended to
        /// SysConfiguration and placed in the tree by the same grouping rule as an add. No undo
        /// entry is pushed.
        /// </summary>
        private void duplicate_Click(object sender, EventArgs e)
        {
            if (treeViewSystem.SelectedNode != null)
                if (treeViewSystem.SelectedNode.Level >= 2)
                {
                    if (treeViewSystem.SelectedNode.Tag == null)
                        return;

                    // The new instance has the same runtime type as the selected component.
                    sysComponents.SysGenericObj new_obj = (sysComponents.SysGenericObj)GetNewObject(treeViewSystem.SelectedNode.Tag.GetType());
                    int index = flashCfgFile.getNextAvailableIndexForObject(new_obj.getHtmlName());

                    // The limit comes from the first attribute returned by the selected
                    // component's GetAttributes and is skipped when the list is empty. As
                    // elsewhere, zero means unlimited.
                    if (((commComponents.GlobalizedPropertyGrid.GlobalizedObject)(sysComponents.SysGenericObj)treeViewSystem.SelectedNode.Tag).GetAttributes().Count > 0)
                    {
                        commComponents.CustomAttributes.UIComponentPriority attribute = (commComponents.CustomAttributes.UIComponentPriority)((commComponents.GlobalizedPropertyGrid.GlobalizedObject)(sysComponents.SysGenericObj)treeViewSystem.SelectedNode.Tag).GetAttributes()[0];
                        if (attribute.max_instances > 0 && index >= attribute.max_instances)
                        {
                            MessageBox.Show(LordaLix.Properties.MyResources.Text_limit_for_obj_reached);
                            return;
                        }
                    }

                    setDelegatesToUIComp(new_obj);
                    // XmlNode.Clone makes a deep copy with no parent until it is appended below.
                    XmlNode tmp_node = ((sysComponents.SysGenericObj)treeViewSystem.SelectedNode.Tag).my_node.Clone();

                    // Each attribute is rewritten only if the clone already has it, so no new
                    // attributes are added. The label becomes the source name plus "_Copy", and
                    // storage_id gets a value from GenerateId.
                    if(((XmlElement)tmp_node).Attributes["index"] != null)
                        ((XmlElement)tmp_node).SetAttribute("index", index.ToString());
                    if (((XmlElement)tmp_node).Attributes["label"] != null)
                        ((XmlElement)tmp_node).SetAttribute("label", ((sysComponents.SysGenericObj)treeViewSystem.SelectedNode.Tag).name + "_Copy");

                    if (((XmlElement)tmp_node).Attributes["storage_id"] != null)
                        ((XmlElement)tmp_node).SetAttribute("storage_id", commComponents.Utilities.GenerateId());


                    // The new instance is initialised from the edited clone and currentDir before
                    // the clone joins SysConfiguration.
                    new_obj.init(tmp_node, currentDir);
                    flashCfgFile.SysConfiguration.AppendChild(tmp_node);


                    // The tree node clone keeps the icons. Its text keeps everything up to two
                    // characters past the first hyphen, then adds the new name: "Timer - clock"
                    // has its hyphen at 6, so Substring(0, 8) keeps "Timer - ".
                    TreeNode node = (TreeNode)treeViewSystem.SelectedNode.Clone();
                    node.Text = node.Text.Substring(0, node.Text.IndexOf("-") + 2) + new_obj.name;
                    new_obj.tr_node = node;

                    // The Tag is pointed at the new instance so the clone no longer refers to the
                    // source component.
                    node.Tag = new_obj;


                    // Here availableSysTypes and the subgroup cache are keyed by the clone's XML
                    // element name rather than by getHtmlName.
                    object[] tmp1 = (object[])availableSysTypes[tmp_node.Name];

                    TreeNode tmp_node_sub = null;
                    if (!available_sysNode_subgroups.ContainsKey(tmp_node.Name))
                    {
                        tmp_node_sub = new TreeNode();
                        tmp_node_sub.Name = tmp1[2].ToString() + "_grouping";
                        tmp_node_sub.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)tmp1[0]).FullName);
                        tmp_node_sub.SelectedImageIndex = tmp_node_sub.ImageIndex;
                        tmp_node_sub.Text = tmp1[1].ToString();
                        available_sysNode_subgroups.Add(tmp_node.Name, tmp_node_sub);
                    }
                    else
                        tmp_node_sub = (TreeNode)available_sysNode_subgroups[tmp_node.Name];


                    TreeNode tmp_node_parent = null;
                    if (!sysNode.Nodes.ContainsKey(tmp1[2].ToString()))
                    {
                        tmp_node_parent = new TreeNode();
                        tmp_node_parent.Name = tmp1[2].ToString();
                        tmp_node_parent.ImageIndex = treeViewIcons.Images.IndexOfKey(tmp1[4] + "_img");
                        tmp_node_parent.SelectedImageIndex = tmp_node_parent.ImageIndex;
                        tmp_node_parent.Text = tmp1[3].ToString();
                        sysNode.Nodes.Add(tmp_node_parent);
                    }
                    else
                        tmp_node_parent = sysNode.Nodes.Find(tmp1[2].ToString(), false)[0];

                    // Same grouping rule as an add: a second instance moves the first, remembered
                    // in the subgroup's Tag, into the subgroup.
                    if (tmp_node_sub.Nodes.Count == 0)
                    {
                        if (tmp_node_sub.Tag == null)
                        {
                            tmp_node_sub.Tag = node;
                            tmp_node_parent.Nodes.Add(node);
                        }
                        else
                        {
                            tmp_node_parent.Nodes.Remove((TreeNode)tmp_node_sub.Tag);
                            tmp_node_sub.Nodes.Add((TreeNode)tmp_node_sub.Tag);
                            tmp_node_sub.Tag = null;
                            tmp_node_sub.Nodes.Add(node);
                            tmp_node_parent.Nodes.Add(tmp_node_sub);
                        }
                    }
                    else
                    {
                        tmp_node_sub.Nodes.Add(node);
                    }

                    // Called once the node is in the tree and its XML is in the configuration.
                    new_obj.updateAfterSystemLoadFinished();

                    // The parent is either the category node or the subgroup, depending on which
                    // grouping branch ran.
                    node.Parent.Expand();
                    treeViewSystem.SelectedNode = node;
                }
        }

        /// <summary>
        /// Pastes obj_to_copy onto the current selection. A direct UIflashObj subclass is pasted
        /// into the page reached from the selection, followed by every entry in obj_to_copy_bis. A
        /// Pagina_class is pasted as a new page under the selected function. Nothing happens when
        /// obj_to_copy is null.
        /// </summary>
        private void pasteUImenuItem_Click(object sender, EventArgs e)
        {
            if (obj_to_copy != null)
            {
                if (treeView1.SelectedNode == null)
                    treeView1.SelectedNode = treeView1.Nodes[0];

                Type tp = obj_to_copy.GetType();

                // The direct-subclass test comes first, and the page type is handled in the else
                // branch.
                if (tp.BaseType == typeof(UIComponents.UIflashObj)) // UIflashObj (page or other objects)
                {
                    // Moves the selection to a page node at level 2. Unlike the add paths, a
                    // missing page ends the paste with no message.
                    while (treeView1.SelectedNode.Level > 2)
                        treeView1.SelectedNode = treeView1.SelectedNode.Parent;
                    while (treeView1.SelectedNode.Level < 2)
                        if (treeView1.SelectedNode.FirstNode != null)
                            treeView1.SelectedNode = treeView1.SelectedNode.FirstNode;
                        else
                            return;

                    UIComponents.Pagina_class pi = (UIComponents.Pagina_class)treeView1.SelectedNode.Tag;

                    UIComponents.UIflashObj new_obj2 = (UIComponents.UIflashObj)GetNewObject(tp);
                    setDelegatesToUIComp(new_obj2);

                    int index = flashCfgFile.getNextAvailableIndexForObject(new_obj2.getHtmlName());
                    // initWithPageCopy takes the copied object's XML as its source together with
                    // the target page XML and a fresh index.
                    if (new_obj2.initWithPageCopy(pi.my_node, index, ((UIComponents.UIflashObj)obj_to_copy).my_node))
                    {
                        pi.my_node.AppendChild(new_obj2.my_node);

                        // imagens nos nudos do treeview
                        int img_index = treeViewIcons.Images.IndexOfKey(tp.FullName);
                        // The label uses the new object's _name instead of the default label used
                        // by the add paths.
                        TreeNode node = new TreeNode(new_obj2.getDescription() + " - " + new_obj2._name, img_index, img_index);
                        node.Name = new_obj2.my_node.Name + "|" + index.ToString();
                        node.Tag = (UIComponents.UIflashObj)new_obj2;
                        new_obj2.tr_node = node;

                        treeView1.SelectedNode.Nodes.Add(node);

                        // chamar a function ECMAScript
                        proxy.Call("TO_UI_addObjToPageInFunction", new object[] { new_obj2.getDescriptionXml(), pi.m_index, pi.m_funct_index });
                    }
                    // multiple objects
                    if (obj_to_copy_bis != null)
                        foreach (object tmp in obj_to_copy_bis)
                        {
                            // Each extra copied object is recreated only if its type derives
                            // directly from UIflashObj, and other entries are skipped. A fresh
                            // index is requested for each.
                            tp = tmp.GetType();
                            if (tp.BaseType == typeof(UIComponents.UIflashObj))
                            {
                                new_obj2 = (UIComponents.UIflashObj)GetNewObject(tp);
                                setDelegatesToUIComp(new_obj2);
                                index = flashCfgFile.getNextAvailableIndexForObject(new_obj2.getHtmlName());
                                // Every copy goes to the same target page pi, and each success
                                // adds its own tree node and ECMAScript call.
                                if (new_obj2.initWithPageCopy(pi.my_node, index, ((UIComponents.UIflashObj)tmp).my_node))
                                {
                                    pi.my_node.AppendChild(new_obj2.my_node);
                                    // imagens nos nudos do treeview
                                    int img_index = treeViewIcons.Images.IndexOfKey(tp.FullName);
                                    TreeNode node = new TreeNode(new_obj2.getDescription() + " - " + new_obj2._name, img_index, img_index);
                                    node.Name = new_obj2.my_node.Name + "|" + index.ToString();
                                    node.Tag = (UIComponents.UIflashObj)new_obj2;
                                    new_obj2.tr_node = node;

                                    treeView1.SelectedNode.Nodes.Add(node);

                                    // chamar a function ECMAScript
                                    proxy.Call("TO_UI_addObjToPageInFunction", new object[] { new_obj2.getDescriptionXml(), pi.m_index, pi.m_funct_index });

                                }
                            }

                        }
                }
                else
                    if (tp == typeof(UIComponents.Pagina_class)) // page
                    {
                        // Moves the selection to the function node at level 1. A root with no
                        // children ends the paste.
                        while (treeView1.SelectedNode.Level > 1)
                            treeView1.SelectedNode = treeView1.SelectedNode.Parent;
                        while (treeView1.SelectedNode.Level < 1)
                            if (treeView1.SelectedNode.FirstNode != null)
                                treeView1.SelectedNode = treeView1.SelectedNode.FirstNode;
                            else
                                return;

                        // The function node is kept in a local, and the new page node is added
                        // under it.
                        TreeNode node = treeView1.SelectedNode;

                        UIComponents.Pagina_class new_obj = new UIComponents.Pagina_class();
                        if (new_obj != null)
                        {
                            setDelegatesToUIComp(new_obj);

                            UIComponents.Function_class funct_ui_obj = (UIComponents.Function_class)node.Tag;
                            int index = flashCfgFile.getNextAvailableIndexForPage(funct_ui_obj.my_node);

                            // The new page is built from the copied page's XML at the next free
                            // page index of the target function.
                            if (new_obj.initWithFunctionCopy(funct_ui_obj.my_node, index, ((UIComponents.Pagina_class)obj_to_copy).my_node))
                            {
                                funct_ui_obj.my_node.AppendChild(new_obj.my_node);

                                TreeNode tmp_node = new TreeNode();
                                // The text uses the Page_description resource and the new page's
                                // name rather than the default page label.
                                tmp_node.Text = Properties.MyResources.Page_description + " - " + new_obj.name;

                                // imagenes nos nudos do treeview
                                tmp_node.ImageIndex = treeViewIcons.Images.IndexOfKey(new_obj.GetType().FullName);
                                tmp_node.SelectedImageIndex = treeViewIcons.Images.IndexOfKey(new_obj.GetType().FullName);

                                tmp_node.Tag = (UIComponents.Pagina_class)new_obj;
                                new_obj.tr_node = tmp_node;

                                node.Nodes.Add(tmp_node);

                                // AddUINode receives the copied page's XML and its new tree node,
                                // and it runs before the ECMAScript side is notified.
                                AddUINode(new_obj.my_node, tmp_node);

                                

                                // chamar a function ECMAScript
                                proxy.Call("TO_UI_addPageToFunction", new object[] { new_obj.my_node.OuterXml, funct_ui_obj._index });

                                // The new page and its function are expanded so the pasted page is
                                // visible. Unlike the object paste, this call passes the page's
                                // full OuterXml to the ECMAScript side.
                                tmp_node.Expand();
                                node.Expand();
                               
                            }
                        }
                    }
            }
        }

    }
}
