/*
 * Supplies the property-grid drop-down for choosing a Hue gateway element on a UI object, showing
 * each element by its name and turning a chosen name back into the element. GetStandardValues
 * reads the edited object's gatewayHue property through reflection and, for lamp objects, fills
 * the shared m_list with the elements whose simulated type fits the lamp's mode. ConvertTo shows
 * an element as its name, and ConvertFrom searches m_list for that name. ConvertFrom builds the
 * list only if no call has built it yet, so it otherwise matches against whatever the most recent
 * GetStandardValues call produced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace UIComponents
{
    public class MyHueElementEditor : ExpandableObjectConverter
    {
        /// <summary>
        /// Candidates from the latest GetStandardValues call; ConvertFrom reads it as well, so it
        /// is state shared across calls and across edited objects.
        /// </summary>
        private List<sysComponents.SysGatewayHueElement> m_list;
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning false keeps the grid from expanding an element into sub-properties, so it
            // shows only as a single drop-down value.
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // True makes the grid ask GetStandardValues for the drop-down entries.
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // context and its Instance are dereferenced without checks, so this needs a grid
            // context bound to a real object.
            object uiObj = context.Instance;

            Type objType = uiObj.GetType();
            // Looks the property up by name on the runtime type; if the object has no public
            // gatewayHue property, m_list keeps its previous contents.
            PropertyInfo pInfo = objType.GetProperty("gatewayHue");
            sysComponents.SysGatewayHue gatewayHue = null;
            if (pInfo != null)
            {
                //preleviamo il nodo
                m_list = new List<sysComponents.SysGatewayHueElement>();
                // A fresh list replaces the old one before filtering, so entries from an earlier
                // object never carry over; a null gateway leaves it empty.
                gatewayHue = (sysComponents.SysGatewayHue)pInfo.GetValue(uiObj, null);

                if (gatewayHue != null)
                {
                    //LAMPADA
                    if (context.Instance.GetType() == typeof(UILampada) || context.Instance.GetType().IsSubclassOf(typeof(UILampada)))
                    {
                        // Only UILampada and its subclasses add entries; any other object type
                        // gets an empty list.
                        UILampada selObj = (UILampada)uiObj;
                        // Dimmable lamps are offered light and dimmer elements, and every other
                        // mode gets relay and momentaryPush elements, so each element appears
                        // under at most one mode.
                        if (selObj.acc_type == UILampadaAccType.dimm)
                        {
                            foreach (sysComponents.SysGatewayHueElement ci in gatewayHue.elements.Values)
                            {
                                if (ci.simulateType == sysComponents.SysGatewayHueElementSimulate.light || ci.simulateType == sysComponents.SysGatewayHueElementSimulate.dimmer)
                                {
                                    m_list.Add(ci);
                                }
                            }
                        }
                        else
                        {
                            foreach (sysComponents.SysGatewayHueElement ci in gatewayHue.elements.Values)
                            {
                                if (ci.simulateType == sysComponents.SysGatewayHueElementSimulate.relay || ci.simulateType == sysComponents.SysGatewayHueElementSimulate.momentaryPush)
                                {
                                    m_list.Add(ci);
                                }
                            }
                        }
                    }
                }
            }
            return new TypeConverter.StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
           object value, Type destinationType)
        {
            if ((value != null) && (destinationType == typeof(string)))
            {
                // Requires the exact type, so any other value, including a subclass instance, is
                // handed to the base conversion.
                if (value.GetType() == typeof(sysComponents.SysGatewayHueElement))
                {
                    sysComponents.SysGatewayHueElement tmpobj = (sysComponents.SysGatewayHueElement)value;
                    return tmpobj.name;
                }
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
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Non-string input skips the lookup and goes straight to the base converter.
            string s = value as string;
            if (s != null)
            {
                try
                {
                    // An empty string clears the selection to null rather than searching.
                    if (s.Length == 0)
                    {
                        return null;
                    }
                    if (m_list == null)
                    {
                        // Called only to fill m_list; its return value is not needed here.
                        GetStandardValues(context);
                    }
                    // Compares names in list order, so if two elements share a name the first one
                    // wins.
                    foreach (sysComponents.SysGatewayHueElement val in m_list)
                    {
                        if (val.name == value.ToString())
                        {
                            return val;
                        }
                    }
                    // Text that matches no name falls through to the base conversion; a failure
                    // there, or anything else thrown in this block, is replaced by the
                    // ArgumentException below.
                    return base.ConvertFrom(context, culture, value);
                }
                catch
                {
                    throw new ArgumentException("Can not convert '" + (string)value);
                }
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
