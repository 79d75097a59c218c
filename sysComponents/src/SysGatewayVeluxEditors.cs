using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using CyvoDex;

namespace sysComponents
{
    /// <summary>
    /// The "..." of LastConnection: connects to the gateway in the background and reads its nodes
    /// and groups (SysGatewayVelux.ExecuteConnection); the value is set when it succeeds.
    /// </summary>
    public class SysGatewayVeluxConnectEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            (context?.Instance as SysGatewayVelux)?.ExecuteConnection();
            return value;
        }
    }

    /// <summary>
    /// Shows LastConnection, kept as a file time, as a local date and time; empty until the first
    /// connection.
    /// </summary>
    public class SysGatewayVeluxConnectConverter : StringConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            long fileTime;
            if (destinationType == typeof(string) && long.TryParse(value as string, out fileTime))
                return DateTime.FromFileTime(fileTime).ToString(culture);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Dropdown of what the element's gateway read on its last connection, shown by ToString.
    /// </summary>
    public abstract class SysGatewayVeluxSelectionConverter<T> : TypeConverter where T : class
    {
        private List<T> m_list = new List<T>();

        protected abstract IEnumerable Items(SysGatewayVelux gateway);

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            m_list = new List<T>();
            SysGatewayVelux gateway = (context?.Instance as SysGatewayVeluxElement)?.parent;
            IEnumerable items = gateway == null ? null : Items(gateway);
            if (items != null)
            {
                foreach (object item in items)
                    m_list.Add((T)item);
            }
            return new StandardValuesCollection(m_list);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Empty text clears the selection; otherwise the first item of the last list with that text.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                if (text.Length == 0)
                    return null;
                T item = m_list.Find(i => i.ToString() == text);
                if (item == null)
                    throw new ArgumentException("Can not convert '" + text);
                return item;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    public class SysGatewayVeluxNodeSelectionEditor : SysGatewayVeluxSelectionConverter<SytemexNode>
    {
        protected override IEnumerable Items(SysGatewayVelux gateway) { return gateway.Nodes?.Values; }
    }

    public class SysGatewayVeluxGroupSelectionEditor : SysGatewayVeluxSelectionConverter<SytemexGroup>
    {
        protected override IEnumerable Items(SysGatewayVelux gateway) { return gateway.Groups?.Values; }
    }
}
