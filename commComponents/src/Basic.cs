/*
 * Shows enum properties in a WinForms property grid under translated text and sorts command tree
 * nodes. The two converters read texts from a resource base named after the enum's namespace and
 * type, under keys "t_" plus a value name, and map edited text back to a value by searching those
 * resources. GetStandardValuesSupported sets the enum type from the edited property, so any method
 * that needs it depends on that call or on the constructor that takes a type.
 * MyEnumExpandableConverter filters its list by the two attributes and an IDynamicHiddenEnum
 * instance. TrendLineSizeConverter cuts its list by the runtime type name of the object being
 * edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using System.Linq;

using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using System.Data;
using Ionic.Zip;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using UndoMethods;
using System.IO.MemoryMappedFiles;
using Newtonsoft.Json;
using Svg;

namespace commComponents
{
    /// <summary>
    /// Comparer for sorting a TreeView of command categories, folders and commands.
    /// </summary>
    public class CommandNodeSorter : IComparer
    {
        /// <summary>
        /// Both arguments are cast with "as" and read at once, so both must be TreeNode instances.
        /// A pair of nodes on different levels, or a root node with a non-root node, compares as 0.
        /// </summary>
        public int Compare(object t1, object t2)
        {
            TreeNode n1 = t1 as TreeNode;
            TreeNode n2 = t2 as TreeNode;
            
            // At root level, a tagged n1 sorts first, then a tagged n2; two untagged roots compare
            // by Name. On equal deeper levels, if both are tagged, leaves come before nodes with
            // children, two leaves compare by GenericCommandDesc.order (3 and 5 give -2, so 3
            // comes first), and two parents compare by Text. If either is untagged, parents come
            // before leaves, and each group compares by Name.
            if ((n1.Level == 0) && (n2.Level == 0))
            { 
                // directory/category
                if (n1.Tag != null)
                    return -1;
                else if (n2.Tag != null)
                    return 1;
                else
                    return string.Compare(n1.Name, n2.Name);
            }
            else if ((n1.Level > 0) && (n2.Level > 0) && (n1.Level == n2.Level))
            {
                // node
                if ((n1.Tag != null) && (n2.Tag != null))
                {
                    // command
                    if (n1.Nodes.Count == 0)
                        if (n2.Nodes.Count == 0)
                            return ((GenericCommandDesc)n1.Tag).order - ((GenericCommandDesc)n2.Tag).order;
                        else
                            return -1;
                    else if (n2.Nodes.Count == 0)
                        return 1;
                    else
                        return string.Compare(n1.Text, n2.Text);
                }
                else
                {
                    // subfolder
                    if (n1.Nodes.Count == 0)
                        if (n2.Nodes.Count == 0)
                            return string.Compare(n1.Name, n2.Name);
                        else
                            return 1;
                    else if (n2.Nodes.Count == 0)
                        return -1;
                    else
                        return string.Compare(n1.Name, n2.Name);
                }
            }
            else
            {
                // it should never happens
                return 0;
            }
        }
    }

    /// <summary>
    /// Values are matched with HashSet equality against boxed values of the property's enum type,
    /// so a plain integer never equals an enum value and hides nothing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HiddenEnumAttribute : Attribute
    {
        public object[] HiddenValues { get; }

        public HiddenEnumAttribute(params object[] hiddenValues)
        { 
           HiddenValues = hiddenValues; 
        }
    }

    /// <summary>
    /// Its presence alone turns on sorting by translated text, because the only constructor sets
    /// Alphabetical to true.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SortedEnumAttribute : Attribute
    {
        public bool Alphabetical { get; }

        public SortedEnumAttribute()
        {
            Alphabetical = true;
        }
    }

    /// <summary>
    /// Convertitore per gli enum: permette di mostrare tutti i valori nelle traduzioni
    /// Nelle risorse il campo da impostare deve essere in questo formato:
    /// t_traduzione = enum
    /// </summary>
    /// <example>t_Interno = ChimneyType.Interno</example>
    public class MyEnumExpandableConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Enum type being converted; null after the parameterless constructor until
        /// GetStandardValuesSupported runs.
        /// </summary>
        private Type m_type;

        private string res_string;

        /// <summary>
        /// Maps translated text to enum value. It is rebuilt on each GetStandardValues call.
        /// </summary>
        private OrderedDictionary m_table;

        public MyEnumExpandableConverter() { }

        public MyEnumExpandableConverter(Type propertyType)
        {
            m_type = propertyType;
            res_string = m_type.Namespace + ".Resources." + m_type.Name;
        }

        /// <summary>
        /// Returning false stops the grid from expanding the value into sub-properties, which
        /// ExpandableObjectConverter would otherwise offer.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) { return false; }

        /// <summary>
        /// Reads the type from the property being edited, so context and its PropertyDescriptor
        /// must not be null here.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            m_type = context.PropertyDescriptor.PropertyType;
            res_string = m_type.Namespace + ".Resources." + m_type.Name;

            return true;
        }

        /// <summary>
        /// Exclusive values make the grid offer a fixed drop-down list with no free typing.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        /// <summary>
        /// The list is built in steps: remove hidden values, keep only values that have a text,
        /// then optionally sort by that text.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Array based on the enum
            Array standard_enum_values = Enum.GetValues(m_type);
            var allowed_enum_values = new List<object>();

            // 1) static attribute [HiddenEnum]
            HashSet<object> hidden_set = null;

            // Static hidden values come from the attribute on the property; an empty array leaves
            // hidden_set null, so nothing is filtered.
            if ((context?.PropertyDescriptor?.Attributes[typeof(HiddenEnumAttribute)] is HiddenEnumAttribute hidden_attr) &&
                 (hidden_attr.HiddenValues != null) && (hidden_attr.HiddenValues.Length > 0))
            {
                hidden_set = new HashSet<object>(hidden_attr.HiddenValues);
            }

            // 2) dinamic hidden via interface IDynamicHiddenEnum
            if ((context?.Instance is IDynamicHiddenEnum dynamicObj) && (context?.PropertyDescriptor != null))
            {
                // The edited object can hide more values per property name. These join the static
                // ones, and null entries are skipped.
                var dynamicHidden = dynamicObj.GetDynamicHiddenEnumValues(context.PropertyDescriptor.Name);
                
                if (dynamicHidden != null) 
                {
                    if (hidden_set == null)
                        hidden_set = new HashSet<object>();

                    foreach (var v in dynamicHidden)
                    {
                        if (v != null)
                            hidden_set.Add(v);
                    }
                }
            }

            // Filtra i valori standard
            foreach (object standard_value in standard_enum_values)
            {
                if (hidden_set == null || !hidden_set.Contains(standard_value))
                    allowed_enum_values.Add(standard_value);
            }

            m_table = new OrderedDictionary();
            // Texts are looked up in the assembly that defines the enum.
            var rm = new ResourceManager(res_string, Assembly.GetAssembly(m_type));

            foreach (object value in allowed_enum_values)
            {
                try
                {
                    // A value with no text is left out of the list rather than shown by name. If
                    // two values share a text, Add throws on the duplicate key, the empty catch
                    // swallows it, and only the first value stays.
                    string str_value = TextOf(value, rm);

                    if (str_value != null)
                        m_table.Add(str_value, value);
                }
                catch { }
            }

            // 3) si parte con ordinamento alphabeticamente solo se impostato esplicitamente
            if (context?.PropertyDescriptor?.Attributes[typeof(SortedEnumAttribute)] is SortedEnumAttribute sorted_enums_attr && 
                sorted_enums_attr.Alphabetical)
            {
               var sorted = new OrderedDictionary();
                
                // Orders by the text with the default string comparer, so "Basso", "Alto" become
                // "Alto", "Basso".
                foreach (System.Collections.DictionaryEntry kvp in m_table.Cast<System.Collections.DictionaryEntry>().OrderBy(e => e.Key.ToString()))
                {
                    sorted.Add(kvp.Key, kvp.Value);
                }
                 m_table = sorted;     
            }

            // Values come back in the dictionary's order: enum order, or text order when sorted.
            return new StandardValuesCollection(m_table.Values);
        }

        /// <summary>
        /// The text of value, or null: where an enum gives one value several names, ToString may
        /// return one without a text, so the first of its names that has one is taken.
        /// </summary>
        private string TextOf(object value, ResourceManager rm)
        {
            // Example: with enum { A = 1, B = 1 } and only "t_B" in the resources, a lookup under
            // ToString's name can fail. Each name is then parsed, those equal to the value are
            // kept, and the text of B is returned.
            return rm.GetString("t_" + value) ?? Enum.GetNames(m_type).Where(n => Enum.Parse(m_type, n).Equals(value)).Select(n => rm.GetString("t_" + n)).FirstOrDefault(t => t != null);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == m_type)
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // A null value shows as an empty string rather than an enum text.
            if (value == null)
                return string.Empty;

            if ((destinationType == typeof(string)) && 
                (value.GetType() == m_type))
            {
                var rm = new ResourceManager(res_string, Assembly.GetAssembly(m_type));

                try
                {
                    // Can return null when no name of the value has a text.
                    return TextOf(value, rm);
                }
                catch (Exception)
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A null input gives an empty string, not an enum value.
            if (value == null)
                return string.Empty;

            if (value is string)
            {
                try
                {
                    if (value.ToString().Length > 0)
                    {
                        var rm = new ResourceManager(res_string, Assembly.GetAssembly(m_type));
                        // Scans every entry of the resource set for the culture, creating it and
                        // falling back to parent cultures. The first string resource whose text
                        // matches exactly gives its key. Dropping the first two characters removes
                        // "t_", so "Interno" stored under "t_Interno" parses to the Interno value.
                        System.Collections.IDictionaryEnumerator enumerator = rm.GetResourceSet(culture, true, true).GetEnumerator();

                        while (enumerator.MoveNext())
                        {
                            if ((enumerator.Value.GetType() == typeof(string)) && String.Compare(enumerator.Value.ToString(), value.ToString()) == 0)
                            {
                                value = enumerator.Key.ToString().Substring(2);
                                return Enum.Parse(m_type, value.ToString());
                            }
                        }
                    }

                    // An empty string, or text that matches no resource, gives the first value of
                    // Enum.GetValues, which is the lowest underlying value.
                    return Enum.GetValues(m_type).GetValue(0);
                }
                catch
                {
                    // Any failure, such as a matched key shorter than two characters or a name
                    // that does not parse, comes out as an ArgumentException quoting the text.
                    throw new ArgumentException("Can not convert '" + (string)value + "' to type " + m_type.Name);
                }
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
    
    /// <summary>
    /// Uses the same resource texts and reverse lookup as MyEnumExpandableConverter, but skips
    /// hidden values, sorting and the lookup by other names of a value. Its list depends on which
    /// trend line type is edited.
    /// </summary>
    public class TrendLineSizeConverter : ExpandableObjectConverter
    {
        private Type m_type;

        private string res_string;

        private OrderedDictionary m_table;

        public TrendLineSizeConverter() { }

        public TrendLineSizeConverter(Type propertyType)
        {
            m_type = propertyType;
            res_string = m_type.Namespace + ".Resources." + m_type.Name;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context) { return false; }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            m_type = context.PropertyDescriptor.PropertyType;
            res_string = m_type.Namespace + ".Resources." + m_type.Name;

            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var Comp = context.Instance;

            // When the instance is a collection, as happens when several objects are selected
            // together, no list is offered.
            if (typeof(IEnumerable).IsAssignableFrom(Comp.GetType()))
                return null;

            Array et;
            et = Enum.GetValues(m_type);

            switch (Comp.GetType().Name)
            {
                case "UILampadaTrendLine":
                case "UISceneryTrendLine":
                case "UIRollerTrendLine":
                case "UIGenericButtonTrendLine":
                case "UIAnalogValTrendLine":
                    // These types get only the values at positions 0 and 1 of Enum.GetValues,
                    // which is ordered by underlying value.
                    et = new Object[] { Enum.GetValues(m_type).GetValue(0), Enum.GetValues(m_type).GetValue(1) };
                    break;
                case "UICameraTrendLine":
                case "UILedRGBTrendLine":
                case "UIMeteoTrendLine":
                    // These types get positions 0 and 2, leaving out position 1.
                    et = new Object[] { Enum.GetValues(m_type).GetValue(0), Enum.GetValues(m_type).GetValue(2) };
                    break;
                case "UIGenericFeedbackTrendLine":
                case "UIScheduleTrendLine":
                // The named types and any type not listed keep every enum value.
                default:
                    break;
            }

            m_table = new OrderedDictionary();
            var rm = new ResourceManager(res_string, Assembly.GetAssembly(m_type));

            foreach (object value in et)
            {
                // Only the ToString name is looked up, so a value whose name has no "t_" resource
                // is left out.
                string key = value.ToString();

                try
                {
                    string str_value = rm.GetString("t_" + key);

                    // A text shared by two values makes Add throw; the exception is swallowed and
                    // the first value stays.
                    if (str_value != null)
                        m_table.Add(str_value, value);
                }
                catch (Exception)
                {
                }
            }

            return new StandardValuesCollection(m_table.Values);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == m_type)
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            object ret;
            if (value != null)
            {
                if ((destinationType == typeof(string)) && (value.GetType() == m_type))
                {
                    var key = value.ToString();
                    var rm = new ResourceManager(res_string, Assembly.GetAssembly(m_type));

                    try
                    {
                        // Gives null when the name has no text.
                        ret = rm.GetString("t_" + key.ToString());
                    }
                    catch (Exception)
                    {
                        ret = base.ConvertTo(context, culture, value, destinationType);
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            else
            {
                // A null value shows as an empty string.
                return string.Empty;
            }
            return ret;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value != null)
            {
                if (value is string)
                {
                    try
                    {
                        if (value.ToString().Length > 0)
                        {
                            var rm = new ResourceManager(res_string, Assembly.GetAssembly(m_type));
                            System.Collections.IDictionaryEnumerator etd;
                            // Same reverse lookup as in MyEnumExpandableConverter: the first
                            // string resource equal to the text gives its key minus the "t_"
                            // prefix, which is parsed as an enum name.
                            etd = rm.GetResourceSet(culture, true, true).GetEnumerator();
                            while (etd.MoveNext())
                            {
                                if ((etd.Value.GetType() == typeof(string)) && (String.Compare(etd.Value.ToString(), value.ToString()) == 0))
                                {
                                    value = etd.Key.ToString().Substring(2);
                                    return Enum.Parse(m_type, value.ToString());
                                }
                            }
                        }
                        // An empty or unmatched text gives the value with the lowest underlying
                        // number.
                        return Enum.GetValues(m_type).GetValue(0);
                    }
                    catch
                    {
                        throw new ArgumentException("Can not convert '" + (string)value + "' to type " + m_type.Name);
                    }
                }
                return base.ConvertFrom(context, culture, value);
            }
            else
            {
                // A null input gives an empty string rather than an enum value.
                return string.Empty;
            }
        }
    }
}
