/*
 * Defines the page background component, which shows one image, has an adjustable opacity and is
 * kept out of the component list. New elements get 300x300 sizes and full opacity. init resets the
 * graphic states to a single IMAGE state before the base class reads the XML. It then loads
 * opacity, defaulting to 100, and drops any res_index attribute. Opacity is stored as an integer
 * percentage in the XML and sent to the interface as a fraction from 0 to 1.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using UIComponents;
using UIComponents.Resources;
using System.Globalization;
using UndoMethods;

namespace UIComponents
{
    [UIComponentPriority(100, 5)]
    public class UIBackGround : UIflashObj
    {
        private int _opacity;
        public UIBackGround() : base()
        {
            _show_in_list = false;
        }


        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            base.AdditionalInitToXmlElem(ref elem);
            elem.SetAttribute("obj_width", "300");
            elem.SetAttribute("obj_height", "300");
            elem.SetAttribute("bg_width", "300");
            elem.SetAttribute("bg_height", "300");
            elem.SetAttribute("opacity", "100");
            return true;
        }

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            // The states are replaced before base.init runs, so the base initialization sees only
            // the single IMAGE state.
            _graphicStates.Clear();
            _graphicStates.Add(new UIGraphicState("IMAGE", true, ""));
            base.init(XmlCfg, page, funct);

            if (XmlCfg.Attributes["opacity"] != null)
            {
                // Int32.Parse throws if the attribute is present but not an integer.
                _opacity = Int32.Parse(XmlCfg.Attributes["opacity"].Value);
            }
            else
            {
                _opacity = 100;
            }
            XmlAttribute a = XmlCfg.Attributes["res_index"];
            if (a != null)
            {
                // Removes res_index from the configuration node itself, not just from this
                // object's view of it.
                XmlCfg.Attributes.Remove(a);
            }
            // Reset after base.init so the background stays out of the list whatever the base
            // initialization set.
            _show_in_list = false;
            CleanSavedProperties();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            SetPropertyVisibility("Scala",true);
            SetPropertyVisibility("obj_scale_policy", false);
            SetPropertyVisibility("obj_size", false);
            SetPropertyVisibility("bg_visible", false);
            SetPropertyVisibility("show_in_list", false);
            SetPropertyVisibility("VisualizeGenericComponentTranslations", false);
        }

        public override bool SupportPinCode()
        {
            return false;
        }

        protected override void UpdateImagesInInterface()
        {
            // Only the first graphic state is pushed, matching the single IMAGE state created in
            // init.
            set_qt_obj_property.Invoke(_guid, "imgFile", _graphicStates[0].imgRef);
        }

        public override bool SupportIntegratedText()
        {
            return false;
        }
        #region properties

        [Browsable(true)]
        [PropertyOrder(500)]
        public int Opacity
        {
            get { return _opacity; }
            // Clamps first, so the XML and the interface both get the bounded value.
            set {
                if (value > 100)
                    value = 100;
                if (value < 0)
                    value = 0;
                _opacity = value;
                ((XmlElement)my_node).SetAttribute("opacity", value.ToString());
                // Invariant culture keeps a dot as the decimal separator: 75 is sent as "0.75".
                set_qt_obj_property.Invoke(_guid, "opacity", ((double)((double)value / 100)).ToString(CultureInfo.InvariantCulture));
            }
        }
        [Browsable(true)]
        [Editor(typeof(ObjImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(508)]
        [ReadOnly(false)]
        public override List<UIGraphicState> Graphic
        {
            get
            {
                return base.Graphic;
            }
            set
            {
                base.Graphic = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(true)]
        public override bool show_in_list
        {
            get { return false; }
        }
        #endregion
    }
}
