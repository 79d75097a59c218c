/*
 * Holds one node of the XML configuration and exposes it to a property grid. init reads the node's
 * attributes into fields and then refreshes which rows the editor shows. initCopy reaches init
 * after cloning a node and giving the clone fresh guids. The property setters work the other way,
 * writing each change straight back as an attribute of my_node, and some also forward it through
 * set_qt_funct_property. Pins are resolved against the first SysComp found by searchObjByType, and
 * groups and users against commonDefs.privileges.
 */
using commComponents;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using sysComponents;
using System.Reflection;
using UIComponents.Resources;

namespace UIComponents
{
    public class Function_class : FunctionBaseClass
    {

        private bool _hide_label = false;

        /// <summary>
        /// Rebuilt by init with exactly one "IMAGE" state, so index 0 exists after init; the
        /// Graphic setter can replace it with any list.
        /// </summary>
        protected List<UIGraphicState> _graphicStates = null;

        /// <summary>
        /// Set to true by init when the "web" attribute is missing.
        /// </summary>
        private bool _view_web = false;
        /// <summary>
        /// Created once and afterwards only appended to by init; the restrictions setter replaces
        /// it and writes it back.
        /// </summary>
        private PrivilegesObj _restrictions;

        public bool _pin_protected = false;
        public SysProtectionPin _pin_code = null;
        public bool _show_menu = false;
        private bool _biometricalProtection = false;

        // Translations
        public override string GetTypeLabel()
        {
            return strings.Function_description;
        }

        public override string GetNodeText()
        {
            // Joins the localised description and name with " - "; for name "Main" the text ends
            // in " - Main".
            return Resources.Function_class.Function_description + " - " + name;
        }

        /**************************constructor and inits*****************************/
        public Function_class()
        {
        }

        /// <summary>
        /// Clones node_to_copy and gives the clone the new index and a fresh guid. When add_suffix
        /// is true, it also gets a label from GetNewNameForNode. The clone is then loaded through
        /// init, and the result is always true.
        /// </summary>
        public bool initCopy(XmlElement funct, int index, XmlElement node_to_copy, bool add_suffix)
        {
            XmlDocument xdoc = funct.OwnerDocument;

            //first clone node!!!
            XmlElement new_node = (XmlElement)node_to_copy.Clone();
            // The empty namespace URI keeps index an unqualified attribute like the others.
            new_node.SetAttribute("index", "", index.ToString());
            new_node.SetAttribute("label", (add_suffix == true ? GenericComponent.GetNewNameForNode(new_node.GetAttribute("label")) : new_node.GetAttribute("label")));
            new_node.SetAttribute("guid", IdentifierManager.GenerateID());


            //now must navigate the child nodes
            for (int i = new_node.ChildNodes.Count - 1; i > -1; i--)
            {
                // Walks two levels below the clone and regenerates guid on every element not named
                // trs. The copy then shares no guid with the source at depth one or two; deeper
                // descendants keep theirs.
                XmlNode node_l2 = new_node.ChildNodes[i];
                if (node_l2 != null && node_l2.Name != "trs")
                {
                    ((XmlElement)node_l2).SetAttribute("guid", IdentifierManager.GenerateID());
                }
                // Children of a trs node are still visited here and get new guids unless they are
                // also named trs.
                foreach (XmlNode node_l3 in node_l2.ChildNodes)
                {
                    if (node_l3 != null && node_l3.Name != "trs")
                    {
                        ((XmlElement)node_l3).SetAttribute("guid", IdentifierManager.GenerateID());
                    }
                }
            }

            //at the end call init!!!
            init(new_node);

            return true;
        }

