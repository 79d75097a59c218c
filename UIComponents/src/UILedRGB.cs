/*
 * Drives an RGB lamp control: it loads its settings from an XML node, links to a SysRGBLamp, and
 * keeps the node and the Qt-side object in step as properties change. init rebuilds the OFF/ON
 * graphic states and runs the base init. It then chooses the lamp whose index matches
 * rgb_element_index, reads the colour mode (forcing White for ANAC_LAMP lamps of type ANAC_RGBW),
 * and reads the white-range settings. Each property setter writes its value back to my_node, and
 * several also push it to Qt through set_qt_obj_property. generateCommunicationObj copies the
 * chosen lamp's communication-object indexes into an output node.
 */
using System;
using System.Collections;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using System.Collections.Generic;
using commComponents;
using commComponents.ModColorDialog;
using sysComponents;
using Utils;

namespace UIComponents
{
    /// <summary>
    /// Interfaccia di controllo per luci RGB.<br/>
    /// A seconda delle impostazioni selezionate, la lampada verrà gestita come RGB, RGBW o White.<br/>
    /// </summary>
    [UIComponentPriority(0, 2)]
    public class UILedRGB : UIflashObj
    {


        /// <summary>
        /// Drawing state only; the vis_state setter turns it into the Qt "lastR" value.
        /// </summary>
        private UILampadaVisualState _vis_state; //!< stato di visualizzazione 
        /// <summary>
        /// Selected lamp, or null when none is chosen or none matches the configured index.
        /// </summary>
        public SysRGBLamp _rgb_element;
        private UIRGBColorMode _color_mode;
        /// <summary>
        /// Only shown in the grid when the colour mode is White or Both.
        /// </summary>
        private bool _enable_white_range = false;
        /// <summary>
        /// These initial values last only until init, because the out-parameter reads there always
        /// assign both fields.
        /// </summary>
        private int _white_min_range = 2700;
        private int _white_max_range = 6500;


        /// <summary>
        /// Costruttore
        /// </summary>
        public UILedRGB()
        {
            //per gestire il grafico
            TypeForTrendLine = typeof(UILedRGBTrendLine);
        }


        /// <summary>
        /// init custom per UillampadaRGB
        /// </summary>
        /// <param name="XmlCfg"></param>
        /// <param name="page"></param>
        /// <param name="funct"></param>
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            // Rebuilt on every init so that index 0 is always OFF and index 1 is always ON, which
            // UpdateImagesInInterface relies on.
            _graphicStates.Clear();
            _graphicStates.Add(new UIGraphicState("OFF", false, "rgb_0_0"));
            _graphicStates.Add(new UIGraphicState("ON", false, "rgb_0_1"));
            base.UpdateImagesInInterface();

            base.init(XmlCfg, page, funct);
            _vis_state = UILampadaVisualState.st_off;
            int rgb_element_index;

            // A missing attribute becomes -1, meaning no lamp. A non-numeric value makes int.Parse
            // throw.
            if (XmlCfg.Attributes["rgb_element_index"] != null)
                rgb_element_index = int.Parse(XmlCfg.Attributes["rgb_element_index"].Value);
            else rgb_element_index = -1;

            //selezione del manager attivo
            if (rgb_element_index != -1)
            {
	            // The first lamp with a matching index wins. If none matches, _rgb_element is left
	            // unchanged.
	            List<object> lst_rgb = this.searchObjByType(typeof(SysRGBLamp), true);

	            if (lst_rgb != null)
                    foreach (SysRGBLamp rgb in lst_rgb)
                    {
                        // init assigns the field directly rather than the property, so
                        // rgb_element_index is not rewritten and the lamp-type coercion is done
                        // separately below.
                        if (rgb.index == rgb_element_index)
                        {
                            _rgb_element = rgb;
                            break;
                        }
                    }
            }


            XmlAttribute act_color_mode_att;
            act_color_mode_att = XmlCfg.Attributes["color_mode"];
            if (act_color_mode_att != null)
                _color_mode = (UIRGBColorMode)int.Parse(act_color_mode_att.Value);
            else
                _color_mode = UIRGBColorMode.RGB;

