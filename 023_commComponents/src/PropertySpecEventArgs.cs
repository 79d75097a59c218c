using System;

namespace commComponents
{
    /// <summary>One property of a property bag, with the data its owner hangs on it.</summary>
    public class PropertySpec
    {
        public string Name { get; set; }
        public object Tag { get; set; }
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
