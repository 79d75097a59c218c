/*
 * Represents one member of a group whose parent is a SysGroupManager, holding a label, an index
 * and a linked UI object. Loading from XML takes two steps. First, init reads the index, the label
 * and the user-edited flag. Second, updateAfterUILoadFinished runs once the UI objects exist and
 * resolves the stored path into the linked object through the main form's getUIObjectByPathIndex,
 * found by reflection. Linking an object writes this element into that object's
 * _groupedControlElement field and, unless the user renamed the label, copies the object's _name.
 * updateNode writes the state back as XML attributes, and subclasses narrow the accepted types and
 * add server-only attributes.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace sysComponents
{
    public class SysGroupElement : CollectibleObject
    {
        #region private

        /// <summary>
        /// Backing field for name; constructors, init and SetNameFromRefObject write it directly so
        /// those writes never set _nameChangedByUser.
        /// </summary>
        [JsonIgnore] public string _name;

        private int _index;

        /// <summary>
        /// Linked UI object; while it is set through the setter or updateAfterUILoadFinished, that
        /// object's _groupedControlElement field points back at this element.
        /// </summary>
        [JsonIgnore] internal object _ref_object;

        /// <summary>
        /// Path saved as the ref_id_object attribute and turned into _ref_object by
        /// updateAfterUILoadFinished.
        /// </summary>
        private string _ref_obj_path;

        /// <summary>
        /// When true, linking a new object keeps the current label instead of copying the object's
        /// _name; saved as label_changed_by_user "1" or "0".
        /// </summary>
        internal bool _nameChangedByUser = false;

        [JsonIgnore] private SysGroupManager _parent;

        /// <summary>
        /// Node kept by init so updateAfterUILoadFinished can read ref_id_object later; calling
        /// that method before init fails on a null node.
        /// </summary>
        private XmlNode myNode;


        #endregion
        public override string GetDefaultName()
        {
            return null;
        }

        [Browsable(false)]
        [PropertyOrderAttribute(1000)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysGroupManager parent
        {
            set { _parent = value; }
            get { return _parent; }
        }

        #region property

        [Browsable(true)]
        [PropertyOrderAttribute(10)]
        public string name
        {
            set
            {
                _name = value;
                // Setters reached through reflection (for example deserialization) must not mark
                // the label as user-edited, or it would stop following the control's name; edits
                // made in the property grid do mark it.
                if (!IsCalledViaReflection() || IsCalledFromPropertyGrid())
                {
                    _nameChangedByUser = true;
                }
            }
            get { return _name; }
        }

        /// <summary>
        /// Returns true when any frame anywhere on the current stack belongs to a type whose full
        /// name begins with System.Reflection, so a call that passes through reflection further up
        /// also counts.
        /// </summary>
        private bool IsCalledViaReflection()
        {
            var stackTrace = new StackTrace(true);
            foreach (var frame in stackTrace.GetFrames())
            {
                var method = frame.GetMethod();
                if (method != null)
                {
                    var declaringType = method.DeclaringType;
                    if (declaringType != null && declaringType.FullName.StartsWith("System.Reflection"))
                    {
                        return true; // La chiamata è tramite riflessione
                    }
                }
            }
            return false; // La chiamata non è tramite riflessione
        }

        private bool IsCalledFromPropertyGrid()
        {
            // The grid sets the value through a property descriptor; the first caller past this
            // class and the framework's reflection frames tells it from code such as a default
            // name or a clone, which may run inside a dialog opened from the grid.
            foreach (var frame in new StackTrace().GetFrames())
            {
                var declaringType = frame.GetMethod()?.DeclaringType;
                bool descriptor = declaringType != null && typeof(PropertyDescriptor).IsAssignableFrom(declaringType);
                // Frames with no declaring type, frames from this class hierarchy, and
                // non-descriptor frames in a namespace starting with System (a null namespace
                // counts as empty) are passed over; the first frame left decides.
                if (declaringType == null || typeof(SysGroupElement).IsAssignableFrom(declaringType) || (!descriptor && (declaringType.Namespace ?? "").StartsWith("System")))
                    continue;
                return descriptor;
            }
            // A stack made only of skipped frames counts as not coming from the grid.
            return false;
        }

        /// <summary>
        /// Used when the label follows the linked object, so the user-edited flag stays as it is.
        /// </summary>
        internal void SetNameFromRefObject(string value)
        {
            _name = value;
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            set { _index = value; }
            get { return _index; }
        }

        [Browsable(true)]
        [Editor((typeof(sysComponents.SysGroupRefObjectEditor)), typeof(UITypeEditor))]
        [IgnoreGridView]
        [PropertyOrderAttribute(25)]
        [JsonIgnore]
        [TypeConverter(typeof(SysGroupRefObjTypeConverter))]        
        public object ref_object
        {
            set 
            { 
                // The old object is unlinked first by clearing its back-reference, so an object
                // replaced here no longer points at this element; assigning null stops after this
                // step.
                if (_ref_object != null)
                {
                    updateGroupControlElement(_ref_object, null);
                }

                _ref_object = value;
                if (_ref_object != null)
                {
                    // Aggiorna il nome se non è stato modificato dall'utente
                    if (!_nameChangedByUser)
                    {
                        // The label is read from a public field named _name by reflection; a
                        // missing field or a null or empty value leaves the label unchanged.
                        FieldInfo field = _ref_object.GetType().GetField("_name");
                        if (field != null)
                        {
                            string refName = field.GetValue(_ref_object)?.ToString();
                            if (!string.IsNullOrEmpty(refName))
                            {
                                this.SetNameFromRefObject(refName);
                            }
                        }
                    }

                    updateGroupControlElement(_ref_object, this);
                    // Runs after the back-reference is set so subclasses can read their values
                    // from the new object.
                    afterParentChange();
                }
            }
            get { return _ref_object; }
        }



        [Browsable(false)]
        [IgnoreGridView]
        public string ref_obj_path
        {
            set { _ref_obj_path = value; }
            get { return _ref_obj_path; }
        }
        #endregion
        /// <summary>
        /// Keeps each type from the shared GetUIObjectNamesFunc list whose full name
        /// TryGetTypeByName accepts; subclasses change the result only by overriding that check.
        /// </summary>
        public virtual Type[] GetSelectedTypeByGroup()
        {
            List<Tuple<string, Type>> types = commComponents.commonDefs.GetUIObjectNamesFunc(null);
            List<Type> selectedTypes = new List<Type>();

            foreach (Tuple<string, Type> element in types)
            {
                if (TryGetTypeByName(element.Item2.FullName))
                    selectedTypes.Add(element.Item2);
            }

            return selectedTypes.ToArray();
        } 
        /// <summary>
        /// True only if typeName is in the accepted list, which here holds just the empty string;
        /// subclasses override it with their own UI type names.
        /// </summary>
        public virtual bool TryGetTypeByName(string typeName)
        {
            List<string> types = new List<string>() { string.Empty }; //includo il vuoto perchè è possibile assegnare una proprietà vuota da codice
            if (types.Contains(typeName))
                return true;
            else
                return false;

        }
        public void init(XmlNode node, string hostedTypeString)
        {
            this.myNode = node;

            // Int32.Parse throws on a non-numeric index; a missing label becomes an empty string,
            // and a missing label_changed_by_user leaves the flag as it was.
            if (node.Attributes["index"] != null)
                _index = Int32.Parse(node.Attributes["index"].Value);
            if (node.Attributes["label"] != null)
                _name = node.Attributes["label"].Value;
            else
                _name = "";
            if (node.Attributes["label_changed_by_user"] != null)
                _nameChangedByUser = node.Attributes["label_changed_by_user"].Value == "1";
        }
        public void updateAfterUILoadFinished()
        {
            if (myNode.Attributes["ref_id_object"] != null)
            {
                this._ref_obj_path = myNode.Attributes["ref_id_object"].Value;
                // If the main form has no such method, the object stays unresolved and the rest of
                // this method only acts on a link that already existed.
                MethodInfo mi = commComponents.commonDefs.main_form.GetType().GetMethod("getUIObjectByPathIndex");
                if (mi != null)
                    this._ref_object = mi.Invoke(commComponents.commonDefs.main_form, new Object[] { this._ref_obj_path, this });
            }

            // _ref_object was assigned directly above, bypassing the setter, so linking is done
            // here and the label is not copied from the object.
            if (_ref_object != null)
            {
                updateGroupControlElement(_ref_object, this);
                afterParentChange(); //chiamo metodo per aggiornare le relative property dipendenti dal ref object assegnato
            }

        }
        /// <summary>
        /// Sets the destination's public _groupedControlElement field by reflection; passing null
        /// unlinks, and types without that field are left untouched.
        /// </summary>
        public void updateGroupControlElement(object destination, SysGroupElement new_value)
        {
            FieldInfo field = destination.GetType().GetField("_groupedControlElement");
            if (field != null)
                field.SetValue(destination, new_value);
        }
        /// <summary>
        /// Writes the four attributes that init and updateAfterUILoadFinished read back; subclasses
        /// call this first and then add their own.
        /// </summary>
        public virtual void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("ref_id_object", _ref_obj_path);
            node.SetAttribute("label_changed_by_user", _nameChangedByUser ? "1":"0");
        }

        /// <summary>
        /// The server form starts as the saved form; subclasses append communication object indexes
        /// after this call.
        /// </summary>
        public virtual void updateNodeForServer(ref XmlElement node)
        {
            this.updateNode(ref node);
        }

        /// <summary>
        /// Hook called after an object is linked; empty here, overridden to read values from the
        /// linked object.
        /// </summary>
        public virtual void afterParentChange() { }
    }
}
