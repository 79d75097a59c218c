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
				// Only tests whose index is still in the list get a name. Everything else converts
				// to null, not through the base.
				if (m_list.Any(t => t.index == test.index))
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
	public class UIGatewayEthernetConverter : UIGatewayConverter<SysEthernetGateway> { }
	public class UIAccessControlGatewayConverter : UIGatewayConverter<SysAccessControl> { }
	public class UIAlarmCentralConverter : UIGatewayConverter<SysSecDevice> { }
	public class UICdzDeviceControllerConverter : UIGatewayConverter<SysCDZController> { }
	public class UIChronoSwitchConverter : UIGatewayConverter<SysChronoSwitch> { }
	public class UIChronoTermoConverter : UIGatewayConverter<SysChronoTermo> { }
	public class UIDatabaseConverter : UIGatewayConverter<SysDatabase> { }
	public class UIDorvadorDeviceConverter : UIGatewayConverter<SysDorvadorDevice> { }
	public class UIGatewayBACnetConverter : UIGatewayConverter<SysGatewayBACNet> { }
	public class UIGatewayBelridorConverter : UIGatewayConverter<SysBelridorComp> { }
	public class UIGatewayDuoTecnoConverter : UIGatewayConverter<SysGatewayDuoTecno> { }
	public class UIGatewayHueConverter : UIGatewayConverter<SysGatewayHue> { }
	public class UIGatewayMqttClientConverter : UIGatewayConverter<SysGatewayMQTTClient> { }
	public class UIGatewayMyHomeConverter : UIGatewayConverter<SysGatewayMyHome> { }
	public class UIGatewayPhilioConverter : UIGatewayConverter<SysGatewayPhilio> { }
	public class UIGatewayVeluxConverter : UIGatewayConverter<SysGatewayVelux> { }
	public class UIIrrigationControllerConverter : UIGatewayConverter<SysIrrigation> { }
	public class UIPowerManagerControllerConverter : UIGatewayConverter<SysEnergyManager> { }
	public class UIRGBEditor : UIGatewayConverter<SysRGBLamp> { }
	public class UIZWaveCtrlConverter : UIGatewayConverter<SysZWaveController> { }
}
