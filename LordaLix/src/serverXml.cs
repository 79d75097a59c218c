/*
 * Builds the server configuration XML from the editor's project and writes it into the project
 * directory. The builder copies the root size, languages and System element from the config
 * document. It then walks the system, pro-line and trend-line tree views, imports each object's
 * node and calls the object's generateCommunicationObj method through reflection; a second pass
 * then calls generateCommunicationObjPost. Both passes fill the shared comm_objects and ets_coll
 * collections, which are written last as CommObjects and KnxObjects, after Resources and Fonts.
 * The per-user variant marks restricted nodes with toRemove and prunes them, font files are copied
 * or exported through an external FontExporter process, and helpers delete generated XML files.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using Utils;
using LordaLix.TranslatorTool.Culture;
using System.Xml;
using System.Collections;
using ProjectManager.Business;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using UIComponents;
using UIComponents.UIGroups;
using commComponents;
using sysComponents;

namespace LordaLix
{
    /// <summary>
    /// All state lives in static fields that each build resets at its start, so what a build leaves
    /// in them holds only until the next build begins.
    /// </summary>
    public static class serverXml
    {

        /// <summary>
        /// KNX objects gathered by the generateCommunicationObj hooks. Only its values are read,
        /// when KnxObjects is written, and a Hashtable hands them out in no fixed order.
        /// </summary>
        public static System.Collections.Hashtable ets_coll;
        /// <summary>
        /// CommunicationObject list shared by the hooks and addCommObj. An object's position in the
        /// list is its index, and CommObjects is written in this list order.
        /// </summary>
        public static System.Collections.ArrayList comm_objects;

        private static System.Collections.Hashtable _availableUITypes;
        private static System.Collections.Hashtable _availableSysTypes;

        /// <summary>
        /// Maps each system object to its output node: tree objects from IterateSystemTree and
        /// hidden objects of UI controls. The second phase uses it to run
        /// generateCommunicationObjPost once all pages are built. Hashtable.Add throws if the same
        /// object is registered twice.
        /// </summary>
        private static System.Collections.Hashtable _tempSysObj;

        /// <summary>
        /// Contiene i nodi (contenenti le descrizioni dei modbus DEVICE) da elaborare alla fine
        /// </summary>
        private static Dictionary<SysGenericObj, XmlNode> _tempModbusObj;

        /// <summary>
        /// Creates Server Cfg XML for a selected user
        /// </summary>
        /// <param name="sysComp"></param>
        /// <param name="frm"></param>
        /// <param name="_config"></param>
        /// <param name="availableUITypes"></param>
        /// <param name="availableSysTypes"></param>
        /// <param name="selectedUser"></param>
        /// <returns></returns>
        public static XmlDocument createServerXmlForUser(SysComp sysComp, Form1 frm,  XmlDocument _config,  System.Collections.Hashtable availableUITypes,  System.Collections.Hashtable availableSysTypes, UserObj selectedUser)
        { 
            // Passes false for both flags, so the result is saved as cfg_server.xml and gets no
            // from_cloud mark. selectedUser still drives restriction marks and CurrentUser.
            return createServerXmlForUser(sysComp,frm, _config,availableUITypes, availableSysTypes, selectedUser, false, false);
        }
        /// <summary>
        /// The order of steps matters. First-phase hooks run during the tree walks and fill
        /// comm_objects and ets_coll. Second-phase hooks run after all pages exist, and then
        /// toRemove pruning runs. The collected objects are serialized last, so they include
        /// everything both phases added. An exception in the page walk or the pruning shows an
        /// error box and returns null, while one from the system tree walk propagates to the
        /// caller.
        /// </summary>
        public static XmlDocument createServerXmlForUser(SysComp sysComp, Form1 frm,  XmlDocument _config,  System.Collections.Hashtable availableUITypes,  System.Collections.Hashtable availableSysTypes, UserObj selectedUser, bool use_username_in_filename, bool for_cloud, TreeNode TrendLIneTreeNode = null)
        {
            XmlDocument ret = new XmlDocument();
            System.Xml.XmlNode system_node = null;/*System node*/
            string conf_type = string.Empty;

            // Set only when a single trend line is exported: the Devices child whose guid matches
            // that trend line. It is also used to name the output file.
            XmlNode trendNodeData = null;

            _availableUITypes = availableUITypes;
            _availableSysTypes = availableSysTypes;

            ets_coll = new System.Collections.Hashtable();
            comm_objects = new System.Collections.ArrayList();

            // conf_type is used later to index both ret and _config. The config root must
            // therefore have System, Resources and Fonts children under this same name.
            conf_type = _config.DocumentElement.Name;
            ret.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><" + conf_type + "></" + conf_type + ">");

            // The size is copied only when both width and height exist; if just one is present,
            // neither is written.
            if (_config.DocumentElement.Attributes["width"] != null && _config.DocumentElement.Attributes["height"] != null)
            {
                ret.DocumentElement.SetAttribute("width", _config.DocumentElement.GetAttribute("width"));
                ret.DocumentElement.SetAttribute("height", _config.DocumentElement.GetAttribute("height"));
            }
            // Adds language attributes derived from the config root's LCID lists; see
            // SetXmlServerTranslations.
            SetXmlServerTranslations(ref ret, _config);

            // prj_version carries the loaded project's hash. line_type is "trend" when one trend
            // line is exported and "pro" otherwise, and header is written as "1" or "0".
            ret.DocumentElement.SetAttribute("prj_version", ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash);
            ret.DocumentElement.SetAttribute("line_type", TrendLIneTreeNode != null ? "trend" : "pro");

            ret.DocumentElement.SetAttribute("header", ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.Header  ? "1" : "0");

            // Both maps are recreated on every build, because Add throws on keys left over from a
            // previous run.
            _tempSysObj = new System.Collections.Hashtable();
            _tempModbusObj = new Dictionary<SysGenericObj, XmlNode>();
            /*Import System Node*/
            system_node = ret.ImportNode(_config[conf_type]["System"], true);

            //Set User Pass
            XmlAttribute cloudPass = system_node.Attributes["cloud_pass_encrypted"];
            // Each *_encrypted attribute, when present, is replaced by a cloud_pass or
            // service_pass attribute that holds the value returned by PasswordProperty.Unbox. The
            // swap is done on the imported copy, so _config keeps its own attribute.
            string pass = string.Empty;
            if (cloudPass != null)
            {
                pass = PasswordProperty.Unbox(cloudPass.Value);
                system_node.Attributes.Remove(cloudPass);
                XmlAttribute at = system_node.OwnerDocument.CreateAttribute("cloud_pass");
                at.Value = pass;
                system_node.Attributes.Append(at);
            }
            XmlAttribute servicePass = system_node.Attributes["service_pass_encrypted"];
            pass = string.Empty;
            if (servicePass != null)
            {
                pass = PasswordProperty.Unbox(servicePass.Value);
                system_node.Attributes.Remove(servicePass);
                XmlAttribute at = system_node.OwnerDocument.CreateAttribute("service_pass");
                at.Value = pass;
                system_node.Attributes.Append(at);
            }

            // The System copy is attached before it is pruned, so every later edit works on the
            // node that ends up in the output.
            ret[conf_type].AppendChild(system_node);
            ////////////////////////////////////////////////////////////////////////

            // keep only security passwords and address book
            for (int i = 0; i < system_node.ChildNodes.Count; i++)
            {
                // Index-based loop: after RemoveChild the next sibling slides into position i, so
                // i-- keeps it from being skipped. Example: with children A, SecurityPasswords, B,
                // A is removed at i=0, i returns to 0 and SecurityPasswords is kept, then B is
                // removed at i=1.
                if (system_node.ChildNodes[i].Name != "SecurityPasswords" && system_node.ChildNodes[i].Name != "AddressBook")
                {
                    system_node.RemoveChild(system_node.ChildNodes[i]);
                    i--;
                }
            }

            //[insert Privileges]
            if (sysComp.privileges != null)
            {
                // After the pruning above a Privileges child cannot remain, so one is created
                // here. It is filled from sysComp.privileges, groups first and then users. When
                // privileges is null, no Privileges element is written.
                var doc = system_node.OwnerDocument;
                var privilegesElement = system_node["Privileges"];
                if(privilegesElement == null)
                {
                    privilegesElement = doc.CreateElement("Privileges");
                    system_node.AppendChild(privilegesElement);
                }
                privilegesElement.RemoveAll();
                foreach (var group in sysComp.privileges.groups)
                {
                    var groupNode = doc.CreateElement("Group");
                    group.updateNode(ref groupNode);
                    privilegesElement.AppendChild(groupNode);
                }
                foreach (var user in sysComp.privileges.users)
                {
                    var userNode = doc.CreateElement("User");
                    user.updateNode(ref userNode, true);
                    privilegesElement.AppendChild(userNode);
                }
            }

            // Every attribute of the config's System element is set on the output node, and
            // SetAttribute overwrites any value already there under the same name.
            foreach (XmlAttribute a in _config[conf_type]["System"].Attributes)
            {
                ((System.Xml.XmlElement)system_node).SetAttribute(a.Name, a.Value);
            }

            // from_cloud is written only for cloud exports; otherwise the attribute is absent
            // rather than set to "0".
            if (for_cloud)
            {
                ((System.Xml.XmlElement)system_node).SetAttribute("from_cloud", "1");
            }

            /////////// eseguo la prima parte di System (lasciare sempre qui!)
            /// le locazioni ets->KNXObj e comm->CommObject si popoleranno
            /// man mano.
            ///  vengono ciclati i metodi ElaborateObjectExt che
            /// digeriscono gli oggetti di sistema (SysObj) e i loro parametri
            ElaborateObjectExt(frm.systemTreeView.Nodes[0].Tag, system_node);
            try
            {
                /*aggiunge tutti gli oggotti del sistema (i figli della treenode root)*/
                foreach (TreeNode n in frm.systemTreeView.Nodes[0].Nodes)
                {
                    // Each child subtree is imported recursively; objects are appended only after
                    // their own children, and a false hook result throws.
                    IterateSystemTree(ret, system_node, n);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // CurrentUser is appended after all system-tree objects. Without a selected user, no
            // CurrentUser element is written.
            if (selectedUser != null)
            {
                XmlElement currentUser = ret.CreateElement("CurrentUser");
                selectedUser.updateNode(ref currentUser, true);
                system_node.AppendChild(currentUser);
            }

            ///////////////////// Funzionalita'
            /// popola i nodi Functions e Pops che contengono le funzioni e i pop up
            XmlNode functions = ret.CreateElement("Functions");
            // Functions and Devices are always created, even when they stay empty. Popups is
            // created only when the config has a Popups element.
            ret.DocumentElement.AppendChild(functions);
            XmlNode pops = null;

            if ((_config[conf_type]["Popups"]) != null)
            {
                pops = ret.CreateElement("Popups");
                ret.DocumentElement.AppendChild(pops);
            }
            XmlNode devices = ret.CreateElement("Devices");
            ret.DocumentElement.AppendChild(devices);

            /***** eseguo la prima parte delle pagine (SecPage) e Functions */
            try
            {
                /* Verifichiamo se la macro funzione è stata caricata*/
                if (frm.proLineTreeView.Nodes.Count > 0)
                {
                    /* Quindi verifichiamo il numero dei macro gruppi*/
                    foreach (TreeNode n in frm.proLineTreeView.Nodes[0].Nodes)
                    {

                        // Only children whose Tag is exactly Function_class, not a subclass,
                        // become function elements. For any other child functionOrTrend stays
                        // null, and its pages are sent to Popups.
                        bool isProLine = n.Tag.GetType() == typeof(Function_class);
                        XmlNode functionOrTrend = null;

                        if (isProLine)
                        {
                            functionOrTrend = ret.ImportNode(((Function_class)n.Tag).my_node, true);
                            // The imported copy is emptied so it holds only the pages rebuilt
                            // below, in tree order.
                            RemoveAllChilds(functionOrTrend);
                        }
                        /* Elaboriamo per ogni funzione tutte le pagine*/
                        if (n.Nodes.Count > 0)
                        {
                            foreach (TreeNode a in n.Nodes)
                            {
                                // The page copy is emptied too; its controls are re-imported from
                                // their own objects so that each one passes through its hook.
                                XmlNode pagina = ret.ImportNode(((Pagina_class)a.Tag).my_node, true);
                                RemoveAllChilds(pagina);

                                if (a.Nodes.Count > 0)
                                {
                                    /**************** Elaboro Controlli liberi e gruppi********/
                                    foreach (TreeNode n1 in a.Nodes)
                                    {
                                        // A Tag deriving from UIflashObj is a free control. Any
                                        // other Tag is cast to UIGroup, and that cast throws
                                        // InvalidCastException for an object of another type.
                                        if (n1.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                                        {
                                            UIflashObj o = (UIflashObj)n1.Tag;
                                            XmlNode newNode = ret.ImportNode(o.my_node, true);

                                            // A false first-phase result raises an exception
                                            // naming the object's hierarchical description. The
                                            // catch below shows it in a message box and the method
                                            // returns null.
                                            if (!ElaborateObjectExt(o, newNode))
                                            {
                                                throw new Exception(LordaLix.Properties.MyResources.Operation_interrupted_at_object + o.GetHierarchicalDescription());
                                            }
                                            // The control is marked toRemove when the selected
                                            // user is in its restricted users, or the user's
                                            // memberOf group is in its restricted groups. Marked
                                            // nodes stay in the document until pruning, which runs
                                            // after the second phase.
                                            if (o.restrictions != null)
                                            {
                                                if (o.restrictions.users.IndexOf(selectedUser) >= 0)
                                                    ((XmlElement)newNode).SetAttribute("toRemove", "1");
                                                if (o.restrictions.groups.IndexOf(selectedUser?.memberOf) >= 0)
                                                    ((XmlElement)newNode).SetAttribute("toRemove", "1");
                                            }
                                            pagina.AppendChild(newNode);

                                            /*OGGETTO DI SISTEMA NASCOSTO NELLA PAGINA*/
                                            SysGenericObj sys = o.getHiddenSysObj();
                                            // A control can carry a system object that is not in
                                            // the system tree. An empty element named by
                                            // getHtmlNameExt is added under System and registered
                                            // in _tempSysObj, so only that object's second-phase
                                            // hook fills it.
                                            if (sys != null)
                                            {

                                                XmlNode sys_node = ret.CreateElement(sys.getHtmlNameExt());
                                                _tempSysObj.Add(sys, sys_node);
                                                system_node.AppendChild(sys_node);


                                            }
                                             
                                        }//FINE ELABORAZIONE OGGETTO
                                        else
                                        {
                                            //////////////ELABORAZIONE GRUPPO//////////////
                                            var grDescr = (UIGroup)n1.Tag;
                                            // The group node is imported and stripped of every
                                            // child except its parameters. Member controls are
                                            // then re-added from the group's own tree node, each
                                            // with the same hook, restriction and hidden-object
                                            // handling as free controls.
                                            var myNode = ret.ImportNode(grDescr.GetCurrentGroupXmlNode(), true);
                                            UIGroupManager.RemoveChildNodesFromGroupExceptParameters(myNode);
                                            //Cicliamo nuovamente tutti i figli dell''oggetto per elaborarlo
                                            foreach (TreeNode nn1 in grDescr.GroupTreeNode.Nodes)
                                            {
                                                if (nn1.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                                                {
                                                    UIflashObj memberObj = (UIflashObj)nn1.Tag;
                                                    XmlNode newNode = ret.ImportNode(memberObj.my_node, true);

                                                    if (!ElaborateObjectExt(memberObj, newNode))
                                                    {
                                                        throw new Exception(LordaLix.Properties.MyResources.Operation_interrupted_at_object + memberObj.GetHierarchicalDescription());
                                                    }

                                                    if (memberObj.restrictions != null)
                                                    {
                                                        if (memberObj.restrictions.users.IndexOf(selectedUser) >= 0)
                                                            ((XmlElement)newNode).SetAttribute("toRemove", "1");
                                                        if (memberObj.restrictions.groups.IndexOf(selectedUser?.memberOf) >= 0)
                                                            ((XmlElement)newNode).SetAttribute("toRemove", "1");
                                                    }

                                                    myNode.AppendChild(newNode);


                                                    SysGenericObj sys = memberObj.getHiddenSysObj();
                                                    if (sys != null)
                                                    {

                                                        XmlNode sys_node = ret.CreateElement(sys.getHtmlNameExt());
                                                        _tempSysObj.Add(sys, sys_node);
                                                        system_node.AppendChild(sys_node);
                                                    }

                                                }
                                            }
                                            // The group is attached to the page only after all its
                                            // members have been appended.
                                            pagina.AppendChild(myNode);
                                        }//FINE ELABORAZIONE GRUPPO

                                    }  //-- End foreach

                                    ///////////******* FINE ELABORAZIONE CONTROLLI LIBERI E GRUPPO*/
                                }

                                // The same user and group check marks a whole page with toRemove.
                                if ((Pagina_class)a.Tag != null && ((Pagina_class)a.Tag).restrictions != null)
                                {
                                    if (((Pagina_class)a.Tag).restrictions.users.IndexOf(selectedUser) >= 0)
                                        ((XmlElement)pagina).SetAttribute("toRemove", "1");
                                    if (((Pagina_class)a.Tag).restrictions.groups.IndexOf(selectedUser?.memberOf) >= 0)
                                        ((XmlElement)pagina).SetAttribute("toRemove", "1");
                                }

                                /* verifco se siamo di fronte ad un popup*/
                                if (functionOrTrend == null)
                                {
                                    pops.AppendChild(pagina);
                                }
                                else
                                {
                                    functionOrTrend.AppendChild(pagina);
                                }

                            }
                        }
                        // Restrictions on the function itself are checked only after its pages are
                        // attached, and the function element is always appended, marked or not.
                        if (isProLine)
                        {
                            if (((Function_class)n.Tag) != null && ((Function_class)n.Tag).restrictions != null)
                            {
                                if (((Function_class)n.Tag).restrictions.users.IndexOf(selectedUser) >= 0)
                                    ((XmlElement)functionOrTrend).SetAttribute("toRemove", "1");
                                if (((Function_class)n.Tag).restrictions.groups.IndexOf(selectedUser?.memberOf) >= 0)
                                    ((XmlElement)functionOrTrend).SetAttribute("toRemove", "1");
                            }

                            functions.AppendChild(functionOrTrend);
                        }

                    }

                }

                // Verifichiamo la struttura del trendline
                if (frm.trendLineTreeView.Nodes.Count > 0)
                {
                    // Each TrendLine child of the trend-line root becomes a Devices entry. No
                    // restriction marks are set anywhere in this branch.
                    foreach (TreeNode n in frm.trendLineTreeView.Nodes[0].Nodes)
                    {
                        XmlNode trendLineDevice = null;
                        bool isTrendLine = n.Tag.GetType() == typeof(TrendLine);
                        if (isTrendLine)
                        {
                            trendLineDevice = ret.ImportNode(((TrendLine)n.Tag).my_node, true);
                            RemoveAllChilds(trendLineDevice);
                        }
                        if (n.Nodes.Count > 0)
                        {
                            foreach (TreeNode pageTrend in n.Nodes)
                            {
                                // Each trend page is rebuilt from its own object, as pro-line
                                // pages are.
                                XmlNode trendLinePage = ret.ImportNode(((Pagina_class)pageTrend.Tag).my_node, true);
                                RemoveAllChilds(trendLinePage);

                                if (pageTrend.Nodes.Count > 0)
                                {
                                    foreach (TreeNode n1 in pageTrend.Nodes)
                                    {
                                        if (n1.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                                        {
                                            UIflashObj o = (UIflashObj)n1.Tag;
                                            XmlNode newNode = ret.ImportNode(o.my_node, true);

                                            if (!ElaborateObjectExt(o, newNode))
                                            {
                                                throw new Exception(LordaLix.Properties.MyResources.Operation_interrupted_at_object + o.GetHierarchicalDescription());
                                            }
                                            trendLinePage.AppendChild(newNode);

                                            /*OGGETTO DI SISTEMA NASCOSTO NELLA PAGINA*/
                                            SysGenericObj sys = o.getHiddenSysObj();
                                            if (sys != null)
                                            {

                                                XmlNode sys_node = ret.CreateElement(sys.getHtmlNameExt());
                                                _tempSysObj.Add(sys, sys_node);
                                                system_node.AppendChild(sys_node);


                                            }

                                        }//FINE ELABORAZIONE OGGETTO
                                        else
                                        {
                                            //////////////ELABORAZIONE GRUPPO//////////////
                                            var group = (UIGroup)n1.Tag;
                                            var myNode = ret.ImportNode(group.GetCurrentGroupXmlNode(), true);
                                            UIGroupManager.RemoveChildNodesFromGroupExceptParameters(myNode);
                                            //Cicliamo nuovamente tutti i figli dell''oggetto per elaborarlo
                                            foreach (TreeNode groupFileTreeNode in group.GroupTreeNode.Nodes)
                                            {
                                                if (groupFileTreeNode.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                                                {
                                                    UIflashObj memberObj = (UIflashObj)groupFileTreeNode.Tag;
                                                    XmlNode newNode = ret.ImportNode(memberObj.my_node, true);

                                                    if (!ElaborateObjectExt(memberObj, newNode))
                                                    {
                                                        throw new Exception(LordaLix.Properties.MyResources.Operation_interrupted_at_object + memberObj.GetHierarchicalDescription());
                                                    }

                                                    myNode.AppendChild(newNode);


                                                    SysGenericObj sys = memberObj.getHiddenSysObj();
                                                    if (sys != null)
                                                    {

                                                        XmlNode sys_node = ret.CreateElement(sys.getHtmlNameExt());
                                                        _tempSysObj.Add(sys, sys_node);
                                                        system_node.AppendChild(sys_node);
                                                    }

                                                }
                                            }

                                            trendLinePage.AppendChild(myNode);
                                        }//FINE ELABORAZIONE GRUPPO

                                    }  //-- End foreach

                                    ///////////******* FINE ELABORAZIONE CONTROLLI LIBERI E GRUPPO*/
                                }
                                // Pages are attached only under a TrendLine. Pages of any other
                                // child are built, their hooks run, and then they are not placed
                                // in the output.
                                if (trendLineDevice != null)
                                {
                                    trendLineDevice.AppendChild(trendLinePage);
                                }
                            }
                        }
                        if (isTrendLine)
                        {
                            devices.AppendChild(trendLineDevice);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The error box prefixes the exception message with a localized export-problem
                // text, and the null return tells the caller that nothing was saved.
                string msg = LordaLix.Properties.MyResources.Text_problem_during_conf_export + ex.Message + Environment.NewLine;
                MessageBox.Show(commComponents.commonDefs.main_form, msg, LordaLix.Properties.MyResources.MessageBox_Exception_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // For a single-trend-line export, the function contents are cleared and only the
            // matching device is kept.
            if (TrendLIneTreeNode != null)
            {

                foreach (XmlNode _node in ret[conf_type].ChildNodes)
                {
                    if (_node.Name == "Functions" || _node.Name == "PopUp")
                    {
                        _node.RemoveAll();
                    }
                    else if (_node.Name == "Devices")
                    {
                        // The first Devices child whose guid attribute equals the trend line's
                        // guid is set aside before RemoveAll empties Devices. It is then
                        // re-appended, so Devices holds at most that one device.
                        foreach (XmlNode _childnodes in _node.ChildNodes)
                        {


                            if (((XmlElement)_childnodes).GetAttributeAsString("guid") == ((TrendLine)TrendLIneTreeNode.Tag).guid)
                            {
                                trendNodeData = _childnodes;
                                break;
                            }
                        }

                        _node.RemoveAll();
                    }

                }

                if (trendNodeData != null)
                {
                    devices.AppendChild(trendNodeData);
                }
            }


            // Second phase: the root object first, then every registered system object in
            // Hashtable order, then the GWModbus gateways last. Hooks see complete pages and the
            // comm_objects and ets_coll contents from the first phase.
            PostElaborateObjectExt(frm.systemTreeView.Nodes[0].Tag, system_node);

            // Completata elaborazione descrizioni pagine
            // eseguo seconda parte di System (device)
            foreach (DictionaryEntry d in _tempSysObj)
            {
                SysGenericObj o = (SysGenericObj)d.Key;
                XmlNode n = (XmlNode)d.Value;
                // This includes the hidden system objects of controls, whose nodes were created
                // empty during the page walk.
                PostElaborateObjectExt(o, n);
            }

            // Completata elaborazione device SysObj
            // Ora elaboro gli oggetti device Modbus
            foreach (KeyValuePair<SysGenericObj,XmlNode> kvp in _tempModbusObj)
            {
                SysGenericObj so = kvp.Key;
                XmlNode n = kvp.Value;
                // The Modbus gateway nodes were held back by IterateSystemTree precisely so that
                // they are handled after every other system object.
                PostElaborateObjectExt(so, n);
            }

            //  eliminando quelli coll'attributo toremove
            try
            {
                // Removes toRemove nodes four levels deep under Functions: functions, pages, page
                // children, and their children such as group members. Each removal breaks the
                // foreach and restarts that level, because removing a node while enumerating the
                // live ChildNodes list would skip its next sibling.
                bool removed;
                do
                {
                    removed = false;
                    foreach (XmlNode page in functions.ChildNodes)
                    {
                        if (page.Attributes["toRemove"] != null)
                        {
                            functions.RemoveChild(page);
                            removed = true;
                            break;
                        }

                        bool removed1;
                        do
                        {
                            removed1 = false;
                            foreach (XmlNode control in page.ChildNodes)
                            {
                                if (control.Attributes["toRemove"] != null)
                                {
                                    page.RemoveChild(control);
                                    removed1 = true;
                                    break;
                                }

                                bool removed2;
                                do
                                {
                                    removed2 = false;
                                    foreach (XmlNode group in control.ChildNodes)
                                    {
                                        if (group.Attributes["toRemove"] != null)
                                        {
                                            control.RemoveChild(group);
                                            removed2 = true;
                                            break;
                                        }

                                        bool removed3;
                                        do
                                        {
                                            removed3 = false;
                                            foreach (XmlNode channel in group.ChildNodes)
                                            {
                                                // The null-conditional is needed at this depth
                                                // because text or comment nodes have a null
                                                // Attributes collection.
                                                if (channel.Attributes?["toRemove"] != null)
                                                {
                                                    group.RemoveChild(channel);
                                                    removed3 = true;
                                                    break;
                                                }
                                            }
                                        } while (removed3);
                                    }
                                } while (removed2);


                            }
                        } while (removed1);

                    }
                } while (removed);
            }
            catch (Exception ex)
            {
                string msg = LordaLix.Properties.MyResources.Text_problem_during_conf_export + ex.Message + Environment.NewLine;
                MessageBox.Show(commComponents.commonDefs.main_form, msg, LordaLix.Properties.MyResources.MessageBox_Exception_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }


            /* Trasferiamo all'interno della risorsa*/
            XmlNode resources = ret.ImportNode(_config[conf_type]["Resources"], true);
            ret[conf_type].AppendChild(resources);

            XmlNode fonts = ret.ImportNode(_config[conf_type]["Fonts"], true);
            ret[conf_type].AppendChild(fonts);

            //// FONT COPY
            List<XmlNode> fontsToRemove = new List<XmlNode>();
            // index is declared outside the loop and passed by ref to GetAttributeAsInt for each
            // font element.
            int index = 0;
            foreach (XmlNode font in fonts.ChildNodes)
            {
                var fontElement = (XmlElement)font;

                fontElement.GetAttributeAsInt("index", ref index, -1);
                string originalFileName = fontElement.GetAttribute("orig_file");

                // The source font is looked up in the project's font_backup folder under its
                // orig_file name. With no orig_file the font entry is dropped.
                string originalPath = !string.IsNullOrEmpty(originalFileName)
                    ? Path.Combine(commComponents.commonDefs.curr_project_dir, "font_backup", originalFileName)
                    : null;

                // Controllo se il file originale esiste
                if (string.IsNullOrEmpty(originalPath) || !File.Exists(originalPath))
                {
                    // Non copiare, non esportare
                    fontsToRemove.Add(font);
                    // A font whose backup file is missing gets no file copy and is removed from
                    // the output.
                    continue;
                }

                // Example: index 2 with orig_file "a.ttf" gives "font2.ttf" in the project
                // directory.
                string newFontName = "font" + index + Path.GetExtension(originalPath);
                string destPath = Path.Combine(commComponents.commonDefs.curr_project_dir, newFontName);

                // An existing destination file is reused as it is, with no new export or copy.
                if (!File.Exists(destPath))
                {
                    string family = fontElement.GetAttribute("family");
                    string subFamily = fontElement.GetAttribute("sub_family");

                    // With a sub_family, the external exporter writes the file; without one, the
                    // backup is copied, overwriting any existing file.
                    if (!string.IsNullOrEmpty(subFamily))
                    {
                        RunFontExporter(originalPath, family, subFamily, destPath);
                    }
                    else
                    {
                        File.Copy(originalPath, destPath, true);
                    }
                }

                // Success is judged only by whether the destination file exists, because
                // RunFontExporter neither reports errors nor checks an exit code.
                if (File.Exists(destPath))
                {
                    // Aggiorna solo l’attributo file se il nuovo export ha esito positivo
                    fontElement.SetAttribute("file", newFontName);
                }
                else
                {
                    // Se il file di destinazione NON esiste, elimina la voce originale
                    fontsToRemove.Add(font);
                }
            }

            // The entries are removed after the loop, because removing nodes while enumerating
            // fonts.ChildNodes would skip siblings.
            foreach (var font in fontsToRemove)
            {
                ret[conf_type]["Fonts"].RemoveChild(font);
            }

            //// FONT COPY END

            /* Create Comm Objects */
            XmlElement commObjNode = ret.CreateElement("CommObjects");
            // One CommObj per list entry, in list order. type and funct_type are written as the
            // numeric values of their enums.
            foreach (CommunicationObject co in comm_objects)
            {
                XmlElement t = ret.CreateElement("CommObj");
                t.SetAttribute("index", co._index.ToString());
                t.SetAttribute("type", ((int)co._type).ToString());
                t.SetAttribute("funct_type", ((int)co._funct_type).ToString());
                commObjNode.AppendChild(t);
            }
            ret[conf_type].AppendChild(commObjNode);
            /* */

            /* Create KNX Objs */
            XmlElement knxObjNode = ret.CreateElement("KnxObjects");
            // One KNXObj per collected object. r_start is "1" when read_at_startup is set and "0"
            // otherwise.
            foreach (KNXObject co in ets_coll.Values)
            {
                XmlElement t = ret.CreateElement("KNXObj");
                t.SetAttribute("index", co.index.ToString());
                t.SetAttribute("group", co.group);
                t.SetAttribute("group_raw", co.group_raw.ToString());
                t.SetAttribute("r_start", co.read_at_startup ? "1" : "0");
                string idx = "";
                // Each linked comm object's index is followed by a comma, so the indexes 4 and 7
                // give "4,7,", and no links give an empty string.
                foreach (CommunicationObject com_obj in co.comm_indexes)
                {
                    idx += com_obj._index.ToString() + ",";
                }
                t.SetAttribute("comm_indexes", idx);
                knxObjNode.AppendChild(t);
            }
            ret[conf_type].AppendChild(knxObjNode);
            /* */

            if (!use_username_in_filename)
            {
                // Without the per-user naming option, the shared cfg_server.xml is overwritten.
                string productCfgPath = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + "\\cfg_server.xml";
                ret.Save(productCfgPath);
            }
            else
            {
                //Save into product directory
                var prDir = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
                string fileName = null;
                if (TrendLIneTreeNode != null)
                {
                    if (trendNodeData != null)
                    {
                        // The kept device must have a serial attribute; it names the file
                        // cfg_product_<serial>.xml.
                        string serialattrValue = trendNodeData.Attributes["serial"].Value;
                        fileName = prDir + "\\cfg_product_" + serialattrValue + ".xml";
                    }
                    else
                    {
                        MessageBox.Show(commComponents.commonDefs.main_form, "Unable to find device node", LordaLix.Properties.MyResources.MessageBox_Exception_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }

                }
                else
                {
                    // On this path selectedUser must not be null, since its name forms
                    // cfg_server_<name>.xml.
                    fileName = prDir + "\\cfg_server_" + selectedUser.name + ".xml";
                }
                // Any older file with the same name is deleted before the new document is saved.
                if (File.Exists(fileName))
                    File.Delete(fileName);
                ret.Save(fileName);
            }
           
            return ret;
        }

        /// <summary>
        /// Creates Server Cfg XML without explicit user, restricted objects included
        /// </summary>
        /// <returns></returns>
        public static XmlDocument createServerXml(SysComp sysComp, Form1 frm, XmlDocument _config, System.Collections.Hashtable availableUITypes, System.Collections.Hashtable availableSysTypes, bool for_cloud, TreeNode TrendLIneTreeNode = null)
        {
            // Same pipeline as createServerXmlForUser but with no user. It sets no restriction
            // marks, does no pruning and writes no CurrentUser, line_type or header. Group member
            // labels get their {key} placeholders filled in. Exceptions propagate to the caller,
            // and the result always goes to cfg_server.xml.
            _availableUITypes = availableUITypes;
            _availableSysTypes = availableSysTypes;

            System.Xml.XmlDocument ret = new XmlDocument();

            ets_coll = new System.Collections.Hashtable();
            comm_objects = new System.Collections.ArrayList();

            string conf_type = _config.DocumentElement.Name;
            ret.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><" + conf_type + "></" + conf_type + ">");

            if (_config.DocumentElement.Attributes["width"] != null && _config.DocumentElement.Attributes["height"] != null)
            {
                ret.DocumentElement.SetAttribute("width", _config.DocumentElement.GetAttribute("width"));
                ret.DocumentElement.SetAttribute("height", _config.DocumentElement.GetAttribute("height"));
            }

            SetXmlServerTranslations(ref ret, _config);

            ret.DocumentElement.SetAttribute("prj_version", ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash);

            // The maps are reset for the same reason as in the per-user builder: repeated keys
            // would make Add throw.
            _tempSysObj = new System.Collections.Hashtable();
            _tempModbusObj = new Dictionary<SysGenericObj, XmlNode>();

            ///////////// Inserisco System Node
            System.Xml.XmlNode system_node = ret.ImportNode(_config[conf_type]["System"], true);
            //Set User Pass
            XmlAttribute cloudPass = system_node.Attributes["cloud_pass_encrypted"];
            // Each encrypted password attribute is swapped for its plain-named counterpart, as in
            // the per-user builder.
            string pass = string.Empty;
            if (cloudPass != null)
            {
                pass = PasswordProperty.Unbox(cloudPass.Value);
                system_node.Attributes.Remove(cloudPass);
                XmlAttribute at = system_node.OwnerDocument.CreateAttribute("cloud_pass");
                at.Value = pass;
                system_node.Attributes.Append(at);
            }
            XmlAttribute servicePass = system_node.Attributes["service_pass_encrypted"];
            pass = string.Empty;
            if (servicePass != null)
            {
                pass = PasswordProperty.Unbox(servicePass.Value);
                system_node.Attributes.Remove(servicePass);
                XmlAttribute at = system_node.OwnerDocument.CreateAttribute("service_pass");
                at.Value = pass;
                system_node.Attributes.Append(at);
            }

            ret[conf_type].AppendChild(system_node);
            ////////////////////////////////////////////////////////////////////////

            // keep only security passwords and address book
            for (int i = 0; i < system_node.ChildNodes.Count; i++)
            {
                // i-- re-examines the sibling that slid into the removed child's position, so only
                // SecurityPasswords and AddressBook remain.
                if (system_node.ChildNodes[i].Name != "SecurityPasswords" && system_node.ChildNodes[i].Name != "AddressBook")
                {
                    system_node.RemoveChild(system_node.ChildNodes[i]);
                    i--;
                }
            }

            //[insert Privileges]
            if (sysComp.privileges != null)
            {
                // The Privileges element is built from sysComp.privileges: groups first, then
                // users.
                var doc = system_node.OwnerDocument;
                var privilegesElement = system_node["Privileges"];

                if(privilegesElement == null)
                {
                    privilegesElement = doc.CreateElement("Privileges");
                    system_node.AppendChild(privilegesElement);
                }
                privilegesElement.RemoveAll();
                foreach (var group in sysComp.privileges.groups)
                {
                    var groupNode = doc.CreateElement("Group");
                    group.updateNode(ref groupNode);
                    privilegesElement.AppendChild(groupNode);
                }
                foreach (var user in sysComp.privileges.users)
                {
                    var userNode = doc.CreateElement("User");
                    user.updateNode(ref userNode, true);
                    privilegesElement.AppendChild(userNode);
                }
            }

            // Unlike the per-user builder, the config System attributes are not copied onto the
            // node a second time here.
            if (for_cloud)
            {
                ((System.Xml.XmlElement)system_node).SetAttribute("from_cloud", "1");
            }

            /////////// eseguo la prima parte di System (lasciare sempre qui!)
            /// le locazioni ets->KNXObj e comm->CommObject si popoleranno
            /// man mano.
            ///  vengono ciclati i metodi ElaborateObjectExt che
            /// digeriscono gli oggetti di sistema (SysObj) e i loro parametri
            ElaborateObjectExt(frm.systemTreeView.Nodes[0].Tag, system_node);
            try
            {
                /*aggiunge tutti gli oggotti del sistema (i figli della treenode root)*/
                foreach (TreeNode n in frm.systemTreeView.Nodes[0].Nodes)
                {
                    IterateSystemTree(ret, system_node, n);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            ///////////////////// Funzionalita'
            /// popola i nodi Functions e Pops che contengono le funzioni e i pop up
            XmlNode functions = ret.CreateElement("Functions");
            ret.DocumentElement.AppendChild(functions);
            XmlNode pops = null;

            if ((_config[conf_type]["Popups"]) != null)
            {
                pops = ret.CreateElement("Popups");
                ret.DocumentElement.AppendChild(pops);
            }
            XmlNode devices = ret.CreateElement("Devices");
            ret.DocumentElement.AppendChild(devices);

            /***** eseguo la prima parte delle pagine (SecPage) e Functions */
            try
            {
                // When the pro-line tree is empty, no functions or popups are built, but Functions
                // and Devices are still added.
                if (frm.proLineTreeView.Nodes.Count > 0)
                {
                    /* Quindi verifichiamo il numero dei macro gruppi*/
                    foreach (TreeNode n in frm.proLineTreeView.Nodes[0].Nodes)
                    {
                        // An exact Function_class Tag makes a function element; other children
                        // send their pages to Popups.
                        bool isProLine = n.Tag.GetType() == typeof(Function_class);
                        XmlNode proLineDevice = null;
                        if (isProLine)
                        {
                            proLineDevice = ret.ImportNode(((Function_class)n.Tag).my_node, true);
                            RemoveAllChilds(proLineDevice);
                        }
                        /* Elaboriamo per ogni funzione tutte le pagine*/
                        if (n.Nodes.Count > 0)
                        {
                            foreach (TreeNode a in n.Nodes)
                            {
                                XmlNode pagina = ret.ImportNode(((Pagina_class)a.Tag).my_node, true);
                                RemoveAllChilds(pagina);

                                if (a.Nodes.Count > 0)
                                {
                                    foreach (TreeNode n1 in a.Nodes)
                                    {
                                        // Page children with a null Tag are skipped here, while
                                        // the other walks cast them directly.
                                        if (n1.Tag != null)
                                        {
                                            if (n1.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                                            {
                                                UIflashObj o = (UIflashObj)n1.Tag;
                                                XmlNode newNode = ret.ImportNode(o.my_node, true);

                                                if (!ElaborateObjectExt(o, newNode))
                                                {
                                                    throw new Exception(LordaLix.Properties.MyResources.Operation_interrupted_at_object + o.GetHierarchicalDescription());
                                                }
                                                pagina.AppendChild(newNode);

                                                /*OGGETTO DI SISTEMA NASCOSTO NELLA PAGINA*/
                                                SysGenericObj sys = o.getHiddenSysObj();
                                                if (sys != null)
                                                {

                                                    XmlNode sys_node = ret.CreateElement(sys.getHtmlNameExt());
                                                    _tempSysObj.Add(sys, sys_node);
                                                    system_node.AppendChild(sys_node);


                                                }

                                            }//FINE ELABORAZIONE OGGETTO
                                            else
                                            {
                                                //////////////ELABORAZIONE GRUPPO//////////////
                                                var grDescr = (UIGroup)n1.Tag;
                                                var myNode = ret.ImportNode(grDescr.GetCurrentGroupXmlNode(), true);
                                                UIGroupManager.RemoveChildNodesFromGroupExceptParameters(myNode);
                                                //Cicliamo nuovamente tutti i figli dell''oggetto per elaborarlo
                                                foreach (TreeNode nn1 in grDescr.GroupTreeNode.Nodes)
                                                {
                                                    if (nn1.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                                                    {
                                                        UIflashObj memberObj = (UIflashObj)nn1.Tag;
                                                        XmlNode newNode = ret.ImportNode(memberObj.my_node, true);

                                                        if (!ElaborateObjectExt(memberObj, newNode))
                                                        {
                                                            throw new Exception(LordaLix.Properties.MyResources.Operation_interrupted_at_object + memberObj.GetHierarchicalDescription());
                                                        }

                                                        // Placeholder substitution runs after the hook, so
                                                        // the first-phase hook sees the label with its {key}
                                                        // text still unreplaced.
                                                        SubstituteObjectParameter(grDescr, ref newNode);

                                                        myNode.AppendChild(newNode);
                                                        

                                                        SysGenericObj sys = memberObj.getHiddenSysObj();
                                                        if (sys != null)
                                                        {

                                                            XmlNode sys_node = ret.CreateElement(sys.getHtmlNameExt());
                                                            _tempSysObj.Add(sys, sys_node);
                                                            system_node.AppendChild(sys_node);
                                                        }

                                                    }
                                                }
                                                pagina.AppendChild(myNode);
                                            }//FINE ELABORAZIONE GRUPPO
                                        }
                                    }  //-- End foreach

                                    ///////////******* FINE ELABORAZIONE CONTROLLI LIBERI E GRUPPO*/
                                }

                                /* verifico se siamo di fronte ad un oggetto prolinea*/
                                if (proLineDevice == null)
                                {
                                    pops.AppendChild(pagina);
                                }
                                else
                                {
                                    proLineDevice.AppendChild(pagina);
                                }
                            }
                        }
                        if (isProLine)
                        {
                            functions.AppendChild(proLineDevice);
                        }

                    }

                }
                // Verifichiamo la struttura del trendline
                if (frm.trendLineTreeView.Nodes.Count > 0)
                {
                    foreach (TreeNode n in frm.trendLineTreeView.Nodes[0].Nodes)
                    {
                        XmlNode trendLineDevice = null;
                        bool isTrendLine = n.Tag.GetType() == typeof(TrendLine);
                        if (isTrendLine)
                        {
                            trendLineDevice = ret.ImportNode(((TrendLine)n.Tag).my_node, true);
                            RemoveAllChilds(trendLineDevice);
                        }
                        if (n.Nodes.Count > 0)
                        {
                            foreach (TreeNode a in n.Nodes)
                            {
                                XmlNode pagina = ret.ImportNode(((Pagina_class)a.Tag).my_node, true);
                                RemoveAllChilds(pagina);

                                if (a.Nodes.Count > 0)
                                {
                                    foreach (TreeNode n1 in a.Nodes)
                                    {
                                        if (n1.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                                        {
                                            UIflashObj o = (UIflashObj)n1.Tag;
                                            XmlNode newNode = ret.ImportNode(o.my_node, true);

                                            if (!ElaborateObjectExt(o, newNode))
                                            {
                                                throw new Exception(LordaLix.Properties.MyResources.Operation_interrupted_at_object + o.GetHierarchicalDescription());
                                            }
                                            pagina.AppendChild(newNode);

                                            /*OGGETTO DI SISTEMA NASCOSTO NELLA PAGINA*/
                                            SysGenericObj sys = o.getHiddenSysObj();
                                            if (sys != null)
                                            {

                                                XmlNode sys_node = ret.CreateElement(sys.getHtmlNameExt());
                                                _tempSysObj.Add(sys, sys_node);
                                                system_node.AppendChild(sys_node);


                                            }

                                        }//FINE ELABORAZIONE OGGETTO
                                        else
                                        {
                                            //////////////ELABORAZIONE GRUPPO//////////////
                                            var grDescr = (UIGroup)n1.Tag;
                                            var myNode = ret.ImportNode(grDescr.GetCurrentGroupXmlNode(), true);
                                            UIGroupManager.RemoveChildNodesFromGroupExceptParameters(myNode);
                                            //Cicliamo nuovamente tutti i figli dell''oggetto per elaborarlo
                                            foreach (TreeNode nn1 in grDescr.GroupTreeNode.Nodes)
                                            {
                                                if (nn1.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                                                {
                                                    UIflashObj memberObj = (UIflashObj)nn1.Tag;
                                                    XmlNode newNode = ret.ImportNode(memberObj.my_node, true);

                                                    if (!ElaborateObjectExt(memberObj, newNode))
                                                    {
                                                        throw new Exception(LordaLix.Properties.MyResources.Operation_interrupted_at_object + memberObj.GetHierarchicalDescription());
                                                    }


                                                    myNode.AppendChild(newNode);

                                                    SysGenericObj sys = memberObj.getHiddenSysObj();
                                                    if (sys != null)
                                                    {

                                                        XmlNode sys_node = ret.CreateElement(sys.getHtmlNameExt());
                                                        _tempSysObj.Add(sys, sys_node);
                                                        system_node.AppendChild(sys_node);
                                                    }

                                                }
                                            }
                                            pagina.AppendChild(myNode);
                                        }//FINE ELABORAZIONE GRUPPO
                                    }  //-- End foreach

                                    ///////////******* FINE ELABORAZIONE CONTROLLI LIBERI E GRUPPO*/
                                }
                              
                                // As in the per-user builder, pages are kept only under a
                                // TrendLine device.
                                if (trendLineDevice != null)
                                {
                                    trendLineDevice.AppendChild(pagina);
                                }
                            }
                        }
                        if (isTrendLine)
                        {
                            devices.AppendChild(trendLineDevice);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Clears the function contents and keeps only the device whose guid matches the given
            // trend line.
            if (TrendLIneTreeNode != null)
            {
                XmlNode trendNodeData = null;
                foreach (XmlNode _node in ret[conf_type].ChildNodes)
                {
                    if (_node.Name == "Functions" || _node.Name == "PopUp")
                    {
                        _node.RemoveAll();
                       
                    }else if(_node.Name== "Devices")
                    {
                        foreach (XmlNode _childnodes in _node.ChildNodes)
                        {
                          

                             if (((XmlElement)_childnodes).GetAttributeAsString("guid") == ((TrendLine)TrendLIneTreeNode.Tag).guid)
                             {
                                trendNodeData = _childnodes;
                                break;
                             }
                        }

                        _node.RemoveAll();
                    }

                }
                if (trendNodeData!=null)
                {
                    devices.AppendChild(trendNodeData);
                }
            }


            // The order is the same as in the per-user builder: the root, then the mibera,
            // then the GWModbus devices.
            PostElaborateObjectExt(frm.systemTreeView.Nodes[0].Tag, system_node);

            // Completata elaborazione descrizioni pagine
            // eseguo seconda parte di System (device)
            foreach (DictionaryEntry d in _tempSysObj)
            {
                SysGenericObj o = (SysGenericObj)d.Key;
                XmlNode n = (XmlNode)d.Value;
                PostElaborateObjectExt(o, n);
            }
            // Completata elaborazione device SysObj
            // Ora elaboro gli oggetti device Modbus
            foreach (KeyValuePair<SysGenericObj, XmlNode> kvp in _tempModbusObj)
            {
                SysGenericObj so = kvp.Key;
                XmlNode n = kvp.Value;
                PostElaborateObjectExt(so, n);
            }

            /* Trasferiamo all'interno della risorsa*/
            XmlNode resources = ret.ImportNode(_config[conf_type]["Resources"], true);
            ret[conf_type].AppendChild(resources);

            XmlNode fonts = ret.ImportNode(_config[conf_type]["Fonts"], true);
            ret[conf_type].AppendChild(fonts);

            //// FONT COPY
            List<XmlNode> fontsToRemove = new List<XmlNode>();
            int index = 0;
            // Fonts whose backup is missing, or whose destination could not be produced, are
            // dropped, as in the per-user builder.
            foreach (XmlNode font in fonts.ChildNodes)
            {
                var fontElement = (XmlElement)font;

                fontElement.GetAttributeAsInt("index", ref index, -1);
                string originalFileName = fontElement.GetAttribute("orig_file");

                string originalPath = !string.IsNullOrEmpty(originalFileName)
                    ? Path.Combine(commComponents.commonDefs.curr_project_dir, "font_backup", originalFileName)
                    : null;

                // Controllo se il file originale esiste
                if (string.IsNullOrEmpty(originalPath) || !File.Exists(originalPath))
                {
                    // Non copiare, non esportare
                    fontsToRemove.Add(font);
                    continue;
                }

                // The output name is "font" plus the index plus the backup file's extension,
                // placed in the project directory.
                string newFontName = "font" + index + Path.GetExtension(originalPath);
                string destPath = Path.Combine(commComponents.commonDefs.curr_project_dir, newFontName);

                if (!File.Exists(destPath))
                {
                    string family = fontElement.GetAttribute("family");
                    string subFamily = fontElement.GetAttribute("sub_family");

                    if (!string.IsNullOrEmpty(subFamily))
                    {
                        RunFontExporter(originalPath, family, subFamily, destPath);
                    }
                    else
                    {
                        File.Copy(originalPath, destPath, true);
                    }
                }

                if (File.Exists(destPath))
                {
                    // Aggiorna solo l’attributo file se il nuovo export ha esito positivo
                    fontElement.SetAttribute("file", newFontName);
                }
                else
                {
                    // Se il file di destinazione NON esiste, elimina la voce originale
                    fontsToRemove.Add(font);
                }
            }

            foreach (var font in fontsToRemove)
            {
                ret[conf_type]["Fonts"].RemoveChild(font);
            }
            //// FONT COPY END
            /* Create Comm Objects */
            XmlElement commObjNode = ret.CreateElement("CommObjects");
            // Comm objects are written in list order with their numeric type codes.
            foreach (CommunicationObject co in comm_objects)
            {
                XmlElement t = ret.CreateElement("CommObj");
                t.SetAttribute("index", co._index.ToString());
                t.SetAttribute("type", ((int)co._type).ToString());
                t.SetAttribute("funct_type", ((int)co._funct_type).ToString());
                commObjNode.AppendChild(t);
            }
            ret[conf_type].AppendChild(commObjNode);
            /* */

            /* Create KNX Objs */
            XmlElement knxObjNode = ret.CreateElement("KnxObjects");
            // The KNX objects come out in Hashtable order, each with its comma-terminated
            // comm_indexes list.
            foreach (KNXObject co in ets_coll.Values)
            {
                XmlElement t = ret.CreateElement("KNXObj");
                t.SetAttribute("index", co.index.ToString());
                t.SetAttribute("group", co.group);
                t.SetAttribute("group_raw", co.group_raw.ToString());
                t.SetAttribute("r_start", co.read_at_startup ? "1" : "0");
                string idx = "";
                foreach (CommunicationObject com_obj in co.comm_indexes)
                {
                    idx += com_obj._index.ToString() + ",";
                }
                t.SetAttribute("comm_indexes", idx);
                knxObjNode.AppendChild(t);
            }
            ret[conf_type].AppendChild(knxObjNode);

           
            /* */
            string pathProject = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
            // This always overwrites cfg_server.xml in the loaded project's directory.
            string productCfgPath = pathProject + "\\cfg_server.xml";
            ret.Save(productCfgPath);
            return ret;
        }
        /// <summary>
        /// Runs FontExporter with four quoted arguments: source font, family, subfamily and output
        /// path. It first looks next to the application's base directory, then tries the bare name,
        /// which File.Exists resolves against the current directory. If neither exists it returns
        /// without doing anything, and the caller detects the missing output file.
        /// </summary>
        public static void RunFontExporter(string fontPath, string familyName, string subFamilyName, string outputPath)
        {
            string exporterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FontExporter.exe");
            if (!File.Exists(exporterPath))
                exporterPath = "FontExporter.exe";

            if (File.Exists(exporterPath))
            {
                // Build argument string
                string arguments = QuoteArgument(fontPath) + " " + QuoteArgument(familyName) + " " + QuoteArgument(subFamilyName) + " " + QuoteArgument(outputPath);

                // No shell and no window. Output and error are redirected so nothing appears and
                // the child's messages are discarded.
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = exporterPath,
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };

                using (Process process = new Process())
                {
                    process.StartInfo = psi;
                    // The empty handlers plus BeginOutputReadLine and BeginErrorReadLine keep both
                    // pipes drained, so the child cannot block on a full pipe buffer while this
                    // thread waits.
                    process.OutputDataReceived += (sender, e) => { };
                    process.ErrorDataReceived += (sender, e) => { };

                    process.Start();
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    // Blocks the calling thread with no timeout until the exporter exits. The exit
                    // code is not read.
                    process.WaitForExit();
                }
            }
        }

        /// <summary>
        /// Quotes a value as a single command line argument
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // A null value becomes an empty argument, written as "".
            if (value == null)
                value = string.Empty;
            // Follows the Windows command-line parsing rules: backslashes right before a quote are
            // doubled and the quote itself is escaped. Example: a\"b becomes a\\\"b.
            string escaped = Regex.Replace(value, @"(\\*)""", "$1$1\\\"");
            // Trailing backslashes are doubled so they cannot escape the closing quote. Example:
            // C:\dir\ becomes "C:\dir\\" once wrapped.
            escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        /// <summary>
        /// Sotitution Of Dynamic Parameter in Group Object
        /// </summary>
        private static void SubstituteObjectParameter(UIGroup group, ref XmlNode myNode)
        {
            // Reads the label attribute, which the node must have. Each {key} that the group can
            // resolve is replaced, and the label is written back only if something changed.
            bool hasBeenModified = false;
            string labelVal = myNode.Attributes["label"].Value;
            // Lookbehind and lookahead match the text between braces without the braces,
            // non-greedy, so each pair is found on its own. Example: "{a}-{b}" yields "a", then
            // "b".
            Regex r = new Regex(@"(?<=\{).+?(?=\})");
            string value = null;
            int start = 0;
            while (true)
            {
                Match m = r.Match(labelVal, start);
                if (m.Success)
                {
                    Capture c = m.Captures[0];
                    string key = "{" + c.Value + "}";
                    System.Diagnostics.Debug.WriteLine(key);
                    // After a replacement, the search restarts from the same start, because the
                    // string has changed. An unresolved key moves start past itself so it is not
                    // matched again. Example: "T {room} {unit}" with only room known becomes "T
                    // Kitchen {unit}".
                    if (group.SubstituteKeyWithValues(key, out value))
                    {
                        hasBeenModified = true;
                        // string.Replace substitutes every occurrence of the key at once, so a key
                        // repeated in the label is resolved only once.
                        labelVal = labelVal.Replace(key, value);
                    }
                    else start = c.Index + c.Length;
                }
                else break;
            }
            if (hasBeenModified)
            {
                myNode.Attributes["label"].Value = labelVal;
                System.Diagnostics.Debug.WriteLine("Sostituzione parametri effettuata");
            }
        }

        /// <summary>
        /// Moves every child and attribute of e into a new element named newName, which then takes
        /// e's place in its parent. e must have a parent.
        /// </summary>
        private static XmlElement RenameElement(XmlElement e, string newName)
        {
            XmlElement newElement = e.OwnerDocument.CreateElement(newName);
            while (e.HasChildNodes)
                newElement.AppendChild(e.FirstChild);
            XmlAttributeCollection attrs = e.Attributes;
            // Each Append detaches the attribute from e, so attrs.Count shrinks and the loop ends.
            while (attrs.Count > 0)
                newElement.Attributes.Append(attrs[0]);
            XmlNode parent = e.ParentNode;
            parent.InsertBefore(newElement, e);
            parent.RemoveChild(e);
            return newElement;
        }

        private static void SetXmlServerTranslations(ref XmlDocument serverXml, XmlDocument config)
        {
            // Nothing is written unless the config root has both default_l and custom_l.
            if (config.DocumentElement.HasAttribute("default_l") && config.DocumentElement.HasAttribute("custom_l"))
            {
                // Set default language
                string attrDefaultLang = config.DocumentElement.GetAttribute("default_l");
                // A blank default_l leaves both default attributes unset, but custom languages are
                // still processed.
                if (!string.IsNullOrWhiteSpace(attrDefaultLang))
                {
                    // default_l receives the language name and default_langF the XML name, both
                    // resolved from the LCID.
                    string defLanguageXMLName = AvailableLanguage.GetNameFromLCID(attrDefaultLang);
                    serverXml.DocumentElement.SetAttribute("default_l", defLanguageXMLName);

                    string defLangXmlName = AvailableLanguage.GetXmlNameFromLCID(attrDefaultLang);
                    serverXml.DocumentElement.SetAttribute("default_langF", defLangXmlName);
                }
                // Set custom languages
                string[] lcids = config.DocumentElement.GetAttribute("custom_l").Split(',');

                // The out array is discarded; only the joined name string is stored in custom_l.
                string str = AvailableLanguage.NamesFromLCIDCollection(lcids, out string[] _);
                serverXml.DocumentElement.SetAttribute("custom_l", str);

                string str2 = string.Empty;
                // Empty LCIDs, such as the one a trailing comma produces, are skipped. Example:
                // "1040,1033," gives two XML names joined as "x;y;".
                foreach (string lcid in lcids)
                {
                    if (!string.IsNullOrEmpty(lcid))
                    {
                        str2 += AvailableLanguage.GetXmlNameFromLCID(lcid) + ";";
                    }
                }
                // The final ';' is cut off, so the example above becomes "x;y". With no non-empty
                // LCIDs custom_langF is not set at all.
                int last = str2.LastIndexOf(';');
                if (last > -1)
                {
                    str2 = str2.Substring(0, last);
                    serverXml.DocumentElement.SetAttribute("custom_langF", str2);
                }
            }
        }

        /// <summary>
        /// Deletes server config xml file if present in the project directory
        /// </summary>
        internal static void ClearServerXml()
        {
            // Deletes cfg_server.xml if it exists; a missing file is not an error.
            string filePath = Path.Combine(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, "cfg_server.xml");
            if (File.Exists(filePath))
                File.Delete(filePath);
        }

        internal static void ClearGeneratedXml()
        {
            // Deletes every .xml file in the loaded project's directory except the project file.
            var path = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
            var projectFilePath = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath;
            // filtriamo per i file xml
            string[] files;
            try
            {
                // If the directory cannot be listed, the file list is empty and nothing is
                // deleted.
                files = Directory.GetFiles(path, "*.xml");
            }
            catch
            {
                files = new string[0];
            }
            foreach (string file in files)
            {
                // This is an exact string comparison, so the project file is spared only when its
                // stored path matches the path form that GetFiles returns.
                if (file != projectFilePath)
                {
                    try
                    {

                        // A file that cannot be deleted is left in place, and the loop goes on
                        // with the rest.
                        File.Delete(file);
                    }
                    catch
                    {
                        //ignore exceptions
                    }
                }
            }

        }
        /// <summary>
        /// function that iterates SysObj recursively
        /// </summary>
        /// <param name="serverXml"></param>
        /// <param name="parent"></param>
        /// <param name="node"></param>
        private static void IterateSystemTree(XmlDocument serverXml, XmlNode parent, TreeNode node)
        {
            /* ogni oggetto achiada il suo metodo viruale ElaborateObjectExt(n);*/

            XmlNode result_node = null;
            // Elaboro 
            if (node.Tag != null)
            {
                // Every Tag in the system tree must be a SysGenericObj; the cast throws otherwise.
                SysGenericObj obj = (SysGenericObj)node.Tag;
                result_node = serverXml.ImportNode(obj.my_node, true);
                // GWModbus nodes go to _tempModbusObj so their second phase runs after all other
                // system objects. Everything else goes to _tempSysObj.
                if (result_node.Name == "GWModbus")
                {
                    _tempModbusObj.Add(obj, result_node);
                }
                else
                {
                    _tempSysObj.Add(node.Tag, result_node);
                }


                /*node.Tag è l'oggetto*/
                if (ElaborateObjectExt(obj, result_node))
                {
                    // Children are processed into result_node before it is attached, so a subtree
                    // is added to the output only once it is complete.
                    foreach (TreeNode n in node.Nodes)
                    {
                        IterateSystemTree(serverXml, result_node, n);
                    }

                    parent.AppendChild(result_node);
                }
                else
                {
                    // A false first-phase result throws an exception with no message, which
                    // propagates out of the builders.
                    throw new Exception();
                }

            }
            // Se no vado più in profondità accodando questo nodo e i figli al padre
            else
            {
                // A tree node with no Tag adds no element: its children are attached directly to
                // the current parent, flattening that level.
                foreach (TreeNode c in node.Nodes)
                {
                    IterateSystemTree(serverXml, parent, c);
                }
            }
        }

        private static void RemoveAllChilds(XmlNode node)
        {
            // Removes child nodes only. Attributes stay, whereas XmlNode.RemoveAll would clear
            // them as well.
            while (node.ChildNodes.Count > 0)
            {
                node.RemoveChild(node.ChildNodes[0]);
            }
        }

        /// <summary>
        /// First elaboration phase of an object into its server xml node
        /// </summary> 
        /// <param name="oggetto"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private static bool ElaborateObjectExt(object oggetto, XmlNode node)
        {
            // With no object there is nothing to elaborate, and false makes the callers abort.
            if (oggetto == null)
                return false;
            Type oType = oggetto.GetType();
            try
            {
                /* Metodo prima fase di elaborazione */
                /* I commMethod vengono creati al termine della compilazione pertanto dopo una
                 * compilazione od importazione con successo si deve effettuare una generazione 
                 * Update.
                 */
                MethodInfo oMethod = oType.GetMethod("generateCommunicationObj");

                // Types with no public generateCommunicationObj method count as success.
                if (oMethod != null)
                {
                    // The hook receives the output node plus the shared comm_objects and ets_coll,
                    // which it fills as needed.
                    object o=oMethod.Invoke(oggetto, new object[] { node, comm_objects, ets_coll });
                    if (o != null)
                        return (bool)o;
                }
                // A void hook, or one that returns null, also counts as success.
                return true;


            }
            catch (Exception ex)
            {
                // Reflection wraps hook exceptions in TargetInvocationException, so the inner
                // exception is rethrown to surface the hook's own error.
                throw ex.InnerException;
            }
        }

        private static void PostElaborateObjectExt(object oggetto, XmlNode node)
        {
            // A null object is skipped silently, so for example a root with no Tag runs no second
            // phase.
            if (oggetto == null)
                return;
            Type oType = oggetto.GetType();
            try
            {
                /* Metodo seconda fase di elaborazione*/
                MethodInfo oMethod = oType.GetMethod("generateCommunicationObjPost");

                // Types with no generateCommunicationObjPost method have no second phase.
                if (oMethod != null)
                {
                    // Same arguments as the first phase, so the hook sees everything already
                    // collected in comm_objects and ets_coll.
                    oMethod.Invoke(oggetto, new object[] { node, comm_objects, ets_coll });
                }

                return;

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Appends a new CommunicationObject of the given type and returns its index. A build must
        /// have created comm_objects before this is called.
        /// </summary>
        public static int addCommObj(CommunicationObject.ObjType new_type)
        {
            CommunicationObject r = new CommunicationObject();
            r._type = new_type;
            // ArrayList.Add returns the position of the new entry, so the index always matches the
            // list position. Example: with three entries already present, the new one gets index
            // 3.
            r._index = comm_objects.Add(r);
            return r._index;
        }

    }

}
