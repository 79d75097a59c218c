/*
 * Supplies the property-grid drop-down for choosing one command instance of the Z-Wave node
 * assigned to a UI object, and converts between instances and their ToString text.
 * GetStandardValues reads the edited object's zwave_node property through reflection. It then
 * fills the shared m_list with the node's command instances whose CommandInstanceId suits the
 * object's type: lamps split by dimm mode, rollers, analog values, and comfort objects, where the
 * edited property's name also decides. ConvertFrom matches text against m_list and builds it only
 * on first use, so otherwise it relies on the list from the latest GetStandardValues call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace UIComponents
{
    /// <summary>
    /// Classe per il converter del tipo Combobox di una ZWaveCommandInstance
    /// </summary>
    public class UIZWaveCommandInstanceConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Candidates from the latest GetStandardValues call, read again by ConvertFrom, so the
        /// list is shared across calls and across edited objects.
        /// </summary>
        private List<sysComponents.SysZWaveController.SysZWaveCommandInstance> m_list;
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // False keeps the grid from expanding an instance into sub-properties.
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // True makes the grid show a drop-down filled by GetStandardValues.
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // context and its Instance are used without null checks, so a grid context bound to an
            // object is required.
            object uiObj = context.Instance;
            Type objType = uiObj.GetType();
            // If the object has no public zwave_node property, m_list is neither recreated nor
            // filtered and keeps its previous contents.
            PropertyInfo pInfo = objType.GetProperty("zwave_node");
            sysComponents.SysZWaveController.SysZWaveNode zwave_node = null;
            if (pInfo != null)
            {
                //preleviamo il nodo
                m_list = new List<sysComponents.SysZWaveController.SysZWaveCommandInstance>();
                // The list is recreated before filtering; a null node leaves it empty, and so does
                // an object type that no branch below handles.
                zwave_node = (sysComponents.SysZWaveController.SysZWaveNode)pInfo.GetValue(uiObj, null);

                if (zwave_node != null)
                {
                    //filtriamo in base al serviceId
                    //SWITCH BINARY
                    if (context.Instance.GetType() == typeof(UILampada) || context.Instance.GetType().IsSubclassOf(typeof(UILampada)))
                    {
                        UILampada selObj = (UILampada)uiObj;
                        // Dimmable lamps are offered only id 38 instances flagged as dimmers;
                        // other lamp modes get ids 37, 32, 0x71 and 48 instead.
                        if (selObj.acc_type == UILampadaAccType.dimm)
                        {
                            foreach (sysComponents.SysZWaveController.SysZWaveCommandInstance ci in zwave_node._CommandInstances)
                            {
                                if (ci.CommandInstanceId == 38)
                                {
                                    // Assumes every instance with id 38 is a
                                    // SysZWaveCommandInstanceSwitchMultilevel; any other type with
                                    // that id throws InvalidCastException.
                                    sysComponents.SysZWaveCommandInstanceSwitchMultilevel tmpCiBin = (sysComponents.SysZWaveCommandInstanceSwitchMultilevel)ci;
                                    if (tmpCiBin.is_dimmer)
                                    {
                                        m_list.Add(ci);
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (sysComponents.SysZWaveController.SysZWaveCommandInstance ci in zwave_node._CommandInstances)
                            {
                                if (ci.CommandInstanceId == 37)
                                {
                                    m_list.Add(ci);
                                }
                                else if (ci.CommandInstanceId == 32)
                                {
                                    m_list.Add(ci);
                                }
                                else if (ci._CommandInstanceId == 0x71) //NOTIFICATION
                                {
                                    m_list.Add(ci);
                                }
                                else if (ci._CommandInstanceId == 48) //SENSOR BINARY
                                {
                                    m_list.Add(ci);
                                }
                            }
                        }
                    }
                    //ROLLER
                    else if (context.Instance.GetType() == typeof(UIRoller) || context.Instance.GetType().IsSubclassOf(typeof(UIRoller)))
                    {
                        // Rollers take the opposite subset of id 38, the instances whose is_dimmer
                        // flag is false.
                        foreach (sysComponents.SysZWaveController.SysZWaveCommandInstance ci in zwave_node._CommandInstances)
                        {
                            if (ci.CommandInstanceId == 38)
                            {
                                sysComponents.SysZWaveCommandInstanceSwitchMultilevel tmpCiBin = (sysComponents.SysZWaveCommandInstanceSwitchMultilevel)ci;
                                if (!tmpCiBin.is_dimmer)    //per le tapparelle, nessun dimmer
                                {
                                    m_list.Add(ci);
                                }
                            }
                        }
                    }
                    //DIMMING ANALOG
                    else if (context.Instance.GetType() == typeof(UIAnalogVal) || context.Instance.GetType().IsSubclassOf(typeof(UIAnalogVal)))
                    {
                        // Analog values accept ids 50, 49, 32, 67 and 128; the instance type is
                        // not checked, so no cast is involved.
                        foreach (sysComponents.SysZWaveController.SysZWaveCommandInstance ci in zwave_node._CommandInstances)
                        {
                            if (ci.CommandInstanceId == 50)
                            {
                                m_list.Add(ci);
                            }
                            else if (ci.CommandInstanceId == 49)
                            {
                                m_list.Add(ci);
                            }
                            else if (ci.CommandInstanceId == 32)
                            {
                                m_list.Add(ci);
                            }
                            else if (ci.CommandInstanceId == 67)//SETPOINT
                            {
                                m_list.Add(ci);
                            }
                            else if (ci.CommandInstanceId == 128)
                            {
                                m_list.Add(ci);
                            }
                        }
                    }
                    //COMFORT
                    else if (context.Instance.GetType() == typeof(UIComfort) || context.Instance.GetType().IsSubclassOf(typeof(UIComfort)))
                    {
                        // The same converter serves four comfort properties, and the edited
                        // property's name picks the subset: for example, editing
                        // zwave_instance_on_off lists the id 32 and id 37 instances, while
                        // zwave_instance_setpoint lists only id 67.
                        foreach (sysComponents.SysZWaveController.SysZWaveCommandInstance ci in zwave_node._CommandInstances)
                        {
                            if (ci.CommandInstanceId == 67)
                            {
                                if (context.PropertyDescriptor.Name == "zwave_instance_setpoint")
                                {
                                    m_list.Add(ci);
                                }
                            }
                            else if (ci.CommandInstanceId == 64)
                            {
                                if (context.PropertyDescriptor.Name == "zwave_instance_mode")
                                {
                                    m_list.Add(ci);
                                }
                            }
                            else if (ci.CommandInstanceId == 49)
                            {
                                if (context.PropertyDescriptor.Name == "zwave_instance_actual")
                                {
                                    m_list.Add(ci);
                                }
                            }
                            else if (ci.CommandInstanceId == 32)
                            {
                                if (context.PropertyDescriptor.Name == "zwave_instance_on_off")
                                {
                                    m_list.Add(ci);
                                }
                            }
                            else if (ci.CommandInstanceId == 37 && context.PropertyDescriptor.Name == "zwave_instance_on_off")
                            {
                                // Id 37 needs no inner check because the name test is already part
                                // of the condition above.
                                m_list.Add(ci);

                            }
                        }
                    }
                }
            }           
            // The grid gets the same list object that ConvertFrom will search later.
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
                // Needs the exact base type, so subclass instances such as the multilevel switch
                // go to the base conversion instead.
                if (value.GetType() == typeof(sysComponents.SysZWaveController.SysZWaveCommandInstance))
                {
                    sysComponents.SysZWaveController.SysZWaveCommandInstance tmpobj = (sysComponents.SysZWaveController.SysZWaveCommandInstance)value;
                    // The displayed text is ToString, the same text ConvertFrom compares against.
                    return tmpobj.ToString();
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
            string s = value as string;
            if (s != null)
            {
                try
                {
                    if (s.Length == 0)
                    {
                        // An empty string clears the selection to null.
                        return null;
                    }
                    if (m_list == null)
                    {
                        // Fills m_list only when it was never built; the returned collection
                        // itself is not used.
                        GetStandardValues(context);
                    }
                    foreach (sysComponents.SysZWaveController.SysZWaveCommandInstance val in m_list)
                    {
                        // Matches on ToString in list order, so if two instances print the same
                        // text, the first one is returned.
                        if (val.ToString() == value.ToString())
                        {
                            return val;
                        }
                    }
                    // Unmatched text is handed to the base converter, and a failure there or
                    // anywhere in this block turns into the ArgumentException below.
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