            // Same rule as the color_mode setter: an ANAC_RGBW analog lamp can only be driven as
            // White, whatever the XML says.
            if (rgb_element != null && 
                rgb_element.lamp_type == SysRGBLamp.SysRGBLampType.ANAC_LAMP && 
                rgb_element.type == SysRGBDataType.ANAC_RGBW)
                _color_mode = UIRGBColorMode.White;

            ((XmlElement) XmlCfg).SetAttribute("color_mode", ((int) _color_mode).ToString());

            act_color_mode_att = XmlCfg.Attributes["enable_white_range"];
            // Only "1" counts as true. A missing attribute keeps the current value.
            if (act_color_mode_att != null)
                _enable_white_range = act_color_mode_att.Value == "1";
            
            ((XmlElement)XmlCfg).GetAttributeAsInt("white_min_range", out _white_min_range, 1500);
            ((XmlElement)XmlCfg).GetAttributeAsInt("white_max_range", out _white_max_range, 13500);

            // Must run after the mode and enable flag are read, because visibility depends on
            // both.
            UpdatePropertyGridVisibleItems();
            CleanSavedProperties();
        }


        /// <summary>
        /// Personalizzazioni dell'editor
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            SetPropertyVisibility("obj_scale_policy", true);
            SetPropertyVisibility("obj_size", true);
            UpdatePropertyGridVisibleItems();
        }


        /// <summary>
        /// ritorna le images usate dall'oggetto (serve x tradurre img > imgWeb)
        /// </summary>
        /// <returns></returns>
        public override ArrayList getImagesForWeb()
        {
            return getUsedResources();
        }

        /// <summary>
        /// When no lamp is selected the node is left unchanged. The method returns true in every
        /// case.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            var xn = (XmlElement)oggetto;
            var config = oggetto.OwnerDocument;

            if (_rgb_element != null)
            {
                // An attribute is removed when its object is absent, so an index from an earlier
                // lamp cannot linger in the node.
                if (_rgb_element._main_comm_object != null)
                    xn.SetAttribute("main_comm_object", _rgb_element._main_comm_object._index.ToString());
                else
                    xn.RemoveAttribute("main_comm_object");

                if (_rgb_element._actual_color_comm_object != null)
                    xn.SetAttribute("actual_color_comm_object", _rgb_element._actual_color_comm_object._index.ToString());
                else
                    xn.RemoveAttribute("actual_color_comm_object");

                if (_rgb_element._presets_comm_object != null)
                    xn.SetAttribute("presets_comm_object", _rgb_element._presets_comm_object._index.ToString());
                else
                    xn.RemoveAttribute("presets_comm_object");
            }
            return true;
        }

        void UpdatePropertyGridVisibleItems()
	    {
            // Example: in RGB mode all three white-range items are hidden. In White mode with the
            // flag off, only enable_white_range is shown.
            SetPropertyVisibility("enable_white_range", _color_mode == UIRGBColorMode.White || _color_mode == UIRGBColorMode.Both);
            SetPropertyVisibility("white_min_range", enable_white_range && (_color_mode == UIRGBColorMode.White || _color_mode == UIRGBColorMode.Both));
            SetPropertyVisibility("white_max_range", enable_white_range && (_color_mode == UIRGBColorMode.White || _color_mode == UIRGBColorMode.Both));
        }

        protected override void UpdateImagesInInterface()
            {
        // Takes images from the states built in init: [0] for off and [1] for on.
        set_qt_obj_property(_guid, "imgForOff", _graphicStates[0].imgRef);
        set_qt_obj_property(_guid, "imgForOn", _graphicStates[1].imgRef);
    }

        /// <summary>
        /// rgb_element: universo delle RGB
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(UIRGBEditor))]
        [PropertyOrder(20)]
        public SysRGBLamp rgb_element
        {
            get
            {
                return _rgb_element;
            }
            set
            {
                _rgb_element = value;
                // Assigning an ANAC_RGBW analog lamp goes through the color_mode setter, which
                // also updates the XML, Qt and the grid.
                if (_rgb_element != null && 
                    _rgb_element.lamp_type == SysRGBLamp.SysRGBLampType.ANAC_LAMP && 
                    _rgb_element.type == SysRGBDataType.ANAC_RGBW &&
                    color_mode != UIRGBColorMode.White)
	                color_mode = UIRGBColorMode.White;

                //<Prop <= wProp
                if (_rgb_element != null)
                    ((XmlElement) my_node).SetAttribute("rgb_element_index", _rgb_element.index.ToString());
                else
                    ((XmlElement) my_node).RemoveAttribute("rgb_element_index");
            }
        }


        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(21)]
        public UIRGBColorMode color_mode
        {
            get
            {
                return _color_mode;
            }
            set
            {
	            // Any other requested mode is replaced by White for these lamps, so the value
	            // written below may differ from what the caller passed.
	            if (_rgb_element != null &&
	                _rgb_element.lamp_type == SysRGBLamp.SysRGBLampType.ANAC_LAMP && 
	                _rgb_element.type == SysRGBDataType.ANAC_RGBW &&
                    value != UIRGBColorMode.White)
		            value = UIRGBColorMode.White;

                _color_mode = value;

                //<Prop <= wProp
                ((XmlElement) my_node).SetAttribute("color_mode", ((int) value).ToString());
                // imposto lled_rgb in qt
                set_qt_obj_property(_guid, "colorMode", ((int)value).ToString());
                //aggiorno gli elementi visibili in grid
                UpdatePropertyGridVisibleItems();
            }
        }


        [Browsable(true)]
        [PropertyOrder(22)]
        public bool enable_white_range
        {
            get
            {
                return _enable_white_range;
            }
            set
            {
                _enable_white_range = value;
                ((XmlElement)my_node).SetAttribute("enable_white_range", value ? "1" : "0");
                // Toggles the two range items directly from the flag, without checking the colour
                // mode.
                SetVisibility("white_min_range", value);
                SetVisibility("white_max_range", value);
            }
        }


        [Browsable(false)]
        [PropertyOrder(23)]
        [RangeValidation(1500, 13499)]
        public int white_min_range
        {
            get
            {
                return _white_min_range;
            }
            set
            {
                // Checks the declared range of 1500 to 13499, then requires min to be strictly
                // below the current max. Example: with max 6500, setting min to 6500 throws. To
                // move both values upward, set max first.
                RangeValidate.doValidate(this, "white_min_range", value);
                if (value >= _white_max_range)
                    throw new ArgumentOutOfRangeException("value");
                //<Prop <= wProp
                _white_min_range = value;
                ((XmlElement) my_node).SetAttribute("white_min_range", value.ToString());
                
            }
        }


        [Browsable(false)]
        [PropertyOrder(24)]
        [RangeValidation(1501, 13500)]
        public int white_max_range
        {
            get
            {
                return _white_max_range;
            }
            set
            {
                // Checks the declared range of 1501 to 13500. With min 2700, max 2700 throws while
                // 2701 is accepted.
                RangeValidate.doValidate(this, "white_max_range", value);
                if (value <= _white_min_range)
                    throw new ArgumentOutOfRangeException("value");

                //<Prop <= wProp
                _white_max_range = value;
                ((XmlElement)my_node).SetAttribute("white_max_range", value.ToString());
            }
        }


        /// <summary>
        /// Descrive lo stato in cui la lampada deve essere disegnata
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter)), HiddenEnum(UILampadaVisualState.st_dimm)]
        [PropertyOrder(30)]
        [IgnoreSetUndo]
        public UILampadaVisualState vis_state
        {
            get
            {
                return _vis_state;
            }
            set
            {
                _vis_state = value;
                // Off sends "0" to Qt and every other state sends "255"; st_dimm is hidden from
                // the editor's enum list.
                if (_vis_state == UILampadaVisualState.st_off)
                {
                    set_qt_obj_property(_guid, "lastR", "0");
                }
                else
                {
                    set_qt_obj_property(_guid, "lastR", "255");
                }
            }
        }
    }
}
