/*
 * Represents one page of a function as an editable component: its state lives both in fields and
 * in the XML element my_node, and the page is shown and changed in a property grid. Most property
 * setters write the new value into an attribute of my_node and then forward it to the running
 * page, either through set_qt_page_property (addressed by function and page index, or by the two
 * guids) or, when the object's exact type is PopupItem, through that item's _setPopupItemProperty
 * delegate. init reads the same attributes back into the fields, so it must run on an element
 * before any setter is used, since setters cast and write my_node directly. initWithFunction and
 * initWithFunctionCopy build or clone a Page element and then hand it to init.
 * updatePropertyEditorWhenSelected decides which grid properties are visible from the current
 * background, font, pin and function-index state, and several setters call it again after a
 * change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using commComponents;
using sysComponents;
using System.ComponentModel;
using Utils;
using System.Drawing.Design;
using commComponents.ModColorDialog;
using System.Linq;
using commComponents.CustomAttributes;
using System.Drawing;
using Resources = commComponents.Resources;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Globalization;

namespace UIComponents
{
    [UIComponentPriority(110, 10)]
    public class Pagina_class : GenericComponent, ITranslatableComponent, InterfaceContainer, IFontSelected
    {

        #region Public Enums

        /// <summary>
        /// Fill modes for the background image; BackGroundFillMode stores a mode as its integer
        /// position, so Stretch is written as "3" and the order of these members gives saved values
        /// their meaning.
        /// </summary>
        public enum BackGroudImageFit
        {
            PreserveAspectFit,
            PreserveAspectCrop,
            Title,
            Stretch,
            Pad
        }

        #endregion
        
        /// <summary>
        /// Page label; filled from the "label" attribute in init and changed through SetName, which
        /// keeps that attribute in step.
        /// </summary>
        string m_name;

        /// <summary>
        /// XML element that backs the page; nearly every setter casts it to XmlElement and writes
        /// to it, so it must be assigned by init first.
        /// </summary>
        public XmlNode my_node;
        /// <summary>
        /// Tree node that shows the page; updateNodeText and GetSourceTreeView check it for null,
        /// but SetName writes its Text directly.
        /// </summary>
        public TreeNode tr_node;

        /// <summary>
        /// Page position, read from the "index" attribute in init; together with m_funct_index it
        /// addresses the page in set_qt_page_property.
        /// </summary>
        public int m_index;

        /// <summary>
        /// Page identifier; init keeps the "guid" attribute when present and otherwise generates
        /// one and writes it back, and set_qt_page_property_by_guid pairs it with the function's
        /// guid.
        /// </summary>
        public string _guid;
        /// <summary>
        /// Index of the owning function, taken from the parent element's "index" attribute; values
        /// below 21 count as isOldFW in updatePropertyEditorWhenSelected, and 21 or more turn on
        /// trend-line conversion when a page is copied.
        /// </summary>
        public int m_funct_index;
        /// <summary>
        /// Backing field for web; init sets it to true when the element has no "web" attribute.
        /// </summary>
        public bool view_web;
        /// <summary>
        /// Groups and users allowed to open the page; the restrictions setter serializes them and
        /// init rebuilds them from the same attribute.
        /// </summary>
        internal PrivilegesObj _restrictions;
        public bool _pin_protected;
        /// <summary>
        /// Pin entry chosen for the page; init finds it by its _index among the protection pins of
        /// the first SysComp found.
        /// </summary>
        public SysProtectionPin _pin_code;

        #region Background attributes
        // Flag to know if this component wants to rename or edit its label.
        private bool ForceRename_TranslatorFlag;
        /// <summary>
        /// Set only for the duration of SetTranslatorKey; it makes SetName copy the new name into
        /// WorkingAreaLabel even when the page already has translations.
        /// </summary>
        private bool UpdateWorkingAreaLabel_TranslatorFlag;

        /// <summary>
        /// Backing field for BackgroundVisible; color, image and fill-mode properties are shown in
        /// the grid only while it is true.
        /// </summary>
        internal bool _backGroundVisible;
        /// <summary>
        /// Starts as 68,68,68 and is replaced in init only when "bg_color" is present and not
        /// blank.
        /// </summary>
        internal MyColor _backgroundColor = new MyColor(68, 68, 68);

        /// <summary>
        /// Custom font; stays null until init resolves "font_selected" through getFont or the
        /// FontSelected setter assigns one.
        /// </summary>
        private FontSelected _custom_font;
        /// <summary>
        /// Backing field for FontEnabled; init reads it from "custom_fnt" only when that attribute
        /// exists.
        /// </summary>
        private bool _enable_custom_font;

        internal bool _backgroundImageEnabled;
        /// <summary>
        /// Built-in background choice; stored in XML as the integer of its BackGroundImageSelected
        /// value.
        /// </summary>
        internal BackgroundSelected _backgroundImageSelected;
        /// <summary>
        /// Percent from 0 to 100 in XML; the runtime receives it as a fraction.
        /// </summary>
        internal int _backgroundImageOpacity = 100;
        /// <summary>
        /// Chooses whether bg_image holds a built-in image number or a custom image reference.
        /// </summary>
        internal bool _useCustomImageAsBackground = false;
        internal BackGroudImageFit _backGroundFillMode;


        #endregion
        /// <summary>
        /// Label shown in the working area while a language is applied; may be empty, in which case
        /// the runtime gets m_name instead.
        /// </summary>
        private string _workingAreaLabel;

        private PropertyDescriptorCollection propertyCollection;

        /// <summary>
        /// Setting the same value does nothing; a change writes "bg_visible" and resends the color
        /// too, so the runtime has a color as soon as the background turns on.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool BackgroundVisible
        {
            get
            {
                return _backGroundVisible;
            }
            set
            {
                if (value != _backGroundVisible)
                {
                    _backGroundVisible = value;
                    ((XmlElement)my_node).SetAttribute("bg_visible", value ? "1" : "0");

                    // The exact-type test means only PopupItem objects themselves, not classes
                    // derived from it, go through the popup delegate.
                    if (this.GetType() == typeof(PopupItem))
                    {
                        ((PopupItem)this)._setPopupItemProperty.Invoke(guid, "bgVisible", value.ToString());
                        ((PopupItem)this)._setPopupItemProperty.Invoke(guid, "bgColor", _backgroundColor.GetHexString());

                        ((PopupItem)this).updatePropertyEditorWhenSelected();
                    }
                    else
                    {
                        // Both properties are pushed on every change, with the color as
                        // GetHexString rather than the ToString form stored in XML.
                        set_qt_page_property(m_funct_index, index, "bgVisible", value.ToString());
                        set_qt_page_property(m_funct_index, index, "bgColor", _backgroundColor.GetHexString());

                        // The grid is refreshed because the visibility of the color, image and
                        // opacity properties depends on this flag.
                        updatePropertyEditorWhenSelected();
                    }
                }
            }
        }

        #region Background


        /// <summary>
        /// Applies on every assignment, even with an equal color. XML keeps MyColor.ToString(),
        /// which init turns back into a color with new MyColor(string), while the runtime gets the
        /// hex form.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [MultiSelect(SupportMultiSelect = false)]
        [GlobalizedPropertyGrid.PropertyOrder(31)]
        public MyColor BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                ((XmlElement)my_node).SetAttribute("bg_color", value.ToString());

                if (this.GetType() == typeof(PopupItem))
                {
                    ((PopupItem)this)._setPopupItemProperty.Invoke(guid, "bgColor", _backgroundColor.GetHexString());
                }
                else
                {
                    set_qt_page_property(m_funct_index, index, "bgColor", value.GetHexString());
                }
            }
        }

        /// <summary>
        /// Only a change does anything; the XML gets "bg_image_en" as "1" or "0" and the grid is
        /// refreshed so image-related properties appear or disappear.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(32)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool BackgroundImageEnabled
        {
            get
            {
                return _backgroundImageEnabled;
            }
            set
            {
                if (value != _backgroundImageEnabled)
                {
                    // Enabling needs a selection: a null one becomes the default instance, and an
                    // existing one is assigned to itself so its setter writes bg_image and sends
                    // bgImage again.
                    if (value)
                    {
                        if (BackgroundImageSelected == null)
                            BackgroundImageSelected = BackgroundSelected.GetDefaultInstance();
                        else
                            BackgroundImageSelected = BackgroundImageSelected;
                    }

                    _backgroundImageEnabled = value;
                    ((XmlElement)my_node).SetAttribute("bg_image_en", value ? "1" : "0");

                    if (this.GetType() == typeof(PopupItem))
                    {
                        ((PopupItem)this)._setPopupItemProperty.Invoke(guid, "bgImageEn", value.ToString()); // [PopUpXML]
                        ((PopupItem)this).updatePropertyEditorWhenSelected();
                    }
                    else
                    {
                        set_qt_page_property(m_funct_index, index, "bgImageEn", value.ToString());
                        updatePropertyEditorWhenSelected();
                    }
                }
            }
        }

        /// <summary>
        /// The setter reads value.BackGroundImageSelected at once, so value must not be null; the
        /// local name index hides the index property, which is why the runtime call uses
        /// this.index.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(BackgroundImageEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(34)]
        public BackgroundSelected BackgroundImageSelected
        {
            get
            {
                return _backgroundImageSelected;
            }
            set
            {
                _backgroundImageSelected = value;

                // The selection is stored as its enum integer; init turns that integer back into a
                // value by its position in Enum.GetValues.
                int index = (int)_backgroundImageSelected.BackGroundImageSelected;
                ((XmlElement)my_node).SetAttribute("bg_image", index.ToString());

                if (this.GetType() == typeof(PopupItem))
                {
                    ((PopupItem)this)._setPopupItemProperty.Invoke(guid, "bgImage", index.ToString());
                }
                else
                {
                    set_qt_page_property(m_funct_index, this.index, "bgImage", index.ToString());
                }
            }
        }

        /// <summary>
        /// Values are clamped before storing, so 150 is kept as 100 and -5 as 0.
        /// </summary>
        [Browsable(true)]
        [MultiSelect(SupportMultiSelect = false)]
        [GlobalizedPropertyGrid.PropertyOrder(35)]
        public int BackgroundImageOpacity
        {
            get
            {
                return _backgroundImageOpacity;
            }
            set
            {
                if (value > 100)
                    value = 100;
                if (value < 0)
                    value = 0;

                _backgroundImageOpacity = value;
                ((XmlElement)my_node).SetAttribute("bg_image_opacity", _backgroundImageOpacity.ToString());

                if (this.GetType() == typeof(PopupItem))
                {
                    ((PopupItem)this)._setPopupItemProperty.Invoke(guid, "bgImageOpacity", ((double)_backgroundImageOpacity / 100).ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    set_qt_page_property(m_funct_index, index, "bgImageOpacity", ((double)_backgroundImageOpacity / 100).ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Only a change does anything. The XML attribute is written first, and enabling makes sure
        /// a built-in selection exists, the same way BackgroundImageEnabled does.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(36)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool UseCustomImageAsBackground
        {
            get
            {
                return _useCustomImageAsBackground;
            }
            set
            {
                if (value != _useCustomImageAsBackground)
                {
                    ((XmlElement)my_node).SetAttribute("useCustomBg", value ? "1" : "0");

                    // Self-assignment of an existing selection rewrites bg_image and sends bgImage
                    // through the BackgroundImageSelected setter.
                    if (value)
                    {
                        if (BackgroundImageSelected == null)
                            BackgroundImageSelected = BackgroundSelected.GetDefaultInstance();
                        else
                            BackgroundImageSelected = BackgroundImageSelected;
                    }

                    _useCustomImageAsBackground = value;

                    if (this.GetType() == typeof(PopupItem))
                    {
                        PopupItem popupItem = (PopupItem) this;
                        popupItem._setPopupItemProperty.Invoke(guid, "useCustomBg", value ? "1" : "0"); // [PopUpXML]

                        // Whichever way the flag goes, when a built-in selection exists its enum
                        // integer is sent again as bgImage after useCustomBg.
                        if (value == false && _backgroundImageSelected != null)
                        {
                            int index = (int)_backgroundImageSelected.BackGroundImageSelected;
                            popupItem._setPopupItemProperty.Invoke(guid, "bgImage", index.ToString());
                        }
                        else if (value == true && _backgroundImageSelected != null)
                        {
                            int index = (int)_backgroundImageSelected.BackGroundImageSelected;
                            popupItem._setPopupItemProperty.Invoke(guid, "bgImage", index.ToString());
                        }

                        popupItem.updatePropertyEditorWhenSelected();
                    }
                    else
                    {
                        // Same sequence as the popup branch, addressed by function and page index
                        // instead of the popup delegate.
                        set_qt_page_property(m_funct_index, index, "useCustomBg", value ? "1" : "0");

                        if (value == false && _backgroundImageSelected != null)
                        {
                            int index = (int)_backgroundImageSelected.BackGroundImageSelected;
                            set_qt_page_property(m_funct_index, this.index, "bgImage", index.ToString());
                        }
                        else if (value == true && _backgroundImageSelected != null)
                        {
                            int index = (int)_backgroundImageSelected.BackGroundImageSelected;
                            set_qt_page_property(m_funct_index, this.index, "bgImage", index.ToString());
                        }

                        // Refreshing the grid swaps CustomBackGroud and BackgroundImageSelected,
                        // which depend on this flag.
                        updatePropertyEditorWhenSelected();
                    }
                }
            }
        }


        /// <summary>
        /// Hidden by its attribute, though updatePropertyEditorWhenSelected still sets its
        /// visibility. Only the first entry is used, so the list must not be empty. It writes the
        /// same bg_image attribute as the built-in selection, and init uses useCustomBg to decide
        /// how to read it.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(ObjImageEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(37)]
        [ReadOnly(false)]
        public List<UIGraphicState> CustomBackGroud
        {
            // This uses its own list, separate from the icon property.
            get
            {
                return _customBackGround;
            }
            set
            {
                _customBackGround = value;
                // fun is dereferenced only in the non-popup branch below, so the function must
                // exist there.
                var fun = (FunctionBaseClass)commonDefs.GetFunctionByIndex(m_funct_index);

                var icon = _customBackGround[0];
                ((XmlElement)my_node).SetAttribute("bg_image_custom", icon.hasCustomImg ? "1" : "0");
                ((XmlElement)my_node).SetAttribute("bg_image", icon.imgRef);

                if (this.GetType() == typeof(PopupItem))
                {
                    PopupItem popupItem = (PopupItem)this;
                    popupItem._setPopupItemProperty.Invoke(guid, "bgImage", icon.imgRef);
                    popupItem._setPopupItemProperty.Invoke(guid, "bgImageOpacity", ((double)_backgroundImageOpacity / 100).ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    // The image is addressed by the function and page guids, while the opacity is
                    // sent by function and page index in the next call.
                    set_qt_page_property_by_guid(fun.guid, this._guid, "bgImage", icon.imgRef);
                    set_qt_page_property(m_funct_index, index, "bgImageOpacity", ((double)_backgroundImageOpacity / 100).ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Applies on every assignment; XML and runtime both get the integer of the mode.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(33)]
        [ReadOnly(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public virtual BackGroudImageFit BackGroundFillMode
        {
            get
            {
                return _backGroundFillMode;
            }
            set
            {
                _backGroundFillMode = value;
                ((XmlElement)my_node).SetAttribute("bg_image_fit", ((int)value).ToString());

                if (this.GetType() == typeof(PopupItem))
                {
                    ((PopupItem)this)._setPopupItemProperty.Invoke(guid, "bgFitting", ((int)value).ToString());
                }
                else
                {
                    set_qt_page_property(m_funct_index, index, "bgFitting", ((int)value).ToString());
                }
            }
        }

        #endregion

        #region InterfaceContainer interface

        /// <summary>
        /// Explicit interface members forward to the public fields, so InterfaceContainer callers
        /// and direct users share one node.
        /// </summary>
        XmlNode InterfaceContainer.my_node
        {
            get
            {
                return this.my_node;
            }
            set
            {
                this.my_node = value;
            }
        }
        TreeNode InterfaceContainer.tr_node
        {
            get
            {
                return this.tr_node;
            }
            set
            {
                this.tr_node = value;
            }
        }

        #endregion

        #region Translation

        /// <summary>
        /// Reading gives only a localized display string and assignments are discarded; the
        /// TranslatorDialogEditor attribute supplies the actual editing.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(TranslatorDialogEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(99)]
        public object VisualizeGenericComponentTranslations
        {
            get
            {
                return commComponents.Resources.strings.clickDisplay;
            }
            set { }
        }

        #endregion

        /// <summary>
        /// Read-only; the page position can change only through init.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(1000)]
        public int index
        {
            get
            {
                return m_index;
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(1001)]
        public string guid
        {
            get
            {
                return _guid;
            }
        }

        /// <summary>
        /// Assignments go through SetName, which can refuse the change and return without updating
        /// anything.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(1)]
        public string name
        {
            get
            {
                return m_name;
            }
            set
            {
                SetName(value);
            }
        }

        /// <summary>
        /// While a language is applied, the new value is kept only if a translation exists for the
        /// applied key and is otherwise cleared. For example, assigning "Home" with no translation
        /// stores "", and the runtime "name" then falls back to m_name.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(2)]
        public string WorkingAreaLabel
        {
            get
            {
                return _workingAreaLabel;
            }
            set
            {
                if (commonDefs.HasAppliedLanguage)
                {
                    string translatedValue;
                    if (TryGetComponentTranslation(commonDefs.AppliedLanguageKey, out translatedValue))
                    {
                        _workingAreaLabel = value; // baypass get
                    }
                    else
                    {
                        _workingAreaLabel = string.Empty;
                    }
                }
                else
                {
                    _workingAreaLabel = value; // baypass get
                }

                FunctionBaseClass fun = (FunctionBaseClass)commonDefs.GetFunctionByIndex(m_funct_index);
                // Without a function nothing is sent to the runtime, but the translation delegate
                // and grid refresh below still run.
                if (fun != null)
                {
                    if (string.IsNullOrEmpty(_workingAreaLabel))
                    {
                        set_qt_page_property_by_guid(fun.guid, _guid, "name", m_name);

                    }
                    else
                    {
                        set_qt_page_property_by_guid(fun.guid, _guid, "name", _workingAreaLabel);
                    }
                }

                if (commonDefs.HasAppliedLanguage)
                {
                    // The delegate receives the stored label, which may be the empty string chosen
                    // above.
                    commonDefs.SetTranslationValueWhileAppliedLanguageDelegate.DynamicInvoke(this, _workingAreaLabel);
                }

                updatePropertyEditorWhenSelected();
            }
        }

        #region HIDDEN_QT_PROPERTY
        /// <summary>
        /// Both names hold the same text; one is used for the XML attribute and the other for the
        /// runtime property.
        /// </summary>
        public const string VISIBLE_XML_ATTRIBUTE = "isHidden";
        public const string HIDDEN_QT_PROPERTY = "isHidden";
        private bool _isHidden;

        /// <summary>
        /// Indicates if the ui component is visible in runtime execution
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(3)]
        [TypeConverter(typeof(MyBoolConverter))]
        public virtual bool IsHidden
        {
            get
            {
                return _isHidden;
            }
            // The runtime gets bool.ToString ("True" or "False"), while XML stores "1" or "0" and
            // creates the attribute first if it is missing.
            set
            {

                _isHidden = value;
                set_qt_page_property(m_funct_index, index, HIDDEN_QT_PROPERTY, value.ToString());

                if (my_node.Attributes[VISIBLE_XML_ATTRIBUTE] == null)
                {
                    XmlAttribute attr = my_node.OwnerDocument.CreateAttribute(VISIBLE_XML_ATTRIBUTE);
                    my_node.Attributes.Append(attr);
                }

                my_node.Attributes[VISIBLE_XML_ATTRIBUTE].Value = value ? "1" : "0";
            }
        }
        #endregion



        /// <summary>
        /// Only the first entry is used, so the list must not be empty, and the function found by
        /// m_funct_index must exist because fun.guid is read without a check.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(ObjImageEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
        [ReadOnly(false)]
        public virtual List<UIGraphicState> icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;

                bool isAnimated = false;

                var fun = (FunctionBaseClass)commonDefs.GetFunctionByIndex(m_funct_index);

                var icon = _icon[0];
                ((XmlElement)my_node).SetAttribute("useCustomIcon", icon.hasCustomImg ? "1" : "0");
                ((XmlElement)my_node).SetAttribute("iconPage", icon.imgRef);
                set_qt_page_property_by_guid(fun.guid, this._guid, "isCustom", icon.hasCustomImg ? "1" : "0");
                set_qt_page_property_by_guid(fun.guid, this._guid, "icon", icon.imgRef);

                // Any first entry that is not static marks the icon as animated.
                if (!icon.IsStatic)
                {
                    isAnimated = true;
                }

                // The useAnimatedImage attribute is created when absent and rewritten only when
                // its stored "1"/"0" disagrees with the new state.
                var xAttr = my_node.Attributes["useAnimatedImage"];
                if (xAttr == null)
                {
                    ((XmlElement)my_node).SetAttribute("useAnimatedImage", isAnimated ? "1" : "0");
                }
                else
                {
                    var attrValue = xAttr.Value == "1" ? true : false;
                    if (isAnimated != attrValue)
                    {
                        ((XmlElement)my_node).SetAttribute("useAnimatedImage", isAnimated ? "1" : "0");
                    }
                }
            }
        }

        /// <summary>
        /// The constructor creates it empty; init clears it and adds one default entry, so icon[0]
        /// exists only after init.
        /// </summary>
        protected List<UIGraphicState> _icon;

        /// <summary>
        /// Starts with one default entry so CustomBackGroud[0] is valid before init, which resets
        /// it to a single default entry again.
        /// </summary>
        private List<UIGraphicState> _customBackGround = new List<UIGraphicState> { new UIGraphicState("IMAGE", false, "commands_20_0") };


        /// <summary>
        /// Defines if the page content needs to be protected by fingerprint authentication or not
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(60)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool BiometricalProtection
        {
            get
            {
                return _biometricalProtection;
            }
            set
            {
                if (_biometricalProtection != value)
                {
                    _biometricalProtection = value;
                    ((XmlElement)my_node).SetAttribute("bio_p", (value == true ? "1" : "0"));
                }
            }
        }
        internal bool _biometricalProtection;

        /// <summary>
        /// The grid is refreshed because pin_code is visible only while this flag is true.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        public bool pin_protected
        {
            get
            {
                return _pin_protected;
            }
            set
            {
                _pin_protected = value;
                ((XmlElement)my_node).SetAttribute("pin_protected", _pin_protected ? "1" : "0");

                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// A non-null pin writes its _index to "pin_code"; a null one clears the field but leaves
        /// any earlier attribute in the XML.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(UIPinCodeConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        public SysProtectionPin pin_code
        {
            get
            {
                return _pin_code;
            }
            set
            {
                _pin_code = value;
                if (_pin_code != null)
                {
                    ((XmlElement)my_node).SetAttribute("pin_code", value._index.ToString());
                }
            }
        }

        /// <summary>
        /// Stored with bool.ToString, "True" or "False", which init reads back with
        /// Convert.ToBoolean.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(2)]
        public bool web
        {
            get
            {
                return view_web;
            }
            set
            {
                view_web = value;
                ((XmlElement)my_node).SetAttribute("web", value.ToString());
            }
        }

        /// <summary>
        /// Serialized as group ids and user ids, each list comma-separated, joined by "|". Groups 3
        /// and 5 with user 7 become "3,5|7", and empty lists give just "|".
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(RestrictionsEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(63)]
        public PrivilegesObj restrictions
        {
            get
            {
                return _restrictions;
            }
            set
            {
                _restrictions = value;

                string xmlRestrictionValue = "";
                
                foreach (GroupObj gr in _restrictions.groups)
                {
                    // A comma goes in only after an id, so the first group starts without one.
                    if ((xmlRestrictionValue.Length > 0) && !xmlRestrictionValue.EndsWith(","))
                        xmlRestrictionValue += ",";
                    xmlRestrictionValue = xmlRestrictionValue + gr.getId().ToString();
                }

                xmlRestrictionValue += "|";

                foreach (UserObj us in _restrictions.users) 
                {
                    // The check for "|" keeps the first user from being preceded by a comma.
                    if (!xmlRestrictionValue.EndsWith("|") && !xmlRestrictionValue.EndsWith(","))
                        xmlRestrictionValue += ",";
                    xmlRestrictionValue = xmlRestrictionValue + us.getId().ToString();
                }

                ((XmlElement)my_node).SetAttribute("restrictions", xmlRestrictionValue);
            }
        }

        #region Font selected

        /// <summary>
        /// Enabling writes custom_fnt="1" and drops "font_selected" when the chosen font no longer
        /// exists; disabling removes custom_fnt. The function found by m_funct_index must exist,
        /// because fun.guid is read without a check.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(4)]
        public bool FontEnabled
        {
            get
            {
                return _enable_custom_font;	
            }
            set
            {
                _enable_custom_font = value;

                if (value)
                {
                    ((XmlElement)my_node).SetAttribute("custom_fnt", "1");
                    if (_custom_font != null && !fontExists(_custom_font.ResourceIndex))
                    {
                        ((XmlElement)my_node).RemoveAttribute("font_selected");
                    }
                }
                else
                {
                    ((XmlElement)my_node).RemoveAttribute("custom_fnt");
                }

                // Make FontSelected Visible or not
                SetVisibility("FontSelected", value);

                var fun = (FunctionBaseClass)commonDefs.GetFunctionByIndex(m_funct_index);

                set_qt_page_property_by_guid(fun.guid, this.guid, "useCFont", _enable_custom_font ? "1" : "0");
                if (_custom_font != null)
                {
                    // The runtime font is named by FontStyle when it is not empty, and otherwise
                    // by FontName.
                    if (_custom_font.FontStyle != "")
                        set_qt_page_property_by_guid(fun.guid, this.guid, "fontSelected", _custom_font.FontStyle);
                    else
                        set_qt_page_property_by_guid(fun.guid, this.guid, "fontSelected", _custom_font.FontName);

                    set_qt_page_property_by_guid(fun.guid, this.guid, "isBold", _custom_font.IsBold ? "1" : "0");
                    set_qt_page_property_by_guid(fun.guid, this.guid, "isItalic", _custom_font.IsItalic ? "1" : "0");
                    set_qt_page_property_by_guid(fun.guid, this.guid, "isUnderline", _custom_font.IsUnderline ? "1" : "0");
                    set_qt_page_property_by_guid(fun.guid, this.guid, "isStrike", _custom_font.IsStrikeout ? "1" : "0");
                }
            }
        }

        /// <summary>
        /// Passes the field by reference, so addFont can replace _custom_font itself.
        /// </summary>
        private bool AddFontEntry()
        {
            return addFont(ref _custom_font);
        }

        /// <summary>
        /// A wait dialog stays on the main form while the font is applied. The field is replaced
        /// before any XML or runtime work, so if a later step throws, the empty catch leaves the
        /// new font set while the rest of the writes stop partway, and the dialog is still closed.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(FontEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public FontSelected FontSelected
        {
            get
            {
                return _custom_font;					
            }

            set
            {
                LordaLix.WaitDialog w = new LordaLix.WaitDialog();
                w.Show(commonDefs.main_form);

                try
                {
                    FontSelected aux = _custom_font;
                    _custom_font = value;

                    // FontChanged is set only when a font is replaced, not when the first one is
                    // assigned.
                    if (aux != null)
                    {
                        commonDefs.FontChanged = true;
                    }
                    AddFontEntry();
                    commComponents.FontContainer.AddUsedFamily(_custom_font.FontName);

                    ((XmlElement)my_node).SetAttribute("custom_fnt", _enable_custom_font ? "1" : "0");
                    // A ResourceIndex of -1 means the font has no resource entry, so
                    // "font_selected" is removed instead of written.
                    if (_custom_font.ResourceIndex != -1)
                        ((XmlElement)my_node).SetAttribute("font_selected", _custom_font.ResourceIndex.ToString());
                    else
                        ((XmlElement)my_node).RemoveAttribute("font_selected");

                    ((XmlElement)my_node).SetAttribute("use_bold", _custom_font.IsBold ? "1" : "0");
                    ((XmlElement)my_node).SetAttribute("use_italic", _custom_font.IsItalic ? "1" : "0");
                    ((XmlElement)my_node).SetAttribute("use_underline", _custom_font.IsUnderline ? "1" : "0");
                    ((XmlElement)my_node).SetAttribute("use_strike", _custom_font.IsStrikeout ? "1" : "0");

                    var fun = (FunctionBaseClass)commonDefs.GetFunctionByIndex(m_funct_index);

                    set_qt_page_property_by_guid(fun.guid, this.guid, "useCFont", _enable_custom_font ? "1" : "0");
                    if (_custom_font.FontStyle != "")
                        set_qt_page_property_by_guid(fun.guid, this.guid, "fontSelected", _custom_font.FontStyle);
                    else
                        set_qt_page_property_by_guid(fun.guid, this.guid, "fontSelected", _custom_font.FontName);

                    set_qt_page_property_by_guid(fun.guid, this.guid, "isBold", _custom_font.IsBold ? "1" : "0");
                    set_qt_page_property_by_guid(fun.guid, this.guid, "isItalic", _custom_font.IsItalic ? "1" : "0");
                    set_qt_page_property_by_guid(fun.guid, this.guid, "isUnderline", _custom_font.IsUnderline ? "1" : "0");
                    set_qt_page_property_by_guid(fun.guid, this.guid, "isStrike", _custom_font.IsStrikeout ? "1" : "0");

                }
                catch
                {

                }
                w.Close();
                w.Dispose();
            }
        }


        /// <summary>
        /// Returns one file name built from the resource index and the font file's extension. Index
        /// 2 with "a.ttf" gives "font2.ttf"; the result is null when custom fonts are off or there
        /// is no resource index.
        /// </summary>
        public virtual ArrayList GetUsedFonts()
        {
            if (_enable_custom_font)
            {
                if (_custom_font != null && _custom_font.ResourceIndex > -1)
                {
                    return new ArrayList() { string.Format("font{0}{1}", _custom_font.ResourceIndex, Path.GetExtension(_custom_font.FontFile)) };
                }
            }

            return null;
        }
        #endregion


        /// <summary>
        /// Collects imgRef from icon and custom-background entries that have a custom image; a
        /// reference used in both lists appears twice.
        /// </summary>
        public virtual ArrayList getUsedResources()
        {
            var ret = new ArrayList();

            foreach (UIGraphicState currIcon in _icon)
            {
                if (currIcon.hasCustomImg)
                    ret.Add(currIcon.imgRef);

            }
            foreach (UIGraphicState currBg in _customBackGround)
            {
                if (currBg.hasCustomImg)
                    ret.Add(currBg.imgRef);
            }
            return ret;
        }

        /// <summary>
        /// Only the icon list is created here; the page is usable only after init supplies my_node.
        /// </summary>
        public Pagina_class()
        {
            _icon = new List<UIGraphicState>();
        }


        /// <summary>
        /// Builds a new Page element in the function's document but does not append it here. The
        /// label is the default label made unique against the labels of funct's children, web
        /// starts as "True", and the parent's "index" attribute becomes the function index.
        /// </summary>
        public bool initWithFunction(XmlElement funct, int index)
        {
            XmlElement XmlCfg = funct.OwnerDocument.CreateElement("Page");

            XmlCfg.SetAttribute("index", index.ToString());

            string newNamewithSuffix = GetUniqueNameForCopy(this.getDefaultLabel(), GetChildAttributeValues(funct , "label"));
            
            XmlCfg.SetAttribute("label", newNamewithSuffix);

            XmlCfg.SetAttribute("web", true.ToString());

            init(XmlCfg, int.Parse(funct.GetAttribute("index")));

            return true;
        }

        /// <summary>
        /// This function initializes XML based on another node that has to be cloned
        /// A new Guid is assigned
        /// </summary>
        /// <param name="funct">Focus</param>
        /// <param name="index">Index (focus index)</param>
        /// <param name="node_to_copy">Node that has to be cloned to initialize new XML config (focus)</param>
        public bool initWithFunctionCopy(XmlElement funct, int index, XmlElement node_to_copy, bool add_suffix)
        {
            XmlDocument doc = funct.OwnerDocument;
            // XmlNode.Clone makes a deep copy, so the page's child objects are cloned too and then
            // given fresh ids below.
            XmlElement XmlCfg = (XmlElement)node_to_copy.Clone();
            // This overload takes a namespace URI, here empty, so the plain "index" attribute is
            // set.
            XmlCfg.SetAttribute("index", "", index.ToString());

            if (add_suffix)
            {
                XmlCfg.SetAttribute("label", GetUniqueNameForCopy(XmlCfg.GetAttribute("label"), GetChildAttributeValues(funct , "label")));
            }
            
            XmlCfg.SetAttribute("guid", commComponents.IdentifierManager.GenerateID());
            int numCh = XmlCfg.ChildNodes.Count;
            // Children are visited from last to first because the trend-line step can remove the
            // current child without shifting unvisited ones.
            for (int i = numCh - 1; i > -1; i--)
            {
                XmlNode currNode = XmlCfg.ChildNodes[i];
                ((XmlElement)currNode).SetAttribute("guid", commComponents.IdentifierManager.GenerateID());
                bool ok = true;

                // Conversion applies only to functions with index 21 or more, and a child reported
                // as not ok is removed from the copy.
                if (this.m_funct_index >= 21)
                {
                    currNode = ConvertObjectToTrendLineIfNeeded(currNode, out ok);

                    if (!ok)
                    {
                        XmlCfg.RemoveChild(currNode);
                    }
                }

                // Children inside a UIGroup get new guids too, one level deep only.
                if (currNode != null && currNode.Name == "UIGroup")
                {
                    foreach (XmlElement currChild in currNode.ChildNodes)
                    {
                        currChild.SetAttribute("guid", commComponents.IdentifierManager.GenerateID());
                    }
                }
            }

            init(XmlCfg, int.Parse(funct.GetAttribute("index")));

            return true;
        }

        #region IoT conversion to TrendLine

        /// <summary>
        /// Cache of the main form's available UI types, read once by reflection; each value is an
        /// object array whose first item is the component Type.
        /// </summary>
        System.Collections.Hashtable UITypes = null;

        /// <summary>
        /// Nodes whose name is a known type not marked IsAWidget are renamed to the html name of
        /// their TypeForTrendLine, or reported with ok=false when there is none. Unknown names and
        /// types marked IsAWidget come back unchanged. A throwaway instance is built through the
        /// parameterless constructor for each check.
        /// </summary>
        private XmlNode ConvertObjectToTrendLineIfNeeded(XmlNode node, out bool ok)
        {
            ok = true;

            XmlNode ret = node;
            if (UITypes == null)
            {
                UITypes = (System.Collections.Hashtable)commonDefs.main_form.GetType().GetField("availableUITypes", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static).GetValue(commonDefs.main_form);
            }
            if (UITypes.ContainsKey(node.Name))
            {
                var obj_type = (Type)((object[])UITypes[node.Name])[0];
                var elem = (UIflashObj)obj_type.GetConstructor(new Type[0]).Invoke(new object[0]);
                if (!Attribute.IsDefined(elem.GetType(), typeof(IsAWidget)))
                {
                    if (elem.TypeForTrendLine != null)
                    {
                        UIflashObj trendLineObj = (UIflashObj)elem.TypeForTrendLine.GetConstructor(new Type[0]).Invoke(new object[0]);
                        ret = ret.Rename(trendLineObj.getHtmlName());
                    }
                    else
                    {
                        ok = false; // A widget can't be added in IoT page
                    }
                }
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// The whole body runs inside an empty catch, so a missing "label" or "index" attribute, or
        /// a bad number, stops loading at that point without any report.
        /// </summary>
        public void init(XmlNode XmlCfg, int funct_index)
        {
            try
            {
                my_node = XmlCfg;
                // Both image lists go back to one default entry each, which the icon and
                // CustomBackGroud setters and the custom-background read below rely on.
                _icon.Clear();
                _icon.Add(new UIGraphicState("IMAGE", false, "commands_20_0"));
                _customBackGround.Clear();
                _customBackGround.Add(new UIGraphicState("IMAGE", false, "commands_20_0"));
                m_name = XmlCfg.Attributes["label"].Value;
                m_index = System.Convert.ToInt32(XmlCfg.Attributes["index"].Value);
                if (XmlCfg.Attributes["custom_fnt"] != null)
                    _enable_custom_font = XmlCfg.Attributes["custom_fnt"].Value == "1";

                int fnt_selected = -1;
                // A font is built only when the index parses and getFont finds it; each style flag
                // is true only for an attribute value of exactly "1".
                if (XmlCfg.Attributes["font_selected"] != null &&
                    int.TryParse(XmlCfg.Attributes["font_selected"].Value, out fnt_selected))
                {
                    string font_name;
                    string font_path;
                    string font_file;
                    if (getFont(fnt_selected, out font_name, out font_path, out font_file))
                    {
                        bool use_bold = (XmlCfg.Attributes["use_bold"] != null && XmlCfg.Attributes["use_bold"].Value == "1");
                        bool use_italic = (XmlCfg.Attributes["use_italic"] != null && XmlCfg.Attributes["use_italic"].Value == "1");
                        bool use_underline = (XmlCfg.Attributes["use_underline"] != null && XmlCfg.Attributes["use_underline"].Value == "1");
                        bool use_strike = (XmlCfg.Attributes["use_strike"] != null && XmlCfg.Attributes["use_strike"].Value == "1");

                        _custom_font = FontContainer.GetFont(fnt_selected, font_name, font_path, font_file, use_bold, use_italic, use_underline, use_strike);
                    }
                }


                XmlAttribute guidAttr = XmlCfg.Attributes["guid"];
                if (guidAttr != null && !String.IsNullOrEmpty(guidAttr.Value))
                    _guid = guidAttr.Value;
                // An existing _guid survives when the element has no usable guid; a new id is
                // generated and written back only when none is held at all.
                if (_guid == null)
                {
                    _guid = commComponents.IdentifierManager.GenerateID();
                    ((XmlElement)my_node).SetAttribute("guid", _guid);
                }
                

                if (XmlCfg.Attributes["web"] != null)
                    view_web = System.Convert.ToBoolean(XmlCfg.Attributes["web"].Value);
                else
                    view_web = true;

                _isHidden = (XmlCfg.Attributes[VISIBLE_XML_ATTRIBUTE] != null && XmlCfg.Attributes[VISIBLE_XML_ATTRIBUTE].Value == "1") ? true : false;


                m_funct_index = funct_index;

                // Entries are appended to the existing restrictions object rather than to a new
                // one.
                if (_restrictions == null)
                    _restrictions = new PrivilegesObj();

                _biometricalProtection = false;
                if (XmlCfg.Attributes["bio_p"] != null)
                    _biometricalProtection = (XmlCfg.Attributes["bio_p"].Value == "1") ? true : false;

                if (XmlCfg.Attributes["restrictions"] != null)
                {
                    // Input "3,5|7" gives groups "3","5" and users "7"; ids that match no known
                    // group or user are skipped, and int.Parse throws on text that is not a
                    // number.
                    string[] groupsAndUsers = XmlCfg.Attributes["restrictions"].Value.Split('|');

                    if (groupsAndUsers.Length > 0)
                    {
                        if (groupsAndUsers[0] != "")
                        {
                            string[] groups = groupsAndUsers[0].Split(',');

                            for (int grpsCounter = 0; grpsCounter < groups.Length; grpsCounter++)
                            {
                                foreach (GroupObj gr in commonDefs.privileges.groups)
                                {
                                    if (int.Parse(groups[grpsCounter]) == gr.getId())
                                    {
                                        _restrictions.groups.Add(gr);
                                        break;
                                    }
                                }
                            }

                        }
                    }

                    if (groupsAndUsers.Length > 1)
                    {
                        if (groupsAndUsers[1] != "")
                        {
                            string[] users = groupsAndUsers[1].Split(',');


                            for (int usersCounter = 0; usersCounter < users.Length; usersCounter++)
                            {
                                foreach (UserObj us in commonDefs.privileges.users)
                                {
                                    if (int.Parse(users[usersCounter]) == us.getId())
                                    {
                                        _restrictions.users.Add(us);
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }

                // Both "1" and "True" count as protected, so older and newer forms of the
                // attribute are read the same way.
                if (XmlCfg.Attributes["pin_protected"] != null)
                    _pin_protected = ((XmlCfg.Attributes["pin_protected"].Value == "1")||(XmlCfg.Attributes["pin_protected"].Value == true.ToString())) ? true : false;

                int pin_code = -1;
                if (XmlCfg.Attributes["pin_code"] != null)
                {
                    // A pin_code that does not parse leaves -1 and no pin is looked up.
                    int.TryParse(XmlCfg.Attributes["pin_code"].Value, out pin_code);

                    if (pin_code != -1)
                    {

                        // Only the first SysComp found is searched for a pin with a matching
                        // _index.
                        var list = searchObjByType(typeof(SysComp), true);
                        if (list != null && list.Count > 0)
                        {
                            foreach (SysProtectionPin _pin in ((SysComp)list[0])._protection_pins)
                            {
                                if (_pin._index == pin_code)
                                {
                                    _pin_code = _pin;

                                    break;
                                }
                            }
                        }
                    }
                }

                var att = XmlCfg.Attributes["bg_visible"];
                if (att != null)
                    _backGroundVisible = att.Value == "1" ? true : false;

                att = XmlCfg.Attributes["bg_color"];
                if (att != null && !String.IsNullOrWhiteSpace( att.Value))
                    _backgroundColor = new MyColor(att.Value);

                att = XmlCfg.Attributes["bg_image_en"];
                if (att != null)
                    _backgroundImageEnabled = att.Value == "1" ? true : false;

                // useCustomBg defaults to false and the fill mode to PreserveAspectCrop when
                // absent.
                _useCustomImageAsBackground = ((XmlElement)XmlCfg).GetAttributeAsBoolean("useCustomBg", false);

                _backGroundFillMode = ((XmlElement)XmlCfg).GetAttributeAsEnum("bg_image_fit", BackGroudImageFit.PreserveAspectCrop);

                // In built-in mode bg_image is taken as a position in Enum.GetValues, and the
                // display text comes from the resource key "t_" plus the enum name; a position out
                // of range throws and ends init.
                if (!_useCustomImageAsBackground)
                {
                    att = XmlCfg.Attributes["bg_image"];
                    int att_value = 0;
                    if (att != null && Int32.TryParse(att.Value, out att_value))
                    {
                        System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(commComponents.Resources.BackGroundImageSelected));
                        string bkImageEnumString = Enum.GetValues(typeof(BackGroundImageSelected)).GetValue(att_value).ToString();
                        var bkGroundImageSelectedKey = string.Concat("t_", bkImageEnumString);
                        var bkGroundImageSelectedValue = manager.GetString(bkGroundImageSelectedKey);

                        _backgroundImageSelected = new BackgroundSelected((BackGroundImageSelected)att_value, bkGroundImageSelectedValue);
                    }
                }
                else
                {

                    // CustomBackGroud returns its own list, so this writes into the single entry
                    // created above for the custom background.
                    CustomBackGroud[0].imgRef = ((XmlElement)XmlCfg).GetAttributeAsString("bg_image");
                    // bg_image_custom defaults to false when absent.
                    CustomBackGroud[0].hasCustomImg = ((XmlElement)XmlCfg).GetAttributeAsBoolean("bg_image_custom", false);
                }

                // Unlike the BackgroundImageOpacity setter, this does not clamp the stored value.
                att = XmlCfg.Attributes["bg_image_opacity"];
                int att_value1 = 0;
                if (att != null && Int32.TryParse(att.Value, out att_value1))
                    _backgroundImageOpacity = att_value1;

                // When the node holds no translations, AutomaticSetT is given the label to set
                // them up.
                if (!TryInitializeTranslations(my_node))
                {
                    ITranslatableComponent translatable = this;
                    commonDefs.AutomaticSetT(m_name, ref translatable);
                }

                // The grid visibility is refreshed once every field has been loaded.
                updatePropertyEditorWhenSelected();
            }
            catch
            {

            }
        }


        /// <summary>
        /// Returns only the element's opening tag with its attributes; child nodes are not part of
        /// the string.
        /// </summary>
        public string getDescriptionXml()
        {
            return XmlToString((XmlElement)my_node);
        }






        /// <summary>
        /// The resource base name is built from the runtime type, so a derived class reads its own
        /// object_default_label.
        /// </summary>
        public void updateNodeText()
        {
            TreeNode tr = tr_node;

            if (tr != null)
            {
                ResourceManager resManager = new System.Resources.ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, System.Reflection.Assembly.GetExecutingAssembly());
                tr.Text = resManager.GetString("object_default_label") + " - " + m_name;
            }
        }

        /// <summary>
        /// Builds the text by hand, escaping attribute values.
        /// </summary>
        private string XmlToString(XmlElement xSourceElement)
        {
            // The deep clone lets the translated label replace only the copy's attribute, not
            // my_node's.
            XmlNode myNode = xSourceElement.CloneNode(true);

            string toString;

            if (commonDefs.HasAppliedLanguage)
            {
                string translatedValue;
                if (TryGetComponentTranslation(commonDefs.AppliedLanguageKey, out translatedValue))
                {
                    // Assigning WorkingAreaLabel here also sends the name to the runtime and
                    // refreshes the grid, so building the string has side effects.
                    this.WorkingAreaLabel = myNode.Attributes["label"].Value = translatedValue;
                }
            }

            toString = "<" + myNode.Name + " ";
            int numatt = myNode.Attributes.Count;
            for (int i = 0; i < numatt; i++)
            {
                toString = toString + myNode.Attributes.Item(i).Name + "=\"";
                // SecurityElement.Escape replaces &, <, >, " and ' with entities, so a label such
                // as a"b is written as a&quot;b.
                toString = toString + System.Security.SecurityElement.Escape(myNode.Attributes.Item(i).Value) + "\" ";
            }
            toString = toString + "/>";
            return toString;
        }


        #region Properties View 

        /// <summary>
        /// Thin wrapper so property setters and this class can toggle grid entries by property
        /// name.
        /// </summary>
        public void SetVisibility(string propName, bool Value)
        {
            base.SetPropertyVisibility(propName, Value);
        }

        /// <summary>
        /// Recomputes every grid entry whose visibility depends on state. With background visible,
        /// image enabled and UseCustomImageAsBackground false, BackgroundImageSelected is shown and
        /// CustomBackGroud is hidden.
        /// </summary>
        public void updatePropertyEditorWhenSelected()
        {

            // Functions below index 21 show font and restriction settings and the fill mode; those
            // at 21 or more show the icon instead.
            bool isOldFW = m_funct_index < 21;

            bool isNew = m_funct_index >= 21;

            // isOldFW
            SetVisibility("FontEnabled", isOldFW);
            SetVisibility("FontSelected", isOldFW && this.FontEnabled);

            SetVisibility("BackgroundColor", _backGroundVisible);

            SetVisibility("BackgroundImageOpacity", _backGroundVisible && _backgroundImageEnabled);

            SetVisibility("BackgroundImageEnabled", _backGroundVisible);

            // Custom BG or pre-existing one 
            SetVisibility("CustomBackGroud", _backGroundVisible && _backgroundImageEnabled && UseCustomImageAsBackground);
            SetVisibility("BackgroundImageSelected", _backGroundVisible && _backgroundImageEnabled && !UseCustomImageAsBackground);

            SetVisibility("BackGroundFillMode", _backGroundVisible && _backgroundImageEnabled && m_funct_index < 21 /* isOldFW */);

            SetVisibility("BiometricalProtection", true);

            SetVisibility("IsHidden", true);
            SetVisibility("index", true);

            SetVisibility("icon", isNew);

            
            // The working-area label is editable only while a language is applied, matching the
            // check in its setter.
            SetVisibility("WorkingAreaLabel", commonDefs.HasAppliedLanguage);
            SetVisibility("pin_code", _pin_protected);
            SetVisibility("pin_protected", true);
            SetVisibility("restrictions", isOldFW);
            SetVisibility("web", true);
            SetVisibility("VisualizeGenericComponentTranslations", true);
            SetVisibility("guid", true);

            SetVisibility("UseCustomImageAsBackground", _backGroundVisible && _backgroundImageEnabled);
        }

        #endregion

        /// <summary>
        /// Returns "" if the resource lookup throws; a missing key makes ResourceManager.GetString
        /// return null.
        /// </summary>
        public string getDefaultLabel()
        {
            try
            {
                ResourceManager resManager = new System.Resources.ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, System.Reflection.Assembly.GetExecutingAssembly());
                return resManager.GetString("object_default_label");
            }
            catch
            {
                return "";
            }
        }

        #region Text translation
        /// <summary>
        /// The base logic decides with ForceRename_TranslatorFlag whether renaming is allowed. When
        /// it is, the label attribute must exist and tr_node must not be null, and WorkingAreaLabel
        /// follows the new name only when the update flag is set or there are no translations.
        /// </summary>
        private void SetName(string value)
        {
            if (!base.SetComponentKeyCommonLogic(ForceRename_TranslatorFlag, m_name))
            {
                return;
            }

            m_name = value;
            my_node.Attributes["label"].Value = m_name;

            ResourceManager resManager = new System.Resources.ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, System.Reflection.Assembly.GetExecutingAssembly());

            tr_node.Text = resManager.GetString("object_default_label") + " - " + value;

            // Frees the resource sets loaded for the tree text, since a new manager is created on
            // each rename.
            resManager.ReleaseAllResources();

            if (UpdateWorkingAreaLabel_TranslatorFlag)
            {
                this.WorkingAreaLabel = value;
            }
            else if (!this.HasTranslations)
            {
                this.WorkingAreaLabel = value;
            }
        }

        /// <summary>
        /// Sets both flags for one assignment of name so SetName both allows the rename and may
        /// update the working-area label, then clears them.
        /// </summary>
        public void SetTranslatorKey(bool updateWorkingAreaLabel, string name)
        {
            this.UpdateWorkingAreaLabel_TranslatorFlag = updateWorkingAreaLabel;

            this.ForceRename_TranslatorFlag = true;

            this.name = name;

            this.ForceRename_TranslatorFlag = false;
            this.UpdateWorkingAreaLabel_TranslatorFlag = false;
        }

        /// <summary>
        /// Pages carry no extra translatable text, so both extra-text members report nothing.
        /// </summary>
        public bool TryGetExtraTextInstance(out ITranslatableComponent iTranslatableComponent)
        {
            iTranslatableComponent = null;
            return false;
        }
        public string GetExtraText()
        {
            return string.Empty;
        }

        public TreeView GetSourceTreeView()
        {
            return this.tr_node != null ? this.tr_node.TreeView : null;
         
        }
        #region ITranslatable interface

        public string GetTypeLabel()
        {
            return getDefaultLabel();
        }

        public string GetName()
        {
            return name;
        }

        /// <summary>
        /// The XML element name, such as "Page" for pages built by initWithFunction.
        /// </summary>
        public string GetInvariantTypeLabel()
        {
            return this.my_node.Name;
        }

        /// <summary>
        /// Explicit interface members forward straight to the base class translation store.
        /// </summary>
        bool ITranslatableComponent.TryGetAllComponentTranslations(out Dictionary<string, string> genericComponentTranslations)
        {
            return base.TryGetAllComponentTranslations(out genericComponentTranslations);
        }

        public bool TryGetComponentTranslation(string languageKey, out string translatedValue)
        {
            return base.TryGetComponentTranslation(languageKey, out translatedValue);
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