        /// <summary>
        /// Loads in a fixed order: base.init, graphics, the animation flag, visibility flags,
        /// restrictions, the pin, and last the property-grid refresh.
        /// </summary>
        public override void init(XmlNode XmlCfg)
        {
            base.init(XmlCfg);

            // With a single state, the loop below reads only the attributes ending in _0:
            // res_custom_img_0, res_img_0, res_img_width_0 and res_img_height_0.
            _graphicStates = new List<UIGraphicState>();
            _graphicStates.Add(new UIGraphicState("IMAGE", false, ""));

            _biometricalProtection = false;
            if (XmlCfg.Attributes["bio_p"] != null)
            {
                // Only "1" turns protection on; any other value, including "true", leaves it off.
                _biometricalProtection = XmlCfg.Attributes["bio_p"].Value == "1" ? true: false;
            }

            bool concateneAnimatedImage = false;

            for(int i = 0; i < _graphicStates.Count; i++)
            {
                UIGraphicState gr_st = _graphicStates[i];

                if (XmlCfg.Attributes["res_custom_img_" + i] != null)
                {
                    // Accepts "1" or "true" in any case; another value sets false, and a missing
                    // attribute leaves the state's default.
                    gr_st.hasCustomImg = XmlCfg.Attributes["res_custom_img_" + i].Value == "1" || XmlCfg.Attributes["res_custom_img_" + i].Value.ToLower() == "true";
                }

                if (XmlCfg.Attributes["res_img_" + i] != null)
                {
                    gr_st.imgRef = XmlCfg.Attributes["res_img_" + i].Value;
                }

                // A missing width or height stays 0; a present but non-numeric value makes
                // int.Parse throw FormatException and stops init.
                Size size = new Size();

                if (XmlCfg.Attributes["res_img_width_" + i] != null)
                {
                    size.Width = int.Parse(XmlCfg.Attributes["res_img_width_" + i].Value);
                }

                if (XmlCfg.Attributes["res_img_height_" + i] != null)
                {
                    size.Height = int.Parse(XmlCfg.Attributes["res_img_height_" + i].Value);
                }

                gr_st.imgSize = size;

                // The flag becomes true as soon as any state is not static.
                if (!gr_st.IsStatic)
                {
                    concateneAnimatedImage = true;
                }
            }

            // Controllo del campo "useAnimatedImage"
            XmlAttribute useAnimatedImageAttribute = my_node.Attributes["useAnimatedImage"];
            // Reads and writes my_node rather than XmlCfg. Both branches leave useAnimatedImage as
            // "1" or "0" for the computed flag. For example, a stored "true" with an animated
            // state reads as false, differs, and is rewritten as "1".
            if (useAnimatedImageAttribute == null)
            {
                ((XmlElement)my_node).SetAttribute("useAnimatedImage", (concateneAnimatedImage) ? "1" : "0");
            }
            else
            {
                bool useAnimatedImage = useAnimatedImageAttribute.Value == "1" ? true : false;
                if (concateneAnimatedImage != useAnimatedImage)
                {
                    ((XmlElement)my_node).SetAttribute("useAnimatedImage", (concateneAnimatedImage) ? "1" : "0");
                }
            }

            //hide label in container
            if (XmlCfg.Attributes["hide_label"] != null)
            {
                // Only "1" hides the label; other values show it.
                _hide_label = (XmlCfg.Attributes["hide_label"].Value == "1");
            }

            if (XmlCfg.Attributes["web"] != null)
            {
                // Convert.ToBoolean accepts "True" or "False" in any case and throws
                // FormatException on anything else, including "1". The web setter writes the
                // matching form.
                _view_web = Convert.ToBoolean(XmlCfg.Attributes["web"].Value);
            }
            else
            {
                _view_web = true;
            }

            // A missing showMenu leaves the current value, which is false for a new instance.
            if (XmlCfg.Attributes["showMenu"] != null)
            {
                _show_menu = Convert.ToBoolean(XmlCfg.Attributes["showMenu"].Value);
            }

            // Existing restrictions are kept, so calling init again on the same instance adds the
            // parsed groups and users to those already present.
            if (_restrictions == null)
            {
                _restrictions = new PrivilegesObj();
            }

            if (XmlCfg.Attributes["restrictions"] != null)
            {
                // Format is group ids, a pipe, then user ids, each comma separated, as the
                // restrictions setter writes them. For "3,5|7", groups 3 and 5 and user 7 are
                // looked up; "|" alone yields nothing.
                string[] s1 = XmlCfg.Attributes["restrictions"].Value.Split('|');
                if (s1.Length > 0 && s1[0] != "")
                {
                    string[] sid1 = s1[0].Split(',');
                    for (int k = 0; k < sid1.Length; k++)
                    {
                        foreach (GroupObj g in commonDefs.privileges.groups)
                        {
                            // Each id adds at most one entry, its first match. Ids with no
                            // matching group are skipped, and a non-numeric id makes int.Parse
                            // throw.
                            if (int.Parse(sid1[k]) == g.getId())
                            {
                                _restrictions.groups.Add(g);
                                break;
                            }
                        }
                    }
                }
                if (s1.Length > 1 && s1[1] != "")
                {
                    string[] sid1 = s1[1].Split(',');
                    for (int k = 0; k < sid1.Length; k++)
                    {
                        foreach (UserObj u in commonDefs.privileges.users)
                        {
                            // Same matching rule as for groups, applied to
                            // commonDefs.privileges.users.
                            if (int.Parse(sid1[k]) == u.getId())
                            {
                                _restrictions.users.Add(u);
                                break;
                            }
                        }
                    }
                }
            }

            // pin protected
            if (XmlCfg.Attributes["pin_protected"] != null)
            {
                // true.ToString() is "True", so "1" and "True" enable the pin while "true" does
                // not.
                _pin_protected = XmlCfg.Attributes["pin_protected"].Value == "1" || XmlCfg.Attributes["pin_protected"].Value == true.ToString();

            }
            int pinindex = -1;

            if (XmlCfg.Attributes["pin_code"] != null)
            {
                // int.TryParse sets pinindex to 0 when parsing fails, so an unparsable value is
                // searched as index 0; only a literal -1 skips the search.
                int.TryParse(XmlCfg.Attributes["pin_code"].Value, out pinindex);
                if (pinindex != -1)
                {

                    // Pins come from the first SysComp returned; if none matches, _pin_code keeps
                    // its previous value.
                    List<object> objs = searchObjByType(typeof(SysComp), true);
                    if (objs != null && objs.Count > 0)
                    {
                        foreach (SysProtectionPin l in ((SysComp)objs[0])._protection_pins)
                        {
                            if (l._index == pinindex)
                            {
                                _pin_code = l;
                                break;
                            }
                        }
                    }
                }
            }

            // Runs last so the pin_code row matches the _pin_protected value just loaded.
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Makes every property browsable by setting, via reflection, the non-public field named by
        /// commonDefs.BrowsableField on its BrowsableAttribute. It then hides selected rows:
        /// pin_code follows pin_protected, WorkingAreaLabel needs an applied language, and
        /// FontSelected needs FontEnabled.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            PropertyDescriptorCollection propertiesCollection = TypeDescriptor.GetProperties(this);
            foreach (PropertyDescriptor propertyCollection in propertiesCollection)
            {
                BrowsableAttribute bA = (BrowsableAttribute)propertyCollection.Attributes[typeof(BrowsableAttribute)];
                FieldInfo fieldInfo = bA.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                fieldInfo.SetValue(bA, true);
            }

            SetPropertyVisibility("pin_code", _pin_protected);
            SetPropertyVisibility("pin_protected", true);
            SetPropertyVisibility("WorkingAreaLabel", commonDefs.HasAppliedLanguage);
            SetPropertyVisibility("FontSelected", FontEnabled);
        }

