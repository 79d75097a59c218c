using System;

namespace commComponents
{
    /// <summary>
    /// One property of a property bag: how the grid shows and edits it (name, type, category, texts,
    /// default, the values a drop-down offers, editor and converter types) and the data its owner hangs on it.
    /// </summary>
    public class PropertySpec
    {
        public string Name { get; set; }
        public Type Type { get; set; }
        public string Category { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public object DefaultValue { get; set; }
        public Array ObjectList { get; set; }
        public Type EditorType { get; set; }
        public Type ConverterType { get; set; }
        public object Tag { get; set; }
        /// <summary>The object an editor opened on this property works for.</summary>
        public object Parent { get; set; }

        public PropertySpec(string name, Type type, string category, string displayName, string description,
            object defaultValue, Array objectList, Type editorType, Type converterType = null)
        {
            Name = name;
            Type = type;
            Category = category;
            DisplayName = displayName;
            Description = description;
            DefaultValue = defaultValue;
            ObjectList = objectList;
            EditorType = editorType;
            ConverterType = converterType;
        }
    }

    /// <summary>Carries the property a bag asks about and the value read or written for it.</summary>
    public class PropertySpecEventArgs : EventArgs
    {
        public PropertySpec Property { get; private set; }
        public object Value { get; set; }

        public PropertySpecEventArgs(PropertySpec property, object value)
        {
            Property = property;
            Value = value;
        }
    }
}
