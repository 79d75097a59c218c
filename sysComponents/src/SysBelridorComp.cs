/*
 * Configures a component that links a lighting and shade processor to the KNX bus, keeping every
 * setting as attributes and child elements of its project XML node. init reads that node and loads
 * the referenced project file into a BelridorPrj or a BelridorQSPrj, depending on belridor_type.
 * It then fills the event, virtual keypad and virtual output lists, and builds the command
 * descriptions and the property grid view. The property setters write each change straight back to
 * the node, so the fields and the XML stay in step. At export, generateCommunicationObj assigns
 * communication object indexes from a shared list, and generateCommunicationObjPost then writes
 * the outputs, shade groups, virtual outputs and keypads for the server. ContainsOldCommand and
 * MigrateOldCommands work as a pair: the first collects keys for old shade and tilt commands, and
 * the second swaps matching conditions for group commands using values keyed the same way.
 */
using sysComponents.Resources;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using BelridorClasses;
using BelridorQSClasses;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Utils;
using static BelridorQSClasses.BelridorOutput;
using Resource = sysComponents.Resources.SysBelridorComp;

namespace sysComponents
{

    /// <summary>
    /// Configuration component linking a Belridor processor to the bus. It holds the loaded project,
    /// the event lists, the virtual keypads and the virtual outputs, and keeps them in step with
    /// its XML node.
    /// </summary>
    [DefaultProperty("Etichetta")]
    [UIComponentPriority(10, 100, 20)]
    public class SysBelridorComp : SysGenericObj
    {
        #region Proprietà
        // Vendor di riferimento, per ora solo Belridor.
        public enum BelridorType { Belridor_Homeworks = 0, Belridor_Homeworks_QS = 1, Belridor_RA = 2};
        /// <summary>
        /// Selects which project class and which event list are used. init, the command set, the
        /// property grid and both export methods branch on it. It is stored in the node as its
        /// integer value, e.g. Belridor_RA as "2".
        /// </summary>
        public BelridorType _belridor_type;
        public enum SysBelridorButtonFunction { switch_toggle, switch_on, switch_off, dim_both, dimm_up, dimm_down, scene_recall, scene_save };
        public enum SysBelridorLedFunction { follow_feedback, always_on, always_off };
        public enum SysBelridorButtonAction { pressed, released, hold, doubletap };
        /// <summary>
        /// Only events of kind output carry an output_group that generateCommunicationObjPost
        /// exports; events of kind buttons are passed over there.
        /// </summary>
        public enum SysBelridorCompGwType { output, buttons };
        /// <summary>
        /// Path last chosen through the property grid; it is set to the empty string when the node
        /// has no prj_filename attribute.
        /// </summary>
        private string _prj_filename;
        /// <summary>
        /// Resource id of the project file copied into the project folder, used to build names such
        /// as res7.ltr. The value -1 means no file is attached, and getUsedResources then returns
        /// null.
        /// </summary>
        private int _prj_filename_res;
        private string _output_group_address;
        private string _output_group_id;
        private BelridorOutputParent _belridor_output;
        /// <summary>
        /// Connection defaults that stay in place until init finds the matching attributes. Each
        /// setter writes a change back to the node; the password goes under the attribute "pass".
        /// </summary>
        private string _ip_address = "0.0.0.0";
        private uint _ip_port = 23;
        private string _username = "BelridorGUI";
        private string _password = "jetski";
        // Object di default.
        public CommunicationObject _main_comm_object;
        // Eventi utilizzati per rispondere a cambiamenti di stato dei BelridorTask
        private List<SysBelridorCompGwEvent> _fromBelridor;
        /// <summary>
        /// _fromBelridor belongs to Belridor_Homeworks and _fromBelridorQS to
        /// Belridor_Homeworks_QS. init fills only the list for the active type and empties the XML
        /// children of the other.
        /// </summary>
        private List<SysBelridorQSCompGwEvent> _fromBelridorQS;
        // Elenco delle tastiere virtuali
        private List<SysBelridorVirtualKeypad> _virtualKeys;
        // Elenco delle uscite virtuali
        private List<SysBelridorVirtualOutput> _virtualOutputs;
        // Albero elementi del progetto
        private TreeNode _root;
        /// <summary>
        /// Both project objects exist from construction, so the getters and export code can use
        /// them even when no file was loaded. Only the one matching belridor_type is filled, by
        /// LoadPrj or LoadPrjQS.
        /// </summary>
        private BelridorQSPrj _belridorQSPrj;
        private BelridorPrj _belridorPrj;
        public Type LocalResource = typeof(sysComponents.Resources.SysBelridorComp);
        #endregion
        #region Costruttori/Distruttori
        /// <summary>
        /// Every list and both project objects are created here, so init, HasKNXGroup and the
        /// export methods can loop over them even when the XML holds no matching nodes.
        /// </summary>
        public SysBelridorComp()
        {
            _root = new TreeNode();
            _belridorQSPrj = new BelridorQSPrj();
            _fromBelridorQS = new List<SysBelridorQSCompGwEvent>();
            _belridorPrj = new BelridorPrj();
            _fromBelridor = new List<SysBelridorCompGwEvent>();
            _virtualKeys = new List<SysBelridorVirtualKeypad>();
            _virtualOutputs = new List<SysBelridorVirtualOutput>();
        }
        #endregion

        /// <summary>
        /// Reads the component from its XML node in a fixed order: common attributes and the
        /// project file first, then the lists for the active type, then the inherited main
        /// communication object for sub-projects, and last the commands and the property grid.
        /// Missing attributes fall back to defaults, while malformed numbers make the Parse calls
        /// throw.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            XmlNode _fromBelridor_nodes;
            XmlNode _fromBelridorQS_nodes;
            XmlNode _virtualKeys_nodes;
            XmlNode _virtualOutputs_nodes;

