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
	/// Grid dropdown of the tests held by the project's tester checker, converted by name.
	/// </summary>
	public class UITestConverter : ExpandableObjectConverter
	{
		private List<SysTesterTest> m_list;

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
				FieldInfo fieldInfo = instance.GetType().BaseType.GetField("searchObjByType");
				//se non ne trovo l'metodo searchObjByType non posso cercare nulla per la creazione della lista
				if (fieldInfo != null)
				{
					// The list is rebuilt on each call and filled only when exactly one checker
					// exists.
					m_list = new List<SysTesterTest>();
					d_searchObjByType searchMethod = (d_searchObjByType)fieldInfo.GetValue(instance);
					List<object> list = searchMethod(typeof(SysTesterChecker), true);
					if (list != null && list.Count == 1)
					{
						SysTesterChecker checker = list[0] as SysTesterChecker;
						foreach (SysTesterTest test in checker.tests)
						{
							m_list.Add(test);
						}
					}
				}

				if (m_list != null && m_list.Count > 0)
				{
					return true;
				}
			}

			// The dropdown is offered only when at least one test was found.
			return false;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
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
			if (value != null && destinationType == typeof(string) && value.GetType() == typeof(SysTesterTest))
			{
				SysTesterTest test = (SysTesterTest)value;
				// Once the list is built, only tests whose index is still in it get a name.
				// Everything else converts to null, not through the base.
				if (m_list == null || m_list.Any(t => t.index == test.index))
				{
					return test.name;
				}
			}

			return null;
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
					if (value.ToString().Length > 0)
						foreach (object item in m_list)
						{
							// Assumes every item is a SysTesterTest. The first name match wins.
							if (((SysTesterTest)item).name == value.ToString())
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
					throw new ArgumentException("Can not convert '" + (string)value);
				}
			}

			return base.ConvertFrom(context, culture, value);
		} //brace ConvertFrom extends
	}
}
