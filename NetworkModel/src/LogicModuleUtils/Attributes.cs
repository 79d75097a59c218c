using System;

namespace LogicModuleUtils
{
    /// <summary>Marks a view-model property that the editor shows and edits itself.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IsCustomPropertyAttribute : Attribute
    {
        public IsCustomPropertyAttribute(bool isCustomProperty)
        {
            IsCustomProperty = isCustomProperty;
        }

        public bool IsCustomProperty { get; }
    }

    /// <summary>The resource key of a block's name.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NameAttribute : Attribute
    {
        public NameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>The picture of a block in the library.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ImageURIAttribute : Attribute
    {
        public ImageURIAttribute(string uri)
        {
            URI = uri;
        }

        public string URI { get; }
    }

    /// <summary>Marks a block whose times are shown without a time-period format.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DisplayWithoutTimePeriodFormatterAttribute : Attribute
    {
        public DisplayWithoutTimePeriodFormatterAttribute(bool value)
        {
            Value = value;
        }

        public bool Value { get; }
    }
}
