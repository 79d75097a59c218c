/*
 * Binds one function entry of a configuration to its XML element and its tree-view node, and
 * exposes its settings to a property grid. init reads the label, index, guid, active flag,
 * custom-font choice and translations from the element. After that, most setters write back to the
 * same element, some also update the tree node, and most push the change to the GUI through
 * set_qt_funct_property (by index) or set_qt_funct_property_by_guid. Renames go through SetName,
 * which the translator path drives through SetTranslatorKey and two short-lived flags.
 * BusTypeAttribute tags properties with lists of allowed bus or source kinds.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using GraphicEditor;
using LordaLix;
using commComponents;
using Utils;

namespace UIComponents
{
    /// <summary>
    /// Subclasses override init, GetTypeLabel, GetNodeText and updatePropertyEditorWhenSelected.
    /// init must run before any setter, because the setters dereference my_node, and several of
    /// them (name, act) also dereference tr_node.
    /// </summary>
    public class FunctionBaseClass : GenericComponent, ITranslatableComponent, IFontSelected, InterfaceFunction
    {
        #region fields
        /// <summary>
        /// _act mirrors the element's active attribute. my_node is the XML element the setters
        /// write to, and tr_node is the tree entry whose text and icons they update.
        /// </summary>
        bool _act;
        public XmlNode my_node;
        public TreeNode tr_node;
        public int _index;
        public string _guid;
        private string _name;
        
        //Auto translator flags
        private bool ForceRename_TranslatorFlag = false;
        /// <summary>
        /// Both flags are raised only for the duration of SetTranslatorKey. SetName reads them to
        /// force the rename through and to overwrite WorkingAreaLabel.
        /// </summary>
        private bool UpdateWorkingAreaLabel_TranslatorFlag = false;
        #endregion

        #region Commons
        /// <summary>
        /// Filled on the first SetVisibility call and reused for every later call on this instance.
        /// </summary>
        PropertyDescriptorCollection propertyCollection;

        /// <summary>
        /// Changes whether one property is browsable at run time. It writes, through reflection,
        /// the non-public field of that property's BrowsableAttribute instance; the field name
        /// comes from commonDefs.BrowsableField. An unknown propName yields a null descriptor and a
        /// NullReferenceException.
        /// </summary>
        public void SetVisibility(string propName, bool Value)
        {
            if(propertyCollection == null)
                propertyCollection = TypeDescriptor.GetProperties(this);

            PropertyDescriptor _descriptor = propertyCollection[propName];
            BrowsableAttribute _attribute = (BrowsableAttribute)_descriptor.Attributes[typeof(BrowsableAttribute)];
            FieldInfo _fieldInfo = _attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
            _fieldInfo.SetValue(_attribute, Value);
        }
        #endregion Commons

        #region IConfigPage requested methods implementation
        /// <summary>
        /// Text placed before the name in the tree node, taken from the localized resources.
        /// Subclasses replace it; TrendLine returns its product type.
        /// </summary>
        public virtual string GetTypeLabel()
        {
            return Resources.strings.Function_description;
        }

        /// <summary>
        /// Uses the XML element name, so unlike GetTypeLabel it does not change with the UI
        /// language.
        /// </summary>
        public string GetInvariantTypeLabel()
        {
            return my_node.Name;
        }

        /// <summary>
        /// These explicit interface members read and write the same public fields, so access
        /// through InterfaceFunction and through the class stays in step.
        /// </summary>
        XmlNode InterfaceFunction.my_node
        {
            get
            {
                return my_node;
            }
            set
            {
                my_node = value;
            }
        }
        
        TreeNode InterfaceFunction.tr_node
        {
            get
            {
                return tr_node;
            }
            set
            {
                tr_node = value;
            }
        }
        #endregion

        #region IconfigPage virutal methods
        /// <summary>
        /// Refreshes the tree text from GetNodeText. Unlike SetName, it does nothing when there is
        /// no tree node.
        /// </summary>
        public void updateNodeText()
        {
            TreeNode currentNode = tr_node;
            if (currentNode != null)
            {
                currentNode.Text = GetNodeText();
            }
        }

        /// <summary>
        /// Example: a type label of Lights and the name Hall give "Lights - Hall".
        /// </summary>
        public virtual string GetNodeText()
        {
            return GetTypeLabel() + " - " + name;
        }
        #endregion IConfigPage virutal methods
        #region properties
        /// <summary>
        /// The setter routes through SetName, so every rename, whether from the grid or from the
        /// translator, passes the same gate before touching the XML, the tree and the working-area
        /// label.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(2)]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                SetName(value);
            }
        }

#pragma warning disable 109
        new
#pragma warning restore 109
        void SetName(string value)
        {
            // SetComponentKeyCommonLogic decides, from the force flag and the current name,
            // whether the rename may proceed; on false nothing changes. Otherwise the label
            // attribute, which must already exist on the element, and the tree text are updated.
            if (SetComponentKeyCommonLogic(ForceRename_TranslatorFlag, _name) == false)
                return;

            _name = value;
            my_node.Attributes["label"].Value = _name;
            tr_node.Text = GetNodeText();
            // The working-area label follows the new name when the translator asked for it or when
            // the component has no translations. Otherwise the existing label is kept.
            if (UpdateWorkingAreaLabel_TranslatorFlag)
                WorkingAreaLabel = value;
            else if (HasTranslations == false)
                WorkingAreaLabel = value;
        }

        public string GetName()
        {
            return this.name;
        }

        /// <summary>
        /// Since this case has no extra text, this method has no implementation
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

        /// <summary>
        /// Raises both flags only around the name assignment, because SetName reads them during
        /// that call. They are cleared right after, so ordinary grid edits take the normal path.
        /// </summary>
        public void SetTranslatorKey(bool clearCurrentWorkingAreaLabel, string name)
        {
            UpdateWorkingAreaLabel_TranslatorFlag = clearCurrentWorkingAreaLabel;
            ForceRename_TranslatorFlag = true;
            this.name = name;
            ForceRename_TranslatorFlag = false;
            UpdateWorkingAreaLabel_TranslatorFlag = false;
        }

        /// <summary>
        /// Null when there is no tree node or the node is not placed in a tree view.
        /// </summary>
        public TreeView GetSourceTreeView()
        {
            return tr_node?.TreeView;
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
        public virtual bool act
        {
            get
            {
                return _act;
            }
            set
            {
                // Requires an existing active attribute and a tree node. The XML gets "1" or "0",
                // the icons switch between the enabled and disabled keys, and the GUI receives
                // bool.ToString, which is "True" or "False".
                _act = value;
                my_node.Attributes["active"].Value = value ? "1" : "0";
                if (!_act)
                {
                    tr_node.SelectedImageKey = "function_disabled";
                    tr_node.ImageKey = "function_disabled";
                }
                else
                {
                    tr_node.SelectedImageKey = "function_enabled";
                    tr_node.ImageKey = "function_enabled";
                }

                set_qt_funct_property(_index, "active", _act.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the label displayed for this function in the working area.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(2)]
        public string WorkingAreaLabel
        {
            get
            {
                return _workingAreaLabel;
            }

            // An empty label falls back to the plain name when sent to the GUI. Example: with a
            // language applied but no translation for it, _workingAreaLabel becomes empty, so the
            // GUI name property receives _name.
            set
            {
                //Set property
                if (commonDefs.HasAppliedLanguage == true)
                {
                    // With a language applied, the given text is kept only if this component holds
                    // a translation for that language; otherwise the label is cleared.
                    string translatedText;
                    if (TryGetComponentTranslation(commonDefs.AppliedLanguageKey, out translatedText))
                        _workingAreaLabel = value;
                    else
                        _workingAreaLabel = string.Empty;
                }
                else
                    _workingAreaLabel = value;

                //request gui change
                if (string.IsNullOrEmpty(_workingAreaLabel))
                    set_qt_funct_property_by_guid(_guid, "name", _name);
                else
                    set_qt_funct_property_by_guid(_guid, "name", _workingAreaLabel);

                //take care of translation
                if (commonDefs.HasAppliedLanguage)
                    commonDefs.SetTranslationValueWhileAppliedLanguageDelegate.DynamicInvoke(this, _workingAreaLabel);

                // Refreshes property visibility after every change; subclasses replace this
                // refresh.
                updatePropertyEditorWhenSelected();
            }
        }

        #region VisualizeGenericComponentTranslations handling
        /// <summary>
        /// This is not just a convenient property visualizator but
        /// it also has the behavior to popup a translation form after clicking on the cell of this property
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(TranslatorDialogEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(99)]
        public object VisualizeGenericComponentTranslations
        {
            // Returns a fixed prompt string and discards any set value, so the cell carries no
            // data of its own.
            get
            {
                return commComponents.Resources.strings.clickDisplay;
            }

            set
            {
                //donothing
            }
        }
        #endregion VisualizeGenericComponentTranslations handling
        /// <summary>
        /// Backing field for WorkingAreaLabel. Empty means the GUI shows the plain name.
        /// </summary>
        private string _workingAreaLabel;
        #endregion

        /// <summary>
        /// index and guid are read-only here; init fills them from the element.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(100)]
        public int index
        {
            get
            {
                return _index;
            }
        }

        [GlobalizedPropertyGrid.PropertyOrder(110)]
        public string guid
        {
            get
            {
                return _guid;
            }
        }

        /// <summary>
        /// Must run before any setter. The font is rebuilt only when font_selected parses as an
        /// integer and getFont resolves that index; any missing style attribute counts as off.
        /// </summary>
        public virtual void init(XmlNode XmlCfg)
        {
            my_node = XmlCfg;
            if (XmlCfg.Attributes["custom_fnt"] != null)
            {
                _enable_custom_font = XmlCfg.Attributes["custom_fnt"].Value == "1";
            }

            if (XmlCfg.Attributes["font_selected"] != null)
            {
                int fontSelectedIndex;
                if (int.TryParse(XmlCfg.Attributes["font_selected"].Value, out fontSelectedIndex))
                {
                    string file, fontName, family;
                    if (getFont(fontSelectedIndex, out file, out fontName, out family))
                    {
                        bool isBold = XmlCfg.Attributes["use_bold"]?.Value == "1";
                        bool isItalic = XmlCfg.Attributes["use_italic"]?.Value == "1";
                        bool isUnderline = XmlCfg.Attributes["use_underline"]?.Value == "1";
                        bool isStrikeout = XmlCfg.Attributes["use_strike"]?.Value == "1";
                        _custom_font = FontContainer.GetFont(fontSelectedIndex, file, fontName, family, isBold, isItalic, isUnderline, isStrikeout);
                    }
                }
            }

            // active defaults to true when absent.
            _act = ((XmlElement)XmlCfg).GetAttributeAsBoolean("active", true);

            XmlAttribute guidAttribute = XmlCfg.Attributes["guid"];
            if (guidAttribute != null && !string.IsNullOrEmpty(guidAttribute.Value))
            {
                _guid = guidAttribute.Value;
            }

            // A guid is generated and written to the element only when the attribute is absent or
            // empty and no guid is held yet, so a repeated init keeps the earlier one.
            if (_guid == null)
            {
                _guid = IdentifierManager.GenerateID();
                ((XmlElement)my_node).SetAttribute("guid", _guid);
            }

            // A missing label gives an empty name.
            if (XmlCfg.Attributes["label"] != null)
            {
                _name = XmlCfg.Attributes["label"].Value;
            }
            else
            {
                _name = "";
            }

            // A missing index gives 0; a non-numeric one makes Convert.ToInt32 throw
            // FormatException.
            if (XmlCfg.Attributes["index"] != null)
                _index = Convert.ToInt32(XmlCfg.Attributes["index"].Value);
            else
                _index = 0;

            // When the element holds no translations, AutomaticSetT receives the name and this
            // component by reference.
            if (TryInitializeTranslations(my_node) == false)
            {
                ITranslatableComponent translatableComponent = this;
                commonDefs.AutomaticSetT(_name, ref translatableComponent);
            }
        }

        /// <summary>
        /// The base refresh only passes the custom-font flag for FontSelected to
        /// SetPropertyVisibility; TrendLine replaces it.
        /// </summary>
        public virtual void updatePropertyEditorWhenSelected()
        {
            SetPropertyVisibility("FontSelected", _enable_custom_font);
        }

        #region IFontSelected members
        /// <summary>
        /// _custom_font holds the chosen font and _enable_custom_font whether it is used. init
        /// loads both; FontEnabled and FontSelected write them.
        /// </summary>
        private FontSelected _custom_font;
        private bool _enable_custom_font;

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(4)]
        public bool FontEnabled
        {
            get
            {
                return _enable_custom_font;
            }
            // Enabling writes custom_fnt="1" and drops font_selected when the held font's resource
            // index no longer exists; disabling removes custom_fnt. The GUI then always receives
            // useCFont, but the font name or style and the four style flags only when a font is
            // held.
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

                updatePropertyEditorWhenSelected();

                set_qt_funct_property_by_guid(guid, "useCFont", _enable_custom_font ? "1" : "0");
                if (_custom_font != null)
                {
                    // fontSelected prefers the style string and falls back to the font name when
                    // the style is empty.
                    if (_custom_font.FontStyle != "")
                        set_qt_funct_property_by_guid(guid, "fontSelected", _custom_font.FontStyle);
                    else
                        set_qt_funct_property_by_guid(guid, "fontSelected", _custom_font.FontName);

                    set_qt_funct_property_by_guid(guid, "isBold", _custom_font.IsBold ? "1" : "0");
                    set_qt_funct_property_by_guid(guid, "isItalic", _custom_font.IsItalic ? "1" : "0");
                    set_qt_funct_property_by_guid(guid, "isUnderline", _custom_font.IsUnderline ? "1" : "0");
                    set_qt_funct_property_by_guid(guid, "isStrike", _custom_font.IsStrikeout ? "1" : "0");
                }
            }
        }

        /// <summary>
        /// Thin wrapper over fontExists.
        /// </summary>
        private bool CheckFont(int fontIndex)
        {
            return fontExists(fontIndex);
        }

        /// <summary>
        /// Adds a font entry.
        /// </summary>
        /// <returns> true if the font has been added successfully, false otherwise. </returns>
        private bool AddFontEntry()
        {
            // addFont takes the field by reference and may replace it, so callers read
            // _custom_font again afterwards.
            return addFont(ref _custom_font);
        }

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
                // A wait dialog stays over the main form for the whole update. Every exception
                // inside the try is caught and ignored, so the dialog is always closed, but
                // _custom_font may already hold the new value.
                WaitDialog waitDialog = new WaitDialog();
                waitDialog.Show(commonDefs.main_form);
                try
                {

                    FontSelected old_font = _custom_font;

                    _custom_font = value;

                    // Only replacing an earlier font raises the global FontChanged flag; a first
                    // selection does not.
                    if (old_font != null)
                        commonDefs.FontChanged = true;

                    // Registers the font before its ResourceIndex is read below. A value of -1
                    // there means there is no resource slot, and font_selected is removed.
                    this.AddFontEntry();

                    FontContainer.AddUsedFamily(_custom_font.FontName);

                    ((XmlElement)my_node).SetAttribute("custom_fnt", _enable_custom_font ? "1" : "0");


                    if (_custom_font.ResourceIndex != -1)
                    {
                        ((XmlElement)my_node).SetAttribute("font_selected",
                            _custom_font.ResourceIndex.ToString());
                    }
                    else
                    {
                        ((XmlElement)my_node).RemoveAttribute("font_selected");
                    }


                    ((XmlElement)my_node).SetAttribute("use_bold", _custom_font.IsBold ? "1" : "0");
                    ((XmlElement)my_node).SetAttribute("use_italic", _custom_font.IsItalic ? "1" : "0");
                    ((XmlElement)my_node).SetAttribute("use_underline", _custom_font.IsUnderline ? "1" : "0");
                    ((XmlElement)my_node).SetAttribute("use_strike", _custom_font.IsStrikeout ? "1" : "0");

                    // This GUI update mirrors the one in the FontEnabled setter.
                    set_qt_funct_property_by_guid(guid, "useCFont", _enable_custom_font ? "1" : "0");
                    if (_custom_font.FontStyle != "")
                        set_qt_funct_property_by_guid(guid, "fontSelected", _custom_font.FontStyle);
                    else
                        set_qt_funct_property_by_guid(guid, "fontSelected", _custom_font.FontName);
                    set_qt_funct_property_by_guid(guid, "isBold", _custom_font.IsBold ? "1" : "0");
                    set_qt_funct_property_by_guid(guid, "isItalic", _custom_font.IsItalic ? "1" : "0");
                    set_qt_funct_property_by_guid(guid, "isUnderline", _custom_font.IsUnderline ? "1" : "0");
                    set_qt_funct_property_by_guid(guid, "isStrike", _custom_font.IsStrikeout ? "1" : "0");
                }
                catch { }
                waitDialog.Close();
                waitDialog.Dispose();
            }
        }

        /// <summary>
        /// Returns a one-item list with the resource file name, or null when custom fonts are off,
        /// no font is held or the index is negative. Example: ResourceIndex 3 with FontFile "a.ttf"
        /// gives "font3.ttf".
        /// </summary>
        public virtual System.Collections.ArrayList GetUsedFonts()
        {
            if (_enable_custom_font)
            {
                if ((_custom_font?.ResourceIndex ?? -1) > -1)
                {
                    return new System.Collections.ArrayList
                    {
                        string.Format("font{0}{1}", _custom_font.ResourceIndex, System.IO.Path.GetExtension(_custom_font.FontFile))
                    };
                }
            }

            return null;
        }
        #endregion

        #region ITranslatableComponent interface implementation/wrap to internal components
        /// <summary>
        /// These explicit implementations forward to GenericComponent, so calls through
        /// ITranslatableComponent reach the same base methods.
        /// </summary>
        bool ITranslatableComponent.TryGetComponentTranslation(string languageKey, out string translatedValue)
        {
            return base.TryGetComponentTranslation(languageKey, out translatedValue);
        }

        bool ITranslatableComponent.TryGetAllComponentTranslations(
            out System.Collections.Generic.Dictionary<string, string> genericComponentTranslations)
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
        #endregion ITranslatableComponent implementation/wrap to internal components
    }

    /// <summary>
    /// Marks a property with the allowed values of one bus or source enum. Each constructor fills
    /// only its own array and leaves the other three null, so a reader must check which one is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BusTypeAttribute : Attribute
    {   
        #region
        public BusTypeAttribute(params UILampadaBusType[] lampadaBusType)
        {
            _LampadaBusType = lampadaBusType;
        }

        public BusTypeAttribute(params UIRollerBusType[] rollerBusType)
        {
            _RollerBuType = rollerBusType;
        }

        public BusTypeAttribute(params UIComfortSource[] comfortBusType)
        {
            _ComfortBusType = comfortBusType;
        }

        public BusTypeAttribute(params UIAnalogSource[] analogBusType)
        {
            _AnalogBusType = analogBusType;
        } 
        #endregion

        #region properties
        private  UILampadaBusType[] _LampadaBusType;
        public  UILampadaBusType[] LampadaBusType
        {
            get { return _LampadaBusType; }
            set { _LampadaBusType = value; }
        }

        private  UIRollerBusType[] _RollerBuType;
        public  UIRollerBusType[] RollerBusType
        {
            get { return _RollerBuType; }
            set { _RollerBuType = value; }
        }

        private  UIComfortSource[] _ComfortBusType;
        public  UIComfortSource[] ComfortBusType
        {
            get { return _ComfortBusType; }
            set { _ComfortBusType = value; }
        }

        private  UIAnalogSource[] _AnalogBusType;
        public  UIAnalogSource[] AnalogBusType
        {
            get { return _AnalogBusType; }
            set { _AnalogBusType = value; }
        }
        #endregion
    }
}
