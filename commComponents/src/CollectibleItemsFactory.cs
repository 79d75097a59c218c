/*
 * Creates and inspects collection-editor row objects entirely through reflection, matching members
 * by name and types by full name. Most members look members up on the ObjectType field, not on the
 * instance, so ObjectType must be set first. GetNewObject builds a row and gives it a default
 * name. GetDynamicDropDownValues chooses a branch from ObjectType.FullName, gathers a source list
 * from the row or its parent, and passes it to the editor's GetCheckListItems method, whose
 * results come back through the argument array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace commComponents
{
    public class CollectibleItemsFactory
    {
        /// <summary>
        /// Full type names are compared exactly against ObjectType.FullName, and member names are
        /// looked up by case-sensitive reflection, so each must match the target exactly.
        /// </summary>
        private const string INTERCOM_RING_GROUP = "sysComponents.SysIntercomRingGroup";
        private const string INTERCOM_RING_GROUP_USERS = "users";
        private const string HUE_GROUP = "sysComponents.Hue.HueGroup";
        private const string HUE_BRIDGE = "bridge";
        private const string HUE_LIGHTS = "Lights";
        private const string ACCESS_CONTROL_AREA = "sysComponents.SysAccessControlArea";
        private const string ACCESS_CONTROL_ENTRY = "entry_doors";
        private const string ACCESS_CONTROL_EXIT = "exit_doors";
        private const string ACCESS_CONTROL_CHECKERS = "checkers";
        private const string ACCESS_CONTROL_PERMITTED_AREA = "sysComponents.SysAccessControlRole";
        private const string ACCESS_CONTROL_AREA_PROPERTY = "areas";
        private const string ACCESS_CONTROL_PERMITTED_AREA_PROPERTY = "permitted_areas";
        private const string HUE_EDITOR_GET_ALL_LIGHTS_METHOD = "GetAllLights";
        private const string DYNAMIC_DROP_DOWN_VALUES_METHOD_NAME = "GetCheckListItems";

        /// <summary>
        /// The type that SetObjectIndex, SetObjectParent, GetObjectParent, SetEnvelop and
        /// GetDynamicDropDownValues inspect; it must be non-null before any of them runs.
        /// </summary>
        public Type ObjectType;
        public object ObjectParent;
        public IList Items;

        public CollectibleItemsFactory() { }

        /// <summary>
        /// Any exception during construction or naming yields null, including a missing
        /// constructor, where GetConstructor returns null and the Invoke call throws.
        /// </summary>
        public object GetNewObject(Type type, TreeNodeCollection treeNodeCollection, bool showSonosForm)
        {
            try
            {
                object instance;
                // The short type name is matched, not the full name; only this type receives the
                // tree nodes and the form flag.
                if (type.Name == "SysSonosPlayerExt")
                {
                    var ctor = type.GetConstructor(new[] { typeof(TreeNodeCollection), typeof(bool) });
                    instance = ctor.Invoke(new object[] { treeNodeCollection, showSonosForm });
                }
                else
                {
                    // Requires a public parameterless constructor.
                    instance = type.GetConstructor(Type.EmptyTypes).Invoke(new object[0]);
                }
                ApplyDefaultName(instance);
                return instance;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Only CollectibleObject instances with a non-empty default name are changed. A public
        /// writable string property "name" is preferred, with an instance field "_name" of any
        /// visibility as the fallback.
        /// </summary>
        private void ApplyDefaultName(object instance)
        {
            var co = instance as GlobalizedPropertyGrid.CollectibleObject;
            if (co == null)
                return;

            var defaultName = co.GetDefaultName();
            if (string.IsNullOrEmpty(defaultName))
                return;

            var type = instance.GetType();

            var prop = type.GetProperty("name");
            if (prop != null && prop.CanWrite && prop.PropertyType == typeof(string))
            {
                prop.SetValue(instance, defaultName, null);
                return;
            }

            var field = type.GetField("_name", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null && field.FieldType == typeof(string))
                field.SetValue(instance, defaultName);
        }

        /// <summary>
        /// Reads "index" from the object's own type and parses its string form, so a value of 3
        /// gives "3" and then 3. A missing property or a value such as "abc" gives -1.
        /// </summary>
        public int GetObjectIndex(object obj)
        {
            PropertyInfo p = obj.GetType().GetProperty("index");
            if (p != null)
            {
                int index;
                if (int.TryParse(p.GetValue(obj, null).ToString(), out index))
                {
                    return index;
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Unlike GetObjectIndex, this looks the property up on ObjectType, so obj must be an
        /// instance of that type or a type derived from it. The property must accept an int.
        /// </summary>
        public void SetObjectIndex(object obj, int index)
        {
            PropertyInfo p = ObjectType.GetProperty("index");
            if (p != null)
            {
                p.SetValue(obj, index, null);
            }
        }

        /// <summary>
        /// Like SetObjectIndex, this resolves "parent" on ObjectType and does nothing if that
        /// property is absent.
        /// </summary>
        public void SetObjectParent(object obj, object parent)
        {
            PropertyInfo p = ObjectType.GetProperty("parent");
            if (p != null)
            {
                p.SetValue(obj, parent, null);
            }
        }

        /// <summary>
        /// A null parent, or a parent with no public ValidateList method, accepts the list.
        /// Otherwise the parent's method decides and must return a bool.
        /// </summary>
        public bool ValidateList(object parent, IList values)
        {
            if (parent == null)
            {
                return true;
            }
            MethodInfo p = parent.GetType().GetMethod("ValidateList");
            return (p == null) || (bool)p.Invoke(parent, new object[] { values });
        }

        /// <summary>
        /// Unlike SetObjectParent, this requires that the "parent" property exists.
        /// </summary>
        public object GetObjectParent(object obj)
        {
            return ObjectType.GetProperty("parent").GetValue(obj);
        }

        /// <summary>
        /// Assigns the list to a public field named "Envelope" on ObjectType, and does nothing if
        /// there is none.
        /// </summary>
        public void SetEnvelop(object objectInstance, IList iList)
        {
            FieldInfo p = ObjectType.GetField("Envelope");
            if (p != null)
            {
                p.SetValue(objectInstance, iList);
            }
        }

        /// <summary>
        /// Returns true with the property's string value when the property exists. A null instance
        /// or a missing property gives false and an empty string.
        /// </summary>
        public bool TryGetName(object instance, out string propertyNameValue, string propertyName = "name")
        {
            if (instance != null)
            {
                var p = instance.GetType().GetProperty(propertyName);
                if (p != null)
                {
                    propertyNameValue = p.GetValue(instance).ToString();
                    return true;
                }
            }
            propertyNameValue = string.Empty;
            return false;
        }

        /// <summary>
        /// Both outputs start as null and are set according to ObjectType's full name. Unrecognised
        /// types get empty lists without calling the editor.
        /// </summary>
        public void GetDynamicDropDownValues(object rowInstance, object cellInstance, object editorInstance, ConverterHelper converterHelper, out object checkedListBoxItems, out object uncheckedListBoxItems)
        {
            var methodInfo = editorInstance.GetType().GetMethod(DYNAMIC_DROP_DOWN_VALUES_METHOD_NAME);
            checkedListBoxItems = null;
            uncheckedListBoxItems = null;
            object[] parameters;

            // For access-control areas, the candidate items are the parent's "checkers" value.
            // Entry and exit doors take the same call, and any other column leaves both outputs
            // null.
            if (this.ObjectType.FullName == ACCESS_CONTROL_AREA)
            {
                var instance = rowInstance;
                var parentInstance = GetObjectParent(instance);
                var checkersValue = parentInstance.GetType().GetProperty(ACCESS_CONTROL_CHECKERS).GetValue(parentInstance);
                object checkedListBoxValue = null;
                object uncheckedListBoxValue = null;

                if (converterHelper.PropertyDescriptor.Name == ACCESS_CONTROL_ENTRY)
                {
                    rowInstance.GetType().GetProperty(converterHelper.PropertyDescriptor.Name).GetValue(rowInstance);
                    parameters = new object[] { checkersValue, cellInstance, checkedListBoxValue, uncheckedListBoxValue };
                    // Reflection copies out and ref results back into the argument array, which is
                    // why the results are read from indices 2 and 3.
                    methodInfo.Invoke(editorInstance, parameters);

                    checkedListBoxItems = parameters[2];
                    uncheckedListBoxItems = parameters[3];
                }
                else if (converterHelper.PropertyDescriptor.Name == ACCESS_CONTROL_EXIT)
                {
                    rowInstance.GetType().GetProperty(converterHelper.PropertyDescriptor.Name).GetValue(rowInstance);
                    parameters = new object[] { checkersValue, cellInstance, checkedListBoxValue, uncheckedListBoxValue };
                    methodInfo.Invoke(editorInstance, parameters);

                    checkedListBoxItems = parameters[2];
                    uncheckedListBoxItems = parameters[3];
                }
            }
            else if (this.ObjectType.FullName == ACCESS_CONTROL_PERMITTED_AREA)
            {
                var instance = rowInstance;
                var parentInstance = GetObjectParent(instance);
                var areasValue = parentInstance.GetType().GetProperty(ACCESS_CONTROL_AREA_PROPERTY).GetValue(parentInstance);
                instance.GetType().GetProperty(ACCESS_CONTROL_PERMITTED_AREA_PROPERTY).GetValue(instance);
                var checkedListBoxValue = default(object);
                var uncheckedListBoxValue = default(object);
                parameters = new object[] { areasValue, cellInstance, checkedListBoxValue, uncheckedListBoxValue };
                methodInfo.Invoke(editorInstance, parameters);

                checkedListBoxItems = parameters[2];
                uncheckedListBoxItems = parameters[3];
            }
            else if (this.ObjectType.FullName == HUE_GROUP)
            {
                var instance = rowInstance;
                var bridge = instance.GetType().GetField(HUE_BRIDGE).GetValue(instance);
                var allLightValues = editorInstance.GetType().GetMethod(HUE_EDITOR_GET_ALL_LIGHTS_METHOD).Invoke(editorInstance, new[] { bridge });
                var lights = instance.GetType().GetProperty(HUE_LIGHTS);

                var lightNames = new List<string>();
                var selectedLightNames = new List<string>();

                parameters = new object[] { allLightValues, cellInstance, lightNames, selectedLightNames };
                methodInfo.Invoke(editorInstance, parameters);

                // These outputs are fresh empty lists.
                checkedListBoxItems = new List<object>();
                uncheckedListBoxItems = new List<object>();
            }
            else if (this.ObjectType.FullName == INTERCOM_RING_GROUP)
            {
                var instance = rowInstance;
                var parentInstance = GetObjectParent(instance);

                _ = instance.GetType().GetProperty(INTERCOM_RING_GROUP_USERS);
                var propertyValue = parentInstance.GetType().GetProperty(INTERCOM_RING_GROUP_USERS).GetValue(parentInstance);
                // Two new instances of the collection's own type serve as containers for the
                // editor to fill. They are null if that type has no parameterless constructor,
                // because GetNewObject returns null in that case.
                var propertyCheckedListBoxValue = GetNewObject(propertyValue.GetType(), null, false);
                var propertyUncheckedListBoxValue = GetNewObject(propertyValue.GetType(), null, false);

                parameters = new object[] { propertyValue, cellInstance, propertyCheckedListBoxValue, propertyUncheckedListBoxValue };
                methodInfo.Invoke(editorInstance, parameters);

                checkedListBoxItems = parameters[2];
                uncheckedListBoxItems = parameters[3];
            }
            else
            {
                // Types with no dedicated branch get empty lists and never reach the editor.
                checkedListBoxItems = new List<object>();
                uncheckedListBoxItems = new List<object>();
            }
        }
    }
}
