using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Globalization;
using commComponents;
using sysComponents;

namespace UIComponents
{
	/// <summary>
	/// Grid dropdown of the system objects of type T found through the owner's searchObjByType delegate.
	/// Values convert to and from the gateway name.
	/// </summary>
	public class UIGatewayConverter<T> : ExpandableObjectConverter
	{
		private List<object> m_list;

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		//sets the combobox to have a dropdown list
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// se la classe è derivata dalla UIflashObj allora dev'essere
			// una gestita dal framework
			if (context.Instance.GetType().IsSubclassOf(typeof(UIflashObj)))
			{
				//inizializzo la lista di nodi
				object instance = context.Instance;
				// Reflection only finds a public field on the instance's base type or above.
				FieldInfo fieldInfo = instance.GetType().BaseType.GetField("searchObjByType");
				//se non ne trovo l'metodo searchObjByType non posso cercare nulla per la creazione della lista
				if (fieldInfo != null)
				{
					d_searchObjByType searchMethod = (d_searchObjByType)fieldInfo.GetValue(instance);
					m_list = searchMethod(typeof(T), true);
				}
			}

			// Always true, even when no list was built. m_list then keeps its earlier contents or
			// stays null.
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Uses the list cached by the last GetStandardValuesSupported call.
			return new StandardValuesCollection(m_list);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value != null && destinationType == typeof(string) && value.GetType() == typeof(T))
			{
				// Names are the key back in ConvertFrom, so with duplicate names the first gateway
				// in the list wins.
				return ((dynamic)value).name;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}

			return base.CanConvertFrom(context, sourceType);
		} //brace CanConvertFrom extends

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				try
				{
					// An empty string means no gateway. An unmatched name falls through to the
					// base converter.
					if (value.ToString().Length > 0)
						foreach (object item in m_list)
						{
							if (item.GetType() == typeof(T) && ((dynamic)item).name == value.ToString())
							{
								return item;
							}
						}
					else
					{
						return null;
					}
				}
				catch
				{
					// Any failure in the lookup, such as a null list, is rethrown as
					// ArgumentException.
					throw new ArgumentException("Can not convert '" + (string)value);
				}
			}

			return base.ConvertFrom(context, culture, value);
		} //brace ConvertFrom extends
	} //brace GatewayEthernetConverter extends
}
