/*
 * Sun tracker element that stores an azimuth offset and an icon type both on its XML node and in
 * the preview object. init reads both from the node, and the two property setters write them back
 * under the same attribute names. updatePropertyEditorWhenSelected hides inherited properties by
 * using reflection to clear the flag inside each one's BrowsableAttribute.
 * generateCommunicationObj has every tracker share one UINT32 communication object held on the
 * first SysComp; it creates and registers that object the first time it is needed.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using sysComponents;

namespace UIComponents
{
    [UIComponentPriority(5, 80, true)]
    public class UISunTracker : UIflashObj
    {
        /// <summary>
        /// Persisted as "azimut_offset" and sent to the preview as "offSetAzim".
        /// </summary>
        private float _AzimuthOffset;
        /// <summary>
        /// Persisted as the integer "house_type" and sent as "houseTypeIcon".
        /// </summary>
        private IconTypeEnum _IconType;


        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);

            XmlElement xel = (XmlElement)XmlCfg;

            xel.GetAttributeAsFloat("azimut_offset", ref this._AzimuthOffset);

            int iconType;
            xel.GetAttributeAsInt("house_type", out iconType);

            // Any integer is cast to the enum without a check that it names a member.
            this._IconType = (IconTypeEnum)iconType;

            CleanSavedProperties();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // Each hidden property works by fetching its BrowsableAttribute and setting the
            // private field named by commonDefs.BrowsableField to false through reflection.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);

            //Nascondo la scala
            BrowsableAttribute att = (BrowsableAttribute)properties["Scala"].Attributes[typeof(BrowsableAttribute)];
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(att, false);

            att = (BrowsableAttribute)properties["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)];
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(att, false);
            // obj_size is hidden through SetPropertyVisibility rather than by reflection on its
            // attribute.
            this.SetPropertyVisibility("obj_size", false);


            att = (BrowsableAttribute)properties["Graphic"].Attributes[typeof(BrowsableAttribute)];
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(att, false);

            //Nascondo il mirror/flip
            att = (BrowsableAttribute)properties["Mirror"].Attributes[typeof(BrowsableAttribute)];
            // Only this lookup adds IgnoreCase to the binding flags.
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic).SetValue(att, false);

            //Nascondo il colore di sfondo
            att = (BrowsableAttribute)properties["bg_visible"].Attributes[typeof(BrowsableAttribute)];
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(att, false);
            
        }

        /// <summary>
        /// New trackers start at position 30,30; the base method is not called, so only these two
        /// attributes are added.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            elem.SetAttribute("posX", "30");
            elem.SetAttribute("posY", "30");
            return true;
        }

        
        public override bool SupportPinCode()
        {
            return true;
        }

        public override bool SupportIntegratedText()
        {
            return false;
        }


        /// <summary>
        /// Uses only the first SysComp found. If that component has no sun object yet, a UINT32
        /// object is created and its _index is set to the position ArrayList.Add returns; for
        /// example, 7 when comm_objects already holds 7 entries. Later trackers reuse that same
        /// index. With no SysComp, no attribute is written, and true is returned in every case.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xel = (XmlElement)oggetto;
            XmlNode node = oggetto.OwnerDocument;

            List<object> icomp = this.searchObjByType(typeof(SysComp), true);
            if (icomp.Count > 0) {
                SysComp sc = (SysComp)icomp[0];

                if (sc._sun_comm_object == null) {
                    sc._sun_comm_object = new CommunicationObject();
                    sc._sun_comm_object._type = CommunicationObject.ObjType.UINT32;
                    sc._sun_comm_object._index = comm_objects.Add(sc._sun_comm_object);
                }
                xel.SetAttribute("sun_comm_obj", sc._sun_comm_object._index.ToString());
            }

            return true;
        }




        public float AzimuthOffset
        {
            get { return this._AzimuthOffset; }
            // The float is written with ToString in the current culture, both on the node and in
            // the preview.
            set
            {
                _AzimuthOffset = value;
                ((XmlElement)my_node).SetAttribute("azimut_offset", _AzimuthOffset.ToString());
                set_qt_obj_property(guid, "offSetAzim", _AzimuthOffset.ToString());
            }
        }


        public IconTypeEnum IconType
        {
            get { return _IconType; }
            // The enum goes to the node and to the preview as its integer value.
            set
            {
                _IconType = value;
                ((XmlElement)my_node).SetAttribute("house_type", ((int)_IconType).ToString());
                set_qt_obj_property(guid, "houseTypeIcon", ((int)_IconType).ToString());
            }
        }

    }
}
