using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using commComponents;

namespace sysComponents
{
    /// <summary>
    /// The properties of a bag, found by their name.
    /// </summary>
    public class PropertySpecCollection : List<PropertySpec>
    {
        public int IndexOf(string name)
        {
            // Returns -1 when no property has the name. With duplicate names the first one wins.
            return FindIndex(p => p.Name == name);
        }
    }

    /// <summary>
    /// An object whose properties are built at run time from PropertySpecs, for a property grid:
    /// reading and writing a property raise GetValue and SetValue, and the owner keeps the values.
    /// </summary>
    public class PropertyBag : ICustomTypeDescriptor
    {
        private readonly bool readOnly;

        public PropertySpecCollection Properties { get; } = new PropertySpecCollection();

        public object Tag { get; set; }

        public event PropertySpecEventHandler GetValue;

        public event PropertySpecEventHandler SetValue;

        /// <param name="readOnly">Whether the grid shows every property of the bag read-only.</param>
        public PropertyBag(bool readOnly)
        {
            this.readOnly = readOnly;
        }

        protected internal object OnGetValue(PropertySpec property)
        {
            // The result is the default value unless a GetValue handler replaces e.Value. With
            // several handlers, each one sees the value the previous one left.
            PropertySpecEventArgs e = new PropertySpecEventArgs(property, property.DefaultValue);
            GetValue?.Invoke(this, e);
            return e.Value;
        }

        protected internal void OnSetValue(PropertySpec property, object value)
        {
            // With no SetValue handler attached, the written value is dropped.
            SetValue?.Invoke(this, new PropertySpecEventArgs(property, value));
        }

        private class PropertySpecDescriptor : PropertyDescriptor
        {
            private readonly PropertyBag bag;
            private readonly PropertySpec spec;

            public PropertySpecDescriptor(PropertyBag bag, PropertySpec spec, Attribute[] attributes)
                : base(spec.Name, attributes)
            {
                this.bag = bag;
                this.spec = spec;
            }

            public override Type ComponentType => bag.GetType();
            /// <summary>
            /// Read-only applies to the whole bag, not to each spec.
            /// </summary>
            public override bool IsReadOnly => bag.readOnly;
            /// <summary>
            /// A spec without a type is shown as object.
            /// </summary>
            public override Type PropertyType => spec.Type ?? typeof(object);
            /// <summary>
            /// The grid offers no reset for these properties.
            /// </summary>
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;
            public override object GetValue(object component) => bag.OnGetValue(spec);
            public override void SetValue(object component, object value) => bag.OnSetValue(spec, value);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();
            foreach (PropertySpec spec in Properties)
            {
                List<Attribute> attrs = new List<Attribute>();
                // Only the spec fields that are set become attributes. A null field leaves the
                // grid's default for it.
                if (spec.Category != null)
                    attrs.Add(new CategoryAttribute(spec.Category));
                if (spec.DisplayName != null)
                    attrs.Add(new DisplayNameAttribute(spec.DisplayName));
                if (spec.Description != null)
                    attrs.Add(new DescriptionAttribute(spec.Description));
                if (spec.EditorType != null)
                    attrs.Add(new EditorAttribute(spec.EditorType, typeof(UITypeEditor)));
                if (spec.ConverterType != null)
                    attrs.Add(new TypeConverterAttribute(spec.ConverterType));
                descriptors.Add(new PropertySpecDescriptor(this, spec, attrs.ToArray()));
            }
            // Descriptors are rebuilt on every call, so changes to Properties appear the next time
            // the grid asks.
            return new PropertyDescriptorCollection(descriptors.ToArray());
        }

        public PropertyDescriptorCollection GetProperties() => GetProperties(new Attribute[0]);
        public AttributeCollection GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        public string GetClassName() => TypeDescriptor.GetClassName(this, true);
        public string GetComponentName() => TypeDescriptor.GetComponentName(this, true);
        public TypeConverter GetConverter() => TypeDescriptor.GetConverter(this, true);
        public EventDescriptor GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
        public PropertyDescriptor GetDefaultProperty() => null;
        public object GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
        public EventDescriptorCollection GetEvents() => TypeDescriptor.GetEvents(this, true);
        public EventDescriptorCollection GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, true);
        /// <summary>
        /// The bag itself is the component passed to the descriptors' GetValue and SetValue.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) => this;
    }
}
