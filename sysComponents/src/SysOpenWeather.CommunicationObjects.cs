/*
 * Builds and records the KNX communication objects of the OpenWeather component by reflecting over
 * its instance fields of type CommunicationObject. generateCommunicationObj creates these objects.
 * generateCommunicationObjPost and updateNodeForServer write each object's index into the XML node
 * under the field's name, and generateCommunicationObjForStatus looks one up by field name.
 * updateNode writes the component's own settings, and the server variant calls it before adding
 * the indexes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using System.Globalization;

namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {
        /// <summary>
        /// Runs once the objects exist. It writes the index of every non-null communication-object
        /// field as an attribute named after the field, then passes the same element to
        /// updateNodeForServer, which writes the settings and sets those index attributes again.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            foreach (FieldInfo finfo in typeof(SysOpenWeather).GetFields(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (finfo.FieldType.Equals(typeof(CommunicationObject)))
                {
                    CommunicationObject elem = (CommunicationObject)finfo.GetValue(this);
                    if (elem != null)
                    {
                        ((XmlElement)oggetto).SetAttribute(finfo.Name, elem._index.ToString());
                    }
                }
            }
            XmlElement child = (XmlElement)oggetto;
            updateNodeForServer(ref child);
        }

        /// <summary>
        /// Matches the field name exactly, case included. It returns null when no field has that
        /// name or when the field is still unset.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {
            foreach (FieldInfo finfo in typeof(SysOpenWeather).GetFields(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (finfo.FieldType.Equals(typeof(CommunicationObject)))
                {
                    if (finfo.Name == comm_obj_name)
                    {
                        CommunicationObject elem = (CommunicationObject)finfo.GetValue(this);
                        if (elem != null)
                        {
                            return elem;
                        }
                    }
                }
            }
            return null;
        }

        public bool generateCommunicationObj(XmlNode xmlNode, ArrayList comm_objects, Hashtable etsHashtable)
        {

            // Field names decide the handling. Names containing knx_refresh or knx_setDay are
            // built from the first group of knx_refresh or knx_dinamic_set_day, and only when that
            // group list is not empty. Any other name containing knx is left untouched.
            foreach (System.Reflection.FieldInfo finfo in typeof(SysOpenWeather).GetFields(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (finfo.FieldType.Equals(typeof(CommunicationObject)))
                {
                    if (finfo.Name.Contains("knx_refresh"))
                    {
                        if (knx_refresh.groups.Count > 0)
                        {
                            CommunicationObject obj = GenericComponent.KnxGroupIntoCommObjExt(this, knx_refresh.groups[0].RawAddress, knx_refresh.groups[0].ToString(), false, CommunicationObject.ObjFunctionType.Refresh, comm_objects, etsHashtable, null, false);
                            finfo.SetValue(this, obj);

                        }
                    }
                    if (finfo.Name.Contains("knx_setDay"))
                    {
                        if (knx_dinamic_set_day.groups.Count > 0)
                        {
                            CommunicationObject obj = GenericComponent.KnxGroupIntoCommObjExt(this, knx_dinamic_set_day.groups[0].RawAddress, knx_dinamic_set_day.groups[0].ToString(), false, CommunicationObject.ObjFunctionType.DayNight, comm_objects, etsHashtable, null, false);
                            finfo.SetValue(this, obj);
                        }
                    }
                    else if (!finfo.Name.Contains("knx"))
                    {
                        CommunicationObject co_new = new CommunicationObject();
                        co_new._type = CommunicationObject.ObjType.Input1Bit;
                        co_new._index = comm_objects.Add(co_new);
                        ((XmlElement)xmlNode).SetAttribute(finfo.Name, co_new._index.ToString());
                        finfo.SetValue(this, co_new);
                    }
                }
            }
            // Returns true on every path.
            return true;
        }

        public override void removeCommandDescs()
        {
            // Removes this component's command entries from the system, matched by its HTML name
            // and index.
            removeCommandsFromSystemByObjectHtmlNameAndIndex(this.getHtmlName(), this.index);
        }

        public override void removeStatusDescs()
        {
            removeStatusFromSystemByObjectHtmlNameAndIndex(this.getHtmlName(), this.index);
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute(_apiKeyTag, ApiKey);
            // Coordinates are rounded to four decimals and written with the invariant culture, so
            // 45.123456 becomes "45.1235" and 12.5 stays "12.5", always with a dot as the
            // separator.
            node.SetAttribute(_latitudeTag, Math.Round(latitude, 4).ToString("0.####", CultureInfo.InvariantCulture));
            node.SetAttribute(_longitudeTag, Math.Round(longitude, 4).ToString("0.####", CultureInfo.InvariantCulture));
            // Language and unit of measure are saved as their enum integer values.
            node.SetAttribute(_languageTag, ((int)Language).ToString());
            node.SetAttribute(_unitOfMeasureTag, ((int)UnitOfMeasure).ToString());
            node.SetAttribute("CallEveryHour", MaxCallsEveryHour.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("use_gateway", this.use_gateway.ToString());
            node.SetAttribute("UseSystemPosition", _UseSystemPosition.ToString());
        }

        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            foreach (FieldInfo finfo in typeof(SysOpenWeather).GetFields(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (finfo.FieldType.Equals(typeof(CommunicationObject)))
                {
                    CommunicationObject elem = (CommunicationObject)finfo.GetValue(this);
                    if (elem != null)
                    {
                        node.SetAttribute(finfo.Name, elem._index.ToString());
                    }
                }
            }
        }
    }
}
