/*
 * Builds the system and user-interface tree views of the form from the loaded configuration XML,
 * and switches the display language at run time. populateTree resets shared caches, fills
 * treeViewSystem by walking flashCfgFile.SysConfiguration with AddSysNode, fills treeView1 by
 * walking flashCfgFile.UIConfiguration with AddUINode, and then runs post-load passes over the
 * system tree. Element names are resolved through the availableSysTypes and availableUITypes
 * Hashtables, whose values are object arrays holding a Type and display strings.
 * createSysComponentsAddMenu rebuilds availableSysTypes, the add menu and the icon list, so it
 * must have run before system nodes can be recognised or relabelled. setLanguage sets the culture
 * and starts a background worker; when it completes, resources, form texts, every tree node's text
 * and the property grid are refreshed in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Net.NetworkInformation;

using Microsoft.Win32;
using System.Threading;
using System.Globalization;

using commComponents;
using commComponents.GlobalizedPropertyGrid;

using UIComponents;

using sysComponents;

using Tester;

using ExternalInterfaceProxy;
using serverMgmt;
using System.Xml.Linq;
using PulsarWeb;
using System.Security.Cryptography;
using Ionic.Zip;
using commComponents.CustomAttributes;
using UndoMethods;


namespace LordaLix
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region Attributes
        //Oggetto xml generato dal file di configurazione flash, scritto al termine delle modifiche e utilizzato per scrivere la versione finale del file di configurazione
        public cfgXml flashCfgFile;
        #endregion

        #region Methods
        /// <summary>
        /// Carica nella TreeView il server caricato o neo creato
        /// </summary>
        public void populateTree()
        {
            // When called from a thread other than the tree's owner, the same method is re-run on
            // the UI thread through Invoke and this call returns, so every step below only ever
            // runs on the UI thread.
            if (treeViewSystem.InvokeRequired)
            {
                treeViewSystem.Invoke(new executeUIAction(populateTree));
                return ;
            }
            // The node reference and the per-type command and status description caches are reset,
            // so nothing from a previously loaded server is left over when the new tree is built.
            commonDefs.ets_node = null;
            commonDefs.commandDescs = new Dictionary<string, Dictionary<int, GenericCommandDesc>>();
            commonDefs.statusDescs = new Dictionary<string, Dictionary<int, GenericStatusDesc>>();
            // The subgroup table maps an element name to its grouping node; it is emptied on each
            // load because AddSysNode uses its contents to decide whether a type has been seen
            // before.
            if (available_sysNode_subgroups == null)
            {
                available_sysNode_subgroups = new Hashtable();
            }
            available_sysNode_subgroups.Clear();
            treeViewSystem.Nodes.Clear();
            // If a type info entry is registered under the key "System", its description (array
            // slot 1) becomes the root text; otherwise the literal "System" is used.
            if (availableSysTypes.ContainsKey("System"))
            {
                object[] tmp = (object[])availableSysTypes["System"];
                sysNode = new TreeNode(tmp[1].ToString());
            }
            else
            {
                sysNode = new TreeNode("System");
            }
            
            sysNode.ImageIndex = treeViewIcons.Images.IndexOfKey("system");
            sysNode.SelectedImageIndex = sysNode.ImageIndex;
            sysNode.Name = "System";
            SysComp nodetag1 = new SysComp();
            sysNode.Tag = nodetag1;
            sysNode.ImageKey = "system_icon";
            sysNode.SelectedImageKey = "system_icon";
            // The root SysComp receives its callbacks before init is called, so init can already
            // use them.
            nodetag1.checkRestrictedObjects_Del = new d_CheckRestrictedObjects(checkRestrictedObjects);
            nodetag1.searchObjByType = m_searchObjByType_delegate;
            nodetag1.propEditorRefresh = m_refresh_delegate;
            nodetag1.init(flashCfgFile.SysConfiguration,currentDir);
            nodetag1.tr_node = sysNode;
            treeViewSystem.Nodes.Add(sysNode);
            // Order matters: the system tree has to be complete before SysPostInitialization runs,
            // because each object's post-load update may look up other objects in the tree.
            AddSysNode(flashCfgFile.SysConfiguration);
            SysPostInitialization(treeViewSystem.Nodes);
            sysNode.Expand();

            // The current selection is cleared because it refers to objects of the previous tree.
            selected_function = null;
            selected_obj = null;
            selected_page = null;
            treeView1.Nodes.Clear();
            // Modbus servers get no user-interface tree; for every other server type the tree is
            // rebuilt under one root node.
            if (server_type != sysComponents.SysServerType.PULSAR_MODBUS)
            {
                // The root text is the second dash-separated part of the window caption, so the
                // caption must contain at least one '-'; for "App - Plant - X" the root reads "
                // Plant ".
                treeView1.Nodes.Add(new TreeNode(this.Text.Split('-')[1]));
                TreeNode nd = treeView1.Nodes[0]; 
                // Children are added before the root's Home tag is set, so while AddUINode runs
                // the root node's Tag is still unset.
                AddUINode(flashCfgFile.UIConfiguration, nd);
                home = new UIComponents.Home();
                nd.Tag = home;
                nd.ImageKey = "UI_home";
                nd.SelectedImageKey = "UI_home";
                // The first child of the root, the first function, is selected, so the UI
                // configuration must contain at least one child element or this indexer throws.
                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
                treeView1.ExpandAll();
            }

            // This pass walks treeViewSystem, not treeView1, calling the UI-load hook on each
            // object of the system tree.
            UIPostInitialization(treeViewSystem.Nodes);
            // Undo history is cleared last, so the load itself can never be undone and no earlier
            // history can act on the new objects.
            UndoRedoManager.Instance().Clear();
        }

        /// <summary>
        /// Aggiunta oggetti caricati nel server alla TreeView
        /// </summary>
        /// <param name="inXmlNode">Lista dei nodi del server</param>
        private void AddSysNode(System.Xml.XmlNode inXmlNode)
        {
            // Recursively turns the children of an XML element into system tree nodes. An element
            // is shown only when it has an "index" attribute and its name is a registered system
            // type; each such object is placed under a group node of the root, not under its XML
            // parent. Unrecognised elements are never added to the tree, but recursion still runs
            // through them, so recognised descendants still appear. "Privileges" elements are
            // skipped together with their whole subtree.
            XmlNode xn;
            TreeNode tn;
            XmlNodeList nodeList;
            int cnt = 0;
            if (inXmlNode.HasChildNodes)
            {
                nodeList = inXmlNode.ChildNodes;
                for (cnt = 0; cnt <= nodeList.Count - 1; cnt++)
                {
                    xn = inXmlNode.ChildNodes[cnt];
                    if (xn.Name != "Privileges")
                    {
                        tn = new TreeNode(xn.Name);
                        if (xn.Attributes["index"] != null)
                        {
                            // The node key combines element name and index, so element "X" with
                            // index "3" gets the key "X|3".
                            tn.Name = xn.Name + "|" + xn.Attributes["index"].Value;
                            SysGenericObj objToAdd = null;
                            if (availableSysTypes.ContainsKey(xn.Name))
                            {
                                // Type info layout: [0] Type, [1] type description, [2] group node
                                // name, [3] group node text, [4] group key used for the group
                                // icon.
                                object[] infoForObj = (object[])availableSysTypes[xn.Name];
                                TreeNode subGrouping = null;
                                TreeNode parent = null;
                                // One grouping node per element name is created on first sight and
                                // reused afterwards; its key is the group name plus "_grouping".
                                if (!available_sysNode_subgroups.ContainsKey(xn.Name))
                                {
                                    subGrouping = new TreeNode();
                                    subGrouping.Name = infoForObj[2].ToString() + "_grouping";
                                    subGrouping.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)infoForObj[0]).FullName);
                                    subGrouping.SelectedImageIndex = subGrouping.ImageIndex;
                                    subGrouping.Text = infoForObj[1].ToString();
                                    available_sysNode_subgroups.Add(xn.Name, subGrouping);
                                }
                                else
                                {
                                    subGrouping = (TreeNode)available_sysNode_subgroups[xn.Name];
                                }
                                // The group parent under the root is shared by all types of the
                                // same group and is created the first time one of them appears.
                                if(sysNode.Nodes.ContainsKey(infoForObj[2].ToString()))
                                {
                                    parent = sysNode.Nodes.Find(infoForObj[2].ToString(), false)[0];
                                }
                                else
                                {
                                    parent = new TreeNode();
                                    parent.Name = infoForObj[2].ToString();
                                    // The icon key is the group key plus "_img"; IndexOfKey
                                    // returns -1 when no such image was loaded, which leaves the
                                    // node without a specific icon.
                                    parent.ImageIndex = treeViewIcons.Images.IndexOfKey(infoForObj[4] + "_img");
                                    parent.SelectedImageIndex = parent.ImageIndex;
                                    parent.Text = infoForObj[3].ToString();
                                    sysNode.Nodes.Add(parent);
                                }
                                objToAdd = (SysGenericObj)GetNewObject((Type)infoForObj[0]);


                                string objUserLabel = null;
                                // GetAttribute returns an empty string when the label is missing,
                                // so the text becomes the type description followed by " - ".
                                objUserLabel = ((XmlElement)xn).GetAttribute("label");
                                
                                if (objUserLabel != null)
                                    tn.Text = infoForObj[1] + " - " + objUserLabel;
                                else
                                    tn.Text = infoForObj[1] + " - ";

                                tn.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)infoForObj[0]).FullName);
                                tn.SelectedImageIndex = tn.ImageIndex;
                                // Callbacks and the tree node are set before init, so init can
                                // already reach them.
                                setDelegatesToUIComp(objToAdd);
                                objToAdd.tr_node = tn;
                                // A failing init is ignored: the object is still tagged on the
                                // node and shown, possibly only partly set up.
                                try
                                {
                                    objToAdd.init(xn, currentDir);
                                }
                                catch { }
                                tn.Tag = objToAdd;
                                // Grouping is deferred: the first object of a type goes straight
                                // under the group parent and is remembered in the grouping's Tag;
                                // on the second one the first is moved into the grouping, the Tag
                                // is cleared and the grouping is attached; later ones go straight
                                // into the grouping. For example, one object shows as a direct
                                // child, while three objects show as a grouping with three
                                // children.
                                if (subGrouping.Nodes.Count == 0)
                                {
                                    if (subGrouping.Tag == null)
                                    {
                                        subGrouping.Tag = tn;
                                        parent.Nodes.Add(tn);
                                    }
                                    else
                                    {
                                        parent.Nodes.Remove((TreeNode)subGrouping.Tag);
                                        subGrouping.Nodes.Add((TreeNode)subGrouping.Tag);
                                        subGrouping.Tag = null;
                                        subGrouping.Nodes.Add(tn);
                                        parent.Nodes.Add(subGrouping);
                                    }
                                }
                                else
                                {
                                    subGrouping.Nodes.Add(tn);
                                }
                                subGrouping.Collapse();
                                parent.Expand();

                                // After each PBX object is added the privilege users are
                                // re-initialised, but only when privileges have been loaded.
                                if (objToAdd is SysPBX && commonDefs.privileges != null)
                                    commonDefs.privileges.initPbxUsers();
                            }
                        }
                        else
                        {
                            tn.Name = xn.Name;
                        }
                        // Recursion happens for every non-"Privileges" element, recognised or not.
                        AddSysNode(xn);
                    }
                }
            }
        }

        /// <summary>
        /// Dopo il caricamento feedback dei dati dell'albero del sistema verso l'interfaccia utente.
        /// Ad esempio: le vcas rendono visibili i plugin figli o mettono a null il riferimento a un plugin eliminato dal canale
        /// </summary>
        /// <param name="nodes"></param>
        private void SysPostInitialization(TreeNodeCollection nodes)
        {
            // Depth-first walk calling the post-load hook on every tagged object whose direct base
            // type is SysGenericObj; deeper subclasses are not matched by this check. Exceptions
            // from a hook are swallowed so one object cannot stop the others.
            foreach (TreeNode tmp in nodes)
            {
                if ((tmp.Tag != null) && (tmp.Tag.GetType().BaseType == typeof(SysGenericObj)))
                {
                    SysGenericObj objToAdd = (SysGenericObj)tmp.Tag;
                    try
                    {
                        objToAdd.updateAfterSystemLoadFinished();
                    }
                    catch { }
                }
                SysPostInitialization(tmp.Nodes);
            }
        }

        /// <summary>
        /// Dopo il caricamento feedback dei dati dell'albero dell'UI verso il sistema
        /// </summary>
        /// <param name="nodes"></param>
        private void UIPostInitialization(TreeNodeCollection nodes)
        {
            // Same depth-first walk and same direct-base-type check as SysPostInitialization, but
            // calls the UI-load hook and does not catch exceptions, so a failure in one object
            // stops the whole pass.
            foreach (TreeNode tmp in nodes)
            {
                if ((tmp.Tag != null) && (tmp.Tag.GetType().BaseType == typeof(SysGenericObj)))
                {
                    SysGenericObj objToAdd = (SysGenericObj)tmp.Tag;
                    objToAdd.updateAfterUILoadFinished();
                }
                UIPostInitialization(tmp.Nodes);
            }
        }

        /// <summary>
        /// Aggiunta nodi treeview server da interfaccia utente
        /// </summary>
        /// <param name="inXmlNode"></param>
        /// <param name="inTreeNode"></param>
        private void AddUINode(System.Xml.XmlNode inXmlNode, TreeNode inTreeNode)
        {
            // Recursively builds the UI tree: level 1 nodes are functions, level 2 pages and level
            // 3 page objects, and recursion stops at level 3. Each element must carry a "label"
            // attribute at levels 1 and 2 and for recognised indexed objects, otherwise Value is
            // read from a null attribute.
            XmlNode xn;
            TreeNode tn;
            XmlNodeList nodeList;
            int cnt = 0;
            if (inXmlNode.HasChildNodes)
            {
                nodeList = inXmlNode.ChildNodes;
                for (cnt = 0; cnt <= nodeList.Count - 1; cnt++)
                {
                    xn = inXmlNode.ChildNodes[cnt];
                    tn = new TreeNode(xn.Name);
                    // The node is attached before anything else, because the code below relies on
                    // tn.Level and tn.Parent being set.
                    inTreeNode.Nodes.Add(tn);
                    if (xn.Attributes["index"] != null)
                    {
                        tn.Name = xn.Name + "|" + xn.Attributes["index"].Value;
                        UIflashObj objToAdd = null;
                        if (availableUITypes.ContainsKey(xn.Name))
                        {
                            object[] infoForObj = (object[])availableUITypes[xn.Name];
                            objToAdd = (UIflashObj)GetNewObject((Type)infoForObj[0]);
                            tn.Text = infoForObj[1] + " - " + xn.Attributes["label"].Value;
                            tn.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)infoForObj[0]).FullName);
                            tn.SelectedImageIndex = tn.ImageIndex;
                            // An indexed object expects its parent node to hold a Pagina_class,
                            // whose page and function indexes are passed to init.
                            Pagina_class pg = (Pagina_class)tn.Parent.Tag;
                           
                            setDelegatesToUIComp(objToAdd);                            
                            objToAdd.tr_node = tn;
                            objToAdd.init(xn, pg.m_index, pg.m_funct_index);
                            tn.Tag = objToAdd;
                        }
                    }
                    else
                    {
                        tn.Name = xn.Name;
                    }
                    // Function nodes get a Function_class regardless of any tag set above; the
                    // icon shows whether its act flag is true.
                    if (tn.Level == 1)
                    {
                        tn.Text = Properties.MyResources.Function_description + " - " + xn.Attributes["label"].Value;
                        Function_class objToAdd = new Function_class();
                        setDelegatesToUIComp(objToAdd);
                        objToAdd.init(xn);
                        tn.Tag = objToAdd;
                        if (objToAdd.act == true)
                        {
                            tn.ImageIndex = treeViewIcons.Images.IndexOfKey("function_enabled");
                            tn.SelectedImageIndex = tn.ImageIndex;
                        }
                        else
                        {
                            tn.ImageIndex = treeViewIcons.Images.IndexOfKey("function_disabled");
                            tn.SelectedImageIndex = tn.ImageIndex;
                        }
                        objToAdd.tr_node = tn;
                    }
                    // Page nodes get a Pagina_class initialised with the owning function's index,
                    // read from the parent node's Function_class tag built in the previous level.
                    if (tn.Level == 2)
                    {
                        tn.Text = page_description + " - " + xn.Attributes["label"].Value;
                        tn.ImageIndex = treeViewIcons.Images.IndexOfKey(typeof(Pagina_class).FullName);
                        tn.SelectedImageIndex = tn.ImageIndex;
                        Pagina_class objToAdd = new Pagina_class();
                        setDelegatesToUIComp(objToAdd);
                        Function_class _f = (Function_class)tn.Parent.Tag;
                        objToAdd.init(xn, _f._index);
                        objToAdd.tr_node = tn;
                        tn.Tag = objToAdd;
                    }
                    // Level 3 is the deepest level built, so children of page objects are never
                    // turned into nodes.
                    if (tn.Level < 3)
                    {
                        AddUINode(xn, tn);
                    }
                }
            }
        }

        /// <summary>
        /// Cambio lingua
        /// </summary>
        /// <param name="lang"></param>
        public void setLanguage(string lang)
        {
            // Culture is per thread: it is set here for the UI thread, and again in DoWork for the
            // worker thread.
            CultureInfo cultureInfo = new CultureInfo(lang);
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            curr_lang = lang;
            // The wait dialog stays open until RunWorkerCompleted closes it.
            wait = new WaitDialog();
            wait.Owner = this;
            wait.Show(this);
            langBackWork.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, so it sets the culture again before asking the open and new
        /// project dialogs, and the download form when it exists, to update their texts.
        /// </summary>
        private void langBackWork_DoWork(object sender, DoWorkEventArgs e)
        {
            CultureInfo cultureInfo = new CultureInfo(curr_lang);
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Thread.Sleep(500);
            formOpen.UpdateForLanguage();
            formNew.UpdateForLanguage();            
            if(m_download_form!=null)
                m_download_form.updateCulture(cultureInfo, cultureInfo);
        }

        /// <summary>
        /// When the worker was started from the UI thread, this runs back on the UI thread.
        /// Resources are reloaded first because updateLanguageForTrees reads descriptions from the
        /// rebuilt availableSysTypes.
        /// </summary>
        private void langBackWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            reloadResourcesSysAndUI();
            updateTextForInterface();
            updateLanguageForTrees();
            PropertyGridRefresh();
            wait.Close();
            // The second button, No, is the default, so the language is stored as preferred only
            // on an explicit Yes.
            DialogResult dlgRes = MessageBox.Show(Properties.MyResources.MessageBox_change_lang,
                Properties.MyResources.Risorsa_esistente_caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (dlgRes == DialogResult.Yes)
            {
                string keyName = "Software\\Elrivex\\Configurator";
                // CreateSubKey opens the key under the current user, creating it when absent, and
                // the IETF tag of the UI culture, such as "it-IT", is stored as PreferredLang.
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(keyName);
                rk.SetValue("PreferredLang", Thread.CurrentThread.CurrentUICulture.IetfLanguageTag);
            }
        }

        /// <summary>
        /// Recursively relabels a node and all its descendants for the current culture. Tagged
        /// nodes rebuild their own text through reflection; untagged group nodes take their text
        /// from resources or from the type table.
        /// </summary>
        private void updateLanguageForNode(TreeNode nd)
        {
            Object objInNode = nd.Tag;
            if (objInNode != null)
            {
                // If either method is missing, GetMethod returns null and the call throws; the
                // exception is swallowed, and when updateNodeText fails generateCommandDescs is
                // skipped too.
                try
                {
                    objInNode.GetType().GetMethod("updateNodeText").Invoke(objInNode, null);
                    objInNode.GetType().GetMethod("generateCommandDescs").Invoke(objInNode, null);
                }
                catch { }
            }
            else
            {
                // Untagged nodes at level 0 or 1, such as the group parents under the system root,
                // are looked up in the SysComp resources.
                if (nd.Level <= 1)
                {
                    Type curType = typeof(SysComp);
                    ResourceManager manager = new ResourceManager(curType.Namespace + ".Resources." + curType.Name, curType.Assembly);
                    if (nd.Nodes.Count > 0)
                    {
                        // When the first child is itself an untagged grouping, the object is taken
                        // from that grouping's first child instead.
                        TreeNode fN = nd.FirstNode;
                        if (fN.Tag == null)
                        {
                            if (fN.Nodes.Count > 0)
                                objInNode = fN.Nodes[0].Tag;
                        }
                        else
                            objInNode = nd.FirstNode.Tag;
                        if (objInNode is SysGenericObj)
                        {
                            // An object whose first attribute is UIComponentPriority names the
                            // group, so group 2 gives the resource key "group_2_description";
                            // otherwise the text stays unchanged.
                            if (((GlobalizedObject)(SysGenericObj)objInNode).GetAttributes() != null && ((GlobalizedObject)(SysGenericObj)objInNode).GetAttributes().Count > 0 && ((GlobalizedObject)(SysGenericObj)objInNode).GetAttributes()[0] is UIComponentPriority)
                            {
                                nd.Text = manager.GetString("group_" + ((UIComponentPriority)((GlobalizedObject)(SysGenericObj)objInNode).GetAttributes()[0]).group + "_description");
                            }
                        }
                        else
                            nd.Text = (manager.GetString(nd.Name + "_description"));       
                    }
                    else
                        nd.Text = manager.GetString(nd.Name + "_description");                 
                }
                else if (nd.Nodes.Count > 0)
                {
                    // Deeper untagged nodes with children, such as groupings, take the type
                    // description of their first child's element name from availableSysTypes.
                    TreeNode fN = nd.FirstNode;
                    if ((fN.Tag != null) && (fN.Tag.GetType().BaseType == typeof(SysGenericObj)))
                    {
                        SysGenericObj objToAdd = (SysGenericObj)fN.Tag;
                        if (objToAdd.my_node != null)
                        {
                            if (availableSysTypes.ContainsKey(objToAdd.my_node.Name))
                            {
                                object[] infoForObj = (object[])availableSysTypes[objToAdd.my_node.Name];
                                nd.Text = infoForObj[1].ToString();
                            }
                        }
                    }
                }
            }
            // Children are always visited, whether or not this node was relabelled.
            foreach (TreeNode nd1 in nd.Nodes)
                updateLanguageForNode(nd1);
        }

        /// <summary>
        /// Both trees are walked from their roots, so every node is visited.
        /// </summary>
        private void updateLanguageForTrees()
        {
            foreach (TreeNode nd in treeView1.Nodes)
                updateLanguageForNode(nd);
            foreach (TreeNode nd in treeViewSystem.Nodes)
                updateLanguageForNode(nd);
        }

        public void updateTextForInterface()
        {
			CultureInfo cultureInfo = Thread.CurrentThread.CurrentUICulture;
			// ApplyResources reads the form's designer resources using the current UI culture, so
			// each item named here gets its text for the newly selected language.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			
            foreach (System.Windows.Forms.ToolStripItem nd in toolStrip1.Items)
            {
                resources.ApplyResources(nd, nd.Name);
            }
			
            // Items of this menu are handled one dropdown level deep; deeper submenus are not
            // reapplied.
            foreach (ToolStripItem nd in treeUIMenu.Items)
            {
                resources.ApplyResources(nd, nd.Name);
                if (nd is ToolStripMenuItem)
                {
                    foreach (ToolStripItem ndtmp in ((ToolStripMenuItem)nd).DropDownItems)
                    {
                        resources.ApplyResources(ndtmp, ndtmp.Name);
                    }
                }
            }

            foreach (ToolStripItem nd in treeSysMenu.Items)
            {
                resources.ApplyResources(nd, nd.Name);
            }
            foreach (TabPage nd in tabControl1.TabPages)
            {
                resources.ApplyResources(nd, nd.Name);
            }
            resources.ApplyResources(exportProjectBtn, "exportProjectBtn");
            resources.ApplyResources(exportPlantServer, "exportPlantServer");
            resources.ApplyResources(exportServerFile, "exportServerFile");
            resources.ApplyResources(exportTouchScreen, "exportTouchScreen");
            resources.ApplyResources(exportAndroid, "exportAndroid");
            resources.ApplyResources(btn_optimize_prj, "btn_optimize_prj");
            resources.ApplyResources(exportCloud, "exportCloud");
            resources.ApplyResources(primo_piano, "primo_piano");
            resources.ApplyResources(secondo_piano, "secondo_piano");
            resources.ApplyResources(indietro, "indietro");
            resources.ApplyResources(avanti, "avanti");
            resources.ApplyResources(sysNodeMenu, "sysNodeMenu");
            resources.ApplyResources(duplicate, "duplicate");
            resources.ApplyResources(deleteObjectToolStripMenuItem, "deleteObjectToolStripMenuItem");

            StatusBarPanel sbp0 = m_statusBar.Panels[0];
            StatusBarPanel sbp1 = m_statusBar.Panels[1];
            // Panel 0's Tag must hold a boxed bool for the server state; a null or non-bool Tag
            // makes this cast throw.
            bool srvRunning = (bool)sbp0.Tag;
            if (srvRunning)
            {
                sbp0.Text = Properties.MyResources.BottomPanel_server_running;
                sbp1.Text = Properties.MyResources.BottomPanelMsg_server_url_1 + webserver_url + Properties.MyResources.BottomPanelMsg_server_url_2;
            }
            else
            {
                sbp0.Text = Properties.MyResources.BottomPanel_server_not_running;
                // With the server stopped, the hint in panel 1 is shown only while the Flash
                // control is visible, otherwise the panel is blanked.
                if (Flash.Visible)
                    sbp1.Text = Properties.MyResources.BottomPanelMsg_press_tablet_to_start_server;
                else
                    sbp1.Text = "";
            }
        }

        private void reloadResourcesSysAndUI()
        {
            // The icon list is emptied before both menu builders run, because they re-add every
            // type and group image for the new culture; the "system_icon" image is re-added at the
            // end of createSysComponentsAddMenu.
            treeViewIcons.Images.Clear();
            createSysComponentsAddMenu();
            createUIComponentsAddMenu();
            
            // Group texts are refreshed after the type table is rebuilt, because they read
            // descriptions from it.
            updateSubGroupArray();
        }

        private void updateSubGroupArray()
        {
            // Only groupings whose Tag still holds a single deferred node are relabelled; their
            // text comes from that node's type description.
            if (available_sysNode_subgroups != null)
            {
                foreach (TreeNode nd in available_sysNode_subgroups.Values)
                {
                    if (nd.Tag != null)
                    {
                        TreeNode firstChild = (TreeNode)nd.Tag;
                        if ((firstChild.Tag != null) && (firstChild.Tag.GetType().BaseType == typeof(SysGenericObj)))
                        {
                            SysGenericObj objToAdd = (SysGenericObj)firstChild.Tag;
                            if (objToAdd.my_node != null)
                            {
                                if (availableSysTypes.ContainsKey(objToAdd.my_node.Name))
                                {
                                    object[] infoForObj = (object[])availableSysTypes[objToAdd.my_node.Name];
                                    nd.Text = infoForObj[1].ToString();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void createSysComponentsAddMenu()
        {
            // Rebuilds the system add menu, availableSysTypes and the group and type icons from
            // the sysComponents assembly. Every exported direct subclass of SysGenericObj must
            // carry a UIComponentPriority attribute, or indexing compAttributes throws.
            sysLevel0Add.SuspendLayout();
            Assembly assm = Assembly.GetAssembly(typeof(SysGenericObj));
				
			ResourceManager comp_desc = new ResourceManager("sysComponents.Resources.SysComp", assm);
            // Bitmaps whose key contains "group_" become icons keyed by their resource name;
            // AddSysNode looks up group icons as the group key plus "_img".
            ResourceSet resourceSet = comp_desc.GetResourceSet(CultureInfo.CurrentCulture, true, true);
            IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if ((enumerator.Value.GetType() == typeof(Bitmap)) && (enumerator.Key.ToString().Contains("group_")))
                    treeViewIcons.Images.Add(enumerator.Key.ToString(), (Image)enumerator.Value);
                
            }

            sysLevel0Add.Items.Clear();
            // The table is recreated, so types no longer offered disappear; Hashtable.Add throws
            // if two types share the same object_name_in_html string.
            availableSysTypes = new Hashtable();
            availableSysTypes.Add(comp_desc.GetString("object_name_in_html"),new object[] { typeof(SysComp), comp_desc.GetString("object_description"), "", "", "" });

            Type[] curExpTypes = assm.GetExportedTypes();
            foreach (Type cur_type in curExpTypes)
            {
                if (cur_type.BaseType == typeof(SysGenericObj))
                {
                    // SysOnomBox and SysDorvadorDevice are offered only when their marker file exists
                    // under the common application data folder. Otherwise they are skipped
                    // entirely, availableSysTypes included.
                    if (cur_type == typeof(SysOnomBox))
                    {
                        if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Elrivex" + Path.DirectorySeparatorChar + "SelveNo" + Path.DirectorySeparatorChar + "onom.txt"))
                        {
                            continue;
                        }
                    }
                    if (cur_type == typeof(SysDorvadorDevice))
                    {
                        if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Elrivex" + Path.DirectorySeparatorChar + "SelveNo" + Path.DirectorySeparatorChar + "dorvador.txt"))
                        {
                            continue;
                        }
                    }
                    Object[] compAttributes = cur_type.GetCustomAttributes(typeof(UIComponentPriority), false);
                    UIComponentPriority recuperoInt = (UIComponentPriority)compAttributes[0];
                    // Only types marked showInMenu get a menu item and an availableSysTypes entry,
                    // so elements of other types are not shown in the system tree.
                    if(recuperoInt.showInMenu)
                    {
                        ToolStripMenuItem tmp = new ToolStripMenuItem();
                        // The assembly-qualified name in Name and the priority attribute in Tag
                        // are what the sorting and separator passes below rely on.
                        tmp.Name = cur_type.AssemblyQualifiedName;
                        ResourceManager manager = new ResourceManager(cur_type.Namespace + ".Resources." + cur_type.Name, assm);
                        tmp.Text = manager.GetString("object_description");
                        tmp.Image = (Image)manager.GetObject("default_img");
                        tmp.Tag = compAttributes[0];
                        this.treeViewIcons.Images.Add(cur_type.FullName, (Image)manager.GetObject("default_img"));
                        sysLevel0Add.Items.Add(tmp);
						string compGroup = "group_" + recuperoInt.group;
                        // The group key is "group_" plus the group number; its "_name" and
                        // "_description" strings become the group parent's node key and text in
                        // AddSysNode.
                        availableSysTypes.Add(manager.GetString("object_name_in_html"), new object[5] { cur_type, tmp.Text, comp_desc.GetString(compGroup + "_name"), comp_desc.GetString(compGroup + "_description"), compGroup });
						
                    }
                }
            }
            // Sorts items by group, then priority: whenever a pair is out of order the later item
            // is reinserted at index i and the scan restarts. For example, (group 2, priority 1)
            // followed by (group 1, priority 3) becomes the reverse order.
            Boolean doAgain;
            do
            {
                doAgain = false;
                for (int i = 0; i < sysLevel0Add.Items.Count - 1; i++)
                {
                    UIComponentPriority compGrp_x = (UIComponentPriority)sysLevel0Add.Items[i].Tag;
                    UIComponentPriority compGrp_y = (UIComponentPriority)sysLevel0Add.Items[i + 1].Tag;
                    if (compGrp_y.group < compGrp_x.group)
                    {
                        ToolStripMenuItem toMove = (ToolStripMenuItem)sysLevel0Add.Items[i + 1];
                        sysLevel0Add.Items.Insert(i, toMove);
                        doAgain = true;
                        break;
                    }
                    else if (compGrp_y.group == compGrp_x.group)
                    {
                        if (compGrp_y.priority < compGrp_x.priority)
                        {
                            ToolStripMenuItem toMove = (ToolStripMenuItem)sysLevel0Add.Items[i + 1];
                            sysLevel0Add.Items.Insert(i, toMove);
                            doAgain = true;
                            break;
                        }
                    }
                }
            } while (doAgain);
            // Inserts a separator between adjacent items of different groups and restarts the
            // scan. A separator has no Tag, so pairs touching it are skipped, which ends the loop:
            // groups 1,1,2 become 1,1,separator,2.
            do
            {
                doAgain = false;
                for (int i = 0; i < sysLevel0Add.Items.Count - 1; i++)
                {
                    UIComponentPriority compGrp_x = (UIComponentPriority)sysLevel0Add.Items[i].Tag;
                    UIComponentPriority compGrp_y = (UIComponentPriority)sysLevel0Add.Items[i + 1].Tag;
                    if ((compGrp_x != null) && (compGrp_y != null))
                    {
                        if (compGrp_y.group != compGrp_x.group)
                        {
                            ToolStripSeparator ts = new ToolStripSeparator();
                            sysLevel0Add.Items.Insert(i + 1, ts);
                            doAgain = true;
                            break;
                        }
                    }
                }
            } while (doAgain);
            sysLevel0Add.ResumeLayout();
            sysLevel0Add.PerformLayout();
            // "system_icon" is added after the clear and the rebuild, so the system root icon is
            // always present once this method has run.
            treeViewIcons.Images.Add("system_icon", (Image)Properties.MyResources.system);
        }       
        #endregion
    }
}
