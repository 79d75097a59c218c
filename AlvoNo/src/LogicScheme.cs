/*
 * Holds a NetworkViewModel that is either loaded from an XML file or reset to empty, and forwards
 * saving, script merging and server builds to it. Before export, it walks the network's nodes to
 * bind communication objects. Each KNX input node with group addresses gets one shared object for
 * all its addresses and is recorded in network_inputs. Each command output node takes a
 * communication object read by reflection from its command's parent. A separate wrapper type
 * presents an object to type-descriptor consumers with only a chosen set of its properties.
 */
using commComponents;
using NetworkModel;
using NetworkModel.Nodes.Input;
using NetworkModel.Nodes.Output;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using LogicCalculator;
using AlvoNo.Properties;
using System.IO;

namespace AlvoNo
{
      /// <summary>
      /// Owns the current network and the list of input nodes bound by the last generation pass;
      /// initializeNetworkWithXml or reset must run before save or MergeScriptsContent, which use
      /// network without a null check.
      /// </summary>
      public class LogicScheme
    {
        public bool updated;
        /// <summary>
        /// Filled only by generateCommunicationObj, with the KNX input nodes that received a
        /// communication object; cleared at the start of each such pass that has a network.
        /// </summary>
        public List<NodeViewModel> network_inputs;
      
        /// <summary>
        /// Null until initializeNetworkWithXml or reset assigns it.
        /// </summary>
        public NetworkViewModel network; 

        public LogicScheme()
        {
            // Starts empty so callers can enumerate it before any generation pass has run.
            network_inputs = new List<NodeViewModel>();
        }
    
        
        /// <summary>
        /// Inizializza il networkview model a partire dal filepath da cui apre il XML. 
        /// Crea le istanze delle classi e setta le proprietà dalle informazioni contenute nel XML
        /// </summary>
        public void initializeNetworkWithXml(string filePath, ref System.Windows.Forms.Form parent)
        {
            // A fresh instance replaces any earlier network, so nothing from a previously loaded
            // file carries over into the new one.
            network = new NetworkViewModel();
            network.initFromXml(filePath, ref parent);
        }
        /// <summary>
        /// Reinizializza il networkview model a vuoto
        /// </summary>
        public void reset()
        {
            // Both fields get new objects rather than being cleared, so lists or networks already
            // handed out elsewhere keep their old contents.
            network = new NetworkViewModel();
            network_inputs = new List<NodeViewModel>();
        }

        public void save(string filePath)
        {
            // Throws NullReferenceException when no network has been loaded or reset.
            network.save(filePath);
        }

        public void saveXmlForServer(string filePath) {
            // Unlike save, this silently does nothing when there is no network.
            if (network != null)
            {
                network.commitChangesForServer(filePath);
            }
        }