        //-----------------------------------------------------------------------------

        /***************************get-set*********************/

        public System.Collections.ArrayList getUsedResources()
        {
            // Collects imgRef from each state that has a custom image; states without one add
            // nothing, so the list can be empty.
            System.Collections.ArrayList resources = new System.Collections.ArrayList();
            foreach(UIGraphicState gr_state in _graphicStates)
            {
                if (gr_state.hasCustomImg)
                {
                    resources.Add(gr_state.imgRef);
                }
            }
            return resources;
        }

        public System.Collections.ArrayList getImagesForWeb()
        {
            // Gives the same list as getUsedResources.
            return getUsedResources();
        }

        public bool TryGetComponentTranslation(string languageKey, out string translatedValue)
        {
            return base.TryGetComponentTranslation(languageKey, out translatedValue);
        }        

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(3)]
        [Editor(typeof(ObjImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<UIGraphicState> Graphic
        {
            get { return _graphicStates; }
            set 
            {
                // For each index i, writes res_custom_img_i ("1"/"0"), res_img_i, res_img_width_i
                // and res_img_height_i, the keys init reads, then recomputes useAnimatedImage as
                // init does. Attributes for indices past the new list's length are left as they
                // were.
                _graphicStates = value;
                bool concateneAnimatedImage = false;
                for (int i = 0; i < _graphicStates.Count; i++)
                {
                    UIGraphicState gr_st = _graphicStates[i];

                    ((XmlElement)my_node).SetAttribute("res_custom_img_" + i, (gr_st.hasCustomImg) ? "1" : "0");
                    ((XmlElement)my_node).SetAttribute("res_img_" + i, gr_st.imgRef);
                    ((XmlElement)my_node).SetAttribute("res_img_width_" + i, gr_st.imgSize.Width.ToString());
                    ((XmlElement)my_node).SetAttribute("res_img_height_" + i, gr_st.imgSize.Height.ToString());

                    if (!gr_st.IsStatic)
                    {
                        concateneAnimatedImage = true;
                    }
                }

                // Controllo del campo "useAnimatedImage"
                XmlAttribute useAnimatedImageAttribute = my_node.Attributes["useAnimatedImage"];
                if (useAnimatedImageAttribute == null)
                {
                    ((XmlElement)my_node).SetAttribute("useAnimatedImage", (concateneAnimatedImage) ? "1" : "0");
                }
                else
                {
                    bool useAnimatedImage = useAnimatedImageAttribute.Value == "1" ? true : false;
                    if (concateneAnimatedImage != useAnimatedImage)
                    {
                        ((XmlElement)my_node).SetAttribute("useAnimatedImage", (concateneAnimatedImage) ? "1" : "0");
                    }
                }

                // Needs at least one state: with an empty list, _graphicStates[0] throws
                // ArgumentOutOfRangeException after the attributes are already written.
                set_qt_funct_property(_index, "iconSource", _graphicStates[0].imgRef);
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(6)]
        public bool web
        {
            get { return _view_web; }
            set
            {
                // Stores "True" or "False", which Convert.ToBoolean in init reads back.
                _view_web = value;
                ((XmlElement)my_node).SetAttribute("web", value.ToString());
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(7)]
        public bool show_menu
        {
            get { return _show_menu; }
            set
            {
                // Updates the attribute and also forwards the value, as "True" or "False", under
                // the name canShowVertMenu.
                _show_menu = value;
                ((XmlElement)my_node).SetAttribute("showMenu", value.ToString());
                set_qt_funct_property(_index, "canShowVertMenu", value.ToString());
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(8)]
        public bool BiometricalProtection
        {
            get { return _biometricalProtection; }
            set
            {
                // Writes bio_p only on a change, as "1" or "0", the form init recognises.
                if (_biometricalProtection != value)
                {
                    _biometricalProtection = value;
                    ((XmlElement)my_node).SetAttribute("bio_p", (value) ? "1" : "0");
                }
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(9)]
        public bool pin_protected
        {
            get
            {
                return _pin_protected;
            }
            set
            {
                // Refreshes visibility so the pin_code row appears or disappears with this flag.
                _pin_protected = value;
                ((XmlElement)my_node).SetAttribute("pin_protected", _pin_protected ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(false)]
        [TypeConverter(typeof(UIPinCodeConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(10)]
        public SysProtectionPin pin_code
        {

            get
            {
                return _pin_code;
            }
            set
            {
                // Stores the pin's _index, which init looks up again among the SysComp pins.
                // Setting null clears only the field and leaves the existing pin_code attribute.
                _pin_code = value;
                if (_pin_code != null)
                {
                    ((XmlElement)my_node).SetAttribute("pin_code", value._index.ToString());
                }
            }
        }

        [Editor(typeof(RestrictionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(11)]
        public PrivilegesObj restrictions
        {
            get { return _restrictions; }
            set
            {
                // Writes group ids, "|", then user ids. Groups 3 and 5 with user 7 build "3",
                // "3,5", "3,5|", then "3,5|7"; with no entries the result is "|". The EndsWith
                // checks put commas only between ids.
                _restrictions = value;

                string s1 = "";
                foreach (GroupObj g in _restrictions.groups)
                {
                    if (s1.Length > 0 && !s1.EndsWith(","))
                    {
                        s1 += ",";
                    }
                    s1 += g.getId().ToString();
                }

                s1 += "|";
                foreach (UserObj u in _restrictions.users)
                {
                    if (!s1.EndsWith("|") && !s1.EndsWith(","))
                    {
                        s1 += ",";
                    }
                    s1 += u.getId().ToString();
                }
                ((XmlElement)my_node).SetAttribute("restrictions", s1);
            }
        }
    }
}