            #region "Lettura configurazione in comune"
            // int.Parse throws on a non-numeric value. When the attribute is missing, the type
            // falls back to Belridor_Homeworks and that default is written into the node, so later
            // loads read it back.
            if (XmlCfg.Attributes["belridor_type"] != null)
                _belridor_type = (BelridorType)int.Parse(XmlCfg.Attributes["belridor_type"].Value);
            else
            {
                _belridor_type = BelridorType.Belridor_Homeworks;
                ((XmlElement)my_node).SetAttribute("belridor_type", ((int)_belridor_type).ToString());
            }
            // The tree root's Tag carries the type as text, e.g. "1" for Belridor_Homeworks_QS.
            // LoadPrj and LoadPrjQS set it again after they repopulate the tree.
            _root.Tag = ((int)_belridor_type).ToString();
            // Nome sys_file_loaded, se non esiste mette stringa vuota.
            if (XmlCfg.Attributes["prj_filename"] != null)
                _prj_filename = XmlCfg.Attributes["prj_filename"].Value.ToString();
            else
                _prj_filename = "";
            // Id risorsa utilizzata
            if (XmlCfg.Attributes["prj_filename_res"] != null)
            {
                // The resource id picks the file inside project_dir. With id 7 the code tries
                // res7.ltr first and, if that file does not exist, uses the name res7.xml.
                _prj_filename_res = int.Parse(XmlCfg.Attributes["prj_filename_res"].Value);
                // Lettura del file se esiste
                string filename = project_dir + System.IO.Path.DirectorySeparatorChar + "res" + _prj_filename_res.ToString() + ".ltr";
                if (!System.IO.File.Exists(filename))
                {
                    filename = project_dir + System.IO.Path.DirectorySeparatorChar + "res" + _prj_filename_res.ToString() + ".xml";
                }
                // Each type has its own loader and project object. Loading also rebuilds the
                // command descriptions and the tree before the lists below are read.
                if (belridor_type == BelridorType.Belridor_Homeworks)
                {
                    LoadPrj(filename);
                }
                else if (belridor_type == BelridorType.Belridor_Homeworks_QS)
                {
                    // The boolean selects the file format passed to BelridorQSPrj.Load: true for
                    // Homeworks QS and false for RA.
                    LoadPrjQS(filename, true);
                }
                else if (belridor_type == BelridorType.Belridor_RA)
                {
                    LoadPrjQS(filename, false);
                }
            }
            else
            {
                // -1 marks that no project file is attached; getUsedResources relies on it to
                // return null.
                _prj_filename_res = -1;
            }
            // Each connection attribute is optional, and a missing one leaves the field default in
            // place. UInt32.Parse throws on a negative or non-numeric port.
            if (XmlCfg.Attributes["username"] != null)
                _username = XmlCfg.Attributes["username"].Value;
            if (XmlCfg.Attributes["pass"] != null)
                _password = XmlCfg.Attributes["pass"].Value;
            if (XmlCfg.Attributes["ip_address"] != null)
                _ip_address = XmlCfg.Attributes["ip_address"].Value;
            if (XmlCfg.Attributes["ip_port"] != null)
                _ip_port = UInt32.Parse(XmlCfg.Attributes["ip_port"].Value);
            // XmlCfg[name] returns the first child element with that name, or null when there is
            // none. Each list block below checks for null before reading.
            _fromBelridor_nodes = XmlCfg["fromBelridor"];
            _fromBelridorQS_nodes = XmlCfg["fromBelridorQS"];
            _virtualKeys_nodes = XmlCfg["virtualKeys"];
            _virtualOutputs_nodes = XmlCfg["virtualOutputs"];
            #endregion "Lettura configurazione in comune"
            // Event lists, virtual keypads and virtual outputs are read only for Homeworks and
            // Homeworks QS. With Belridor_RA these lists stay empty after init.
            if (belridor_type == BelridorType.Belridor_Homeworks)
            {
                #region "Lettura configurazione automazione"
                //Lettura elenco eventi scatenanti bus -> Belridor
                if (_fromBelridor_nodes != null)
                {
                    // When the Homeworks list exists, the QS list node is emptied, so the XML
                    // keeps only the list for the active type. RemoveAll drops the node's
                    // attributes as well as its children.
                    if (_fromBelridorQS_nodes != null)
                    {
                        _fromBelridorQS_nodes.RemoveAll();
                    }
                    foreach (XmlNode n in _fromBelridor_nodes.ChildNodes)
                    {
                        // Children with any other name, such as comment nodes, which are named
                        // #comment, are skipped.
                        if (n.Name == "fromBelridorItem")
                        {
                            // parent is assigned before p.init(n), so the item's own init already
                            // sees this component.
                            SysBelridorCompGwEvent p = new SysBelridorCompGwEvent();
                            p.parent = this;
                            p.init(n);
                            _fromBelridor.Add(p);
                        }
                    }
                }
                // Lettura tastiere virtuali
                if (_virtualKeys_nodes != null)
                {
                    // Keypads and outputs are read into the same lists for both Homeworks types.
                    // The item names must match the ones the property setters and
                    // generateCommunicationObjPost write.
                    foreach (XmlNode n in _virtualKeys_nodes.ChildNodes)
                    {
                        if (n.Name == "virtualKeyItem")
                        {
                            SysBelridorVirtualKeypad p = new SysBelridorVirtualKeypad();
                            p.parent = this;
                            p.init(n);
                            _virtualKeys.Add(p);
                        }
                    }
                }
                // Lettura uscite virtuali
                if (_virtualOutputs_nodes != null)
                {
                    foreach (XmlNode n in _virtualOutputs_nodes.ChildNodes)
                    {
                        if (n.Name == "virtualOutItem")
                        {
                            SysBelridorVirtualOutput p = new SysBelridorVirtualOutput();
                            p.parent = this;
                            p.init(n);
                            _virtualOutputs.Add(p);
                        }
                    }
                }
                #endregion
            }
            else if (belridor_type == BelridorType.Belridor_Homeworks_QS)
            {
                #region "Lettura configurazione automazione QS"
                if (_fromBelridorQS_nodes != null)
                {
                    // This mirrors the Homeworks branch: when the QS list exists, the Homeworks
                    // list node is emptied.
                    if (_fromBelridor_nodes != null)
                    {
                        _fromBelridor_nodes.RemoveAll();
                    }
                    foreach (XmlNode n in _fromBelridorQS_nodes.ChildNodes)
                    {
                        if (n.Name == "fromBelridorQSItem")
                        {
                            SysBelridorQSCompGwEvent p = new SysBelridorQSCompGwEvent();
                            p.parent = this;
                            p.init(n);
                            _fromBelridorQS.Add(p);
                        }
                    }
                }
                if (_virtualKeys_nodes != null)
                {
                    foreach (XmlNode n in _virtualKeys_nodes.ChildNodes)
                    {
                        if (n.Name == "virtualKeyItem")
                        {
                            SysBelridorVirtualKeypad p = new SysBelridorVirtualKeypad();
                            p.parent = this;
                            p.init(n);
                            _virtualKeys.Add(p);
                        }
                    }
                }
                if (_virtualOutputs_nodes != null)
                {
                    foreach (XmlNode n in _virtualOutputs_nodes.ChildNodes)
                    {
                        if (n.Name == "virtualOutItem")
                        {
                            SysBelridorVirtualOutput p = new SysBelridorVirtualOutput();
                            p.parent = this;
                            p.init(n);
                            _virtualOutputs.Add(p);
                        }
                    }
                }
                #endregion
            }
            // A sub-project does not allocate its own main communication object. It rebuilds one
            // from the index that generateCommunicationObj stored in the main_comm_object
            // attribute, and only when GetAttributeAsInt reports a value.
            if (is_main_project == false)
            {
                int id;
                // ereditarietà oggetti di comunicazione in caso di sottoprogetti
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out id, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    // Only the index is restored here; the object's type is not set.
                    _main_comm_object._index = id;
                }
            }
            // These calls come after the project and every list are loaded, so both work on the
            // final state of this component.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Returns true at the first reference to knxGroup. The order is: the three conditions of
        /// each event, then the keypad groups, then the virtual output groups, and the base class
        /// last. A condition counts only when its command's parent is exactly SysComp, tested by
        /// GetType equality so a subclass does not match. SysComp.MatchKnxCommand then compares
        /// that command code and its parameters with the group.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // Both event lists are scanned whatever belridor_type is.
            if (fromBelridor != null)
            {
                foreach(SysBelridorCompGwEvent e in fromBelridor)
                {
                    if (e.cond_1_command != null && e.cond_1_command.parent.GetType() == typeof(SysComp) && (e.cond_1_command.parent as SysComp).MatchKnxCommand(e.cond_1_command.command_code, e.cond_1_parameters, knxGroup))
                    {
                        return true;
                    }
                    if (e.cond_2_command != null && e.cond_2_command.parent.GetType() == typeof(SysComp) && (e.cond_2_command.parent as SysComp).MatchKnxCommand(e.cond_2_command.command_code, e.cond_2_parameters, knxGroup))
                    {
                        return true;
                    }
                    if (e.cond_3_command != null && e.cond_3_command.parent.GetType() == typeof(SysComp) && (e.cond_3_command.parent as SysComp).MatchKnxCommand(e.cond_3_command.command_code, e.cond_3_parameters, knxGroup))
                    {
                        return true;
                    }
                }
            }
            if (fromBelridorQS != null)
            {
                foreach (SysBelridorQSCompGwEvent e in fromBelridorQS)
                {
                    if (e.cond_1_command != null && e.cond_1_command.parent.GetType() == typeof(SysComp) && (e.cond_1_command.parent as SysComp).MatchKnxCommand(e.cond_1_command.command_code, e.cond_1_parameters, knxGroup))
                    {
                        return true;
                    }
                    if (e.cond_2_command != null && e.cond_2_command.parent.GetType() == typeof(SysComp) && (e.cond_2_command.parent as SysComp).MatchKnxCommand(e.cond_2_command.command_code, e.cond_2_parameters, knxGroup))
                    {
                        return true;
                    }
                    if (e.cond_3_command != null && e.cond_3_command.parent.GetType() == typeof(SysComp) && (e.cond_3_command.parent as SysComp).MatchKnxCommand(e.cond_3_command.command_code, e.cond_3_parameters, knxGroup))
                    {
                        return true;
                    }
                }
            }
            if (virtualKeys != null)
            {
                foreach(SysBelridorVirtualKeypad vk in virtualKeys)
                {
                    // Each of the four keypad groups and the eleven output groups is optional, and
                    // a null group is skipped.
                    if (vk.knx_dimm_group != null && vk.knx_dimm_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vk.knx_led_fb_group != null && vk.knx_led_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vk.knx_scene_group != null && vk.knx_scene_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vk.knx_switch_group != null && vk.knx_switch_group.hasKNXGroup(knxGroup))
                        return true;
                }
            }
            if (virtualOutputs != null)
            {
                foreach (SysBelridorVirtualOutput vo in virtualOutputs)
                {
                    if (vo.knx_dimm_group != null && vo.knx_dimm_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_move_group != null && vo.knx_move_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_move_group_r != null && vo.knx_move_group_r.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_stop_group != null && vo.knx_stop_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_stop_group_r != null && vo.knx_stop_group_r.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_switch_fb_group != null && vo.knx_switch_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_switch_group != null && vo.knx_switch_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_value_fb_group != null && vo.knx_value_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_value_fb_group_r != null && vo.knx_value_fb_group_r.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_value_group != null && vo.knx_value_group.hasKNXGroup(knxGroup))
                        return true;
                    if (vo.knx_value_group_r != null && vo.knx_value_group_r.hasKNXGroup(knxGroup))
                        return true;

                }
            }
            // The base class check runs only when none of the Belridor-specific references matched.
            return base.HasKNXGroup(knxGroup);
        }

        /// <summary>
        /// Valid only when the license manager holds a stored license of the same type that
        /// getRequiredLicense names.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Belridor);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.Belridor;
        }

        #region Metodi di UI 
        /// <summary>
        /// Shows or hides properties at run time by writing, through reflection, the non-public
        /// field named by commonDefs.BrowsableField inside each property's BrowsableAttribute. For
        /// Belridor_Homeworks, fromBelridor is shown and fromBelridorQS is hidden; for
        /// Belridor_Homeworks_QS it is the reverse. For Belridor_RA no attribute is touched, so the
        /// last state set remains. propEditorRefresh then redraws the grid with the change.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // The names indexed below must match public properties of this class. A missing name
            // gives null, and reading its Attributes would then throw.
            var props = TypeDescriptor.GetProperties(this);
            if (belridor_type == BelridorType.Belridor_Homeworks)
            {
                //prj_filename
                BrowsableAttribute propertyAttr = (BrowsableAttribute)(props["prj_filename"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, true);
                //ip_address
                propertyAttr = (BrowsableAttribute)(props["ip_address"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, true);
                //ip_port
                propertyAttr = (BrowsableAttribute)(props["ip_port"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, true);
                //fromBelridorQS
                propertyAttr = (BrowsableAttribute)(props["fromBelridorQS"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, false);

                //fromBelridor
                propertyAttr = (BrowsableAttribute)(props["fromBelridor"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, true);
            }
            else if (belridor_type == BelridorType.Belridor_Homeworks_QS)
            {
                //prj_filename
                BrowsableAttribute propertyAttr = (BrowsableAttribute)(props["prj_filename"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, true);
                //ip_address
                propertyAttr = (BrowsableAttribute)(props["ip_address"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, true);
                //ip_port
                propertyAttr = (BrowsableAttribute)(props["ip_port"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, true);

                //fromBelridorQS
                propertyAttr = (BrowsableAttribute)(props["fromBelridorQS"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, true);

                //fromBelridor
                propertyAttr = (BrowsableAttribute)(props["fromBelridor"]).Attributes[typeof(BrowsableAttribute)];
                propertyAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(propertyAttr, false);
            }
            propEditorRefresh();
        }

        /// <summary>
        /// All commands of this component are removed first, so calling this again after a new
        /// project load replaces the set instead of adding duplicates. The four keypad button
        /// commands, the scene command and the four light commands are registered for every type.
        /// Belridor_Homeworks adds one shade state command, while the other two types add shade,
        /// tilt and lift commands for single IDs and for groups.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();
            // objName and index identify this component's commands, and removeCommandDescs deletes
            // by the same pair.
            String objName = getHtmlName();

            // Each descriptor takes an identifier, a label built from the component name and a
            // localized resource string, parameter labels with their matching keys (the two arrays
            // have equal length), and the event code cast from SysBelridorCompEvents. Its last
            // number differs for each command registered for a given type.
            GenericCommandDesc belridorButonClick = new GenericCommandDesc("KeypadButtonPress", name + "-" + Resource.keypadButtonPress, 1, new string[2] { Resource.keypadAddress, Resource.buttonNum }, new string[2] { "keypadAddress", "buttonNum" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_KEYPADBUTTONPRESS, 10, 100, 0);
            belridorButonClick.addCommandToSystem();

            GenericCommandDesc belridorButonRelease = new GenericCommandDesc("KeypadButtonRelease", name + "-" + Resource.keypadButtonRelease, 1, new string[2] { Resource.keypadAddress, Resource.buttonNum }, new string[2] { "keypadAddress", "buttonNum" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_KEYPADBUTTONRELEASE, 10, 100, 1);
            belridorButonRelease.addCommandToSystem();

            GenericCommandDesc belridorButonHold = new GenericCommandDesc("KeypadButtonHold", name + "-" + Resource.keypadButtonHold, 1, new string[2] { Resource.keypadAddress, Resource.buttonNum }, new string[2] { "keypadAddress", "buttonNum" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_KEYPADBUTTONHOLD, 10, 100, 2);
            belridorButonHold.addCommandToSystem();

            GenericCommandDesc belridorButonDoubleTap = new GenericCommandDesc("KeypadButtonDoubleTap", name + "-" + Resource.keypadButtonDoubleTap, 1, new string[2] { Resource.keypadAddress, Resource.buttonNum }, new string[2] { "keypadAddress", "buttonNum" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_KEYPADBUTTONDOUBLETAP, 10, 100, 3);
            belridorButonDoubleTap.addCommandToSystem();

            // Belridor_Homeworks gets the single shade command keyed by address and state. Every
            // other type gets the per-ID and per-group shade commands below.
            if (belridor_type == BelridorType.Belridor_Homeworks)
            {
                GenericCommandDesc belridorSelectSivoiaState = new GenericCommandDesc("SelectSivoiaState", name + "-" + Resource.selectSivoiaState, 1, new string[2] { Resource.sivoiaAddress, Resource.sivoiaState }, new string[2] { "sivoiaAddress", "sivoiaState" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_SELECT_SIVOIASTATE, 10, 100, 10);
                belridorSelectSivoiaState.addCommandToSystem();
            }
            else
            {
                // Single shade commands take an integrationID and group commands take an
                // integrationIDGroup. Set-level commands add level and/or levelTilt; for example,
                // SetlevelLiftTiltShade takes integrationID, level and levelTilt.
                GenericCommandDesc belridorStartLowerShade = new GenericCommandDesc("StartLowerShade", name + "-" + Resource.startLowerShade, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_LOWER_SHADE, 10, 100, 10);
                belridorStartLowerShade.addCommandToSystem();

                GenericCommandDesc belridorStartRaiseShade = new GenericCommandDesc("StartRaiseShade", name + "-" + Resource.startRaiseShade, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_RAISE_SHADE, 10, 100, 11);
                belridorStartRaiseShade.addCommandToSystem();

                GenericCommandDesc belridorStopMovingShade = new GenericCommandDesc("StopMovingShade", name + "-" + Resource.stopMovingShade, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_STOP_SHADE, 10, 100, 12);
                belridorStopMovingShade.addCommandToSystem();

                GenericCommandDesc belridorSelectlevelShade = new GenericCommandDesc("SetlevelShade", name + "-" + Resource.selectLevelShade, 1, new string[2] { Resource.integrationID, Resource.level }, new string[2] { "integrationID", "level" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_SET_SHADE, 10, 100, 30);
                belridorSelectlevelShade.addCommandToSystem();

                GenericCommandDesc belridorStartLowerTiltShade = new GenericCommandDesc("StartLowerTiltShade", name + "-" + Resource.startLowerTiltShade, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_LOWER_TILT, 10, 100, 20);
                belridorStartLowerTiltShade.addCommandToSystem();

                GenericCommandDesc belridorStartRaiseTiltShade = new GenericCommandDesc("StartRaiseTiltShade", name + "-" + Resource.startRaiseTiltShade, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_RAISE_TILT, 10, 100, 21);
                belridorStartRaiseTiltShade.addCommandToSystem();

                GenericCommandDesc belridorStopMovingTiltShade = new GenericCommandDesc("StopMovingTiltShade", name + "-" + Resource.stopMovingTiltShade, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_STOP_TILT, 10, 100, 22);
                belridorStopMovingTiltShade.addCommandToSystem();

                GenericCommandDesc belridorStartLowerLiftShade = new GenericCommandDesc("StartLowerLiftShade", name + "-" + Resource.startLowerLiftShade, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_LOWER_LIFT, 10, 100, 23);
                belridorStartLowerLiftShade.addCommandToSystem();

                GenericCommandDesc belridorStartRaiseLiftShade = new GenericCommandDesc("StartRaiseLiftShade", name + "-" + Resource.startRaiseLiftShade, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_RAISE_LIFT, 10, 100, 24);
                belridorStartRaiseLiftShade.addCommandToSystem();

                GenericCommandDesc belridorStopMovingLiftShade = new GenericCommandDesc("StopMovingLiftShade", name + "-" + Resource.stopMovingLiftShade, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_STOP_LIFT, 10, 100, 25);
                belridorStopMovingLiftShade.addCommandToSystem();

                GenericCommandDesc belridorSelectlevelTiltShade = new GenericCommandDesc("SetlevelTiltShade", name + "-" + Resource.selectLevelTiltShade, 1, new string[2] { Resource.integrationID, Resource.levelTilt }, new string[2] { "integrationID", "levelTilt" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_SET_TILT, 10, 100, 31);
                belridorSelectlevelTiltShade.addCommandToSystem();

                GenericCommandDesc belridorSelectlevelLiftTiltShade = new GenericCommandDesc("SetlevelLiftTiltShade", name + "-" + Resource.selectLevelLiftTiltShade, 1, new string[3] { Resource.integrationID, Resource.level, Resource.levelTilt }, new string[3] { "integrationID", "level", "levelTilt" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_SET_LIFT_TILT, 10, 100, 32);
                belridorSelectlevelLiftTiltShade.addCommandToSystem();

                GenericCommandDesc belridorStartLowerShadeGroup = new GenericCommandDesc("StartLowerShadeGroup", name + "-" + Resource.startLowerShadeGroup, 1, new string[1] { Resource.integrationIDGroup }, new string[1] { "integrationIDGroup" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_LOWER_SHADE_GROUP, 10, 100, 40);
                belridorStartLowerShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorStartRaiseShadeGroup = new GenericCommandDesc("StartRaiseShadeGroup", name + "-" + Resource.startRaiseShadeGroup, 1, new string[1] { Resource.integrationIDGroup }, new string[1] { "integrationIDGroup" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_RAISE_SHADE_GROUP, 10, 100, 41);
                belridorStartRaiseShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorStopMovingShadeGroup = new GenericCommandDesc("StopMovingShadeGroup", name + "-" + Resource.stopMovingShadeGroup, 1, new string[1] { Resource.integrationIDGroup }, new string[1] { "integrationIDGroup" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_STOP_SHADE_GROUP, 10, 100, 42);
                belridorStopMovingShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorSelectlevelShadeGroup = new GenericCommandDesc("SetlevelShadeGroup", name + "-" + Resource.selectLevelShadeGroup, 1, new string[2] { Resource.integrationIDGroup, Resource.level }, new string[2] { "integrationIDGroup", "level" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_SET_SHADE_GROUP, 10, 100, 50);
                belridorSelectlevelShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorStartLowerTiltShadeGroup = new GenericCommandDesc("StartLowerTiltShadeGroup", name + "-" + Resource.startLowerTiltShadeGroup, 1, new string[1] { Resource.integrationIDGroup }, new string[1] { "integrationIDGroup" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_LOWER_TILT_GROUP, 10, 100, 43);
                belridorStartLowerTiltShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorStartRaiseTiltShadeGroup = new GenericCommandDesc("StartRaiseTiltShadeGroup", name + "-" + Resource.startRaiseTiltShadeGroup, 1, new string[1] { Resource.integrationIDGroup }, new string[1] { "integrationIDGroup" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_RAISE_TILT_GROUP, 10, 100, 44);
                belridorStartRaiseTiltShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorStopMovingTiltShadeGroup = new GenericCommandDesc("StopMovingTiltShadeGroup", name + "-" + Resource.stopMovingTiltShadeGroup, 1, new string[1] { Resource.integrationIDGroup }, new string[1] { "integrationIDGroup" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_STOP_TILT_GROUP, 10, 100, 45);
                belridorStopMovingTiltShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorSelectlevelTiltShadeGroup = new GenericCommandDesc("SetlevelTiltShadeGroup", name + "-" + Resource.selectLevelTiltShadeGroup, 1, new string[2] { Resource.integrationIDGroup, Resource.levelTilt }, new string[2] { "integrationIDGroup", "levelTilt" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_SET_TILT_GROUP, 10, 100, 51);
                belridorSelectlevelTiltShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorStartLowerLiftShadeGroup = new GenericCommandDesc("StartLowerLiftShadeGroup", name + "-" + Resource.startLowerLiftShadeGroup, 1, new string[1] { Resource.integrationIDGroup }, new string[1] { "integrationIDGroup" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_LOWER_LIFT_GROUP, 10, 100, 46);
                belridorStartLowerLiftShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorStartRaiseLiftShadeGroup = new GenericCommandDesc("StartRaiseLiftShadeGroup", name + "-" + Resource.startRaiseLiftShadeGroup, 1, new string[1] { Resource.integrationIDGroup }, new string[1] { "integrationIDGroup" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_RAISE_LIFT_GROUP, 10, 100, 47);
                belridorStartRaiseLiftShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorStopMovingLiftShadeGroup = new GenericCommandDesc("StopMovingLiftShadeGroup", name + "-" + Resource.stopMovingLiftShadeGroup, 1, new string[1] { Resource.integrationIDGroup }, new string[1] { "integrationIDGroup" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_STOP_LIFT_GROUP, 10, 100, 48);
                belridorStopMovingLiftShadeGroup.addCommandToSystem();

                GenericCommandDesc belridorSelectlevelLiftTileShadeGroup = new GenericCommandDesc("SetlevelLiftTileShadeGroup", name + "-" + Resource.selectLevelLiftTiltShadeGroup, 1, new string[3] { Resource.integrationIDGroup, Resource.level, Resource.levelTilt }, new string[3] { "integrationIDGroup", "level", "levelTilt" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_SET_LIFT_TILT_GROUP, 10, 100, 52);
                belridorSelectlevelLiftTileShadeGroup.addCommandToSystem();
            }

            // The scene command and the four light commands come after the type branch, so they
            // are registered for every type.
            GenericCommandDesc belridorSelectScene = new GenericCommandDesc("SelectGrafikEyeScene", name + "-" + Resource.selectGrafikEyeScene, 1, new string[2] { Resource.grafikEyeAddress, Resource.sceneNumber }, new string[2] { "grafikEyeAddress", "sceneNumber" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_SELECT_GRAFIK_SCENE, 10, 100, 8);
            belridorSelectScene.addCommandToSystem();

            GenericCommandDesc belridorSelectLevelLights = new GenericCommandDesc("SelectLevelLights", name + "-" + Resource.selectLevelLights, 1, new string[2] { Resource.integrationID, Resource.level }, new string[2] { "integrationID", "level" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_SELECT_LEVEL_LIGHTS, 10, 100, 4);
            belridorSelectLevelLights.addCommandToSystem();

            GenericCommandDesc belridorStartRaiseLoweringLights = new GenericCommandDesc("StartRaisingLights ", name + "-" + Resource.startRaisingLights, 1, new string[1] { Resource.integrationID}, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_RAISING_LIGHTS, 10, 100, 5);
            belridorStartRaiseLoweringLights.addCommandToSystem();

            GenericCommandDesc belridorStartLoweringLights = new GenericCommandDesc("StartLoweringLights", name + "-" + Resource.startLoweringLights, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_START_LOWERING_LIGHTS, 10, 100, 6);
            belridorStartLoweringLights.addCommandToSystem();

            GenericCommandDesc belridorStopRaiseLoweringLights = new GenericCommandDesc("StopRaisingLoweringLights", name + "-" + Resource.stopRaisingLowerLights, 1, new string[1] { Resource.integrationID }, new string[1] { "integrationID" }, objName, index, this, (int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_STOP_RAISING_LOWERING_LIGHTS, 10, 100, 7);
            belridorStopRaiseLoweringLights.addCommandToSystem();
        }

        /// <summary>
        /// Removes every command registered under this component's HTML name and index, the same
        /// pair that generateCommandDescs passes to each descriptor.
        /// </summary>
        public override void removeCommandDescs()
        {
            String objName = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(objName, index);
        }
        #endregion

        #region Metodi ausilo prj
        /// <summary>
        /// Returns the single project resource file in a list, or null (not an empty list) when no
        /// project file is attached.
        /// </summary>
        public ArrayList getUsedResources()
        {
            // With _prj_filename_res set to 7, the list holds the single entry "res7.ltr".
            if (_prj_filename_res != -1)
            {
                ArrayList tmp = new ArrayList();
                tmp.Add("res" + _prj_filename_res + ".ltr");
                return tmp;
            }
            return null;
        }

        public System.Windows.Forms.TreeNode getTreeNode()
        {
            return _root;
        }

        /// <summary>
        /// Filled by LoadPrjQS for Belridor_Homeworks_QS and Belridor_RA; for Belridor_Homeworks it
        /// stays as constructed.
        /// </summary>
        public BelridorQSPrj getBelridorQSPrj()
        {
            return _belridorQSPrj;
        }

        public BelridorPrj getBelridorPrj()
        {
            return _belridorPrj;
        }

        /// <summary>
        /// First removes the previous project's nodes from the tree, so a reload does not leave
        /// duplicates; deleteTreeNode is called while _belridorPrj still holds the old contents.
        /// Then the file is loaded, the command descriptions are rebuilt, and the tree is filled
        /// from the new project.
        /// </summary>
        private void LoadPrj(string filename)
        {
            // Prima di caricare il nuovo progetto, cancello dall'albero il precedente se presente
            BelridorPrj.deleteTreeNode(ref _root, _belridorPrj);
            _belridorPrj.Load(filename);
            generateCommandDescs();
            BelridorPrj.PopulateNode(ref _root, _belridorPrj);
            // Sets the type code on the root again after PopulateNode has filled it, e.g. "0" for
            // Belridor_Homeworks.
            _root.Tag = ((int)_belridor_type).ToString();
        }

        /// <summary>
        /// Same sequence as LoadPrj, for the QS and RA file formats. The boolean is passed through
        /// to BelridorQSPrj.Load.
        /// </summary>
        private void LoadPrjQS(string filename, bool xml)
        {
            // Prima di caricare il nuovo progetto, cancello dall'albero il precedente se presente
            BelridorQSPrj.deleteTreeNode(ref _root, _belridorQSPrj);
            _belridorQSPrj.Load(filename, xml);
            generateCommandDescs();
            BelridorQSPrj.PopulateNode(ref _root, _belridorQSPrj);
            // The root Tag is reset here too, e.g. "2" for Belridor_RA.
            _root.Tag = ((int)_belridor_type).ToString();
        }

        /// <summary>
        /// Rewrites the server-side children of the exported node oggetto: Outputs (plus
        /// ShadeGroups for the QS and RA types), virtualOutputs and virtualKeys, each emptied with
        /// RemoveAll and rebuilt. The inserted_in_xml flag stops an item written by an earlier pass
        /// from being written again. The passes run in order: project items used in the UI first,
        /// then items reached through virtual outputs, then items reached through output events.
        /// comm_objects and ets_coll are not read here.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement ogg = (XmlElement)oggetto;
            XmlDocument projXml = ogg.OwnerDocument;
            XmlNode cmdXml;
            if (belridor_type == BelridorType.Belridor_Homeworks)
            {
                // An existing Outputs element is reused and emptied, so repeated exports replace
                // its content instead of appending to it.
                cmdXml = oggetto["Outputs"];
                if (cmdXml == null)
                {
                    cmdXml = projXml.CreateElement("Outputs");
                    oggetto.AppendChild(cmdXml);
                }
                cmdXml.RemoveAll();
                if (_belridorPrj.outputs != null)
                {
                    foreach (BelridorClasses.BelridorOutput luOut in _belridorPrj.outputs)
                    {
                        // The flag is reset before the used_in_ui test, so an output skipped in
                        // this run does not stay marked from an earlier export.
                        luOut.inserted_in_xml = false;
                        // se non usa nessun oggetto lascio perdere
                        if (luOut.used_in_ui == false) continue;
                        XmlElement cmdXmlSingle = projXml.CreateElement("Output");
                        luOut.updateNodeForServer(ref cmdXmlSingle);
                        cmdXml.AppendChild(cmdXmlSingle);
                        luOut.inserted_in_xml = true;
                    }
                }
                // A virtual output whose output was skipped above as unused is written here. One
                // already written keeps its flag and is passed over.
                foreach(SysBelridorVirtualOutput luVout in _virtualOutputs)
                {
                    if (luVout.output != null && !luVout.output.inserted_in_xml)
                    {
                        XmlElement cmdXmlSingle = projXml.CreateElement("Output");
                        luVout.output.updateNodeForServer(ref cmdXmlSingle);
                        cmdXml.AppendChild(cmdXmlSingle);
                        luVout.output.inserted_in_xml = true;
                    }
                }
                foreach (SysBelridorCompGwEvent luCompEvt in _fromBelridor)
                {
                    // Only output events contribute here; their target is written only if neither
                    // earlier pass has already written it.
                    if (luCompEvt.gateway_type == SysBelridorCompGwType.output)
                    {
                        if (luCompEvt.output_group != null && luCompEvt.output_group.inserted_in_xml == false)
                        {
                            BelridorClasses.BelridorOutput luOut = (BelridorClasses.BelridorOutput)luCompEvt.output_group;
                            XmlElement cmdXmlSingle = projXml.CreateElement("Output");
                            luOut.updateNodeForServer(ref cmdXmlSingle);
                            cmdXml.AppendChild(cmdXmlSingle);
                            luCompEvt.output_group.inserted_in_xml = true;
                        }
                    }
                }

            }
            else if (belridor_type == BelridorType.Belridor_Homeworks_QS || belridor_type == BelridorType.Belridor_RA)
            {
                // Gestisco dimmer base e switch
                cmdXml = oggetto["Outputs"];
                if (cmdXml == null)
                {
                    cmdXml = projXml.CreateElement("Outputs");
                    oggetto.AppendChild(cmdXml);
                }
                cmdXml.RemoveAll();
                // Uses the same three-pass order as the Homeworks branch; each project output is
                // flagged as soon as it passes the used_in_ui test.
                foreach (BelridorQSClasses.BelridorOutput luQSOut in _belridorQSPrj.outputs)
                {
                    luQSOut.inserted_in_xml = false;
                    if (luQSOut.used_in_ui == false) continue;
                    luQSOut.inserted_in_xml = true;
                    XmlElement cmdXmlSingle = projXml.CreateElement("Output");
                    luQSOut.updateNodeForServer(ref cmdXmlSingle);
                    cmdXml.AppendChild(cmdXmlSingle);
                }
                foreach (SysBelridorVirtualOutput luVout in _virtualOutputs)
                {
                    // Virtual outputs that use a shade group are left for the ShadeGroups section
                    // below. Here only those that point at a single output are written.
                    if (!luVout.use_shade_group && luVout.output_qs != null && !luVout.output_qs.inserted_in_xml)
                    {
                        XmlElement cmdXmlSingle = projXml.CreateElement("Output");
                        luVout.output_qs.updateNodeForServer(ref cmdXmlSingle);
                        cmdXml.AppendChild(cmdXmlSingle);
                        luVout.output_qs.inserted_in_xml = true;
                    }
                }
                foreach (SysBelridorQSCompGwEvent luCompEvt in _fromBelridorQS)
                {
                    if (luCompEvt.gateway_type == SysBelridorCompGwType.output)
                    {
                        // Event targets are split by exact type: BelridorOutput goes under Outputs
                        // here and BelridorShadeGroup goes under ShadeGroups below.
                        if (luCompEvt.output_group != null && luCompEvt.output_group.inserted_in_xml == false && luCompEvt.output_group.GetType() == typeof(BelridorQSClasses.BelridorOutput))
                        {
                            XmlElement cmdXmlSingle = projXml.CreateElement("Output");
                            luCompEvt.output_group.updateNodeForServer(ref cmdXmlSingle);
                            cmdXml.AppendChild(cmdXmlSingle);
                            luCompEvt.output_group.inserted_in_xml = true;
                        }
                    }
                }

                // Gestisco tapparelle e tende
                cmdXml = oggetto["ShadeGroups"];
                if (cmdXml == null)
                {
                    cmdXml = projXml.CreateElement("ShadeGroups");
                    oggetto.AppendChild(cmdXml);
                }
                cmdXml.RemoveAll();
                // Shade groups go through their own passes: project groups used in the UI, then
                // groups reached through virtual outputs with use_shade_group set, then groups
                // targeted by output events.
                foreach (BelridorShadeGroup luSh in _belridorQSPrj.shadegroups)
                {
                    luSh.inserted_in_xml = false;
                    if (luSh.used_in_ui == false) continue;
                    luSh.inserted_in_xml = true;
                    XmlElement cmdXmlSingle = projXml.CreateElement("ShadeGroup");
                    luSh.updateNodeForServer(ref cmdXmlSingle);
                    cmdXml.AppendChild(cmdXmlSingle);
                }
                foreach (SysBelridorVirtualOutput luVout in _virtualOutputs)
                {
                    if (luVout.use_shade_group && luVout.shadegroup_qs != null && !luVout.shadegroup_qs.inserted_in_xml)
                    {
                        XmlElement cmdXmlSingle = projXml.CreateElement("ShadeGroup");
                        luVout.shadegroup_qs.updateNodeForServer(ref cmdXmlSingle);
                        cmdXml.AppendChild(cmdXmlSingle);
                        luVout.shadegroup_qs.inserted_in_xml = true;
                    }
                }
                foreach (SysBelridorQSCompGwEvent luCompEvt in _fromBelridorQS)
                {
                    if (luCompEvt.gateway_type == SysBelridorCompGwType.output)
                    {
                        if (luCompEvt.output_group != null && luCompEvt.output_group.inserted_in_xml == false && luCompEvt.output_group.GetType() == typeof(BelridorShadeGroup))
                        {
                            XmlElement cmdXmlSingle = projXml.CreateElement("ShadeGroup");
                            luCompEvt.output_group.updateNodeForServer(ref cmdXmlSingle);
                            cmdXml.AppendChild(cmdXmlSingle);
                            luCompEvt.output_group.inserted_in_xml = true;
                        }
                    }
                }

            }

            // virtualOutputs and virtualKeys are rebuilt for every type, after the type branch.
            // They use updateNodeForServer rather than the updateNode used by the property
            // setters.
            cmdXml = oggetto["virtualOutputs"];
            if (cmdXml == null)
            {
                cmdXml = projXml.CreateElement("virtualOutputs");
                oggetto.AppendChild(cmdXml);
            }
            cmdXml.RemoveAll();
            foreach (SysBelridorVirtualOutput luVout in _virtualOutputs)
            {
                XmlElement cmdXmlSingle = projXml.CreateElement("virtualOutItem");
                luVout.updateNodeForServer(ref cmdXmlSingle);
                cmdXml.AppendChild(cmdXmlSingle);
            }

            cmdXml = oggetto["virtualKeys"];
            if (cmdXml == null)
            {
                cmdXml = projXml.CreateElement("virtualKeys");
                oggetto.AppendChild(cmdXml);
            }
            cmdXml.RemoveAll();
            foreach (SysBelridorVirtualKeypad luVKey in _virtualKeys)
            {
                XmlElement cmdXmlSingle = projXml.CreateElement("virtualKeyItem");
                luVKey.updateNodeForServer(ref cmdXmlSingle);
                cmdXml.AppendChild(cmdXmlSingle);
            }
        }

        /// <summary>
        /// Assigns communication objects by appending them to comm_objects and keeping the position
        /// that ArrayList.Add returns as each object's _index, so the indexes follow the order of
        /// the calls. Example: with 5 entries already in the list and a QS project holding one
        /// dimmer, one output of another type and one shade group, the main object gets 5, the
        /// dimmer 6 and 7, the other output 8 and the shade group 9 and 10. Virtual outputs and
        /// keypads then add theirs. Every path returns true.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement ogg = (XmlElement)oggetto;
            XmlDocument projXml = oggetto.OwnerDocument;

            // Creo i communicationObjects di default per lo stato
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.OBJTYPE_HEX_1_BYTE;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            // The index is stored so that a sub-project's init can rebuild _main_comm_object from
            // the main_comm_object attribute.
            ogg.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            
            if (belridor_type == BelridorType.Belridor_Homeworks)
            {
                if(_belridorPrj.outputs != null)
                {
                    // Per ogni Output creo i relativi CommunicationObject
                    foreach (BelridorClasses.BelridorOutput tmpOutput in _belridorPrj.outputs)
                    {
                        // Every project output gets a fresh object whether or not it is used in
                        // the UI, so the index sequence depends on the full output list.
                        tmpOutput._ui_comm_obj = new CommunicationObject();
                        tmpOutput._ui_comm_obj._type = CommunicationObject.ObjType.OBJTYPE_HEX_1_BYTE;
                        tmpOutput._ui_comm_obj._index = comm_objects.Add(tmpOutput._ui_comm_obj);
                    }
                }
                // Creo comunication object per le uscite virtuali
                foreach (SysBelridorVirtualOutput output_KNX in _virtualOutputs)
                {
                    // Virtual outputs and then keypads allocate their objects after the project
                    // outputs, so their indexes come after those.
                    output_KNX.generateCommunicationObj(oggetto, comm_objects, ets_coll);
                }

                // Creo comunication object per le keypad virtuali
                foreach (SysBelridorVirtualKeypad keypad_KNX in _virtualKeys)
                {
                    keypad_KNX.generateCommunicationObj(oggetto, comm_objects, ets_coll);
                }


            }
            else
            {
                // Every type other than Belridor_Homeworks uses the QS project.
                if(_belridorQSPrj.outputs != null)
                {
                    // Per ogni Output creo i relativi CommunicationObject
                    foreach(BelridorQSClasses.BelridorOutput luOut in _belridorQSPrj.outputs)
                    {
                        luOut._ui_comm_obj = new CommunicationObject();
                        luOut._ui_comm_obj._type = CommunicationObject.ObjType.OBJTYPE_HEX_1_BYTE;
                        luOut._ui_comm_obj._index = comm_objects.Add(luOut._ui_comm_obj);
                        // Shade and Dimmer outputs get a second 1-byte object; other output types
                        // keep only _ui_comm_obj.
                        if (luOut.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Shade || luOut.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Dimmer)
                        {
                            luOut._ui_comm_obj2 = new CommunicationObject();
                            luOut._ui_comm_obj2._type = CommunicationObject.ObjType.OBJTYPE_HEX_1_BYTE;
                            luOut._ui_comm_obj2._index = comm_objects.Add(luOut._ui_comm_obj2);
                        }
                    }
                }
                if(_belridorQSPrj.shadegroups != null)
                {
                    // Per ogni ShadeGroup creo i communication objects
                    foreach (BelridorShadeGroup luSh in _belridorQSPrj.shadegroups)
                    {
                        // Each shade group gets two 1-byte objects, allocated one after the other.
                        luSh._ui_comm_obj = new CommunicationObject();
                        luSh._ui_comm_obj._type = CommunicationObject.ObjType.OBJTYPE_HEX_1_BYTE;
                        luSh._ui_comm_obj._index = comm_objects.Add(luSh._ui_comm_obj);
                        luSh._ui_comm_obj2 = new CommunicationObject();
                        luSh._ui_comm_obj2._type = CommunicationObject.ObjType.OBJTYPE_HEX_1_BYTE;
                        luSh._ui_comm_obj2._index = comm_objects.Add(luSh._ui_comm_obj2);
                    }
                }
            }

            // This loop runs for every processor type other than Homeworks, after the branch above.
            if (belridor_type != BelridorType.Belridor_Homeworks)
            {
                foreach (SysBelridorVirtualOutput output_KNX in _virtualOutputs)
                {
                    output_KNX.generateCommunicationObj(oggetto, comm_objects, ets_coll);
                }

                // Creo comunication object per le keypad virtuali
                foreach (SysBelridorVirtualKeypad keypad_KNX in _virtualKeys)
                {
                    keypad_KNX.generateCommunicationObj(oggetto, comm_objects, ets_coll);
                }
            }

            return true;
        }

        /// <summary>
        /// Lets the events of the list matching the processor type resolve their references once
        /// the whole system is loaded. It then flags the Belridor node as changed.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        {
            if (belridor_type == BelridorType.Belridor_Homeworks)
            {
                foreach (SysBelridorCompGwEvent evt in _fromBelridor)
                    evt.updateAfterSystemLoadFinished();
            }
            else if (belridor_type == BelridorType.Belridor_Homeworks_QS)
            {
                foreach (SysBelridorQSCompGwEvent evt in _fromBelridorQS)
                    evt.updateAfterSystemLoadFinished();
            }

            // The flag is set for every type, including Belridor_RA, where no event list is
            // updated.
            commonDefs.belridor_node_changed = true;
        }



        
        #endregion

        #region Porprieta esposte

        //Proprietà Belridor_type
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [PropertyOrder(10)]
        public BelridorType belridor_type
        {
            get { return _belridor_type; }
            set
            {
                // The setter writes the new type to the node and refreshes visibility only. The
                // loaded project, the lists and the registered commands stay as they are until the
                // next init or project file change.
                _belridor_type = value;
                ((XmlElement)my_node).SetAttribute("belridor_type", ((int)value).ToString());

                updatePropertyEditorWhenSelected();
            }
        }

        //Proprietà prj_filename
        [Category("Funzionamento")]
        [Editor(typeof(MyBelridorFileEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [PropertyOrder(12)]
        public string prj_filename
        {
            get { return _prj_filename; }
            set
            {
                _prj_filename = "null";
                int resId = -1;
                string filename = null;
                // The chosen file is copied into the system temp folder as <name>.ltr, overwriting
                // any file of that name; e.g. C:\plans\house.xml becomes <temp>\house.ltr. If the
                // source does not exist, the setter returns before validation and before
                // belridor_node_changed is set.
                if (System.IO.File.Exists(value))
                {
                    string extension = System.IO.Path.GetExtension(value);
                    string fname = System.IO.Path.GetFileNameWithoutExtension(value);
                    filename = System.IO.Path.GetTempPath() + fname + ".ltr";
                    System.IO.File.Copy(value, filename, true);
                }
                if (string.IsNullOrEmpty(filename))
                {
                    return;
                }
                // validateNewFile receives the temp copy and returns the resource id through
                // resId. The attributes are written and the project is loaded from the chosen path
                // only when validation succeeds.
                if (validateNewFile(filename, ref resId))
                {
                    _prj_filename_res = resId;
                    if (belridor_type == BelridorType.Belridor_Homeworks)
                    {
                        // inserimento file nel progetto
                        _prj_filename = value;
                        ((XmlElement)my_node).SetAttribute("prj_filename", value);
                        ((XmlElement)my_node).SetAttribute("prj_filename_res", resId.ToString());
                        // caricamento xml
                        LoadPrj(value);

                    }
                    else if (belridor_type == BelridorType.Belridor_Homeworks_QS)
                    {
                        // inserimento file nel progetto
                        _prj_filename = value;
                        ((XmlElement)my_node).SetAttribute("prj_filename", value);
                        ((XmlElement)my_node).SetAttribute("prj_filename_res", resId.ToString());
                        // caricamento xml
                        LoadPrjQS(value, true);
                    }
                    else if (belridor_type == BelridorType.Belridor_RA)
                    {
                        // inserimento file nel progetto
                        _prj_filename = value;
                        ((XmlElement)my_node).SetAttribute("prj_filename", value);
                        ((XmlElement)my_node).SetAttribute("prj_filename_res", resId.ToString());
                        // caricamento xml
                        LoadPrjQS(value, false);
                    }
                }
                // The change flag is raised whenever the source file existed, whether or not
                // validation succeeded.
                commonDefs.belridor_node_changed = true;
            }
        }

        [Browsable(true)]
        [PropertyOrder(40)]
        public string ip_address
        {
            get { return _ip_address; }
            set
            {
                // Like the other connection setters, this writes the value straight into the node
                // with no format check.
                _ip_address = value;
                ((XmlElement)my_node).SetAttribute("ip_address", _ip_address.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(41)]
        public UInt32 ip_port
        {
            get { return _ip_port; }
            set
            {
                _ip_port = value;
                ((XmlElement)my_node).SetAttribute("ip_port", _ip_port.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(42)]
        public string username
        {
            get { return _username; }
            set
            {
                _username = value;
                ((XmlElement)my_node).SetAttribute("username", _username.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(43)]
        [IsPassword]
        [PasswordPropertyText(true)]
        public string password
        {
            get { return _password; }
            set
            {
                // Stored under the attribute "pass", the name that init reads back.
                _password = value;
                ((XmlElement)my_node).SetAttribute("pass", _password.ToString());
            }
        }

        //Proprietà fromBelridorQS
        [Browsable(true)]
        [Editor(typeof(SysBelridorQSCompGwEventCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(50)]
        [EvokeCollectionEditor]
        public List<SysBelridorQSCompGwEvent> fromBelridorQS
        {
            get { return _fromBelridorQS; }
            set
            {
                // Replaces the list and rebuilds the XML children from it with updateNode. While
                // my_node is still null, only the field changes.
                _fromBelridorQS = value;

                if (my_node != null)
                {
                    XmlDocument projXml = my_node.OwnerDocument;
                    XmlNode cmdXml = my_node["fromBelridorQS"];
                    if (cmdXml == null)
                    {
                        cmdXml = projXml.CreateElement("fromBelridorQS");
                        my_node.AppendChild(cmdXml);
                    }
                    cmdXml.RemoveAll();
                    // Each event writes its attributes into a fresh fromBelridorQSItem element,
                    // the item name that init reads.
                    foreach (SysBelridorQSCompGwEvent evt in value)
                    {
                        XmlElement cmdXmlSingle = projXml.CreateElement("fromBelridorQSItem");
                        evt.updateNode(ref cmdXmlSingle);
                        cmdXml.AppendChild(cmdXmlSingle);
                    }
                }
            }

        }

        //Proprietà fromBelridor
        [Browsable(true)]
        [Editor(typeof(SysBelridorCompGwEventCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(51)]
        [EvokeCollectionEditor]
        public List<SysBelridorCompGwEvent> fromBelridor
        {
            get { return _fromBelridor; }
            set
            {
                // Same rebuild as fromBelridorQS, under the fromBelridor element with items named
                // fromBelridorItem.
                _fromBelridor = value;

                if (my_node != null)
                {
                    XmlDocument projXml = my_node.OwnerDocument;
                    XmlNode cmdXml = my_node["fromBelridor"];
                    if (cmdXml == null)
                    {
                        cmdXml = projXml.CreateElement("fromBelridor");
                        my_node.AppendChild(cmdXml);
                    }
                    cmdXml.RemoveAll();
                    foreach (SysBelridorCompGwEvent evt in value)
                    {
                        XmlElement cmdXmlSingle = projXml.CreateElement("fromBelridorItem");
                        evt.updateNode(ref cmdXmlSingle);
                        cmdXml.AppendChild(cmdXmlSingle);
                    }
                }
            }

        }

        [Browsable(true)]
        [Editor(typeof(SysBelridorVirtualOutputCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(52)]
        [EvokeCollectionEditor]
        public List<SysBelridorVirtualOutput> virtualOutputs
        {
            get { return this._virtualOutputs; }
            set
            {
                // Rebuilds the virtualOutputs element with virtualOutItem children, the names that
                // init reads back.
                this._virtualOutputs = value;
                if (my_node != null)
                {
                    XmlDocument projXml = my_node.OwnerDocument;
                    XmlNode cmdXml = my_node["virtualOutputs"];
                    if (cmdXml == null)
                    {
                        cmdXml = projXml.CreateElement("virtualOutputs");
                        my_node.AppendChild(cmdXml);
                    }
                    cmdXml.RemoveAll();
                    foreach (SysBelridorVirtualOutput evt in value)
                    {
                        XmlElement cmdXmlSingle = projXml.CreateElement("virtualOutItem");
                        evt.updateNode(ref cmdXmlSingle);
                        cmdXml.AppendChild(cmdXmlSingle);
                    }
                }
            }

        }

        [Browsable(true)]
        [Editor(typeof(SysBelridorVirtualKeyCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(55)]
        [EvokeCollectionEditor]
        public List<SysBelridorVirtualKeypad> virtualKeys
        {
            get { return this._virtualKeys; }
            set
            {
                // Rebuilds the virtualKeys element with virtualKeyItem children, the names that
                // init reads back.
                this._virtualKeys = value;
                if (my_node != null)
                {
                    XmlDocument projXml = my_node.OwnerDocument;
                    XmlNode cmdXml = my_node["virtualKeys"];
                    if (cmdXml == null)
                    {
                        cmdXml = projXml.CreateElement("virtualKeys");
                        my_node.AppendChild(cmdXml);
                    }
                    cmdXml.RemoveAll();
                    foreach (SysBelridorVirtualKeypad evt in value)
                    {
                        XmlElement cmdXmlSingle = projXml.CreateElement("virtualKeyItem");
                        evt.updateNode(ref cmdXmlSingle);
                        cmdXml.AppendChild(cmdXmlSingle);
                    }
                }
            }

        }
        #endregion

        #region Migrazioni comandi

        // Codici dei comandi da migrare e dei relativi comandi di gruppo
        private const int OLD_CMD_SET_SHADE = 1011;
        private const int OLD_CMD_SET_TILT = 1013;
        /// <summary>
        /// MigrateOldCommands maps each old single-item command to a group command: 1011 becomes
        /// 1016 and 1013 becomes 1017.
        /// </summary>
        private const int NEW_CMD_SET_SHADE_GROUP = 1016;
        private const int NEW_CMD_SET_TILT_GROUP = 1017;

        /// <summary>
        /// Collects each condition in both event lists that still uses an old shade or tilt code,
        /// keyed by code and parameter string. The value holds the first two pipe-separated
        /// parameters as integers. Example: code 1011 with parameters "12|3" gives key "1011|12|3"
        /// and value (12, 3). A key seen in several conditions is added once, and empty parameter
        /// strings or strings with fewer than two parts are skipped.
        /// </summary>
        public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            Dictionary<string, Tuple<int, int>> ret = new Dictionary<string, Tuple<int, int>>();
            if (fromBelridor != null)
            {
                foreach(SysBelridorCompGwEvent evt in fromBelridor)
                {
                    if(evt._cond_1_command_code == OLD_CMD_SET_SHADE || evt._cond_1_command_code == OLD_CMD_SET_TILT)
                    {
                        if (!String.IsNullOrEmpty(evt.cond_1_parameters))
                        {
                            string[] parameters = evt.cond_1_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters.Length >= 2)
                            {
                                Int32 value1 = -1;
                                Int32 value2 = -1;
                                // Int32.TryParse writes 0 when a part is not a number, replacing
                                // the -1 seed.
                                Int32.TryParse(parameters[0], out value1);
                                Int32.TryParse(parameters[1], out value2);
                                if (value1 != -1)
                                {
                                    Tuple<Int32, Int32> val = Tuple.Create<Int32, Int32>(value1, value2);
                                    // The key holds the full parameter string, not only its first
                                    // two parts, so "12|3|x" and "12|3" stay distinct keys.
                                    string key = evt._cond_1_command_code.ToString() + "|" + evt.cond_1_parameters;
                                    if (!ret.ContainsKey(key))
                                    {
                                        ret.Add(key, val);
                                    }
                                }
                            }
                        }
                    }
                    if (evt._cond_2_command_code == OLD_CMD_SET_SHADE || evt._cond_2_command_code == OLD_CMD_SET_TILT)
                    {
                        if (!String.IsNullOrEmpty(evt.cond_2_parameters))
                        {
                            string[] parameters = evt.cond_2_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters.Length >= 2)
                            {
                                Int32 value1 = -1;
                                Int32 value2 = -1;
                                Int32.TryParse(parameters[0], out value1);
                                Int32.TryParse(parameters[1], out value2);
                                if (value1 != -1)
                                {
                                    Tuple<Int32, Int32> val = Tuple.Create<Int32, Int32>(value1, value2);
                                    string key = evt._cond_2_command_code.ToString() + "|" + evt.cond_2_parameters;
                                    if (!ret.ContainsKey(key))
                                    {
                                        ret.Add(key, val);
                                    }
                                }
                            }
                        }
                    }
                    if (evt._cond_3_command_code == OLD_CMD_SET_SHADE || evt._cond_3_command_code == OLD_CMD_SET_TILT)
                    {
                        if (!String.IsNullOrEmpty(evt.cond_3_parameters))
                        {
                            string[] parameters = evt.cond_3_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters.Length >= 2)
                            {
                                Int32 value1 = -1;
                                Int32 value2 = -1;
                                Int32.TryParse(parameters[0], out value1);
                                Int32.TryParse(parameters[1], out value2);
                                if (value1 != -1)
                                {
                                    Tuple<Int32, Int32> val = Tuple.Create<Int32, Int32>(value1, value2);
                                    string key = evt._cond_3_command_code.ToString() + "|" + evt.cond_3_parameters;
                                    if (!ret.ContainsKey(key))
                                    {
                                        ret.Add(key, val);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The QS event list is scanned with the same per-condition steps, whatever
            // belridor_type is.
            if (fromBelridorQS != null)
            {
                foreach (SysBelridorQSCompGwEvent evt in fromBelridorQS)
                {
                    if (evt._cond_1_command_code == OLD_CMD_SET_SHADE || evt._cond_1_command_code == OLD_CMD_SET_TILT)
                    {
                        if (!String.IsNullOrEmpty(evt.cond_1_parameters))
                        {
                            string[] parameters = evt.cond_1_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters.Length >= 2)
                            {
                                Int32 value1 = -1;
                                Int32 value2 = -1;
                                Int32.TryParse(parameters[0], out value1);
                                Int32.TryParse(parameters[1], out value2);
                                if (value1 != -1)
                                {
                                    Tuple<Int32, Int32> val = Tuple.Create<Int32, Int32>(value1, value2);
                                    string key = evt._cond_1_command_code.ToString() + "|" + evt.cond_1_parameters;
                                    if (!ret.ContainsKey(key))
                                    {
                                        ret.Add(key, val);
                                    }
                                }
                            }
                        }
                    }
                    if (evt._cond_2_command_code == OLD_CMD_SET_SHADE || evt._cond_2_command_code == OLD_CMD_SET_TILT)
                    {
                        if (!String.IsNullOrEmpty(evt.cond_2_parameters))
                        {
                            string[] parameters = evt.cond_2_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters.Length >= 2)
                            {
                                Int32 value1 = -1;
                                Int32 value2 = -1;
                                Int32.TryParse(parameters[0], out value1);
                                Int32.TryParse(parameters[1], out value2);
                                if (value1 != -1)
                                {
                                    Tuple<Int32, Int32> val = Tuple.Create<Int32, Int32>(value1, value2);
                                    string key = evt._cond_2_command_code.ToString() + "|" + evt.cond_2_parameters;
                                    if (!ret.ContainsKey(key))
                                    {
                                        ret.Add(key, val);
                                    }
                                }
                            }
                        }
                    }
                    if (evt._cond_3_command_code == OLD_CMD_SET_SHADE || evt._cond_3_command_code == OLD_CMD_SET_TILT)
                    {
                        if (!String.IsNullOrEmpty(evt.cond_3_parameters))
                        {
                            string[] parameters = evt.cond_3_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters.Length >= 2)
                            {
                                Int32 value1 = -1;
                                Int32 value2 = -1;
                                Int32.TryParse(parameters[0], out value1);
                                Int32.TryParse(parameters[1], out value2);
                                if (value1 != -1 || value2 != -1)
                                {
                                    Tuple<Int32, Int32> val = Tuple.Create<Int32, Int32>(value1, value2);
                                    string key = evt._cond_3_command_code.ToString() + "|" + evt.cond_3_parameters;
                                    if (!ret.ContainsKey(key))
                                    {
                                        ret.Add(key, val);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// For each condition still using 1011 or 1013, looks up a key built exactly as in
        /// ContainsOldCommand. When the key is found, the code becomes the group code, the
        /// parameters become Item1|Item2 of the new value, and the event rewrites its own
        /// XmlElement. Example: key "1011|12|3" mapped to ("4", "50") turns the condition into code
        /// 1016 with parameters "4|50". Conditions whose key is absent are left unchanged.
        /// </summary>
        public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters)
        {
            if (fromBelridor != null)
            {
                foreach (SysBelridorCompGwEvent evt in fromBelridor)
                {
                    if (evt._cond_1_command_code == OLD_CMD_SET_SHADE)
                    {
                        // The key is built before the code changes, because it must carry the old
                        // code to match the dictionary.
                        string key = evt._cond_1_command_code.ToString() + "|" + evt.cond_1_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_1_command_code = NEW_CMD_SET_SHADE_GROUP;
                            evt._cond_1_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    else if(evt._cond_1_command_code == OLD_CMD_SET_TILT)
                    {
                        string key = evt._cond_1_command_code.ToString() + "|" + evt.cond_1_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_1_command_code = NEW_CMD_SET_TILT_GROUP;
                            evt._cond_1_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    // Each condition is handled on its own, so one event can have some conditions
                    // migrated and others left as they were.
                    if (evt._cond_2_command_code == OLD_CMD_SET_SHADE)
                    {
                        string key = evt._cond_2_command_code.ToString() + "|" + evt.cond_2_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_2_command_code = NEW_CMD_SET_SHADE_GROUP;
                            evt._cond_2_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    else if (evt._cond_2_command_code == OLD_CMD_SET_TILT)
                    {
                        string key = evt._cond_2_command_code.ToString() + "|" + evt.cond_2_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_2_command_code = NEW_CMD_SET_TILT_GROUP;
                            evt._cond_2_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    if (evt._cond_3_command_code == OLD_CMD_SET_SHADE)
                    {
                        string key = evt._cond_3_command_code.ToString() + "|" + evt.cond_3_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_3_command_code = NEW_CMD_SET_SHADE_GROUP;
                            evt._cond_3_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    else if (evt._cond_3_command_code == OLD_CMD_SET_TILT)
                    {
                        string key = evt._cond_3_command_code.ToString() + "|" + evt.cond_3_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_3_command_code = NEW_CMD_SET_TILT_GROUP;
                            evt._cond_3_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                }
            }
            // The QS event list is migrated with the same rules and the same keys.
            if (fromBelridorQS != null)
            {
                foreach (SysBelridorQSCompGwEvent evt in fromBelridorQS)
                {
                    if (evt._cond_1_command_code == OLD_CMD_SET_SHADE)
                    {
                        string key = evt._cond_1_command_code.ToString() + "|" + evt.cond_1_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_1_command_code = NEW_CMD_SET_SHADE_GROUP;
                            evt._cond_1_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    else if (evt._cond_1_command_code == OLD_CMD_SET_TILT)
                    {
                        string key = evt._cond_1_command_code.ToString() + "|" + evt.cond_1_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_1_command_code = NEW_CMD_SET_TILT_GROUP;
                            evt._cond_1_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    if (evt._cond_2_command_code == OLD_CMD_SET_SHADE)
                    {
                        string key = evt._cond_2_command_code.ToString() + "|" + evt.cond_2_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_2_command_code = NEW_CMD_SET_SHADE_GROUP;
                            evt._cond_2_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    else if (evt._cond_2_command_code == OLD_CMD_SET_TILT)
                    {
                        string key = evt._cond_2_command_code.ToString() + "|" + evt.cond_2_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_2_command_code = NEW_CMD_SET_TILT_GROUP;
                            evt._cond_2_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    if (evt._cond_3_command_code == OLD_CMD_SET_SHADE)
                    {
                        string key = evt._cond_3_command_code.ToString() + "|" + evt.cond_3_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_3_command_code = NEW_CMD_SET_SHADE_GROUP;
                            evt._cond_3_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }
                    else if (evt._cond_3_command_code == OLD_CMD_SET_TILT)
                    {
                        string key = evt._cond_3_command_code.ToString() + "|" + evt.cond_3_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            Tuple<string, string> new_value = new_parameters[key];
                            evt._cond_3_command_code = NEW_CMD_SET_TILT_GROUP;
                            evt._cond_3_parameters = new_value.Item1 + "|" + new_value.Item2;
                            evt.updateNode(ref evt.XmlElement);
                        }
                    }

                }
            }
        }

        #endregion
    }
}