        ///<summary>
        /// Generates the object and transition part of the final xml for PostInstantiate
        ///</summary>
        public bool generateCommunicationObjPost(System.Xml.XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {

            System.Xml.XmlElement node_object_group = (System.Xml.XmlElement)oggetto;
            System.Xml.XmlDocument tempDoc = oggetto.OwnerDocument;

            if (network != null)
            {
                foreach (NodeViewModel node in network.Nodes)
                {

                    // Only nodes keyed Output_Command are handled, and the cast assumes every such
                    // node is a CommandViewModel.
                    if (node.nodeRefKey == "Output_Command")
                    {
                        CommandViewModel n = (CommandViewModel)node;
                        var tmp_command = n._command;
                        if (tmp_command != null && tmp_command.parent != null) {
                            // GetField(string) finds only a public field with this exact name on
                            // the parent's runtime type; when the type has none, the node is left
                            // untouched.
                            var field = tmp_command.parent.GetType().GetField("_main_comm_object");
                            if (field != null)
                            {
                                var testCommObj = (CommunicationObject)field.GetValue(tmp_command.parent);
                                if (testCommObj != null)
                                {
                                    // Only a non-null object overwrites cmd_comm_obj, so a node
                                    // keeps whatever value it already had when the lookup yields
                                    // nothing.
                                    n.cmd_comm_obj = testCommObj;
                                }
                            }
                        }
                    }
                }
            }

            // Returns true in every case, including when there is no network.
            return true;
        }
        ///<summary>
        /// Generates the object and transition part of the final xml as string (XML content)
        ///</summary>
        public bool generateCommunicationObj(System.Xml.XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {

            System.Xml.XmlElement node_object_group = (System.Xml.XmlElement)oggetto;
            System.Xml.XmlDocument tempDoc = oggetto.OwnerDocument;

            if (network != null)
            {
                // Cleared so repeated calls do not add duplicate nodes; after an early false
                // return, the list holds only the nodes bound before the failure.
                network_inputs.Clear();

                // The error message format is looked up for the current UI culture, so the text
                // matches the user's interface language.
                var resources = new System.Resources.ResourceManager(typeof(Resources));

                String sGroupAddressGenericError = resources.GetString("CommunicationObjectErrorFormat",
                  Thread.CurrentThread.CurrentUICulture);

                foreach (NodeViewModel node in network.Nodes)
                {
                    if (node.nodeRefKey == "Input_KNXinput")
                    {
                        KnxInputViewModel tmpNode = (KnxInputViewModel)node;
                        // Reset first, so a node with no groups or a failed binding does not keep
                        // an object from an earlier pass.
                        tmpNode.knx_group_comm_obj = null;

                        // A node without group addresses is skipped without counting as an error.
                        if (tmpNode.knx_group != null && tmpNode.knx_group.groups.Count > 0)
                        {
                            CommunicationObject.ObjFunctionType tipo;
                            // Each value type gets the logic object of its size; value types
                            // not listed here fall back to the one-byte unsigned object.
                            switch (tmpNode.val_type)
                            {
                                case SysLogValueType.Int_1byte:
                                    tipo = CommunicationObject.ObjFunctionType.value1bytesigned;
                                    break;
                                case SysLogValueType.UInt_4byte:
                                    tipo = CommunicationObject.ObjFunctionType.logic_4byteunsigned;
                                    break;
                                case SysLogValueType.float_2byte:
                                    tipo = CommunicationObject.ObjFunctionType.logic_2byte;
                                    break;
                                case SysLogValueType.UInt_2byte:
                                    tipo = CommunicationObject.ObjFunctionType.logic_2byteunsigned;
                                    break;
                                case SysLogValueType.Int_2byte:
                                    tipo = CommunicationObject.ObjFunctionType.logic_2bytesigned;
                                    break;
                                case SysLogValueType.bit:
                                    tipo = CommunicationObject.ObjFunctionType.logic_bit;
                                    break;
                                case SysLogValueType.time:
                                    tipo = CommunicationObject.ObjFunctionType.value_time;
                                    break;
                                case SysLogValueType.date:
                                    tipo = CommunicationObject.ObjFunctionType.value_date;
                                    break;
                                case SysLogValueType.longint:
                                    tipo = CommunicationObject.ObjFunctionType.logic_8bytesunisgnedint;
                                    break;
                                default:
                                    tipo = CommunicationObject.ObjFunctionType.logic_byte;
                                    break;
                            }

                            bool value_at_startup;
                            // Only Read asks for the startup value to be read; every
                            // other start option maps to false.
                            if (tmpNode.value_at_startup == SysLogicStartValue.Read)
                            {
                                value_at_startup = true;
                            }
                            else
                                value_at_startup = false;
                            // The message names the network file and the node, so the helper can
                            // point to where a bad group address comes from.
                            var msg = String.Format(sGroupAddressGenericError, network.filePath, node.Name);
                            // The first address creates or finds the object, with no existing
                            // object passed in; the last argument is true when more addresses
                            // follow, e.g. Count 3 gives true.
                            CommunicationObject tmpobj = GenericComponent.KnxGroupIntoCommObjExtLogicScheme(msg,
                                                                    tmpNode.knx_group.groups[0].RawAddress, tmpNode.knx_group.groups[0].ToString(),
                                                                    value_at_startup, tipo, comm_objects, ets_coll, null, tmpNode.knx_group.groups.Count > 1);

                            if (tmpobj != null)
                            {
                                tmpNode.knx_group_comm_obj = tmpobj;
                                network_inputs.Add(tmpNode);
                            }
                            else {
                                // One failing node stops the whole pass with false, and nodes
                                // after it are not reset or bound.
                                return false;
                            }

                            // Each further address is passed with tmpobj and must come back as
                            // that same instance. With three groups, indexes 1 and 2 must both
                            // return the object created for index 0, otherwise the pass fails.
                            for (int i = 1; i < tmpNode.knx_group.groups.Count; i++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExtLogicScheme(msg,
                                                                    tmpNode.knx_group.groups[i].RawAddress, tmpNode.knx_group.groups[i].ToString(),
                                                                    value_at_startup, tipo, comm_objects, ets_coll, tmpobj, true) != tmpobj) {

                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        public string MergeScriptsContent(int indexFromConfigurator, ref List<string> usedReferences) {

            // The format string has no placeholder, so the file name is always
            // ScriptingSources.dll, placed in the directory of the executing assembly.
            var dllFileName = String.Format("ScriptingSources.dll", DateTime.Now.ToLongDateString());
            var outputDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var outputFilePath = Path.Combine(outputDirectory, dllFileName);

            // usedReferences is passed by reference, so the network can change the caller's list
            // while merging.
            return network.MergeScriptsContent(outputFilePath, indexFromConfigurator, ref usedReferences, false);
        }

        /// <summary>
        /// Static, so a server build needs no loaded network.
        /// </summary>
        public static bool TryBuildScriptForServer(string script, string outputDirectoryPath) {
            return NetworkViewModel.TryBuildScriptForServer(script, outputDirectoryPath, true);
        }
    }

    /// <summary>
    /// Presents a wrapped object through ICustomTypeDescriptor with only the properties named in a
    /// given set, while values, attributes, converters and events still come from the wrapped
    /// object.
    /// </summary>
    internal sealed class CommonPropsTypeDescriptor : ICustomTypeDescriptor
    {
      private readonly object _real;
      private readonly ICustomTypeDescriptor _realCtd;
      private readonly PropertyDescriptorCollection _filtered;

      public CommonPropsTypeDescriptor(object real, HashSet<string> commonNames)
      {
        _real = real;
        // The cast throws InvalidCastException unless the wrapped object itself implements
        // ICustomTypeDescriptor.
        _realCtd = (ICustomTypeDescriptor)real;

        // The filter runs once here, matching names with the set's own comparer. If the object has
        // Name, Value and Color and the set holds Name and Color, two descriptors remain; later
        // changes to the set are not seen.
        var all = _realCtd.GetProperties();
        var list = new List<PropertyDescriptor>(all.Count);
        foreach (PropertyDescriptor pd in all)
          if (commonNames.Contains(pd.Name))
            list.Add(pd);

        _filtered = new PropertyDescriptorCollection(list.ToArray());
      }

      /// <summary>
      /// Lets consumers of the wrapper get back the object it stands for.
      /// </summary>
      public object RealObject { get { return _real; } }

      // ICustomTypeDescriptor
      public PropertyDescriptorCollection GetProperties()                          { return _filtered; }
      /// <summary>
      /// The attribute filter is ignored, so callers always get the same name-filtered collection.
      /// </summary>
      public PropertyDescriptorCollection GetProperties(Attribute[] attributes)    { return _filtered; }
      /// <summary>
      /// Returning the wrapped object as owner makes the descriptors read and write values on it
      /// rather than on the wrapper.
      /// </summary>
      public object GetPropertyOwner(PropertyDescriptor pd)                        { return _real; }

      // Delegate the rest
      public AttributeCollection GetAttributes()                                   { return _realCtd.GetAttributes(); }
      /// <summary>
      /// Class name, component name, converter, editor and defaults all come from the wrapped
      /// object, so the wrapper appears as that object to consumers.
      /// </summary>
      public string              GetClassName()                                    { return _realCtd.GetClassName(); }
      public string              GetComponentName()                                { return _realCtd.GetComponentName(); }
      public TypeConverter       GetConverter()                                    { return _realCtd.GetConverter(); }
      public EventDescriptor     GetDefaultEvent()                                 { return _realCtd.GetDefaultEvent(); }
      public PropertyDescriptor  GetDefaultProperty()                              { return _realCtd.GetDefaultProperty(); }
      public object              GetEditor(Type editorBaseType)                    { return _realCtd.GetEditor(editorBaseType); }
      public EventDescriptorCollection GetEvents()                                 { return _realCtd.GetEvents(); }
      /// <summary>
      /// Events are not filtered by name; all of the wrapped object's events pass through.
      /// </summary>
      public EventDescriptorCollection GetEvents(Attribute[] attributes)           { return _realCtd.GetEvents(attributes); }
    }
}
