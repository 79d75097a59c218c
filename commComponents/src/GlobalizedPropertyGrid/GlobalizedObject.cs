/*
 * Presents an object's properties to a property grid with names, descriptions and categories read
 * from a resource table named after the object's type, falling back to the declared values.
 * GlobalizedObject acts as the type descriptor: it gathers its properties through TypeDescriptor,
 * orders them by PropertyOrderAttribute, wraps each in a GlobalizedPropertyDescriptor and caches
 * the result, and the shared commonDefs.sortProperties flag forces a rebuild. Each wrapper
 * forwards values to the original descriptor, localizes its labels when they are read, converts
 * incoming values before setting them, and switches commonDefs.expandCategories off around each
 * write. The Set methods build the cache first, then change attributes inside it through
 * reflection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using Newtonsoft.Json;

namespace commComponents.GlobalizedPropertyGrid
{

    /// <summary>
    /// This attribute lets you specify the name of the localized description resource attribute. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        /// <summary>
        /// These are the resource keys the attribute carries, and all three default to empty
        /// strings. Only Name is set by the constructor; Description and Table are set through
        /// named arguments.
        /// </summary>
        private string resourceName = "";
        private string resourceDescription = "";
        private string resourceTable = "";

        public GlobalizedPropertyAttribute(string name)
        {
            resourceName = name;
        }

        public string Name
        {
            get { return resourceName; }
            set { resourceName = value; }
        }

        public string Description
        {
            get { return resourceDescription; }
            set { resourceDescription = value; }
        }

        public string Table
        {
            get { return resourceTable; }
            set { resourceTable = value; }
        }
    }

    /// <summary>
    /// Base class to support objects that needs unique naming in collections
    /// </summary>
    public abstract class CollectibleObject : GlobalizedObject
    {
        /// <summary>
        /// Get a suggested name
        /// </summary>
        /// <remarks>
        /// This method will be called if the Name property is an empty string
        /// </remarks>
        /// <returns></returns>
        public abstract string GetDefaultName();
    }

    /// <summary>
    /// Summary description for GlobalizedPropertyDescriptor.
    /// </summary>
    public class GlobalizedPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// The wrapped descriptor. Every value operation, and the unlocalized name, description and
        /// category, are delegated to it.
        /// </summary>
        PropertyDescriptor basePropertyDescriptor;
        /// <summary>
        /// These hold the last results computed by the DisplayName, Description and Category
        /// getters. Each getter overwrites its field on every call, so they are not caches.
        /// </summary>
        string localizedName = "";
        string localizedDescription = "";
        string localizedCategory = "";
        /// <summary>
        /// Built on the first Attributes read and reused afterwards, so later changes in the
        /// resource table do not reach this collection.
        /// </summary>
        private System.ComponentModel.AttributeCollection _cachedAttributes;

        public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor)
            : base(basePropertyDescriptor)
        {
            this.basePropertyDescriptor = basePropertyDescriptor;
        }

        public override AttributeCollection Attributes
        { 
            get
            {
                // Attributes is computed only once per descriptor, because the Category getter
                // behind it does a resource lookup on every call.
                if (_cachedAttributes != null) return _cachedAttributes;

                var baseAttrs = base.Attributes;
                var forcedCategory = Category;
                // The CategoryAttribute from the base descriptor, or null when the property has
                // none.
                var existing = (CategoryAttribute)baseAttrs[typeof(CategoryAttribute)];

                // If already localized and matches target category, use as-is (fast path).
                if (existing != null && existing.Category == forcedCategory)
                {
                    _cachedAttributes = baseAttrs;
                    return _cachedAttributes;
                }

                // Many callers accept AttributeCollection; build once and cache.
                var list = new System.Collections.Generic.List<System.Attribute>(baseAttrs.Count + 1);
                // Every CategoryAttribute is dropped so the rebuilt collection carries exactly
                // one, the localized one added below. A property declared in a category that
                // resolves to Basic ends up with only the prefixed Basic category.
                foreach (System.Attribute a in baseAttrs)
                {
                    if (!(a is System.ComponentModel.CategoryAttribute)) list.Add(a);
                }
                list.Add(new System.ComponentModel.CategoryAttribute(forcedCategory));

                _cachedAttributes = new System.ComponentModel.AttributeCollection(list.ToArray());
                return _cachedAttributes;
            }
        }

        public override bool CanResetValue(object component)
        {
            return basePropertyDescriptor.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return basePropertyDescriptor.ComponentType; }
        }

        public override string Category
        {
            get
            {
                // The resource table is named after the component type and the key is the base
                // display name plus Cat. For a property Color on type Panel in namespace
                // Ui.Controls, the table is Ui.Controls.Resources.Panel and the key is ColorCat.
                string resourceBaseName = basePropertyDescriptor.ComponentType.Namespace +
                    ".Resources." + basePropertyDescriptor.ComponentType.Name;

                string resourceName = basePropertyDescriptor.DisplayName + "Cat";
                ResourceManager resMan = new ResourceManager(resourceBaseName,
                    basePropertyDescriptor.ComponentType.Assembly);
                try
                {
                    string foundName = resMan.GetString(resourceName);
                    // An empty or missing resource falls back to the category declared on the
                    // property itself.
                    var cat = !string.IsNullOrEmpty(foundName) ? foundName : basePropertyDescriptor.Category;
                    // The result must equal one of the four known category resource strings
                    // exactly to be prefixed. Each known category gets a different run of
                    // zero-width spaces in front: longest for Basic, then four for Advanced, three
                    // for Style and two for Protection. The visible text stays the same while the
                    // strings differ from the bare names and from each other. Any other category
                    // passes through unchanged.
                    if (cat == commComponents.Properties.Resources.categoryBasic)
                        localizedCategory = "\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B\u200B" + commComponents.Properties.Resources.categoryBasic;
                    else if (cat == commComponents.Properties.Resources.categoryAdvanced)
                        localizedCategory = "\u200B\u200B\u200B\u200B" + commComponents.Properties.Resources.categoryAdvanced;
                    else if (cat == commComponents.Properties.Resources.categoryStyle)
                        localizedCategory = "\u200B\u200B\u200B" + commComponents.Properties.Resources.categoryStyle;
                    else
                        if (cat == commComponents.Properties.Resources.categoryProtection)
                        localizedCategory = "\u200B\u200B" + commComponents.Properties.Resources.categoryProtection;
                    else
                        localizedCategory = cat;
                }
                catch (Exception)
                {
                    // Any lookup failure, such as a resource table that does not exist, leaves the
                    // declared category in place.
                    localizedCategory = basePropertyDescriptor.Category;
                }

                return localizedCategory;
            }
        }

        public override string DisplayName
        {
            get
            {
                // Both names start empty, so the table and key always come from the component type
                // and the base display name. A property Color looks up key Color in the same table
                // its category uses.
                string resourceBaseName = "";
                // Next try the default name: '<controlName>.Names'
                string resourceName = "";

                if (resourceBaseName.Length == 0)
                    resourceBaseName = basePropertyDescriptor.ComponentType.Namespace +
                        ".Resources." + basePropertyDescriptor.ComponentType.Name;

                if (resourceName.Length == 0)
                    resourceName = basePropertyDescriptor.DisplayName;

                ResourceManager resMan = new ResourceManager(resourceBaseName,
                    basePropertyDescriptor.ComponentType.Assembly);
                try
                {
                    string foundName = resMan.GetString(resourceName);
                    // A null result, meaning the key is absent from the table, falls back to the
                    // unlocalized display name.
                    localizedName = foundName ?? basePropertyDescriptor.DisplayName;
                }
                catch (Exception)
                {
                    localizedName = basePropertyDescriptor.DisplayName;
                }

                return localizedName;
            }
        }

        public override string Description
        {
            get
            {
                // Uses the same table as DisplayName, with the base display name plus Description
                // as the key, for example ColorDescription.
                string resourceBaseName = "";
                // Next try the default name: '<controlName>.Names'
                string resourceName = "";

                if (resourceBaseName.Length == 0)
                    resourceBaseName = basePropertyDescriptor.ComponentType.Namespace +
                        ".Resources." + basePropertyDescriptor.ComponentType.Name;

                if (resourceName.Length == 0)
                    resourceName = basePropertyDescriptor.DisplayName + "Description";

                ResourceManager resMan = new ResourceManager(resourceBaseName,
                    basePropertyDescriptor.ComponentType.Assembly);
                try
                {
                    string foundName = resMan.GetString(resourceName);
                    // An absent key yields the description declared on the property.
                    localizedDescription = foundName ?? basePropertyDescriptor.Description;
                }
                catch (Exception)
                {
                    localizedDescription = basePropertyDescriptor.Description;
                }

                return localizedDescription;
            }
        }

        public override object GetValue(object component)
        {
            return basePropertyDescriptor.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get { return basePropertyDescriptor.IsReadOnly; }
        }

        public override string Name
        {
            get { return basePropertyDescriptor.Name; }
        }

        public override Type PropertyType
        {
            get { return basePropertyDescriptor.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            basePropertyDescriptor.ResetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return basePropertyDescriptor.ShouldSerializeValue(component);
        }

        public override void SetValue(object component, object value)
        {
            // commonDefs.expandCategories is held false only while the value is converted and
            // written. The finally block sets it back to true even when conversion or the setter
            // throws.
            commonDefs.expandCategories = false;
            try
            {
                // A value whose type the property cannot take is converted first. The descriptor's
                // own converter is tried, then the default converter for the property type, so a
                // string "5" for an int property becomes 5. If neither accepts the source type,
                // the value is passed on as it is.
                if (value != null && !PropertyType.IsAssignableFrom(value.GetType()))
                {
                    var conv = Converter;
                    if (conv != null && conv.CanConvertFrom(value.GetType()))
                        value = conv.ConvertFrom(value);
                    else
                    {
                        var intrinsic = TypeDescriptor.GetConverter(PropertyType);
                        if (intrinsic != null && intrinsic.CanConvertFrom(value.GetType()))
                            value = intrinsic.ConvertFrom(value);
                    }
                }
                // Null values skip conversion and reach the wrapped setter directly.
                basePropertyDescriptor.SetValue(component, value);
            }
            finally
            {
                // Restore after setter call
                commonDefs.expandCategories = true;
            }
        }
    }

    /// <summary>
    /// Attribute to mark as field that does not changed with SetProperty of BrickComponent, only with SetField
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreSetUndoAttribute : System.Attribute
    {
    }

    /// <summary>
    /// Has no AttributeUsage, so the default usage applies: any target, once per element.
    /// </summary>
    public class IsPasswordAttribute : System.Attribute
    {
    }

    /// <summary>
    /// This attribute lets you specify the order that properties should show in the Property Grid control when 
    /// you are in categorized mode. The default order is 0, so anything you set with this attribute will show
    /// up before the other properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : System.Attribute
    {
        /// <summary>
        /// Settable so that SetPropertyOrder can change an existing attribute's order in place.
        /// </summary>
        private int _order;

        public PropertyOrderAttribute(int order)
        {
            _order = order;
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }
    }

    /// <summary>
    /// Summary description for GlobalizedObject.
    /// </summary>
    public class GlobalizedObject : ICustomTypeDescriptor
    {
        /// <summary>
        /// Cached, sorted collection of wrapped descriptors. It is null until the first
        /// GetProperties call or after CleanSavedProperties, and is rebuilt whenever
        /// commonDefs.sortProperties is set.
        /// </summary>
        private PropertyDescriptorCollection globalizedProps;
        /// <summary>
        /// Clones itself
        /// </summary>
        /// <returns>Cloned object</returns>
        public virtual GlobalizedObject Clone()
        {
            // Makes a deep copy by a JSON round trip into the runtime type. Reference loops are
            // skipped rather than thrown on, so a member pointing back to its owner is left out
            // and comes back with its default value. Only what Json.NET serializes survives; the
            // private descriptor cache is not serialized, so the copy starts without one.
            var settings = new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            };
            return (GlobalizedObject)JsonConvert.DeserializeObject(
                JsonConvert.SerializeObject(this, settings), GetType(), settings);
        }

        /// <summary>
        /// Cleans the saved properties.
        /// </summary>
        public void CleanSavedProperties()
        {
            // Forces the next GetProperties call to rebuild the wrapped, sorted collection.
            this.globalizedProps = null;
        }

        public PropertyDescriptorCollection GetProperties(
            System.Attribute[] attributes)
        {
            // The rebuild runs when nothing is cached or the shared sortProperties flag is set.
            // Once built, the cache is returned for any attributes argument and by the
            // parameterless overload as well.
            if (globalizedProps == null || commonDefs.sortProperties)
            {
                // Passing true makes TypeDescriptor skip this object's own ICustomTypeDescriptor
                // implementation, which would otherwise call back into GetProperties.
                PropertyDescriptorCollection props =
                    TypeDescriptor.GetProperties(this, attributes, true);

                ArrayList sortedNames = new ArrayList();
                ArrayList sortedOrdinals = new ArrayList();
                int i2;


                // Each property gets its declared order, or 0 when it has none, so all unmarked
                // properties share one rank.
                foreach (PropertyDescriptor prop in props)
                {
                    PropertyOrderAttribute a =
                        (PropertyOrderAttribute)prop.Attributes[typeof(PropertyOrderAttribute)];
                    if (a != null)
                        sortedOrdinals.Add(new PropertyOrderPair(prop.Name, a.Order));
                    else
                        sortedOrdinals.Add(new PropertyOrderPair(prop.Name, 0));
                }

                // The ordering comes from PropertyOrderPair's comparison. The resulting name list
                // is handed to Sort, which places the named properties first in that sequence.
                sortedOrdinals.Sort();

                for (i2 = 0; i2 < sortedOrdinals.Count; i2++)
                    sortedNames.Add(((PropertyOrderPair)sortedOrdinals[i2]).Name);

                props = props.Sort((string[])sortedNames.ToArray(typeof(string)));

                // Wrapping happens after sorting so each GlobalizedPropertyDescriptor keeps its
                // sorted position. Every wrapper here is new, so its attribute cache starts empty.
                this.globalizedProps = new PropertyDescriptorCollection(null);
                foreach (PropertyDescriptor p in props)
                    globalizedProps.Add(new GlobalizedPropertyDescriptor(p));
                // The flag is shared by all instances and cleared by whichever object rebuilds
                // first. Other objects that already have a cache keep their old order until that
                // cache is cleared.
                if (commonDefs.sortProperties)
                    commonDefs.sortProperties = false;
            }

            return globalizedProps;
        }

        //This is another overloaded GetProperties method. This one gets called by .NET
        //when it wants to get the properties of this object without any attributes applied.
        public PropertyDescriptorCollection GetProperties()
        {
            // Same rebuild as the attributes overload, without an attribute filter.
            if (globalizedProps == null || commonDefs.sortProperties)
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this, true);
                ArrayList sortedNames = new ArrayList();
                ArrayList sortedOrdinals = new ArrayList();

                foreach (PropertyDescriptor prop in props)
                {
                    PropertyOrderAttribute a =
                        (PropertyOrderAttribute)prop.Attributes[typeof(PropertyOrderAttribute)];
                    if (a != null)
                        sortedOrdinals.Add(new PropertyOrderPair(prop.Name, a.Order));
                    else
                        sortedOrdinals.Add(new PropertyOrderPair(prop.Name, 0));
                }

                sortedOrdinals.Sort();

                for (int i = 0; i < sortedOrdinals.Count; i++)
                    sortedNames.Add(((PropertyOrderPair)sortedOrdinals[i]).Name);

                props = props.Sort((string[])sortedNames.ToArray(typeof(string)));

                globalizedProps = new PropertyDescriptorCollection(null);
                foreach (PropertyDescriptor p in props)
                    globalizedProps.Add(new GlobalizedPropertyDescriptor(p));
                if (commonDefs.sortProperties)
                    commonDefs.sortProperties = false;
            }

            return globalizedProps;
        }

        /// <summary>
        /// Gets the property owner.
        /// </summary>
        /// <param name="pd">The pd.</param>
        /// <returns></returns>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The grid reads and writes every property on this object itself.
            return this;
        }

        public string GetClassName()
        {
            // This method and the ones below pass true so TypeDescriptor uses the type's default
            // metadata rather than calling back into this object.
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Sets the property visibility.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <param name="Value">if set to <c>true</c> [value].</param>
        public void SetPropertyVisibility(string propName, bool Value)
        {
            // Builds globalizedProps if needed before looking up the property by name. An unknown
            // name does nothing.
            this.GetProperties();
            PropertyDescriptor theProp = globalizedProps[propName];
            if (theProp != null)
            {

                // Expects the property to carry a BrowsableAttribute. Because that attribute
                // exposes no setter, its private field, named by commonDefs.BrowsableField, is
                // overwritten through reflection.
                BrowsableAttribute verified =
                    (BrowsableAttribute)theProp.Attributes[typeof(BrowsableAttribute)];

                var type = verified.GetType();
                var field = type.GetField(commonDefs.BrowsableField, BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                field.SetValue(verified, Value);

            }
        }

        /// <summary>
        /// Sets the property read only.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <param name="Value">if set to <c>true</c> [value].</param>
        public void SetPropertyReadOnly(string propName, bool Value)
        {
            // Same approach as SetPropertyVisibility, applied to the property's ReadOnlyAttribute
            // through the field named by commonDefs.ReadOnlyField. The property must carry that
            // attribute.
            this.GetProperties();
            PropertyDescriptor theProp = globalizedProps[propName];
            if (theProp != null)
            {

                ReadOnlyAttribute verified =
                    (ReadOnlyAttribute)theProp.Attributes[typeof(ReadOnlyAttribute)];

                var type = verified.GetType();
                var field = type.GetField(commonDefs.ReadOnlyField, BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                field.SetValue(verified, Value);

            }
        }

        /// <summary>
        /// Sets the property order.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <param name="Value">The value.</param>
        public void SetPropertyOrder(string propName, int Value)
        {
            this.GetProperties();
            PropertyDescriptor theProp = globalizedProps[propName];
            if (theProp != null)
            {

                PropertyOrderAttribute verified =
                    (PropertyOrderAttribute)theProp.Attributes[typeof(PropertyOrderAttribute)];

                // An existing PropertyOrderAttribute is changed in place on the instance the
                // descriptor returns.
                if (verified != null)
                {
                    verified.Order = Value;
                }
                else
                {
                    try
                    {
                        // Use reflection to replace all the attributes for the
                        // specified property
                        AttributeCollection attributes = theProp.Attributes;

                        // Both possible private field names for AttributeCollection's internal
                        // array are tried. When neither exists, or any step throws, the new order
                        // is silently dropped and the re-sort below sees the old one.
                        FieldInfo myAttributes = 
                            typeof(AttributeCollection).GetField("attributes", BindingFlags.Instance | BindingFlags.NonPublic) 
                            ?? typeof(AttributeCollection).GetField("_attributes", BindingFlags.Instance | BindingFlags.NonPublic);

                        if (myAttributes != null)
                        {
                            Attribute[] attrs = (Attribute[])myAttributes.GetValue(attributes);
                            // The array is copied into one that is a slot larger and the new
                            // PropertyOrderAttribute is appended. The array is then written back,
                            // so the same collection object now reports the attribute.
                            Attribute[] setattrs = new Attribute[attrs.Length + 1];

                            attrs.CopyTo(setattrs, 0);
                            setattrs[attrs.Length] = new PropertyOrderAttribute(Value);

                            myAttributes.SetValue(attributes, setattrs);
                        }
                    }
                    catch (Exception)
                    {
                    }

                }
                // Now that we have updated the attribute for this particular
                // property, we need to sort again
                ArrayList sortedNames = new ArrayList();
                ArrayList sortedOrdinals = new ArrayList();

                // Re-sorts the existing wrappers instead of rebuilding them, so attribute changes
                // made through these descriptors stay in place.
                foreach (PropertyDescriptor prop in globalizedProps)
                {
                    PropertyOrderAttribute a =
                        (PropertyOrderAttribute)prop.Attributes[typeof(PropertyOrderAttribute)];
                    if (a != null)
                        sortedOrdinals.Add(new PropertyOrderPair(prop.Name, a.Order));
                    else
                        sortedOrdinals.Add(new PropertyOrderPair(prop.Name, 0));
                }
                sortedOrdinals.Sort();

                foreach (PropertyOrderPair p in sortedOrdinals)
                    sortedNames.Add(p.Name);

                // Sort returns a new collection, so the field is replaced. A later rebuild
                // triggered by sortProperties or CleanSavedProperties rereads the attributes from
                // scratch.
                globalizedProps = globalizedProps.Sort((string[])sortedNames.ToArray(typeof(string)));
            }
        }
    }
}
