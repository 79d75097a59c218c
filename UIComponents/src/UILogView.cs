/*
 * Places a log view widget whose only own state is a log view index, and hides several base editor
 * rows. init reads LogView_index after the base setup and then calls the base
 * CleanSavedProperties. updatePropertyEditorWhenSelected hides rows by using reflection to flip
 * the non-public value inside each property's BrowsableAttribute. The widget reports PIN code
 * support and adds no communication objects.
 */
using System.Collections;
using System.ComponentModel;
using commComponents;
using System.Xml;
using commComponents.CustomAttributes;

namespace UIComponents
{
    [UIComponentPriority(5, 110, false)]
    public class UILogView : UIflashObj
    {
        private int _sys_LogView_index;

        #region IGenericWidget  Interface implementation

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);

            // A missing attribute leaves the index at -1; a present one is parsed with int.Parse.
            if (XmlCfg.Attributes["LogView_index"] != null)
                _sys_LogView_index = int.Parse(XmlCfg.Attributes["LogView_index"].Value);
            else
                _sys_LogView_index = -1;

            base.CleanSavedProperties();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);

            // Writes false into the non-public field named by commonDefs.BrowsableField on the
            // attribute instance held by the descriptor, so the grid treats Scala as not
            // browsable; the same step repeats for each hidden row below.
            BrowsableAttribute browsableAttr = (BrowsableAttribute)props["Scala"].Attributes[typeof(BrowsableAttribute)];
            browsableAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
            SetValue(browsableAttr, false);

            browsableAttr = (BrowsableAttribute)props["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)];
            browsableAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
            SetValue(browsableAttr, false);

            browsableAttr = (BrowsableAttribute)props["Graphic"].Attributes[typeof(BrowsableAttribute)];
            browsableAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
            SetValue(browsableAttr, false);

            browsableAttr = (BrowsableAttribute)props["Mirror"].Attributes[typeof(BrowsableAttribute)];
            browsableAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.IgnoreCase|System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
            SetValue(browsableAttr, false);

            browsableAttr = (BrowsableAttribute)props["bg_visible"].Attributes[typeof(BrowsableAttribute)];
            browsableAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
            SetValue(browsableAttr, false);

        }

        public override bool AdditionalInitToXmlElem(ref System.Xml.XmlElement elem)
        {
            // Gives a new element a default position of 30,30; the base implementation is not
            // called here.
            elem.SetAttribute("posX", "30");
            elem.SetAttribute("posY", "30");
            return true;
        }
        #endregion

        public override bool SupportPinCode() { return true; }


        // I add comm objects
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Returns true without adding anything to comm_objects.
            XmlElement elem = (XmlElement)oggetto;
            XmlDocument configXml = oggetto.OwnerDocument;

            return true;
        }
    }
}
