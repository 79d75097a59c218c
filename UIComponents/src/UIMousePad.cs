/*
 * A mouse-pad UI component built on UIflashObj. After base initialization it clears saved
 * properties, and it reports no pin-code or integrated-text support. When it is selected in the
 * property editor, it hides the Graphic, Mirror, obj_scale_policy and bg_visible properties. It
 * hides each one by reflection: it fetches that property's BrowsableAttribute instance from
 * TypeDescriptor and writes false into the attribute's non-public field named by
 * commonDefs.BrowsableField.
 */
using commComponents.CustomAttributes;
using Newtonsoft.Json.Linq;
using sysComponents;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using UIComponents;
using Utils;

namespace UIComponents
{
    [UIComponentPriority(5,40,true)]
    public class UIMousePad : UIflashObj
    {
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);
            // Runs after base.init, so it acts on the state the base class has just loaded from
            // XmlCfg.
            CleanSavedProperties();
        }

        public override bool SupportPinCode()
        {
            return false;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // The BrowsableAttribute has no public setter, so the attribute object the property
            // grid reads is changed in place through its private field.
            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["Graphic"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commComponents.commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["Mirror"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commComponents.commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);
            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commComponents.commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["bg_visible"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commComponents.commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
        }

        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {

        }

        public override bool SupportIntegratedText()
        {
            return false;
        }
    }
}
