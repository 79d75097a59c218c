/*
 * Holds the shared base for objects placed on project pages, keeping each object's settings in
 * three places at once: the C# fields, the attributes of its XML element my_node, and a live
 * preview object addressed by _guid through set_qt_obj_property. init fills the fields from the
 * element and supplies defaults for missing attributes. initWithPage and initWithPageCopy build or
 * clone an element first and then call init. Each property setter writes the field, then the XML
 * attribute, and usually the preview as well. updatePropertyEditorWhenSelected decides which grid
 * rows are shown. init must run before any setter, because nearly every setter dereferences
 * my_node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json;
using UndoMethods;
using UIComponents.Resources;
using UIComponents.UIGroups;
using commComponents;
using commComponents.Resources;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.Linq;
using commComponents.ModColorDialog;
using System.Text;
using sysComponents;
using GlobalFontSelection = commComponents.FontContainer;

namespace UIComponents
{
    /// <summary>
    /// Subclasses can change the defaults, the graphic states and the visible grid rows by
    /// overriding the virtual hooks, such as init, AdditionalInitToXmlElem, the Support methods,
    /// UpdateImagesInInterface and getHiddenSysObj. Persistent state lives in my_node. The preview
    /// is kept in step by sending property names such as "posX" or "bgColor" together with _guid.
    /// </summary>
    public class UIflashObj : GenericComponent, ITranslatableComponent, IKNXObj, IFontSelected
    {
        #region -> Properties

        /// <summary>
        /// Scale in percent, read from the "scale" attribute. The Scala setter clamps it to
        /// 1..1000, but init and setScale store it without any clamp.
        /// </summary>
        public int _scale;
        /// <summary>
        /// init resets this to true whenever the solid_btn attribute is absent, so this initializer
        /// matters only before init runs.
        /// </summary>
        protected bool _solid_btn = true;

        /// <summary>
        /// Rotation in degrees. The rotation setter wraps it by one step of 360, while init keeps
        /// whatever integer the XML holds.
        /// </summary>
        public int _rotation;
        /// <summary>
        /// Position read from posX/posY. Fractional XML values are truncated when loaded, and the
        /// setters write back whole numbers only.
        /// </summary>
        public Point _position;
        /// <summary>
        /// Second position, read from posX_p/posY_p only when both attributes exist. It stays at
        /// its previous value, (0,0) on a new instance, when either one is missing.
        /// </summary>
        public Point _position_p;
        /// <summary>
        /// Label of the object, mirrored in the "label" attribute and in the tree node text as
        /// "&lt;default label&gt; - &lt;name&gt;". It is also the text passed to
        /// commonDefs.AutomaticSetT when no stored translations exist.
        /// </summary>
        public string _name;

        /// <summary>
        /// Identifier of the object. It is written to the "guid" attribute and passed as the first
        /// argument of every set_qt_obj_property call, so it must be set before any setter talks to
        /// the preview.
        /// </summary>
        public string _guid;
        /// <summary>
        /// Page index given to init. It is -1 when initWithPage finds an empty page index.
        /// </summary>
        public int m_page_index;
        /// <summary>
        /// Function index given to init. Popups use 1000. updatePropertyEditorWhenSelected compares
        /// it with ClassFunctionType values to decide whether restrictions are offered.
        /// </summary>
        public int m_funct_index;

        /// <summary>
        /// XML element that backs every persistent setting. Setters cast it to XmlElement and write
        /// attributes to it, so it must be an element and must not be null.
        /// </summary>
        public System.Xml.XmlNode my_node;
        /// <summary>
        /// Tree node for this object. SetName, SetLabelFromETS(), GetTreeNodeText and SelectObject
        /// use it without a null check, while updateNodeText and GetHierarchicalDescription check
        /// it first.
        /// </summary>
        public TreeNode tr_node;

        /// <summary>
        /// Set from show_w_name, where "1" means true and any other present value means false. It
        /// defaults to true when the attribute is absent.
        /// </summary>
        protected bool _show_w_name;

        //UIGroups manager
        internal Object _ownGroupInstance;

        // Object background
        protected bool _bg_visible;
        /// <summary>
        /// Background color parsed from the "bg_color" text, such as "0,0,0" from
        /// AdditionalInitToXmlElem. It stays unset when the attribute is missing or empty.
        /// </summary>
        protected MyColor _bg_color;
        protected int _bg_radius;
        /// <summary>
        /// Background opacity in percent. Only the bg_opacity setter clamps it to 0..100, and the
        /// preview receives it as a fraction.
        /// </summary>
        protected int _bg_opacity;
        /// <summary>
        /// Background size. init falls back to 60x60 when bg_width or bg_height are missing, and
        /// UpdateObjSize may grow it to fit the largest image.
        /// </summary>
        protected Size _bg_size;
        protected MyColor _bg_border_color;
        /// <summary>
        /// Border thickness read from bg_border_thickness. Neither init nor the setter limits its
        /// range.
        /// </summary>
        protected int _bg_border_thickness;

        /// <summary>
        /// Scale of the inner image in percent, stored as "img_scale". The preview receives it as a
        /// fraction, so 100 is sent as "1".
        /// </summary>
        protected int _internal_obj_scale = 100;

        // Label position
        protected UISceneTextPosition _text_position;

        /// <summary>
        /// Label font size. The font_size setter clamps it to 1..1000, but init parses it without a
        /// limit.
        /// </summary>
        protected int _font_size = 12;
        /// <summary>
        /// Label color, white by default. It is stored under "color" and sent to the preview as a
        /// hex string.
        /// </summary>
        protected MyColor _text_color = new MyColor(255, 255, 255);
        protected bool _multiline;
        /// <summary>
        /// Wrap width used when multiline is on. Enabling multiline resets it to the current object
        /// width.
        /// </summary>
        protected int _max_width = 250;
        protected UIScrittaAlignment _text_alignment = UIScrittaAlignment.Center;
        /// <summary>
        /// Size of the object, read from obj_width/obj_height with 60x60 as the fallback. It is
        /// changed by obj_size, SetSizeFromInside and UpdateObjSize.
        /// </summary>
        protected Size _obj_size;
        /// <summary>
        /// Scale policy read as an integer from obj_scale_policy and cast to the enum without a
        /// range check.
        /// </summary>
        protected UIflashObjScalePolicy _obj_scale_policy;
        /// <summary>
        /// Graphic states, one per image slot. Position i in this list matches the XML attributes
        /// res_custom_img_i, res_img_i, res_img_width_i and res_img_height_i.
        /// </summary>
        protected List<UIGraphicState> _graphicStates;

        /// <summary>
        /// Display order, stored as the "portrait_order" attribute. It defaults to 0 when the
        /// attribute is missing or empty.
        /// </summary>
        private int _portraitOrder;
        /// <summary>
        /// Web visibility flag. It is stored through bool.ToString as "True"/"False", which init
        /// reads back with Boolean.TryParse.
        /// </summary>
        public bool _view_web;
        public bool _show_in_list;
        public bool _pin_protected;
        /// <summary>
        /// Selected protection PIN, taken from the protection pins of the first SysComp object
        /// found. Only its _index is written to the XML.
        /// </summary>
        public SysProtectionPin _pin_code;
        /// <summary>
        /// Label flag, stored as "1"/"0". SetName raises it on every rename, and SetEtsName clears
        /// it again after a label taken from the ETS tree.
        /// </summary>
        public bool _label_already_set;
        /// <summary>
        /// Allowed groups and users. They are stored in the "restrictions" attribute in the form
        /// "groupIds|userIds".
        /// </summary>
        private PrivilegesObj _restrictions;
        /// <summary>
        /// While true, the rotation and Posizione setters return at once. SetPositionFromInside
        /// does not consult this flag.
        /// </summary>
        private bool _locked;
        /// <summary>
        /// Property descriptors captured once in the constructor through GetProperties.
        /// </summary>
        internal PropertyDescriptorCollection propertyCollection;

        // Enable/Disable custom font for the label
        protected FontSelected _custom_font;
        /// <summary>
        /// Custom font switch, stored as custom_fnt="1". The attribute is removed when the switch
        /// is off.
        /// </summary>
        protected bool _enable_custom_font;

        /// <summary>
        /// Label shown in the preview while a language is applied. An empty value makes the preview
        /// show _name instead.
        /// </summary>
        private string _workingAreaLabel;

        /// <summary>
        /// Both constants have the same text, so the XML attribute and the preview property share
        /// one name. The XML stores "1"/"0", while the preview receives "True"/"False".
        /// </summary>
        public const string VISIBLE_XML_ATTRIBUTE = "isHidden";
        public const string HIDDEN_QT_PROPERTY = "isHidden";

        /// <summary>
        /// Hidden from the property grid. Subclasses can override this property.
        /// </summary>
        [Browsable(false)]
        public virtual Type TypeForTrendLine { get; set; }

        /// <summary>
        /// From and To are hidden from the property grid and are not read anywhere in this class.
        /// </summary>
        [Browsable(false)]
        public string From { get; set; }
        [Browsable(false)]
        public string To { get; set; }

        /// <summary>
        /// Mirror mode, stored as the integer value of the enum under "mirror".
        /// </summary>
        private UIFlashObjectMirror _mirror;
        #endregion
        #region -> Functions

        /// <summary>
        /// Hidden state, true only when the isHidden attribute holds exactly "1".
        /// </summary>
        private bool _isHidden;
        /// <summary>
        /// Raised only inside SetTranslatorKey. It is passed to SetComponentKeyCommonLogic so that
        /// a rename can go through when that check would otherwise refuse it.
        /// </summary>
        internal bool ForceRename_TranslatorFlag;
        /// <summary>
        /// Raised only inside SetTranslatorKey with the caller's value. When true, SetName copies
        /// the new name into WorkingAreaLabel even if translations exist.
        /// </summary>
        internal bool UpdateWorkingAreaLabel_TranslatorFlag;

        /// <summary>
        /// Biometric protection flag, stored as bio_p="1"/"0". It is written only to the XML and
        /// not to the preview.
        /// </summary>
        private bool _biometricalProtection;

        //Constructor
        public UIflashObj()
        {
            // The list is created before GetProperties is called, so graphic states added by
            // subclass constructors go into this same list.
            _graphicStates = new List<UIGraphicState>();
            propertyCollection = GetProperties();


        }

        /// <summary>
        /// Thin public wrappers that forward to the base class helpers SetPropertyVisibility and
        /// SetPropertyReadOnly for a grid row named by propName.
        /// </summary>
        public void SetVisibility(string propName, bool Value)
        {
            SetPropertyVisibility(propName, Value);
        }

        public void SetReadonly(string propName, bool Value)
        {
            SetPropertyReadOnly(propName, Value);
        }

        /// <summary>
        /// Loads every field from XmlCfg and writes back to it the attributes it must create,
        /// namely guid and useAnimatedImage. Optional attributes fall back to defaults. The label,
        /// posX, posY and scale attributes are required, and several integer attributes are read
        /// with Parse, so text that is not a number throws. Translations are set up last, once
        /// _name is known.
        /// </summary>
        public virtual void init(XmlNode XmlCfg, int page_index, int funct_index)
        {

            // my_node is assigned first because the guid and useAnimatedImage steps below write to
            // it.
            m_funct_index = funct_index;
            m_page_index = page_index;
            my_node = XmlCfg;
            
            // A guid is taken from the XML only when it is present and non-empty. Otherwise _guid
            // keeps its previous value, which stays null on a first init.
            if (XmlCfg.Attributes["guid"] != null &&
                !string.IsNullOrEmpty(XmlCfg.Attributes["guid"].Value))
            {
                _guid = XmlCfg.Attributes["guid"].Value;
            }

            // A missing or empty guid gets a new ID, which is also written back to the node so the
            // next load finds the same one.
            if(_guid == null)
            {
                // A new ID is created only when no guid was found.
                _guid = IdentifierManager.GenerateID();
                ((XmlElement)my_node).SetAttribute("guid", _guid);
            }

            // The order is reset to 0 before parsing, so a missing attribute never keeps a value
            // from an earlier init. Int32.Parse throws on text that is not a number.
            _portraitOrder = 0;
            if (XmlCfg.Attributes["portrait_order"] != null &&
                !string.IsNullOrEmpty(XmlCfg.Attributes["portrait_order"].Value))
            {
                _portraitOrder = Int32.Parse(XmlCfg.Attributes["portrait_order"].Value);
            }

            // A missing attribute gives true, "1" gives true, and any other value such as "0" or
            // "true" gives false.
            if (XmlCfg.Attributes["show_w_name"] != null)
            {
                _show_w_name = (XmlCfg.Attributes["show_w_name"].Value == "1");
            }
            else
            {
                _show_w_name = true;
            }
            // Same rule as show_w_name: only "1" turns the flag on, and a missing attribute gives
            // the default of true.
            if (XmlCfg.Attributes["solid_btn"] != null)
            {
                _solid_btn = (XmlCfg.Attributes["solid_btn"].Value == "1");
            }
            else
            {
                _solid_btn = true;
            }

            // The flag changes only when the attribute has text, and only "1" turns it on. A
            // missing attribute leaves the previous value, which is false on a new instance.
            if (XmlCfg.Attributes["bg_visible"] != null &&
                !string.IsNullOrEmpty(XmlCfg.Attributes["bg_visible"].Value))
            {
                _bg_visible = (XmlCfg.Attributes["bg_visible"].Value == "1");
            }

            // The color is rebuilt only when the attribute has text. Otherwise _bg_color keeps
            // whatever it held before.
            if (XmlCfg.Attributes["bg_color"] != null &&
                !string.IsNullOrEmpty(XmlCfg.Attributes["bg_color"].Value))
            {
                _bg_color = new MyColor(XmlCfg.Attributes["bg_color"].Value);
            }
            // Int32.TryParse sets its out argument to 0 when parsing fails, so "abc" leaves an
            // opacity of 0 rather than the previous value. Missing or empty text leaves the field
            // untouched.
            if (XmlCfg.Attributes["bg_opacity"] != null)
            {
                string value = XmlCfg.Attributes["bg_opacity"].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out _bg_opacity);
                }
            }
            // Same pattern as opacity: unparsable text gives a radius of 0.
            if (XmlCfg.Attributes["bg_radius"] != null)
            {
                string value = XmlCfg.Attributes["bg_radius"].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out _bg_radius);
                }
            }

            // These locals start at 60, so a missing bg_width or bg_height gives 60. Unparsable
            // text gives 0 through TryParse.
            int _bg_width = 60;
            int _bg_height = 60;

            if (XmlCfg.Attributes["bg_height"] != null)
            {
                string value = XmlCfg.Attributes["bg_height"].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out _bg_height);
                }
            }
            if (XmlCfg.Attributes["bg_width"] != null)
            {
                string value = XmlCfg.Attributes["bg_width"].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out _bg_width);
                }
            }

            // Both dimensions are combined only after both are read, so the size is replaced even
            // when neither attribute exists, giving 60x60.
            _bg_size = new Size(_bg_width, _bg_height);

            // Unparsable text gives a thickness of 0. A missing attribute keeps the previous
            // value.
            if (XmlCfg.Attributes["bg_border_thickness"] != null)
            {
                string value = XmlCfg.Attributes["bg_border_thickness"].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out _bg_border_thickness);
                }
            }

            // The border color is rebuilt only from non-empty text. Otherwise it keeps its
            // previous value.
            if (XmlCfg.Attributes["bg_border_color"] != null &&
                !string.IsNullOrEmpty(XmlCfg.Attributes["bg_border_color"].Value))
            {
                _bg_border_color = new MyColor(XmlCfg.Attributes["bg_border_color"].Value);
            }

            // A missing attribute keeps the default of 100, but text that fails to parse turns the
            // scale into 0.
            if (XmlCfg.Attributes["img_scale"] != null)
            {
                string value = XmlCfg.Attributes["img_scale"].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out _internal_obj_scale);
                }
            }

            // This parses into a local, so text that is not a number leaves _mirror unchanged. Any
            // integer is cast to the enum without a range check.
            if (XmlCfg.Attributes["mirror"] != null)
            {
                int mirror = 0;
                if(int.TryParse(XmlCfg.Attributes["mirror"].Value, out mirror))
                {
                    _mirror = (UIFlashObjectMirror)mirror;   
                }
            }

            // Object height falls back to 60 when the attribute is missing. Unparsable text gives
            // 0.
            int _obj_height = 60;
            if (XmlCfg.Attributes["obj_height"] != null)
            {
                string value = XmlCfg.Attributes["obj_height"].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out _obj_height);
                }
            }

            // Object width follows the same rule: 60 when missing, 0 when the text cannot be
            // parsed.
            int _obj_width = 60;
            if (XmlCfg.Attributes["obj_width"] != null)
            {
                string value = XmlCfg.Attributes["obj_width"].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out _obj_width);
                }
            }

            // The object size is always replaced here, so a node without obj_width/obj_height gets
            // 60x60.
            this._obj_size = new Size(_obj_width, _obj_height);

            // This int local shadows the field of the same name. The field is assigned through
            // this. below.
            var _obj_scale_policy = 0;
            if (XmlCfg.Attributes["obj_scale_policy"] != null)
            {
                string value = XmlCfg.Attributes["obj_scale_policy"].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out _obj_scale_policy);
                }
            }

            // An unknown integer is kept as an out-of-range enum value instead of being rejected.
            this._obj_scale_policy = (UIflashObjScalePolicy)_obj_scale_policy;

            // The image attributes are read only for graphic states that already exist in
            // _graphicStates. A subclass must populate the list before calling base.init, or no
            // res_img_* attributes are loaded.
            bool useAnim = false;
            for (int i = 0; i < _graphicStates.Count; i++)
            {
                UIGraphicState ugs = _graphicStates[i];

                // The custom-image flag accepts "1" or "true" in any letter case, and any other
                // present value sets it to false.
                if (XmlCfg.Attributes["res_custom_img_" + i.ToString()] != null)
                {
                    ugs.hasCustomImg = XmlCfg.Attributes["res_custom_img_" + i.ToString()].Value == "1"
                        || XmlCfg.Attributes["res_custom_img_" + i.ToString()].Value.ToLower() == "true";
                }
                if (XmlCfg.Attributes["res_img_" + i.ToString()] != null)
                {
                    ugs.imgRef = XmlCfg.Attributes["res_img_" + i.ToString()].Value;
                }

                // The image size is set only when both width and height exist. int.Parse throws on
                // text that is not a number.
                if (XmlCfg.Attributes["res_img_height_" + i.ToString()] != null &&
                    XmlCfg.Attributes["res_img_width_" + i.ToString()] != null)
                {
                    Size _img_size = new Size();
                    _img_size.Width = int.Parse(XmlCfg.Attributes["res_img_width_" + i.ToString()].Value);
                    _img_size.Height = int.Parse(XmlCfg.Attributes["res_img_height_" + i.ToString()].Value);
                    ugs.imgSize = _img_size;
                }

                // A single non-static state is enough to mark the object as animated.
                if (!ugs.IsStatic)
                {
                    useAnim = true;
                }
            }

            // useAnimatedImage is rewritten whenever it disagrees with the graphic states, so the
            // stored flag always follows the presence of any non-static state.
            XmlAttribute useAnimatedImageAttr = my_node.Attributes["useAnimatedImage"];
            // When the attribute is missing it is created, so after init the node always holds
            // useAnimatedImage.
            if (useAnimatedImageAttr == null)
            {
                ((XmlElement)my_node).SetAttribute("useAnimatedImage", useAnim ? "1" : "0");
            }
            else
            {
                // Only the exact text "1" counts as true when comparing the stored flag.
                bool _useAnim = (useAnimatedImageAttr.Value == "1") ? true : false;
                if (useAnim != _useAnim)
                {
                    ((XmlElement)my_node).SetAttribute("useAnimatedImage", useAnim ? "1" : "0");
                }
            }

            // The label, posX, posY and scale attributes are required. A missing attribute throws
            // a NullReferenceException here.
            _name = XmlCfg.Attributes["label"].Value;
            // The null-conditional read makes a missing isHidden attribute mean visible. Only "1"
            // hides the object.
            _isHidden = XmlCfg.Attributes[VISIBLE_XML_ATTRIBUTE]?.Value == "1";

            // A missing attribute leaves the previous flag. Only "1" sets it.
            if (XmlCfg.Attributes["label_already_set"] != null)
            {
                _label_already_set = (XmlCfg.Attributes["label_already_set"].Value == "1") ? true : false;
            }

            // Before parsing, every ',' in posX and posY becomes '.'. double.Parse then reads the
            // value in the invariant culture, so "12.5" and "12,5" both parse as 12.5. The result
            // is truncated toward zero when cast to int.
            Point p = new Point((int)double.Parse(XmlCfg.Attributes["posX"].Value.Replace(',', '.'), CultureInfo.InvariantCulture),
                                (int)double.Parse(XmlCfg.Attributes["posY"].Value.Replace(',', '.'), CultureInfo.InvariantCulture));
            // The landscape position is replaced on every init, since posX and posY are required.
            _position = p;
            // The scale is parsed without clamping, so a stored value outside 1..1000 stays as it
            // is until Scala is set.
            _scale = Int32.Parse(XmlCfg.Attributes["scale"].Value);
            // A missing rotation gives 0. A stored value is not wrapped into 0..359 here.
            if (XmlCfg.Attributes["rotation"] != null)
            {
                _rotation = Int32.Parse(XmlCfg.Attributes["rotation"].Value);
            }
            else
            {
                _rotation = 0;
            }

            // Both coordinates must be present. Otherwise _position_p keeps its previous value.
            if (XmlCfg.Attributes["posX_p"] != null &&
                 XmlCfg.Attributes["posY_p"] != null)
            {
                p = new Point((int)Double.Parse(XmlCfg.Attributes["posX_p"].Value.Replace(',', '.'), CultureInfo.InvariantCulture),
                                    (int)Double.Parse(XmlCfg.Attributes["posY_p"].Value.Replace(',', '.'), CultureInfo.InvariantCulture));

                _position_p = p;
            }

            // The default is set before parsing, so a node without show_in_list shows the object
            // in the list.
            _show_in_list = true;
            if (XmlCfg.Attributes["show_in_list"] != null)
            {
                // Boolean.TryParse accepts only "True" or "False" in any case. Any other text
                // resets the value to false instead of keeping the default of true.
                Boolean.TryParse(XmlCfg.Attributes["show_in_list"].Value, out _show_in_list);
            }

            // Biometric protection is on only for "1". A missing attribute gives false.
            this._biometricalProtection = false;
            if (XmlCfg.Attributes["bio_p"] != null)
            {
                this._biometricalProtection = XmlCfg.Attributes["bio_p"].Value == "1" ? true : false;
            }

            // Web visibility defaults to true. Like show_in_list, any text that is not a boolean
            // turns it off, because TryParse writes false.
            _view_web = true;
            if (XmlCfg.Attributes["web"] != null)
            {
                Boolean.TryParse(XmlCfg.Attributes["web"].Value, out _view_web);
            }

            // The privileges object is created only when it does not exist yet. The group and user
            // lists below are then added to it.
            if (_restrictions == null)
            {
                _restrictions = new PrivilegesObj();
            }

            if (XmlCfg.Attributes["restrictions"] != null)
            {
                // The value reads as "groups|users" in comma lists. An empty part before or after
                // '|' is skipped. Every id must be an integer, or Int32.Parse throws, and ids with
                // no matching privilege entry are ignored.
                string[] groups_users = XmlCfg.Attributes["restrictions"].Value.Split(new char[] { '|' });
                
                // Split always returns at least one element, so this test reduces to checking that
                // the group part is not empty, as in "|7".
                if(groups_users.Length > 0 && groups_users[0] != "")
                {
                    string[] groups = groups_users[0].Split(new char[] { ',' });
                    
                    for (int i = 0; i < groups.Length; i++)
                    {
                        // Each id is compared with every known group, and the first match is
                        // added. An id that matches nothing is skipped silently.
                        foreach (GroupObj gp in commonDefs.privileges.groups)
                        {
                            if (Int32.Parse(groups[i]) == gp.getId())
                            {
                                _restrictions.groups.Add(gp);
                                break;
                            }
                        }
                    }
                }

                // The user part exists only when the text contains '|'. For example, "1,2" alone
                // loads groups 1 and 2 and no users.
                if (groups_users.Length > 1 && groups_users[1] != "")
                {
                    string[] users = groups_users[1].Split(new char[] { ',' });

                    for (int i = 0; i < users.Length; i++)
                    {
                        foreach (UserObj us in commonDefs.privileges.users)
                        {
                            if (Int32.Parse(users[i]) == us.getId())
                            {
                                _restrictions.users.Add(us);
                                break;
                            }
                        }
                    }
                }
            }

            // Only "1" marks the object as PIN-protected. A missing attribute keeps the previous
            // value.
            if (XmlCfg.Attributes["pin_protected"] != null)
            {
                _pin_protected = XmlCfg.Attributes["pin_protected"].Value == "1";
            }
            // Any value that fails to parse, or the value -1, means no PIN. A parsed index is
            // matched against the protection pins of the first SysComp found, and it stays unset
            // if no pin has that index.
            int pincode = -1;
            // TryParse writes 0 on failure, so text that is not a number becomes 0 and is then
            // looked up as pin index 0 rather than being treated as "no PIN".
            if (XmlCfg.Attributes["pin_code"] != null)
            {
                Int32.TryParse(XmlCfg.Attributes["pin_code"].Value, out pincode);
                if (pincode != -1)
                {
                    // Only the first SysComp returned is searched. Without any SysComp, _pin_code
                    // is left unchanged.
                    List<Object> sysObjs = searchObjByType(typeof(SysComp), true);
                    if (sysObjs != null && sysObjs.Count > 0)
                    {
                        foreach (SysProtectionPin pin in ((SysComp)sysObjs[0])._protection_pins)
                        {
                            if (pin._index == pincode)
                            {
                                _pin_code = pin;
                                break;
                            }
                        }
                    }
                }
            }
            // The lock flag is reset first and then read with Boolean.TryParse, matching the
            // "True"/"False" text that the locked setter writes.
            _locked = false;
            if (XmlCfg.Attributes["locked"] != null)
            {
                Boolean.TryParse(XmlCfg.Attributes["locked"].Value, out _locked);
            }

            // Only "1" turns the custom font on. A missing attribute keeps the previous value.
            if(XmlCfg.Attributes["custom_fnt"] != null)
            {
                _enable_custom_font = XmlCfg.Attributes["custom_fnt"].Value == "1";
            }

            // The stored value is a font resource index. getFont resolves it to a file, family and
            // style, and when that fails or the text is not a number, _custom_font keeps its
            // previous value.
            if (XmlCfg.Attributes["font_selected"] != null)
            {
                int item_as_number = -1;
                if (Int32.TryParse(XmlCfg.Attributes["font_selected"].Value, out item_as_number))
                {
                    string fileName = "", family="", style="";
                    if(getFont(item_as_number, out fileName, out family, out style))
                    {
                        // Each style flag is on only for "1". Missing attributes give false
                        // through the null-conditional read.
                        bool isBold = XmlCfg.Attributes["use_bold"]?.Value == "1";
                        bool isItalic = XmlCfg.Attributes["use_italic"]?.Value == "1";
                        bool isUnderline = XmlCfg.Attributes["use_underline"]?.Value == "1";
                        bool isStrike = XmlCfg.Attributes["use_strike"]?.Value == "1";
                        _custom_font = FontContainer.GetFont(item_as_number, fileName, family, style, isBold, isItalic, isUnderline, isStrike);
                    }
                }
            }

            // The label position is stored as the enum's integer value. int.Parse throws on text
            // that is not a number.
            if (XmlCfg.Attributes["text_position"] != null)
            {
                _text_position = (UISceneTextPosition)int.Parse(XmlCfg.Attributes["text_position"].Value);
            }

            // The font size is read as an integer without the 1..1000 clamp that font_size
            // applies.
            if (XmlCfg.Attributes["font-size"] != null)
            {
                _font_size = int.Parse(XmlCfg.Attributes["font-size"].Value);
            }

            // A present color attribute replaces the white default.
            if (XmlCfg.Attributes["color"] != null)
            {
                _text_color = new MyColor(XmlCfg.Attributes["color"].Value);
            }

            // Both "1" and "true" in any case turn multiline on. This accepts the "True" text that
            // the multiline setter writes as well as the "1" written by AdditionalInitToXmlElem.
            if (XmlCfg.Attributes["multiline"] != null)
            {
                this._multiline = (XmlCfg.Attributes["multiline"].Value == "1" || XmlCfg.Attributes["multiline"].Value.ToLower() == "true");
            }

            // The wrap width is parsed as it is. A missing attribute keeps the previous value, 250
            // on a new instance.
            if (XmlCfg.Attributes["max_width"] != null)
            {
                _max_width = int.Parse(XmlCfg.Attributes["max_width"].Value);
            }

            // Alignment is stored as the enum's integer value and cast without a range check.
            if (XmlCfg.Attributes["text_alignment"] != null)
            {
                this._text_alignment = (UIScrittaAlignment)int.Parse(XmlCfg.Attributes["text_alignment"].Value);
            }

            // When the node holds no stored translations, translations are derived automatically
            // from the label. This must run after _name is set.
            if (!TryInitializeTranslations(my_node))
            {
                // AutomaticSetT takes the component by ref, so the component is first passed
                // through an interface-typed local.
                ITranslatableComponent iTranslatableComponent = this;
                commonDefs.AutomaticSetT(_name, ref iTranslatableComponent);
            }
        }

        /// <summary>
        /// Inizializza page set up di tipo non popup
        /// </summary>
        /// <param node="page"></param>
        /// <param index=""></param>
        /// <param order=""></param>
        public bool initWithPage(XmlElement page, int index, int order, ICollection<string> usedLabels = null)
        {
            // The new element is created in the page's document and named by getHtmlName, so its
            // tag comes from this type's resource file.
            XmlDocument xml_cfg = page.OwnerDocument;
            XmlElement elem = xml_cfg.CreateElement(getHtmlName());

            // New objects start at the origin, at scale 100, and shown in the list. Type-specific
            // defaults are added next by AdditionalInitToXmlElem.
            elem.SetAttribute("index", "", index.ToString());
            elem.SetAttribute("portrait_order", order.ToString());
            elem.SetAttribute("guid", "", IdentifierManager.GenerateID());
            // When usedLabels is given, the default label receives a unique form so that new
            // objects on the same page do not collide.
            elem.SetAttribute("label", "", usedLabels == null ? getDefaultLabel() : GetUniqueNameForCopy(getDefaultLabel(), usedLabels));
            
            elem.SetAttribute("posX", "", "0");
            elem.SetAttribute("posY", "", "0");

            elem.SetAttribute("posX_p", "", "0");
            elem.SetAttribute("posY_p", "", "0");
            elem.SetAttribute("show_in_list", true.ToString());
            elem.SetAttribute("scale", "", "100");

            // A subclass can return false from AdditionalInitToXmlElem to stop here, before init
            // runs and before any field is filled.
            if (!AdditionalInitToXmlElem(ref elem))
            {
                return false;
            }
            // For an ordinary page, the function index comes from the page's parent element.
            XmlElement active_funct = (XmlElement)page.ParentNode;

            if(page.Name == "Popup")
            {
                // Popups use 1000 as the function index instead of their parent's index. An empty
                // page or function index becomes -1.
                init(elem, (String.IsNullOrEmpty(page.GetAttribute("index")) ? -1 : Int32.Parse(page.GetAttribute("index"))), 1000);
            }
            else
            {
                // Empty index attributes on the page or its parent become -1, while text that is
                // not a number still throws in Int32.Parse.
                init(elem, (String.IsNullOrEmpty(page.GetAttribute("index")) ? -1 : Int32.Parse(page.GetAttribute("index"))),
                            (String.IsNullOrEmpty(active_funct.GetAttribute("index")) ? -1 : Int32.Parse(active_funct.GetAttribute("index"))));
            }

            // Success is reported only after init has run on the new element.
            return true;
        }

        /// <summary>
        /// Inizializza tutti gli oggetti eccetto page set up
        /// </summary>
        /// <param name="elementToInsertTo"></param>
        /// <param name="parentPageNode"></param>
        /// <param name="index"></param>
        public bool initWithPageCopy(XmlElement elementToInsertTo, XmlElement parentPageNode, int index, int order
            , XmlElement XmlNode
            , bool add_suffix, bool add_displacement)
        {
            // The clone is not inserted into any document here. init reads and writes it directly.
            XmlDocument xml_cfg = parentPageNode.OwnerDocument;
            // The copy starts as a clone of the source node, so it inherits every attribute. Only
            // the index, order, guid and, on request, the label and position are replaced.
            XmlElement elem = (XmlElement)XmlNode.Clone();
            // The guid is replaced before init, so init finds one and the copy never shares an
            // identity with its source.
            elem.SetAttribute("index", "", index.ToString());
            elem.SetAttribute("portrait_order", order.ToString());
            elem.SetAttribute("guid", "", IdentifierManager.GenerateID());

            // Without add_suffix, the copy keeps exactly the source label.
            if (add_suffix)
            {
                // The labels already used under the parent page are gathered so that
                // GetUniqueNameForCopy can return a name absent from that set.
                HashSet<string> usedLabels = GetChildAttributeValues(parentPageNode, "label", "UIGroup");
                elem.SetAttribute("label", GetUniqueNameForCopy(elem.GetAttribute("label"), usedLabels));
            }

            if (add_displacement)
            {
                int x = 0;
                int y = 0;
                // TryParse on an int fails for fractional values such as "12.5", and the position
                // then restarts at 0 before the 25-unit offset is added.
                int.TryParse(elem.GetAttribute("posX"), out x);
                // For example, posX "100" and posY "40" become "125" and "65".
                int.TryParse(elem.GetAttribute("posY"), out y);
                elem.SetAttribute("posX", (x + 25).ToString());
                elem.SetAttribute("posY", (y + 25).ToString());
            }

            if(parentPageNode.Name == "Popup")
            {
                // Unlike initWithPage, an empty index attribute here throws instead of falling
                // back to -1.
                init(elem, Int32.Parse(parentPageNode.GetAttribute("index")), 1000);
            }
            else
            {
                // The function index comes from elementToInsertTo, not from the parent page's own
                // parent.
                init(elem, Int32.Parse(parentPageNode.GetAttribute("index")), Int32.Parse(elementToInsertTo.GetAttribute("index")));
            }

            return true;
        }

        /// <summary>
        /// Applies the current _name to the XML label, the tree node and the preview. Unlike
        /// SetName, it skips the key check, the working-area label and label_already_set. tr_node
        /// must not be null.
        /// </summary>
        public virtual void SetLabelFromETS()
        {
            my_node.Attributes["label"].Value = _name;
            // The resource base name is "<namespace>.Resources.<type name>" in this assembly, so
            // each subclass reads its own resource file.
            ResourceManager rm = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, Assembly.GetExecutingAssembly());
            tr_node.Text = rm.GetString("object_default_label") + " - " + _name;
            set_qt_obj_property(_guid, "name", _name);
        }

        /// <summary>
        /// Chooses the ETS tree to search, then delegates the rename to SetEtsName. With an
        /// interface, a secondary interface node is picked by Tag, either from the multisite
        /// dictionary or from commonDefs.SecondaryInterfaces. Without one, the main ETS node is
        /// used. A null or empty address group changes nothing.
        /// </summary>
        public void SetLabelFromETS(KnxGroupAddress address_group)
        {
            // Only the first group address is used. Interfaces are matched by the node Tag text
            // "-N", where N is the interface number. When there is no secondary match, nothing is
            // renamed.
            if (address_group != null && address_group.groups.Count > 0)
            {
                // Only the first group address decides both the tree and the name.
                KnxGroupBase group_base = address_group.groups[0];
                if (group_base != null)
                {
                    if (group_base.HasInterface)
                    {
                        // For example, interface number 2 gives the text "-2", which must equal
                        // the ToString of a node's Tag.
                        string iface = String.Format("-{0}", group_base.InterfaceNumber);
                        // In multisite mode the per-site dictionary is keyed by
                        // currentLoadingMultisiteIndex, and Item2 holds the list of secondary
                        // interface nodes.
                        if (commonDefs.multisiteEnabled)
                        {
                            if (commonDefs.site_2nd_node != null && commonDefs.site_2nd_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
                            {
                                List<TreeNode> secondaryInterfaces = commonDefs.site_2nd_node[commonDefs.currentLoadingMultisiteIndex].Item2;
                                if (secondaryInterfaces != null)
                                {
                                    TreeNode sec_int = null;
                                    foreach (TreeNode sec in secondaryInterfaces)
                                    {
                                        if (sec.Tag != null && sec.Tag.ToString() == iface)
                                        {
                                            sec_int = sec;
                                            break;
                                        }
                                    }

                                    // The first node whose Tag matches wins. When none matches,
                                    // the method returns without renaming.
                                    if (sec_int != null)
                                    {
                                        SetEtsName(address_group, sec_int);
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (commonDefs.SecondaryInterfaces != null)
                            {
                                TreeNode sec_int = null;
                                foreach (TreeNode sec in commonDefs.SecondaryInterfaces)
                                {
                                    if (sec.Tag != null && sec.Tag.ToString() == iface)
                                    {
                                        sec_int = sec;
                                        break;
                                    }
                                }

                                if (sec_int != null)
                                {
                                    SetEtsName(address_group, sec_int);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without an interface, the site's own ETS node or the global ets_node is
                        // searched.
                        if (commonDefs.multisiteEnabled)
                        {
                            if (
                                commonDefs.site_ets_node != null
                                 && commonDefs.site_ets_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex)
                               )
                            {
                                SetEtsName(address_group, commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex].Item2);
                                return;
                            }
                        }
                        else
                        {
                            if (commonDefs.ets_node != null)
                            {
                                SetEtsName(address_group, commonDefs.ets_node);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches etsNode and all its descendants for a node whose key equals the first group
        /// address. A null node or an empty group list does nothing.
        /// </summary>
        public void SetEtsName(KnxGroupAddress address_group, TreeNode etsNode)
        {
            if (etsNode == null) return;

            if (address_group.groups.Count > 0)
            {
                TreeNode[] search = etsNode.Nodes.Find(address_group.groups[0].Address, true);
                if (search.Length > 0)
                {
                    // The node text is expected as "address name". The label takes everything
                    // after the first space, and text with no space is used whole. Setting
                    // Etichetta marks the label as set, so the flag is cleared again afterwards.
                    int index = search[0].Text.IndexOf(' ');
                    // For "1/2/3 Light", IndexOf gives 5, so index becomes 6 and the label becomes
                    // "Light". With no space, -1 becomes 0 and the whole text is used. For "1/2/3
                    // " the length equals 6, so nothing is renamed.
                    index++;
                    if (search[0].Text.Length > index)
                    {
                        // Assigning Etichetta runs SetName, which updates the XML, the preview and
                        // the tree node, and then raises label_already_set.
                        Etichetta = search[0].Text.Substring(index);
                        label_already_set = false;
                    }
                }
            }
        }

        /// <summary>
        /// Feature hooks with base defaults. Subclasses override them to change which grid rows
        /// updatePropertyEditorWhenSelected shows. Labels from ETS and text from label are off,
        /// while integrated text and PIN support are on.
        /// </summary>
        public virtual bool SupportLabelFromEts()
        {
            return false;
        }

        public virtual bool SupportTextFromLabel()
        {
            return false;
        }

        public virtual bool SupportIntegratedText()
        {
            return true;
        }

        public virtual bool SupportPinCode()
        {
            return true;
        }

        /// <summary>
        /// Writes the base defaults into a new element before init reads it. Colors are stored as
        /// comma lists and flags as "1"/"0". Returning true lets initWithPage continue.
        /// </summary>
        public virtual bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            elem.SetAttribute("obj_width", "60");
            elem.SetAttribute("obj_height", "60");

            elem.SetAttribute("obj_scale_policy", "0");

            elem.SetAttribute("bg_width", "60");
            elem.SetAttribute("bg_height", "60");
            elem.SetAttribute("bg_visible", "0");
            elem.SetAttribute("bg_color", "0,0,0");
            elem.SetAttribute("bg_opacity", "50");
            elem.SetAttribute("bg_radius", "5");
            elem.SetAttribute("bg_border_thickness", "1");
            elem.SetAttribute("bg_border_color", "255,255,255");

            elem.SetAttribute("img_scale", "100");

            // Text position starts as OFF, so a new object shows no label and most text rows stay
            // hidden in the grid.
            elem.SetAttribute("text_position", ((int)UISceneTextPosition.OFF).ToString());

            elem.SetAttribute("font-size", "12");
            elem.SetAttribute("color", "255,255,255");
            elem.SetAttribute("multiline", "0");
            elem.SetAttribute("text_alignment", ((int)UIScrittaAlignment.Center).ToString());

            return true;
        }

        /// <summary>
        /// Reads the viewInLandscape delegate. When no delegate is set, landscape is assumed.
        /// </summary>
        [Browsable(false)]
        public virtual bool isLandscape
        {
            get { return (viewInLandscape != null) ? viewInLandscape() : true; }
        }

        /// <summary>
        /// Recomputes the visibility of every grid row from the current state. It is called by many
        /// setters, so a change to bg_visible, multiline, text_position or pin_protected shows or
        /// hides the dependent rows at once.
        /// </summary>
        public virtual void updatePropertyEditorWhenSelected()
        {
            // The property grid is rebuilt from the current state. Widgets and portrait view hide
            // all of the background, geometry and position properties.
            bool IsAWidget = Attribute.IsDefined(this.GetType(), typeof(IsAWidget));

            // The font rows appear only for objects that are not widgets and that support
            // integrated text, and only in portrait view or when a label position is set.
            // FontSelected also needs FontEnabled.
            SetVisibility("FontEnabled", !IsAWidget && (!isLandscape || this.text_position != UISceneTextPosition.OFF) && SupportIntegratedText());
            SetVisibility("FontSelected", !IsAWidget && (!isLandscape || this.text_position != UISceneTextPosition.OFF) && SupportIntegratedText() && FontEnabled);

            if (IsAWidget || !isLandscape)
            {
                SetVisibility("Mirror", false);
                SetVisibility("rotation", false);
                SetVisibility("Posizione", false);
                SetVisibility("bg_visible", false);
                SetVisibility("bg_color", false);
                SetVisibility("bg_opacity", false);
                SetVisibility("bg_radius", false);
                SetVisibility("bg_size", false);
                SetVisibility("bg_border_thickness", false);
                SetVisibility("bg_border_color", false);
                SetVisibility("internal_obj_scale", false);
                // Widgets show solid_btn and show_w_name but hide show_in_list and web.
                // Non-widgets in portrait view get the reverse.
                SetVisibility("show_in_list", !IsAWidget);
                SetVisibility("web", !IsAWidget);
                SetVisibility("solid_btn", IsAWidget);
                SetVisibility("show_w_name", IsAWidget);
                SetVisibility("Scala", false);
                SetVisibility("obj_size", false);
            }
            else
            {
                // IsHidden and obj_scale_policy are set visible only in this branch, so the
                // portrait branch leaves their visibility unchanged.
                SetVisibility("IsHidden", true);
                SetVisibility("Mirror", true);
                SetVisibility("rotation", true);
                SetVisibility("Posizione", true);
                SetVisibility("bg_visible", true);
                // Every background detail row, and the inner image scale, follows bg_visible, so
                // turning the background off hides them all.
                SetVisibility("bg_color", this.bg_visible);
                SetVisibility("bg_opacity", this.bg_visible);
                SetVisibility("bg_radius", this.bg_visible);
                SetVisibility("bg_size", this.bg_visible);
                SetVisibility("bg_border_thickness", this.bg_visible);
                SetVisibility("bg_border_color", this.bg_visible);
                SetVisibility("internal_obj_scale", this.bg_visible);
                SetVisibility("show_in_list", true);
                SetVisibility("web", true);
                SetVisibility("Scala", true);
                SetVisibility("obj_scale_policy", true);
                SetVisibility("obj_size", true);
                SetVisibility("solid_btn", false);
                SetVisibility("show_w_name", false);
            }
            if (SupportPinCode())
            {
                SetVisibility("pin_protected", true);
                // The PIN code row appears only while pin_protected is on. pin_protected itself
                // and BiometricalProtection appear whenever PINs are supported.
                SetVisibility("pin_code", this._pin_protected);
                SetVisibility("BiometricalProtection", true);
            }
            else
            {
                SetVisibility("pin_protected", false);
                SetVisibility("pin_code", false);
                SetVisibility("BiometricalProtection", false);
                    
            }
            // Restrictions are offered only for function indices below Json_Scene and for popups.
            SetVisibility("restrictions", this.m_funct_index < (int)ClassFunctionType.Json_Scene || this.m_funct_index == (int)ClassFunctionType.Popup);
            // The Graphic row is made visible in every case.
            SetVisibility("Graphic", true);
            if (SupportIntegratedText() && !IsAWidget)
            {
                SetVisibility("text_position", true);

                bool enabled = (this.text_position != UISceneTextPosition.OFF);

                // Font size, multiline, wrap width and alignment also need landscape. Text color
                // needs only a label position other than OFF.
                SetVisibility("font_size", enabled && isLandscape);
                SetVisibility("text_color", enabled);
                SetVisibility("multiline", enabled && isLandscape);
                // The wrap width and alignment matter only for multiline labels, so they are
                // hidden while multiline is off.
                SetVisibility("max_width", enabled && this.multiline && isLandscape);
                SetVisibility("text_alignment", enabled && this.multiline && isLandscape);
            }
            else
            {
                SetVisibility("text_position", false);
                SetVisibility("font_size", false);
                SetVisibility("text_color", false);
                SetVisibility("multiline", false);
                SetVisibility("max_width", false);
                SetVisibility("text_alignment", false);
            }

            // The working-area label is editable only while a language is applied.
            SetVisibility("WorkingAreaLabel", commonDefs.HasAppliedLanguage);
            SetVisibility("VisualizeGenericComponentTranslations", true);
        }

        /// <summary>
        /// Returns the element's XML through XmlToString, which carries the translated label when
        /// one exists for the applied language.
        /// </summary>
        public string getDescriptionXml()
        {
            return XmlToString((XmlElement)my_node);
        }

        /// <summary>
        /// Assigning the same list to Graphic runs its setter, which rewrites the image attributes,
        /// useAnimatedImage and the object size.
        /// </summary>
        public virtual void forceUpdateGraphicStates()
        {
            Graphic = _graphicStates;
        }

        /// <summary>
        /// Collects the imgRef of each state that uses a custom image. States without a custom
        /// image add nothing, so the list can be empty.
        /// </summary>
        public virtual ArrayList getUsedResources()
        {
            ArrayList res = new ArrayList();
            foreach (UIGraphicState ugs in this._graphicStates)
            {
                if (ugs.hasCustomImg)
                {
                    res.Add(ugs.imgRef);
                }
            }
            return res;
        }

        /// <summary>
        /// Same filter as getUsedResources, but returns the graphic state objects instead of their
        /// references.
        /// </summary>
        public virtual List<UIGraphicState> getUsedResourcesAsList()
        {
            List<UIGraphicState> res = new List<UIGraphicState>();
            foreach (UIGraphicState ugs in this._graphicStates)
            {
                if (ugs.hasCustomImg)
                {
                    res.Add(ugs);
                }
            }
            return res;
        }

        /// <summary>
        /// Hooks that return null in this base class, for subclasses that have web images or a
        /// hidden system object.
        /// </summary>
        public virtual ArrayList getImagesForWeb()
        {
            return null;
        }
        public virtual SysGenericObj getHiddenSysObj()
        {
            return null;
        }

        /// <summary>
        /// Works on a deep copy, so the caller's element is never altered by the label
        /// substitution.
        /// </summary>
        public virtual string XmlToString(XmlElement elem)
        {
            XmlElement clone = (XmlElement)elem.CloneNode(true);
            string workingAreaLabel;
            // The copy, not my_node, receives the translated label, so the project XML keeps the
            // key label. The working-area label is refreshed as a side effect.
            if (commonDefs.HasAppliedLanguage && TryGetComponentTranslation(commonDefs.AppliedLanguageKey, out workingAreaLabel))
            {
                // The chained assignment sets the label attribute of the clone and
                // WorkingAreaLabel to the same translated text.
                this.WorkingAreaLabel = clone.Attributes["label"].Value = workingAreaLabel;
            }

            return clone.OuterXml;
        }

        /// <summary>
        /// Empty hook, run after passwords are edited, for subclasses that refer to passwords.
        /// </summary>
        public virtual void updatePasswordAfterEdit(List<SysSecurityPassword> ps_list)
        {
        }

        /// <summary>
        /// Rebuilds the node text as "&lt;default label&gt; - &lt;name&gt;". It does nothing when
        /// no tree node is attached.
        /// </summary>
        public void updateNodeText()
        {
            TreeNode t_node = tr_node;
            if (t_node != null)
            {
                ResourceManager rm = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, Assembly.GetExecutingAssembly());

                t_node.Text = rm.GetString("object_default_label") + " - " + _name;
            }
        }

        /// <summary>
        /// Reads "object_name_in_html" from the type's resource file. A missing resource file
        /// throws and yields an empty string, while a file without that key makes GetString return
        /// null.
        /// </summary>
        public string getHtmlName()
        {
            try
            {
                ResourceManager resManager = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, Assembly.GetExecutingAssembly());
                return resManager.GetString("object_name_in_html");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reads "object_default_label" with the same fallback as getHtmlName. It is used as the
        /// starting label of new objects and as the type label.
        /// </summary>
        public string getDefaultLabel()
        {
            try
            {
                ResourceManager resManager = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, Assembly.GetExecutingAssembly());
                return resManager.GetString("object_default_label");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reads "object_description" with the same empty-string fallback.
        /// </summary>
        public string getDescription()
        {
            try
            {
                ResourceManager resManager = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, Assembly.GetExecutingAssembly());
                return resManager.GetString("object_description");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds "scene-interface-group-label" by walking up the tree. For example, scene "Home",
        /// interface "Ground", group "G1" and label "Lamp" give "Home-Ground-G1-Lamp". Without a
        /// tree node or any parent with a Tag, only the label is returned.
        /// </summary>
        public override string GetHierarchicalDescription()
        {
            string label = this.Etichetta;
            string groupName = string.Empty;
            string interfaceName = string.Empty;
            string scenarioName = string.Empty;

            if (this.tr_node == null)
            {
                return label;
            }

            TreeNode parentNode = this.tr_node.Parent;
            if (parentNode == null || parentNode?.Tag == null)
            {
                return label;
            }

            object tag = parentNode.Tag;
            // A UIGroup parent adds a group name and moves one level up. The parent is read as the
            // interface, and the level above that as the function, and a missing level returns
            // only the label.
            if(tag.GetType() == typeof(UIGroup))
            {
                // A parent tagged with a UIGroup gives the group name, and the walk then continues
                // from the group's parent.
                groupName = ((UIGroup)tag).Name;

                parentNode = parentNode.Parent;
                if (parentNode == null || parentNode?.Tag == null)
                {
                    return label;
                }
                tag = parentNode.Tag;
            }

            // A level that is not an InterfaceContainer leaves the interface part empty, but the
            // walk still moves one level up.
            if(tag is InterfaceContainer)
            {
                interfaceName = ((InterfaceContainer)tag).name;
            }

            parentNode = parentNode.Parent;
            if (parentNode == null || parentNode?.Tag == null)
            {
                return label;
            }
            tag = parentNode.Tag;
            // IsSubclassOf excludes FunctionBaseClass itself, so only derived function types give
            // a scene name.
            if(tag.GetType().IsSubclassOf(typeof(FunctionBaseClass)))
            {
                scenarioName = ((FunctionBaseClass)tag).name;
            }

            StringBuilder result = new StringBuilder();

            if (!string.IsNullOrEmpty(scenarioName))
            {
                result.Append(scenarioName + "-");
            }

            // The interface part is always written, even when it is empty. For example, scene "S",
            // no interface, and label "L" give "S--L".
            result.Append(interfaceName + "-");

            // An empty group name is skipped entirely, unlike the interface part.
            if (!string.IsNullOrEmpty(groupName))
            {
                result.Append(groupName + "-");
            }

            result.Append(label ?? "");

            return result.ToString();
        }

        /// <summary>
        /// Sets only the field. The XML, the preview and the 1..1000 clamp of Scala are all
        /// bypassed.
        /// </summary>
        public void setScale(int scale)
        {
            _scale = scale;
        }

        /// <summary>
        /// The deep copy is made by a JSON round trip, so only members that Json.NET serializes are
        /// kept.
        /// </summary>
        public static T Clone<T>(T source)
        {
            // Members that Json.NET skips, such as ignored or non-public fields, come back with
            // default values in the result.
            var serialized = JsonConvert.SerializeObject(source);
            return JsonConvert.DeserializeObject<T>(serialized);
        }

        /// <summary>
        /// Fits the sizes to the graphic states. For example, states of 40x30 and 50x20 give maxima
        /// of 50x30, so a 60x60 background stays and obj_size becomes 50x30. With no states, or all
        /// sizes zero, nothing changes.
        /// </summary>
        public virtual void UpdateObjSize()
        {
            int max_width = 0;
            int max_height = 0;
            foreach (UIGraphicState ugs in this._graphicStates)
            {
                if (ugs.imgSize.Width > max_width)
                {
                    max_width = ugs.imgSize.Width;
                }
                if (ugs.imgSize.Height > max_height)
                {
                    max_height = ugs.imgSize.Height;
                }
            }
            // The background grows to at least the largest image but never shrinks. The object
            // size changes only when both maxima are non-zero.
            if (this._bg_size.Width < max_width)
            {
                // Each dimension is grown separately through bg_size, so the XML and the preview
                // follow each change.
                this.bg_size = new Size(max_width, this._bg_size.Height);
            }
            if (this._bg_size.Height < max_height)
            {
                this.bg_size = new Size(this._bg_size.Width, max_height);
            }
            if (max_width != 0 && max_height != 0)
            {
                this.obj_size = new Size(max_width, max_height);
            }
        }

        /// <summary>
        /// Empty hook, run by the Graphic setter after the images change.
        /// </summary>
        protected virtual void UpdateImagesInInterface()
        {
        }

        /// <summary>
        /// Moves the object from the preview side. It updates the field and the XML but sends no
        /// posX/posY to the preview, and it does not check locked. posX and posY must exist in the
        /// node.
        /// </summary>
        public void SetPositionFromInside(Point new_value, bool refreshGrid = true)
        {
            XmlAttribute attributeX = this.my_node.Attributes["posX"];
            XmlAttribute attributeY = this.my_node.Attributes["posY"];

            // The stored XML text is compared with the new coordinates, so re-applying the same
            // point pushes no undo entry and does not refresh the grid.
            if (attributeX.Value != new_value.X.ToString() || attributeY.Value != new_value.Y.ToString())
            {
                // The undo entry captures the old _position before it is overwritten. Undo replays
                // through Posizione, which pushes its own undo entry and is ignored while locked.
                UndoRedoManager.Instance().Push<Point>(new UndoRedoOperation<Point>((Point value) =>
                {
                    // Undo replays through Posizione, so undoing also sends the old position to
                    // the preview.
                    this.Posizione = value;
                }, this._position, "Change Position"));
                // The field is overwritten only after the undo entry has captured the old value.
                this._position = new_value;
                attributeX.Value = new_value.X.ToString();
                attributeY.Value = new_value.Y.ToString();

                if (refreshGrid)
                {
                    propEditorRefresh();
                }
            }
        }

        /// <summary>
        /// Resizes the object from the preview side. obj_width/obj_height are written straight to
        /// the XML without notifying the preview, and the background then takes the same size
        /// through bg_size.
        /// </summary>
        public virtual void SetSizeFromInside(Size new_value, bool undoEnabled = true)
        {
            // With undo enabled, the previous size is pushed and replayed through obj_size. The
            // background is resized to match the object as well.
            if (undoEnabled)
            {
                // Undo replays through obj_size, which sends the old size to the preview but does
                // not shrink the background back.
                UndoRedoManager.Instance().Push<Size>(new UndoRedoOperation<Size>((Size value) => {
                    this.obj_size = value;
                }, this._obj_size, "Change Position"));
            }

            // Unlike SetPositionFromInside, this always writes the new size, even when it equals
            // the current one.
            this._obj_size = new_value;
            ((XmlElement)this.my_node).SetAttribute("obj_width", new_value.Width.ToString());
            ((XmlElement)this.my_node).SetAttribute("obj_height", new_value.Height.ToString());

            this.bg_size = new_value;
            this.propEditorRefresh();
        }
        #endregion
        #region -> Proprieties
        //Etichetta

        [Browsable(true)]
        [PropertyOrder(-10)]
        [TypeConverter(typeof(UIGroups.ParameterConverter))]
        [ReadOnly(false)]
        public string Etichetta
        {
            // Etichetta is the grid-facing name of the label. Reading gives _name, and writing
            // goes through SetName.
            get
            {
                return this._name;
            }
            set
            {
                this.SetName(value);
            }
        }

        /// <summary>
        /// Renames the object everywhere it appears: the field, the XML label, the preview name and
        /// the tree node. The working-area label is then updated and label_already_set is raised.
        /// The label attribute and tr_node must both exist.
        /// </summary>
        private void SetName(string value)
        {
            // The rename is abandoned when the shared key logic refuses it, unless the translator
            // flag forces it through.
            if (!SetComponentKeyCommonLogic(ForceRename_TranslatorFlag, this._name))
            {
                // When the rename is refused, nothing changes, and label_already_set is not raised
                // either.
                return;
            }

            this._name = value;
            // The label attribute is assumed to exist, which init guarantees, since it reads the
            // label at load time.
            this.my_node.Attributes["label"].Value = this._name;
            set_qt_obj_property(this._guid, "name", this._name);
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, Assembly.GetExecutingAssembly());

            // The node text uses the new value with the same "<default label> - <name>" form as
            // updateNodeText.
            this.tr_node.Text = rm.GetString("object_default_label") + " - " + value;

            rm.ReleaseAllResources();

            // The working-area label follows the new name when the translator asks for it, or when
            // no translations exist to supply it.
            if(this.UpdateWorkingAreaLabel_TranslatorFlag)
            {
                // The working-area setter then decides whether to keep the text, based on the
                // applied language.
                WorkingAreaLabel = value;
            }
            else if (!HasTranslations)
            {
                WorkingAreaLabel = value;
            }

            this.label_already_set = true;
        }

        [Browsable(false)]
        [PropertyOrder(-10)]
        public string WorkingAreaLabel
        {
            get
            {
                return this._workingAreaLabel;
            }

            // Stores the label, pushes the resulting name to the preview, and forwards it to the
            // translation store while a language is applied. It finishes by refreshing the grid.
            set
            {
                // With a language applied, the label is kept only when a translation exists for
                // that language, and otherwise it is cleared. An empty label makes the preview
                // fall back to _name.
                if (commonDefs.HasAppliedLanguage)
                {
                    // The translation is read only to test that it exists. The value itself is not
                    // used.
                    string original;
                    if (TryGetComponentTranslation(commonDefs.AppliedLanguageKey, out original))
                    {
                        this._workingAreaLabel = value;
                    }
                    else
                    {
                        this._workingAreaLabel = string.Empty;
                    }
                }
                else
                {
                    this._workingAreaLabel = value;
                }

                if(string.IsNullOrEmpty(_workingAreaLabel))
                {
                    set_qt_obj_property(this._guid, "name", this._name);
                }
                else
                {
                    set_qt_obj_property(this._guid, "name", this._workingAreaLabel);
                }

                // DynamicInvoke calls the shared delegate with the component and the stored label.
                // This may be the empty string when no translation existed.
                if (commonDefs.HasAppliedLanguage)
                {
                    ITranslatableComponent iTranslatableComponent = this;
                    commonDefs.SetTranslationValueWhileAppliedLanguageDelegate.DynamicInvoke(iTranslatableComponent, this._workingAreaLabel);
                }

                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// addFont receives the field by reference, so it can replace _custom_font itself.
        /// </summary>
        private bool AddFontEntry()
        {
            return addFont(ref this._custom_font);
        }

        #region PortraitOrder

        [Browsable(false)]
        [PropertyOrder(-9)]
        [ReadOnly(false)]
        public int PortraitOrder
        {
            get { return this._portraitOrder; }
            // Writes the order to "portrait_order" without telling the preview.
            set
            {
                this._portraitOrder = value;
                ((XmlElement)my_node).SetAttribute("portrait_order",  value.ToString());
            }
        }
        #endregion

        #region Nome di default
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(0)]
        public virtual bool show_w_name
        {
            get { return this._show_w_name; }
            set
            {
                // Writes and notifies only when the value changes. The XML stores "1"/"0", while
                // the preview gets "True"/"False".
                if (value != this._show_w_name)
                {
                    this._show_w_name = value;
                    ((XmlElement)my_node).SetAttribute("show_w_name", (value) ? "1" : "0");
                    set_qt_obj_property(this._guid, "showWidgetName", value.ToString());
                }
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(1)]
        public virtual bool solid_btn
        {
            get { return this._solid_btn; }
            set
            {
                // Same pattern as show_w_name: it writes only on change, with "1"/"0" in the XML
                // and "True"/"False" sent as "solidBtn".
                if (value != this._solid_btn)
                {
                    this._solid_btn = value;
                    ((XmlElement)my_node).SetAttribute("solid_btn", (value) ? "1" : "0");
                    set_qt_obj_property(this._guid, "solidBtn", value.ToString());
                }
            }
        }

        #endregion

        #region Flag gruppo indirizzi inventato
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(false)]
        public bool label_already_set
        {
            get
            {
                return this._label_already_set;
            }
            set
            {
                // Writes to the XML on every assignment, even when the value is the same.
                this._label_already_set = value;
                ((XmlElement)this.my_node).SetAttribute("label_already_set", (value) ? "1" : "0");
            }
        }
        #endregion

        #region Scala
        [Browsable(true)]
        [PropertyOrder(500)]
        [ReadOnly(false)]
        public virtual int Scala
        {
            get { return this._scale; }
            set
            {
                // The scale is clamped to 1..1000 percent. The preview receives it as a fraction
                // with invariant formatting, so 150 is sent as "1.5" whatever the UI culture.
                if (value > 1000)
                {
                    value = 1000;
                }
                if (value < 1)
                {
                    value = 1;
                }

                this._scale = value;
                // The XML keeps the clamped percent as an integer, such as "150", while the
                // preview receives the fraction.
                my_node.Attributes["scale"].Value = value.ToString();
                string V = ((double)value / 100).ToString(CultureInfo.InvariantCulture);

                set_qt_obj_property(this._guid, "scale", V);
            }
        }
        #endregion

        #region Mirror
        [Browsable(true)]
        [PropertyOrder(501)]
        [ReadOnly(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public virtual UIFlashObjectMirror Mirror
        {
            get { return this._mirror; }
            set
            {
                // There is no change check, so each assignment rewrites the attribute and notifies
                // the preview.
                this._mirror = value;
                ((XmlElement)my_node).SetAttribute("mirror", ((int)value).ToString());

                set_qt_obj_property(this._guid, "mirror", ((int)value).ToString());
            }
        }
        #endregion

        #region Rotation
        [Browsable(true)]
        [PropertyOrder(501)]
        [ReadOnly(false)]
        public virtual int rotation
        {
            get { return this._rotation; }
            set
            {
                // While locked, a rotation change is dropped without any notice, and neither the
                // XML nor the preview is updated.
                if (locked) return;

                // Values are wrapped with a single step in each direction. For example, 370
                // becomes 10 and -30 becomes 330, but 800 becomes 440 and -400 becomes -40, which
                // stay out of range.
                if (value >= 360)
                {
                    // A single subtraction maps 360..719 into 0..359.
                    value = value - 360;
                }
                if (value < 0)
                {
                    value = 360 + value;
                }

                // The XML and the preview both receive the wrapped value.
                this._rotation = value;
                ((XmlElement)my_node).SetAttribute("rotation", value.ToString());

                set_qt_obj_property(this._guid, "rotation", value.ToString());
            }
        }
        #endregion

        #region Posizione
        [Browsable(true)]
        [PropertyOrder(502)]
        [IgnoreSetUndo]
        [ReadOnly(false)]
        public virtual Point Posizione
        {
            get { return this._position; }
            set
            {
                // A locked object ignores moves, and no undo entry is created.
                if (locked) return;

                // This check compares the exact runtime type, so a UIMeteo never moves through
                // this setter. Subclasses of UIMeteo are not caught by it.
                if(this.GetType() == typeof(UIMeteo))
                {
                    return;
                }

                // The undo entry is pushed before _position changes, so it holds the previous
                // point. Replaying it calls this same setter, which pushes a new entry again.
                UndoRedoManager.Instance().Push<Point>(new UndoRedoOperation<Point>((Point value) =>
                {
                    this.Posizione = value;
                }, this._position, "Change Position"));
                this._position = value;
                // The preview and the XML both receive whole-number coordinates.
                set_qt_obj_property(this._guid ,"posX", value.X.ToString());
                set_qt_obj_property(this._guid ,"posY", value.Y.ToString());

                ((XmlElement)my_node).SetAttribute("posX", value.X.ToString());
                ((XmlElement)my_node).SetAttribute("posY", value.Y.ToString());
            }
        }
        #endregion

        #region obj_scale_policy
        [Browsable(true)]
        [PropertyOrder(506)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public virtual UIflashObjScalePolicy obj_scale_policy
        {
            get { return this._obj_scale_policy; }
            set
            {
                // The policy is stored as its integer value. The grid refresh runs after the
                // preview update.
                this._obj_scale_policy = value;
                string _value = ((int)value).ToString();
                ((XmlElement)my_node).SetAttribute("obj_scale_policy", _value);
                set_qt_obj_property(this._guid, "objScalePolicy", _value);
                this.updatePropertyEditorWhenSelected();
            }
        }
        #endregion

        #region obj_size
        [Browsable(true)]
        [PropertyOrder(507)]
        [ReadOnly(false)]
        public virtual Size obj_size
        {
            get { return this._obj_size; }
            set
            {
                // This setter pushes no undo entry and leaves the background size unchanged,
                // unlike SetSizeFromInside.
                this._obj_size = value;
                ((XmlElement)my_node).SetAttribute("obj_width", value.Width.ToString());
                ((XmlElement)my_node).SetAttribute("obj_height", value.Height.ToString());
                set_qt_obj_property(this._guid, "objWidth", value.Width.ToString());
                set_qt_obj_property(this._guid, "objHeight", value.Height.ToString());
            }
        }
        #endregion

        #region bg_visible
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(510)]
        public virtual bool bg_visible
        {

            get { return this._bg_visible; }
            set
            {
                // Runs only on change. The grid is refreshed before the preview update, so the
                // background rows follow the new flag at once.
                if (value != this._bg_visible)
                {
                    this._bg_visible = value;
                    ((XmlElement)my_node).SetAttribute("bg_visible", (value) ? "1" : "0");
                    updatePropertyEditorWhenSelected();
                    set_qt_obj_property(this._guid, "bgVisible", value.ToString());
                    // Toggling the background also re-sends the internal scale as a fraction, for
                    // example 100 as "1". This keeps the preview consistent with the new
                    // background state.
                    set_qt_obj_property(this._guid, "internalScale", ((double)this._internal_obj_scale / 100).ToString(CultureInfo.InvariantCulture));
                }
            }
        }
        #endregion

        #region bg_color
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(511)]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        public virtual MyColor bg_color
        {
            get { return this._bg_color; }
            set
            {
                // The XML keeps the MyColor text form, while the preview receives the hex form
                // from GetHexString.
                this._bg_color = value;
                ((XmlElement)my_node).SetAttribute("bg_color", value.ToString());
                set_qt_obj_property(this._guid, "bgColor", value.GetHexString());
            }
        }
        #endregion

        #region background opacity
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(512)]
        public virtual int bg_opacity
        {
            get { return this._bg_opacity; }
            set
            {
                if (value > 100)
                {
                    value = 100;
                }

                if (value < 0)
                {
                    value = 0;
                }

                // The XML holds the clamped percent, such as "50".
                this._bg_opacity = value;
                ((XmlElement)my_node).SetAttribute("bg_opacity", value.ToString());

                // Opacity is clamped to 0..100 and stored as a percent, but the preview receives a
                // fraction. For example, 50 is sent as "0.5".
                set_qt_obj_property(this._guid, "bgOpacity", ((double)value / 100).ToString(CultureInfo.InvariantCulture));
            }
        }
        #endregion

        #region bg_radius
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(513)]
        public virtual int bg_radius
        {
            get { return this._bg_radius; }
            set
            {
                // The radius is stored and sent without any range check.
                this._bg_radius = value;
                ((XmlElement)my_node).SetAttribute("bg_radius", value.ToString());
                set_qt_obj_property(this._guid, "bgRadius", value.ToString());
            }
        }
        #endregion

        #region background_width

        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(514)]
        public virtual Size bg_size
        {
            get { return this._bg_size; }
            set
            {
                // The height is written before the width. Both go to the XML and then to the
                // preview as bgWidth and bgHeight.
                this._bg_size = value;
                ((XmlElement)my_node).SetAttribute("bg_height", value.Height.ToString());
                ((XmlElement)my_node).SetAttribute("bg_width", value.Width.ToString());
                set_qt_obj_property(this._guid, "bgWidth", value.Width.ToString());
                set_qt_obj_property(this._guid, "bgHeight", value.Height.ToString());
            }
        }
        #endregion

        #region bg_border_thickness

        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(515)]
        public virtual int bg_border_thickness
        {
            get { return this._bg_border_thickness; }
            set
            {
                // The thickness is stored and sent as it is, with no clamp.
                this._bg_border_thickness = value;
                ((XmlElement)my_node).SetAttribute("bg_border_thickness", value.ToString());
                set_qt_obj_property(this._guid, "bgBorderThickness", value.ToString());
            }
        }
        #endregion

        #region bg_border_color
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(516)]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        public virtual MyColor bg_border_color
        {
            get { return this._bg_border_color; }
            set
            {
                // A null value becomes black, so the attribute and the hex string sent to the
                // preview are never built from null.
                value = (value != null) ? value : new MyColor("0,0,0");
                // The substituted black also becomes the stored field value.
                this._bg_border_color = value;
                ((XmlElement)my_node).SetAttribute("bg_border_color", value.ToString());
                set_qt_obj_property(this._guid, "bgBorderColor", value.GetHexString());
            }
        }
        #endregion

        #region internal_obj_scale

        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(513)]
        public virtual int internal_obj_scale
        {
            get { return this._internal_obj_scale; }
            set
            {
                // No clamp is applied. For example, 80 is stored as "80" and sent as "0.8".
                this._internal_obj_scale = value;
                ((XmlElement)my_node).SetAttribute("img_scale", value.ToString());
                set_qt_obj_property(this._guid, "internalScale", ((double)value / 100).ToString(CultureInfo.InvariantCulture));
            }
        }
        #endregion

        #region isVisible
        [Browsable(true)]
        [PropertyOrder(600)]
        [TypeConverter(typeof(MyBoolConverter))]
        public virtual bool IsHidden
        {
            get
            {
                return _isHidden;
            }
            set
            {
                _isHidden = value;
                // The preview receives "True"/"False", while the XML attribute below gets "1"/"0".
                set_qt_obj_property(_guid, HIDDEN_QT_PROPERTY, _isHidden.ToString());

                // The attribute is created when it is missing, so toggling this property always
                // leaves an explicit "1" or "0" in the node.
                if (my_node.Attributes[VISIBLE_XML_ATTRIBUTE] == null)
                {
                    XmlAttribute attr = my_node.OwnerDocument.CreateAttribute(VISIBLE_XML_ATTRIBUTE);
                    my_node.Attributes.Append(attr);
                }

                my_node.Attributes[VISIBLE_XML_ATTRIBUTE].Value = value ? "1" : "0";
            }
        }
        #endregion
        // Show in List
        #region Attributo show_in_list
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(MyBoolConverter))]// use this for boolean types, its required for this option template
        [PropertyOrder(601)]
        public virtual bool show_in_list
        {
            get
            {
                return this._show_in_list;
            }
            set
            {
                // Stored as "True"/"False", which matches the Boolean.TryParse read in init.
                this._show_in_list = value;
                ((XmlElement)this.my_node).SetAttribute("show_in_list", value.ToString());
                set_qt_obj_property(this._guid, "showInList", value.ToString());
            }
        }
        #endregion

        // Biometrical Protection
        #region BiometricalProtection

        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(MyBoolConverter))]// use this for boolean types, its required for this option template
        [PropertyOrder(609)]
        public bool BiometricalProtection
        {
            get
            {
                return this._biometricalProtection;
            }
            set
            {
                // Only a change is written to the XML. The preview is not told.
                if (this._biometricalProtection != value)
                {
                    this._biometricalProtection = value;
                    ((XmlElement)this.my_node).SetAttribute("bio_p", (value) ? "1" : "0");
                }
            }
        }
        #endregion

        // Web
        #region attributo web
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(MyBoolConverter))]// use this for boolean types, its required for this option template
        [PropertyOrder(602)]
        public bool web
        {
            get
            {
                return this._view_web;
            }
            set
            {
                // Stored as "True"/"False" for init's Boolean.TryParse. The preview is not told.
                this._view_web = value;
                ((XmlElement)this.my_node).SetAttribute("web", value.ToString());
            }
        }
        #endregion

        // PIN Protect
        #region PIN Protect
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(MyBoolConverter))]// use this for boolean types, its required for this option template
        [PropertyOrder(610)]
        public bool pin_protected
        {
            get
            {
                return this._pin_protected;
            }
            set
            {
                // The grid refresh after the write shows or hides the pin_code row to match.
                this._pin_protected = value;
                ((XmlElement)this.my_node).SetAttribute("pin_protected", (value) ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }
        #endregion

        #region PIN code
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(false)]
        [TypeConverter(typeof(UIPinCodeConverter))]
        [PropertyOrder(611)]
        [ReadOnly(false)]
        public SysProtectionPin pin_code
        {
            get
            {
                return this._pin_code;
            }
            set
            {
                // Setting null clears the field but leaves the old pin_code attribute in the XML.
                this._pin_code = value;
                // Only the pin's _index is persisted. init later resolves it back to a pin object.
                if (this._pin_code != null)
                {
                    ((XmlElement)this.my_node).SetAttribute("pin_code", value._index.ToString());
                }
            }
        }
        #endregion

        //Restrictions
        #region Restrictions
        [Browsable(true)]
        [PropertyOrder(615)]
        [Editor(typeof(RestrictionsEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        public PrivilegesObj restrictions
        {
            get
            {
                return this._restrictions;
            }
            set
            {
                this._restrictions = value;
                // A null value stores an empty attribute, which init splits into one empty part
                // and skips, giving no restrictions.
                if (this._restrictions == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("restrictions", String.Empty);
                    return;
                }
                // The result takes the form "groupIds|userIds". For example, groups 1 and 2 with
                // user 7 give "1,2|7", and no groups with user 7 gives "|7". init splits on '|'
                // and then ',' to read this back.
                string result = "";
                foreach (GroupObj gp in this._restrictions.groups)
                {
                    // A comma is added before every group id except the first.
                    if (result.Length > 0 && !result.EndsWith(","))
                    {
                        result += ",";
                    }
                    result += gp.getId().ToString();
                }
                // The separator is written even when there are no groups or users, so an empty
                // restriction set becomes "|".
                result += "|";
                foreach (UserObj us in this._restrictions.users)
                {
                    // A comma separates user ids, but none is written directly after the '|'. For
                    // example, users 7 and 9 give "|7,9".
                    if (!result.EndsWith("|") && !result.EndsWith(","))
                    {
                        result += ",";
                    }
                    result += us.getId().ToString();
                }

                ((XmlElement)this.my_node).SetAttribute("restrictions", result);
            }
        }
        #endregion

        #region translation string editor

        [Browsable(true)]
        [Editor(typeof(TranslatorDialogEditor), typeof(UITypeEditor))]
        [PropertyOrder(999)]
        public object VisualizeGenericComponentTranslations
        {
            // The row shows a fixed prompt text and opens TranslatorDialogEditor. Assigned values
            // are ignored.
            get
            {
                return commComponents.Resources.strings.clickDisplay;
            }

            set
            {
                return;
            }
        }

        /// <summary>
        /// Use it to change key using IGenericComponent context
        /// </summary>
        /// <param name="clearCurrentWorkingAreaLabel"></param>
        /// <param name="name"></param>
        public void SetTranslatorKey(bool clearCurrentWorkingAreaLabel, string name)
        {
            // The flags are raised only around the rename so that SetName bypasses the key check,
            // and they are always lowered afterwards.
            this.UpdateWorkingAreaLabel_TranslatorFlag = clearCurrentWorkingAreaLabel;
            // The flag is set only for the duration of the Etichetta assignment, as the existing
            // comment on SetTranslatorKey describes.
            this.ForceRename_TranslatorFlag = true;
            this.Etichetta = name;
            this.ForceRename_TranslatorFlag = false;
            this.UpdateWorkingAreaLabel_TranslatorFlag = false;
        }

        #endregion

        // Guid property
        #region GUID property
        [Browsable(true)]
        [ReadOnly(true)]
        [PropertyOrder(1000)]
        public string guid
        {
            // Read-only in the grid. The value is fixed by init or by the initWithPage methods.
            get { return this._guid; }
        }
        #endregion

        // Locked property
        #region Locked property
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        public bool locked
        {
            get { return this._locked; }
            set {
                // There is no change check. The XML gets "True"/"False" for init's TryParse, and
                // the preview is told as well.
                _locked = value;
                ((XmlElement)my_node).SetAttribute("locked", value.ToString());
                set_qt_obj_property(this._guid, "locked", value.ToString());
            }
        }
        #endregion

        // Custom image

        #region Custom image

        [Browsable(true)]
        [Editor(typeof(ObjImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(96)]
        [ReadOnly(false)]
        public virtual List<UIGraphicState> Graphic
        {
            // Graphic returns the live list, so changes made through the getter skip the XML
            // writes done by the setter.
            get
            {
                return this._graphicStates;
            }
            set
            {
                // The list reference itself is replaced, and the attributes are then written for
                // indices 0 to Count-1.
                this._graphicStates = value;

                bool useAnim = false;
                for (int i = 0; i < _graphicStates.Count; i++)
                {
                    UIGraphicState ugs = _graphicStates[i];

                    ((XmlElement)my_node).SetAttribute("res_custom_img_" + i.ToString(), ugs.hasCustomImg ? "1" : "0");
                    ((XmlElement)my_node).SetAttribute("res_img_" + i.ToString(), ugs.imgRef);
                    ((XmlElement)my_node).SetAttribute("res_img_width_" + i.ToString(), ugs.imgSize.Width.ToString());
                    ((XmlElement)my_node).SetAttribute("res_img_height_" + i.ToString(), ugs.imgSize.Height.ToString());

                    if (!ugs.IsStatic)
                    {
                        useAnim = true;
                    }
                }

                // Same rule as in init: the stored flag is created or corrected to follow the
                // presence of any non-static state.
                XmlAttribute useAnimatedImageAttr = my_node.Attributes["useAnimatedImage"];
                if (useAnimatedImageAttr == null)
                {
                    ((XmlElement)my_node).SetAttribute("useAnimatedImage", useAnim ? "1" : "0");
                }
                else
                {
                    bool _useAnim = (useAnimatedImageAttr.Value == "1") ? true : false;
                    if (useAnim != _useAnim)
                    {
                        ((XmlElement)my_node).SetAttribute("useAnimatedImage", useAnim ? "1" : "0");
                    }
                }

                // Sizes are recomputed before the subclass hook runs, so UpdateImagesInInterface
                // sees the new sizes.
                UpdateObjSize();
                UpdateImagesInInterface();
            }
        }

        #endregion

        #region Font

        /// <summary>
        /// Enable or disable custom font
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(101)]
        public virtual bool FontEnabled
        {
            get
            {
                return this._enable_custom_font;
            }
            set
            {
                // Enabling writes custom_fnt="1", while disabling removes the attribute, which
                // init reads as "keep the current value".
                this._enable_custom_font = value;
                if(value)
                { 
                    ((XmlElement)my_node).SetAttribute("custom_fnt", "1");

                    // A stored font index that no longer exists is removed from the node when the
                    // custom font is enabled.
                    if (this._custom_font != null && !this.fontExists(this._custom_font.ResourceIndex))
                    {
                        ((XmlElement)my_node).RemoveAttribute("font_selected");
                    }
                }
                else
                { 
                    ((XmlElement)my_node).RemoveAttribute("custom_fnt");
                }

                // The FontSelected row follows this switch directly, without a full grid refresh.
                this.SetVisibility("FontSelected", value);

                // The whole font state is sent again, so the preview matches even when only the
                // switch changed.
                set_qt_obj_property(guid, "useCFont", this._enable_custom_font ? "1" : "0");
                if (_custom_font != null)
                {
                    // A non-empty style name takes priority over the family name as the font sent
                    // to the preview.
                    if (_custom_font.FontStyle != "")
                    {
                        set_qt_obj_property(guid, "fontSelected", _custom_font.FontStyle);
                    }
                    else
                    {
                        set_qt_obj_property(guid, "fontSelected", _custom_font.FontName);
                    }
                    set_qt_obj_property(guid, "isBold", this._custom_font.IsBold ? "1" : "0");
                    set_qt_obj_property(guid, "isItalic", this._custom_font.IsItalic ? "1" : "0");
                    set_qt_obj_property(guid, "isUnderline", this._custom_font.IsUnderline ? "1" : "0");
                    set_qt_obj_property(guid, "isStrike", this._custom_font.IsStrikeout ? "1" : "0");
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(102)]
        [Editor(typeof(FontEditor), typeof(UITypeEditor))]
        public virtual FontSelected FontSelected
        {
            get
            {
                return this._custom_font;
            }
            // Stores the chosen font, registers it through AddFontEntry and AddUsedFamily, and
            // writes the index and style flags to the XML and the preview. A null font removes the
            // style attributes. Errors are swallowed, so a failure can leave only part of this
            // done.
            set
            {

                // A wait dialog covers the font registration. Any exception inside is swallowed,
                // so the dialog is always closed.
                LordaLix.WaitDialog wait_dialog = new LordaLix.WaitDialog();

                // The wait dialog is owned by commonDefs.main_form while the font is registered.
                wait_dialog.Show(commonDefs.main_form);

                try
                {

                    // The previous font is kept only to decide whether FontChanged must be raised.
                    FontSelected prevFont = this._custom_font;
                    this._custom_font = value;

                    // FontChanged is raised only when replacing an existing font, not when a font
                    // is set for the first time.
                    if (prevFont != null)
                    {
                        commonDefs.FontChanged = true;
                    }

                    ((XmlElement)my_node).SetAttribute("custom_fnt", _enable_custom_font ? "1" : "0");
                    if (this._custom_font != null)
                    {
                        // AddFontEntry runs before ResourceIndex is read, because addFont can
                        // replace the field it receives by reference.
                        AddFontEntry();

                        GlobalFontSelection.AddUsedFamily(_custom_font.FontName);

                        // An index of -1 means the font has no resource entry, so the attribute is
                        // removed rather than written as -1.
                        if (this._custom_font.ResourceIndex != -1)
                        {
                            ((XmlElement)my_node).SetAttribute("font_selected", this._custom_font.ResourceIndex.ToString());
                        }
                        else
                        {
                            ((XmlElement)my_node).RemoveAttribute("font_selected");
                        }

                        ((XmlElement)my_node).SetAttribute("use_bold", (this._custom_font.IsBold) ? "1" : "0");
                        ((XmlElement)my_node).SetAttribute("use_italic", (this._custom_font.IsItalic) ? "1" : "0");
                        ((XmlElement)my_node).SetAttribute("use_underline", (this._custom_font.IsUnderline) ? "1" : "0");
                        ((XmlElement)my_node).SetAttribute("use_strike", (this._custom_font.IsStrikeout) ? "1" : "0");

                        set_qt_obj_property(guid, "useCFont", _enable_custom_font ? "1" : "0");
                        if (this._custom_font.FontStyle != "")
                        {
                            set_qt_obj_property(guid, "fontSelected", _custom_font.FontStyle);
                        }
                        else
                        {
                            set_qt_obj_property(guid, "fontSelected", _custom_font.FontName);
                        }
                        set_qt_obj_property(guid, "isBold", this._custom_font.IsBold ? "1" : "0");
                        set_qt_obj_property(guid, "isItalic", this._custom_font.IsItalic ? "1" : "0");
                        set_qt_obj_property(guid, "isStrike", this._custom_font.IsStrikeout ? "1" : "0");
                        set_qt_obj_property(guid, "isUnderline", this._custom_font.IsUnderline ? "1" : "0");
                    }
                    else
                    {
                        ((XmlElement)my_node).RemoveAttribute("use_bold");
                        ((XmlElement)my_node).RemoveAttribute("use_italic");
                        ((XmlElement)my_node).RemoveAttribute("use_underline");
                        ((XmlElement)my_node).RemoveAttribute("use_strike");
                    }
                }
                catch { }

                // The dialog is closed after the try/catch, so it closes whether or not the font
                // work failed.
                wait_dialog.Close();
                wait_dialog.Dispose();
            }
        }

        /// <summary>
        /// Returns the font file name to pack when the custom font is enabled and has a resource
        /// index of 0 or more. Otherwise it returns null.
        /// </summary>
        public virtual ArrayList GetUsedFonts()
        {
            if (this._enable_custom_font)
            {
                // A null _custom_font turns the lifted comparison into false, so the method
                // returns null instead of throwing.
                if (this._custom_font?.ResourceIndex > -1)
                {
                    // The file name is built from the resource index and the original extension.
                    // For example, index 3 with "a.ttf" gives "font3.ttf".
                    return new ArrayList() { string.Format("font{0}{1}", this._custom_font.ResourceIndex, Path.GetExtension(this._custom_font.FontFile)) };
                }
            }
            return null;
        }

        /// <summary>
        /// Label position
        /// </summary>
        [PropertyOrder(100)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        public virtual UISceneTextPosition text_position
        {
            get
            {
                return this._text_position;
            }
            set
            {
                // The field is set even before my_node exists, which lets this setter run before
                // init.
                this._text_position = value;
                
                if(my_node != null)
                {
                    ((XmlElement)my_node).SetAttribute("text_position", ((int)this._text_position).ToString());
                    set_qt_obj_property(this._guid, "textPosition", ((int)this._text_position).ToString());
                    // The name is sent again after the position change, using the working-area
                    // label when it is non-empty and _name otherwise.
                    set_qt_obj_property(this._guid, "name", (String.IsNullOrEmpty(this._workingAreaLabel)) ? this._name : this._workingAreaLabel);
                }

                // The grid refresh runs even without a node, because the text rows depend on the
                // position.
                updatePropertyEditorWhenSelected();
            }
        }

        #region font-size

        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(103)]
        public virtual int font_size
        {
            get { return this._font_size; }
            set
            {
                // The size is clamped to 1..1000, so 0 becomes 1 and 5000 becomes 1000.
                if (value > 1000)
                {
                    value = 1000;
                }
                if (value < 1)
                {
                    value = 1;
                }

                this._font_size = value;
                ((XmlElement)my_node).SetAttribute("font-size", value.ToString());
                set_qt_obj_property(this._guid, "fontSize", value.ToString());
            }
        }
        #endregion

        #region text_color
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(104)]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        public virtual MyColor text_color
        {
            get { return this._text_color; }
            set
            {
                // The XML keeps the MyColor text form, while the preview receives the hex form.
                this._text_color = value;
                ((XmlElement)my_node).SetAttribute("color", value.ToString());
                set_qt_obj_property(this._guid, "color", value.GetHexString());
            }
        }
        #endregion

        #region multiline
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(105)]
        public virtual bool multiline
        {
            get { return this._multiline; }
            set
            {
                // Stored as "True"/"False", which init accepts through its case-insensitive "true"
                // check.
                this._multiline = value;
                ((XmlElement)my_node).SetAttribute("multiline", value.ToString());
                set_qt_obj_property(this._guid, "multiline", value.ToString());
                // Enabling multiline resets the maximum width to the current object width.
                if (this._multiline)
                {
                    // Going through max_width also updates the XML and the preview. For example, a
                    // 60-wide object gets a wrap width of 60.
                    this.max_width = this._obj_size.Width;
                }
                // The grid refresh shows or hides max_width and text_alignment to match.
                this.updatePropertyEditorWhenSelected();
            }
        }
        #endregion

        #region max_width
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(106)]
        public virtual int max_width
        {
            get { return this._max_width; }
            set
            {
                // The width is stored and sent without any range check.
                this._max_width = value;
                ((XmlElement)my_node).SetAttribute("max_width", value.ToString());
                set_qt_obj_property(this._guid, "maxWidth", value.ToString());
            }
        }
        #endregion

        #region text_alignment
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(107)]
        public virtual UIScrittaAlignment text_alignment
        {
            get { return this._text_alignment; }
            set
            {
                // Stored as the enum's integer value under "text_alignment" and sent as
                // "textAlign".
                this._text_alignment = value;
                ((XmlElement)my_node).SetAttribute("text_alignment", ((int)this._text_alignment).ToString());
                set_qt_obj_property(this._guid, "textAlign", ((int)this._text_alignment).ToString());
            }
        }
        #endregion
        #endregion

        #region Property Editor Helper functions
        /// <summary>
        /// Changes the read-only state of a property's attribute through reflection, using the
        /// field name held in commonDefs.ReadOnlyField. An unknown property name makes the
        /// descriptor indexer return null, so the chain throws.
        /// </summary>
        public void UpdateReadOnlyProperty(string propertyName, bool isReadOnly)
        {
            var isReadOnlyAttr = (ReadOnlyAttribute)TypeDescriptor.GetProperties(this)[propertyName].Attributes[typeof(ReadOnlyAttribute)];
            // The private field of the attribute instance is changed through reflection. This
            // affects how the grid sees the property, not the value.
            var isReadOnlyFld = isReadOnlyAttr.GetType().GetField(commonDefs.ReadOnlyField, BindingFlags.NonPublic | BindingFlags.Instance);
            // The field is written only when the state actually differs.
            if (isReadOnlyAttr.IsReadOnly != isReadOnly)
            {
                isReadOnlyFld.SetValue(isReadOnlyAttr, isReadOnly);
            }
        }

        /// <summary>
        /// Same reflection approach for BrowsableAttribute, using commonDefs.BrowsableField. The
        /// value is written every time, without comparing it first.
        /// </summary>
        public void UpdateBrowsableProperty(string propertyName, bool isBrowsable)
        {
            var attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)[propertyName].Attributes[typeof(BrowsableAttribute)];
            var fld = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            fld.SetValue(attr, isBrowsable);
        }

        #endregion

        #region ITranslatable functions

        /// <summary>
        /// Return an internal label that it is used in browse/filter/indexing operations
        /// </summary>
        /// <returns></returns>
        public virtual string GetTypeLabel()
        {
            // The type label is the resource default label, so it follows the UI language of the
            // resource file.
            return getDefaultLabel();
        }

        public string GetInvariantTypeLabel()
        {
            // The XML element name, which initWithPage takes from getHtmlName, serves as the label
            // that does not depend on language.
            return this.my_node.Name;
        }

        public string GetName()
        {
            return this._name;
        }

        /// <summary>
        /// Widget component can contain some translatable text too
        /// </summary>
        /// <returns></returns>
        public virtual bool TryGetExtraTextInstance(out ITranslatableComponent iTranslatableComponent)
        {
            // Defaults for the translation interface: no extra translatable instance and no extra
            // text.
            iTranslatableComponent = null;
            return false;
        }

        public virtual string GetExtraText()
        {
            return string.Empty;
        }

        public TreeView GetSourceTreeView()
        {
            // Returns null when no tree node is attached.
            return this.tr_node?.TreeView;
        }

        [Browsable(false)]
        public CollectionEditorPlusItemPointer CollObjPtr { get; set; }

        #endregion

        #region IKNXObj implementation

        /// <summary>
        /// Implementiamo i metodi dell'interfaccia
        /// </summary>
        public virtual bool HasKNXGroup(string knxGroup)
        {
            // Base defaults for the KNX interface: no group addresses are held, and no pointer is
            // returned.
            return false;
        }

        public virtual CollectionEditorPlusItemPointer IndexOfKNXGroup(string knxGroup)
        {
            return null;
        }

        public string GetTreeNodeText()
        {
            // tr_node must be set, because there is no null check.
            return this.tr_node.Text;
        }

        /// <summary>
        /// The tree is assumed to sit in a TabPage directly inside a TabControl, and that tab is
        /// selected before the node.
        /// </summary>
        public void SelectObject()
        {
            ((TabControl)this.tr_node.TreeView.Parent.Parent).SelectedTab = (TabPage)this.tr_node.TreeView.Parent;
            // The tree view receives focus first, and the node is then selected in it.
            this.tr_node.TreeView.Select();
            this.tr_node.TreeView.SelectedNode = this.tr_node;
        }

        #endregion

        #region UIGroup management
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ownGroup">The UIGroup containing this instance</param>
        /// <returns>if it's contained within an UIGroup</returns>
        public virtual bool TryGetOwnGroup(out Object ownGroup)
        {
            // Returns true only when a group instance was stored through SetGroup.
            ownGroup = this._ownGroupInstance;
            return ownGroup != null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ownGroupInstance">The UIGroup containing this instance</param>
        public virtual void SetGroup(ref Object ownGroupInstance)
        {
            // Only the reference is stored. The ref parameter is never assigned back to.
            this._ownGroupInstance = ownGroupInstance;
        }

        /// <summary>
        /// Toglie l'oggetto dallo UIGroup
        /// </summary>
        public virtual void Ungroup()
        {
            UIGroup ungroupDO = this._ownGroupInstance as UIGroup;
            string cleanLabel;
            // Group placeholders in the label are replaced with resolved values before the object
            // leaves the group. This assumes the object is in a UIGroup, because a null group
            // throws.
            bool substitutionOccurs = ungroupDO.SubstituteKeyWithValues(this.Etichetta, out cleanLabel);
            // The label is changed only when a placeholder was actually replaced.
            if (substitutionOccurs)
            {
                this.Etichetta = cleanLabel;
            }

            // The group link is cleared last, after the label has been resolved through the group.
            this._ownGroupInstance = null;
        }


        /// <summary>
        /// Empty hook for subclasses that hold group-dependent parameters.
        /// </summary>
        public virtual void AlignParameters()
        {

        }

        /// <summary>
        /// This function fixes the group if it is in an invalid state
        /// </summary>
        /// <param name="knxGroupAddress"></param>
        /// <returns></returns>
        internal KnxGroupAddress AlignParameters(KnxGroupAddress knxGroupAddress)
        {
            // Edits the address list in place and returns the same instance. A null argument is
            // returned unchanged.
            if(knxGroupAddress == null)
            {
                return knxGroupAddress;
            }

            if(this._ownGroupInstance == null)
            {
                // Outside a group, parameterized keys and group links are removed from every
                // address.
                for(int i = 0; i < knxGroupAddress.groups.Count; i++)
                {
                    knxGroupAddress.groups[i].KeyParameterizedAddress = string.Empty;
                    // SetGroup takes a ref argument, so a null local is passed to unlink each
                    // address.
                    object ownGroupInstance = null;
                    knxGroupAddress.groups[i].SetGroup(ref ownGroupInstance);
                }
            }
            else
            {
                UIGroup ownGroupDO = this._ownGroupInstance as UIGroup;
                for (int i = 0; i < knxGroupAddress.groups.Count; i++)
                {
                    string resolvedAddress = String.Empty;
                    // When the parameterized key resolves through the group, the entry is replaced
                    // by a new instance built from the resolved address, the group and the
                    // original key.
                    if (ownGroupDO.SubstituteKeyWithValues(knxGroupAddress.groups[i].KeyParameterizedAddress, out resolvedAddress))
                    {
                        knxGroupAddress.groups[i] = KnxGroupBase.GetInstance(resolvedAddress, this._ownGroupInstance, knxGroupAddress.groups[i].KeyParameterizedAddress);
                    }
                    else
                    {
                        string groupAddrInput = knxGroupAddress.groups[i].Address;
                        // isValidKnxGroupNum takes the address by ref and can change the local
                        // copy, but the stored entry is not updated from it.
                        if (!KNXObject.isValidKnxGroupNum(ref groupAddrInput))
                        {
                            // Unresolvable invalid addresses are removed, and the index is stepped
                            // back so that the next entry is not skipped.
                            knxGroupAddress.groups.RemoveAt(i);
                            i--;
                        }
                        else
                        {
                            // A valid literal address becomes its own key, so later substitutions
                            // keep it unchanged.
                            knxGroupAddress.groups[i].KeyParameterizedAddress = knxGroupAddress.groups[i].Address;
                        }
                    }
                }
            }

            return knxGroupAddress;
        }

        internal KnxReadGroup GetKnxReadGroup(bool multigroup, XmlAttribute xmlAttribute)
        {
            KnxReadGroup readGroup;
            // A missing attribute gives an empty read group that carries only the multigroup flag.
            if (xmlAttribute == null)
            {
                readGroup = new KnxReadGroup(multigroup);
            }
            else
            {
                string input = xmlAttribute.Value;
                Object o;
                if (this.TryGetOwnGroup(out o))
                {
                    // Inside a group, the group is passed along and the parameterized key starts
                    // empty.
                    readGroup = new KnxReadGroup(multigroup, input, keyParameterizedAddress: string.Empty, uiGroup: o);
                }
                else
                {
                    readGroup = new KnxReadGroup(multigroup, input, null, null);
                }
            }

            return readGroup;
        }

        /// <summary>
        /// Mirrors GetKnxReadGroup for write groups: a missing attribute gives an empty group,
        /// otherwise the text is parsed with the own group when there is one.
        /// </summary>
        internal KnxWriteGroup GetKnxWriteGroup(bool internalEnabled, XmlAttribute xmlAttribute)
        {
            KnxWriteGroup writeGroup;
            if (xmlAttribute == null)
            {
                writeGroup = new KnxWriteGroup(internalEnabled);
            }
            else
            {
                string input = xmlAttribute.Value;
                Object o;
                if (this.TryGetOwnGroup(out o))
                {
                    writeGroup = new KnxWriteGroup(internalEnabled, input, o);
                }
                else
                {
                    writeGroup = new KnxWriteGroup(internalEnabled, input, null);
                }
            }

            return writeGroup;
        }
        #endregion

        /// <summary>
        /// The label is used wherever the object is shown as text, such as in lists.
        /// </summary>
        public override string ToString()
        {
            return this._name;
        }

        #region ITranslatable Interface Implementation

        // Explicit interface implementations will delegate to corresponding explicit interface implementations of its base class
        bool ITranslatableComponent.TryGetComponentTranslation(string languageKey, out string translatedValue)
        {
            // These explicit interface members forward directly to the base class implementations.
            return base.TryGetComponentTranslation(languageKey, out translatedValue);
        }

        bool ITranslatableComponent.TryGetAllComponentTranslations(out Dictionary<string, string> genericComponentTranslations)
        {
            return base.TryGetAllComponentTranslations(out genericComponentTranslations);
        }

        void ITranslatableComponent.SetComponentTranslation(string languageKey, string translatedValue)
        {
            base.SetComponentTranslation(languageKey, translatedValue);
        }

        void ITranslatableComponent.ClearTranslations()
        {
            base.ClearTranslations();
        }

        

        #endregion

        #endregion
    }
}
