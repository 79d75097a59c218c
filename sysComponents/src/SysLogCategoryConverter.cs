/*
 * Lets a property grid choose a SysLogCategory by its name. The list of choices is the categories
 * of the SysLogManager returned by the edited object's "parent" property. GetStandardValues reads
 * that list through reflection and caches it in m_list. ConvertFrom reuses the cached list to turn
 * typed or picked text back into a category, and builds the list first if it is missing. ConvertTo
 * shows a category as its name.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using Utils;
using commComponents;
using sysComponents.Resources;
using System.Drawing.Design;
using System.Windows.Forms;
using UndoMethods;
using System.Globalization;
using System.Data;
using System.Data.Common;
using commComponents.CustomAttributes;

namespace sysComponents
{
	public class SysLogCategoryConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Filled by GetStandardValues, which ConvertFrom also calls when the list has not
		/// been built yet.
		/// </summary>
		private List<SysLogCategory> m_list;

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// No sub-properties are offered, even though the base class is
			// ExpandableObjectConverter.
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			object Instance = context.Instance;
			// The lookup is by the literal property name "parent", and its value must be a
			// SysLogManager for the cast below to succeed.
			PropertyInfo propertyInfo = Instance.GetType().GetProperty("parent");
			SysLogManager m_manager = null;
			if ( propertyInfo != null )
			{
				m_manager = (SysLogManager)propertyInfo.GetValue(Instance, null);
				if ( m_manager != null )
				{
					// This is a snapshot of the manager's categories, so categories added later
					// appear only after this method runs again.
					m_list = new List<SysLogCategory>(m_manager._categories.Values);
				}
				else
				{
					m_list = new List<SysLogCategory>();
				}
			}

			return new StandardValuesCollection(m_list);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			else
			{
				return base.CanConvertTo(context, destinationType);
			}
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			// The check is an exact type match, so any other type is passed to the base converter.
			if (value != null && destinationType == typeof(string) && value.GetType() == typeof(SysLogCategory))
			{
				return ((SysLogCategory)value).name;
			}
			else
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(String))
			{
				return true;
			}
			else
			{
				return base.CanConvertFrom(context, sourceType);
			}
		}

		public override object ConvertFrom(ITypeDescriptorContext context,	CultureInfo culture, object value)
		{
			if (value is string)
			{
				try
				{
					// Empty text clears the selection by returning null.
					if (((string)value).Length == 0)
					{
						return null;
					}

					if (m_list == null && context != null)
					{
						GetStandardValues(context);
					}

					// Names are compared with ordinal, case-sensitive string equality. With
					// duplicate names, the first category in the list wins.
					foreach (SysLogCategory obj in m_list)
					{
						if (obj.name == value.ToString())
						{
							return obj;
						}
					}

					// Unmatched text goes to the base converter, whose exception is caught below
					// and rethrown as ArgumentException.
					return base.ConvertFrom(context, culture, value);
				}
				catch
				{
					throw new System.ArgumentException("Can not convert '" + (String)value);
				}
			}
			else
			{
				return base.ConvertFrom(context, culture, value);
			}
		}
	}
}
