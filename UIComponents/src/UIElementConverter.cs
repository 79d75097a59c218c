using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using sysComponents;

namespace UIComponents
{
    /// <summary>
    /// Grid dropdown of the elements that a widget's gateway holds: the owner is read from the
    /// widget's property (or method) ownerMember, its elements from the owner's property
    /// elementsMember (a dictionary's values or a list). An empty owner name takes the widget
    /// itself. Values convert to and from the element's displayMember, else its ToString.
    /// </summary>
    public class UIElementConverter<TElement> : ExpandableObjectConverter where TElement : class
    {
        private readonly string ownerMember;
        private readonly string elementsMember;
        private readonly string displayMember;

        /// <summary>
        /// The list built by the last GetStandardValues call; ConvertFrom searches only this list.
        /// </summary>
        private List<TElement> m_list = new List<TElement>();

        protected UIElementConverter(string ownerMember, string elementsMember, string displayMember = "name")
        {
            this.ownerMember = ownerMember;
            this.elementsMember = elementsMember;
            this.displayMember = displayMember;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            m_list = new List<TElement>();
            object owner = context?.Instance;
            if (owner != null && ownerMember.Length > 0)
            {
                Type type = owner.GetType();
                PropertyInfo property = type.GetProperty(ownerMember);
                MethodInfo method = property == null ? type.GetMethod(ownerMember, Type.EmptyTypes) : null;
                owner = property != null ? property.GetValue(owner, null) : method?.Invoke(owner, null);
            }
            object elements = owner?.GetType().GetProperty(elementsMember)?.GetValue(owner, null);
            IEnumerable items = elements is IDictionary dictionary ? dictionary.Values : elements as IEnumerable;
            if (items != null)
            {
                foreach (object item in items)
                {
                    if (item is TElement element)
                        m_list.Add(element);
                }
            }
            return new StandardValuesCollection(m_list);
        }

        private string DisplayText(object element)
        {
            PropertyInfo property = element.GetType().GetProperty(displayMember);
            return property != null ? Convert.ToString(property.GetValue(element, null)) : element.ToString();
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is TElement && destinationType == typeof(string))
                return DisplayText(value);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// An empty string clears the selection; with two elements of the same text the first wins.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                if (text.Length == 0)
                    return null;
                foreach (TElement element in m_list)
                {
                    if (DisplayText(element) == text)
                        return element;
                }
                throw new ArgumentException("Can not convert '" + text);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Shows the object picked on a remote site by its name; ElrivexMultiSiteObjectSelection picks it.
    /// </summary>
    public class ElrivexMultiSiteObjectConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is UIMultiSite multiSiteObject && destinationType == typeof(string))
                return multiSiteObject.name;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
