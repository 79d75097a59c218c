/*
 * Defines a component that holds a list of SysComplexExpression objects loaded from the
 * "ComplexExpression" children of an "expressions" XML element. generateCommunicationObj walks the
 * variables of each expression's parsed token and creates or joins KNX communication objects for
 * their group addresses. generateCommunicationObjPost then rebuilds the "expressions" element in
 * server form. The expressions property writes its list back to my_node whenever it is assigned,
 * and SelectObject moves the UI to this component and opens the expressions editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;
using commComponents;
using System.ComponentModel;
using System.Windows.Forms;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.Collections;
using MibeRa.Calculator.Parser;
using static commComponents.ETS;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace sysComponents
{
    [UIComponentPriority(7, 20, 1, true, true)]
    public class SysComplexMath : SysGenericObj
    {
        /// <summary>
        /// Shared list: filled by init, replaced by the expressions setter, and read by both
        /// generation methods.
        /// </summary>
        List<SysComplexExpression> _expressions;

        public SysComplexMath() : base()
        {
            _expressions = new List<SysComplexExpression>();
        }

        /// <summary>
        /// Initializes the component from an XML node
        /// </summary>
        /// <param name="XmlCfg">The XML node.</param>
        public override void init(XmlNode XmlCfg, string dir)
        {
            // The base initialisation runs first. _expressions is not cleared, so calling init
            // twice appends a second copy of the expressions.
            base.init(XmlCfg, dir);
            var expNode = XmlCfg["expressions"];
            if (expNode != null)
            {
                foreach (XmlNode expXmlNode in expNode.ChildNodes)
                {
                    if (expXmlNode.Name == "ComplexExpression")
                    {
                        SysComplexExpression newExp = new SysComplexExpression();
                        newExp.init(expXmlNode);
                        _expressions.Add(newExp);
                    }
                }
            }
            // Runs only after all expressions have been loaded.
            generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// This component never reports owning a KNX group, so group lookups never match it.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            return false;
        }

        public override CollectionEditorPlusItemPointer IndexOfKNXGroup(string knxGroup)
        {
            return null;
        }

        /// <summary>
        /// Relies on a fixed control hierarchy: the tree view sits in a TabPage inside a
        /// TabControl, the Form is five parents above that TabControl, and it contains a
        /// PropertyGrid named "propertyGrid1". Work is done only when KeyObj is one of the items in
        /// PointersCollection.
        /// </summary>
        public override void SelectObject()
        {
            if (tr_node != null)
            {

                TabControl tb = (TabControl)tr_node.TreeView.Parent.Parent;
                tb.SelectedTab = (TabPage)tr_node.TreeView.Parent;

                tr_node.TreeView.Select();
                tr_node.TreeView.SelectedNode = tr_node;
                if (CollObjPtr.KeyObj != null)
                {
                    foreach (PointerItem ptr_it in CollObjPtr.PointersCollection)
                    {
                        if (ptr_it == CollObjPtr.KeyObj)
                        {
                            PropertyGrid _pg = (PropertyGrid)((Form)((TabControl)tr_node.TreeView.Parent.Parent).Parent.Parent.Parent.Parent.Parent).Controls.Find("propertyGrid1", true)[0];
                            _pg.Focus();
                            // Reads the grid's non-public gridView field and calls
                            // GetAllGridEntries through reflection to enumerate the grid entries.
                            object view = _pg.GetType().GetField("gridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_pg);
                            GridItemCollection gridEntries = (GridItemCollection)view.GetType().InvokeMember("GetAllGridEntries", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, view, null);
                            foreach (GridItem entries in gridEntries)
                            {
                                if (entries.PropertyDescriptor?.Name.ToString() == "expressions")
                                {
                                    entries.Select();
                                    // The grid was focused and the "expressions" entry selected,
                                    // so F4 opens that entry's collection editor. The method
                                    // returns here, which leaves KeyObj set.
                                    SendKeys.SendWait("{F4}");
                                    return;
                                }
                            }
                            // Reached only when no "expressions" entry exists; KeyObj is cleared
                            // so the search is not repeated.
                            CollObjPtr.KeyObj = null;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only variables of parsed tokens that are bound to a SysComplexVariable with at least one
        /// group are processed. The first group yields the main communication object, and every
        /// further group must resolve to that same object. The method returns false at the first
        /// failure, and objects already added to comm_objects stay there.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement oggetto_element = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            foreach (SysComplexExpression exp in _expressions)
            {
                if (exp.token != null)
                {
                    foreach (Variable var in exp.token.Variables)
                    {
                        if (var.VariableObject != null)
                        {
                            CommunicationObject first = null;
                            // Any other VariableObject type makes this cast throw
                            // InvalidCastException.
                            SysComplexVariable complexvar = (SysComplexVariable)var.VariableObject;
                            if (complexvar.KNX_group != null && complexvar.KNX_group.groups.Count > 0)
                            {

                                // This default remains for any val_type not listed in the switch.
                                CommunicationObject.ObjFunctionType txtype = CommunicationObject.ObjFunctionType.UnknownST0uint16;
                                switch (complexvar.val_type)
                                {
                                    case SysLogValueType.bit:
                                        txtype = CommunicationObject.ObjFunctionType.on_off;
                                        break;
                                    case SysLogValueType.Byte:
                                        txtype = CommunicationObject.ObjFunctionType.UnknownST0;
                                        break;
                                    case SysLogValueType.float_2byte:
                                        txtype = CommunicationObject.ObjFunctionType.value2byte;
                                        break;
                                    case SysLogValueType.float_4byte:
                                        txtype = CommunicationObject.ObjFunctionType.FloatingValue;
                                        break;
                                    case SysLogValueType.Int_2byte:
                                        txtype = CommunicationObject.ObjFunctionType.value2byte;
                                        break;
                                    case SysLogValueType.Int_4byte:
                                        txtype = CommunicationObject.ObjFunctionType.value4byte;
                                        break;
                                    case SysLogValueType.Int_1byte:
                                        txtype = CommunicationObject.ObjFunctionType.value1byte;
                                        break;
                                    case SysLogValueType.UInt_4byte:
                                        txtype = CommunicationObject.ObjFunctionType.UnknownST0uint32;
                                        break;
                                    case SysLogValueType.UInt_1byte:
                                        txtype = CommunicationObject.ObjFunctionType.Scaling;
                                        break;
                                    case SysLogValueType.UInt_2byte:
                                        txtype = CommunicationObject.ObjFunctionType.UnknownST0uint16;
                                        break;
                                    case SysLogValueType.VALIDATED_PERC:
                                        txtype = CommunicationObject.ObjFunctionType.Status_Percentage;
                                        break;
                                    case SysLogValueType.VALIDATED_TEMP:
                                        txtype = CommunicationObject.ObjFunctionType.value2byte;
                                        break;
                                    case SysLogValueType.SCENE:
                                        txtype = CommunicationObject.ObjFunctionType.SceneControl;
                                        break;
                                    case SysLogValueType.ENERGY:
                                        txtype = CommunicationObject.ObjFunctionType.Energy;
                                        break;
                                    case SysLogValueType.date:
                                        txtype = CommunicationObject.ObjFunctionType.value_date;
                                        break;
                                    case SysLogValueType.time:
                                        txtype = CommunicationObject.ObjFunctionType.value_time;
                                        break;
                                }
                                // The fourth argument is true when the start value is LAST_STATE.
                                // The last argument tells the call whether more groups follow; for
                                // groups [A,B,C] it is true.
                                first = GenericComponent.KnxGroupIntoCommObjExt(this, complexvar.KNX_group.groups[0].RawAddress, complexvar.KNX_group.groups[0].ToString(), complexvar.start_value == SysLogicStartValue.LAST_STATE, txtype, comm_objects, ets_coll, null, complexvar.KNX_group.groups.Count > 1);
                                if (first != null)
                                {
                                    complexvar._main_comm_obj = first;
                                }
                                else
                                {
                                    return false;
                                }
                                // Starts at 1 because group 0 was handled above. For groups
                                // [A,B,C], A yields object O, and both B and C must return O,
                                // passed in as first, or the method fails.
                                for (int i = 1; i < complexvar.KNX_group.groups.Count; i++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt(this, complexvar.KNX_group.groups[i].RawAddress, complexvar.KNX_group.groups[i].ToString(), complexvar.start_value == SysLogicStartValue.LAST_STATE, txtype, comm_objects, ets_coll, first, true) != first)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the "expressions" element, including its attributes, then rebuilds it with
        /// updateNodeForServer output for each expression. comm_objects and ets_coll are not used,
        /// and the method always returns true.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement oggetto_element = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            //gestione espressioni
            XmlNode exps = oggetto["expressions"];
            if (exps == null)
            {
                exps = doc.CreateElement("expressions");
                oggetto.AppendChild(exps);
            }
            exps.RemoveAll();
            foreach (SysComplexExpression exp in _expressions)
            {
                XmlElement elem = doc.CreateElement("ComplexExpression");
                exp.updateNodeForServer(ref elem);
                exps.AppendChild(elem);
            }

            return true;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            propEditorRefresh();
        }


        [Browsable(true)]
        [Editor(typeof(SysComplexExpressionCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrderAttribute(51)]
        [IgnoreSetUndoAttribute()]
        [EvokeCollectionEditor()]
        public List<SysComplexExpression> expressions
        {
            get { return _expressions; }
            // Replaces the list and, when the component has an XML node, rebuilds its
            // "expressions" element with updateNode, the editor form rather than the server form.
            // Without my_node the change stays in memory only.
            set
            {
                _expressions = value;
                if (my_node != null)
                {

                    XmlDocument doc = my_node.OwnerDocument;
                    //gestione espressioni
                    XmlNode exps = my_node["expressions"];
                    if (exps == null)
                    {
                        exps = doc.CreateElement("expressions");
                        my_node.AppendChild(exps);
                    }
                    exps.RemoveAll();
                    foreach (SysComplexExpression exp in value)
                    {
                        XmlElement elem = doc.CreateElement("ComplexExpression");
                        exp.updateNode(ref elem);
                        exps.AppendChild(elem);
                    }
                }
            }
        }
    }
}
