/*
 * Models a popup page as an object kept in step with three things: its XML element, a tree-view
 * node and an external property callback. It is built in one of three ways: by the parameterless
 * constructor followed by initWithFunction, by the XmlElement constructor from an existing
 * element, or by initWithFunctionCopy from a copy of another element, which also regenerates ids.
 * Each public setter updates its backing field, writes the matching XML attribute and then calls
 * the delegate given to SetEditUiDelegate with the guid, attribute name and new value. That
 * delegate must therefore be set before any setter or initWithFunction runs.
 * updatePropertyEditorWhenSelected flips the Browsable flag of property descriptors by reflection,
 * so the property grid shows only the background and timer settings that currently apply. Security
 * settings are loaded separately through initWithDelegate.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using commComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using Utils;
namespace UIComponents
{
    /***************************************************************************************************************************************/
    /***************************************************************************************************************************************/
    [UIComponentPriority(110,11)]
    public class PopupItem : Pagina_class, InterfaceContainer
    {
        /**********************************************************************************************/
        /*functions are passed by method*/
        internal d_setObjProperty _setPopupItemProperty;
        /**********************************************************************************************/
        public const string XML_NODE_NAME = "Popup";
        public const string TYPE_NAME = "PopupItem";
        /// <summary>
        /// Prefix of the tree-node text, shown as "&lt;DefaultLabel&gt; - &lt;name&gt;", and the
        /// base from which initWithFunction derives the first label.
        /// </summary>
        public readonly string DefaultLabel = Resources.PopupItem.object_default_label;
        /// <summary>
        /// Descriptor set captured once in each constructor. UpdatePropertyVisibility edits the
        /// Browsable attributes found through it, so every name passed there must exist in it;
        /// otherwise the lookup yields null and the call throws.
        /// </summary>
        public readonly PropertyDescriptorCollection PropertyDescriptorCollection; 
        /**********************************************************************************************/
        public int m_funct_index = 1000;
        /// <summary>
        /// Position of this popup in its collection, mirrored in the "collection_index" attribute.
        /// </summary>
        private int _treeNodeIndex;
        /// <summary>
        /// These 100 defaults do not last: the parameterless constructor sets 800×600, and Init or
        /// initWithFunctionCopy read the XML values.
        /// </summary>
        private int _width = 100;
        private int _height = 100;
        private string _name;
        private bool _showClose = false;
        private bool _inactivityTimerStatus = false;
        /// <summary>
        /// Inactivity delay; the default 2 matches the "inactSec" value written when the attribute
        /// is missing.
        /// </summary>
        private uint _timing = 2;

        /// <summary>
        /// Returns the cached field without reading the XML, so it reflects the last
        /// SetCollectionIndex or the value Init read.
        /// </summary>
        public int GetCollectionIndex()
        {
            return _treeNodeIndex;
        }

        /// <summary>
        /// Updates the field and the attribute together, and SetAttribute creates
        /// "collection_index" if the element lacks it. Unlike the property setters, this does not
        /// notify _setPopupItemProperty.
        /// </summary>
        public void SetCollectionIndex(int value)
        {
            _treeNodeIndex = value;
            ((XmlElement)my_node).SetAttribute("collection_index", value.ToString());
        }

        /**********************************************************************************************/
        /**********************************************************************************************/
        [Browsable(true)]
        [PropertyOrderAttribute(-2)]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                // The tree-node text, the "label" attribute and the callback are all updated. The
                // attribute is assigned through Attributes["label"].Value, which needs it to exist
                // already; initWithFunction writes an empty label before using this setter for
                // that reason. Example: if DefaultLabel were "Popup", the value "Menu" gives tree
                // text "Popup - Menu".
                _name = value;
                tr_node.Text = DefaultLabel+" - "+value;
                my_node.Attributes["label"].Value = _name;
                _setPopupItemProperty(guid, "label", _name);
            }
        }
        /**********************************************************************************************/
        [Browsable(true)]
        [PropertyOrderAttribute(-1)]        
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                // The accepted range is 1 to commonDefs.AspectRatio.Width inclusive; 0 or anything
                // wider throws before any state changes. Unlike Height, the value is written and
                // the callback fires even when it equals the current width.
                if (value < 1 || value > commonDefs.AspectRatio.Width)
                {
                    throw new ArgumentException(string.Format(Resources.PopupItem.WidthSizeException, commonDefs.AspectRatio.Width));
                }
                _width = value;
                // Assigning through Attributes["width"] requires the attribute to exist, as it
                // does after Init, initWithFunction or initWithFunctionCopy.
                my_node.Attributes["width"].Value = _width.ToString();
                _setPopupItemProperty(guid, "width", _width.ToString());
            }
        }
        /**********************************************************************************************/
        /*************************************************************************************/
        [Browsable(true)]
        [PropertyOrderAttribute(0)]
        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                // An unchanged value returns at once and skips validation, the XML write and the
                // callback. Example: setting 600 on a 600-high popup does nothing, while setting 0
                // on it throws.
                if (_height != value)
                {
                    // Valid heights run from 1 to commonDefs.AspectRatio.Height inclusive.
                    if (value < 1 || value > commonDefs.AspectRatio.Height)
                    {
                        throw new ArgumentException(string.Format(Resources.PopupItem.HeightSizeException, commonDefs.AspectRatio.Height));
                    }
                    _height = value;
                    my_node.Attributes["height"].Value = _height.ToString();
                    _setPopupItemProperty(guid, "height", _height.ToString());
                }
            }
        }
        /*************************************************************************************/
        /**********************************************************************************************/
        /**********************************************************************************************/
        [Browsable(true)]
        [PropertyOrderAttribute(1)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool ShowClose
        {
            get
            {
                return _showClose;
            }
            set
            {
                _showClose = value;
                // The XML stores "1"/"0" while the callback gets bool.ToString(), that is
                // "True"/"False". Setting true writes s_close="1" and sends "True".
                my_node.Attributes["s_close"].Value = (_showClose ? "1" : "0");
                _setPopupItemProperty(guid, "s_close", value.ToString());
            }
        }
        /**********************************************************************************************/
        /**********************************************************************************************/
        [Browsable(true)]
        [PropertyOrderAttribute(512)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool InactivityTimerStatus
        {
            get
            {
                return _inactivityTimerStatus;
            }
            set
            {
                // The attribute is written with SetAttribute rather than Attributes[...].Value, so
                // a missing "useTimer" attribute is created instead of causing a null reference.
                _inactivityTimerStatus = value;
                ((XmlElement)my_node).SetAttribute("useTimer", (_inactivityTimerStatus ? "1" : "0"));
                _setPopupItemProperty(guid, "useTimer", value.ToString());
                // Refreshing the editor makes Timing browsable exactly when the timer is on,
                // because updatePropertyEditorWhenSelected ends by passing InactivityTimerStatus
                // as the visibility of Timing.
                updatePropertyEditorWhenSelected();
            }
        }
        /**********************************************************************************************/
        /*************************************************************************************/
        [Browsable(false)]
        [PropertyOrderAttribute(513)]
        public uint Timing
        {
            get
            {
                return _timing;
            }
            set
            {
                // Hidden in the grid by its attribute until updatePropertyEditorWhenSelected turns
                // it on for an enabled timer. No range is enforced, so 0 is stored as given.
                _timing = value;
                ((XmlElement)my_node).SetAttribute("inactSec", _timing.ToString());
                _setPopupItemProperty(guid, "inactSec", _timing.ToString());
            }
        }
        /**********************************************************************************************/
        [Browsable(true)]
        [PropertyOrderAttribute(1000)]
        public int index => base.index;        //index univoco GENERIC COMPONENT
                                               /**********************************************************************************************/
        [Browsable(true)]
        [PropertyOrderAttribute(1001)]

        //THIS GUID IS USED TO UNIQUELY IDENTIFY THIS PAGE & ITEM
        public string guid => base.guid;
        /**********************************************************************************************/
        /**********************************************************************************************/
        /*************************************************************************************/
        /*extend constructor*/
        /*************************************************************************************/
        public PopupItem() : base()
        {
            // The descriptor set is taken first so that updatePropertyEditorWhenSelected, called
            // last, can edit Browsable attributes through it. No XML element exists yet;
            // initWithFunction creates my_node later and needs the tree node built here, because
            // the name setter writes its text.
            PropertyDescriptorCollection = base.GetProperties();
            _guid = IdentifierManager.GenerateID();
            tr_node = new TreeNode();
            tr_node.Name = _guid;            
            
            // These values replace the field initializers, so a new popup starts at 800×600 with
            // background colour (51,51,51). initWithFunction then copies these values into the new
            // element.
            this._width = 800;
            this._height = 600;
            this._backgroundColor = new MyColor(51,51,51);
            // The icon list is cleared before adding the image state, so it holds only that entry.
            _icon.Clear();
            _icon.Add(new UIGraphicState("IMAGE", false, "commands_20_0"));

            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Builds the popup from an existing element. Init needs "label", "index", "s_close",
        /// "width" and "height" on it, and throws if any is missing or, for the numeric ones, not
        /// an integer.
        /// </summary>
        public PopupItem(XmlElement xmlElement) : base()
        {
            PropertyDescriptorCollection = base.GetProperties();
            Init(xmlElement);

            updatePropertyEditorWhenSelected();
        }


        /// <summary>
        /// Hands the editor callbacks to the base class with true as its final flag, and only then
        /// optionally loads security settings. The pin lookup in InitSecuritySettings therefore
        /// runs after the base has received m_search and the other delegates.
        /// </summary>
        public void initWithDelegate(bool initializeSecuritySettings, d_setPageProperty m_call, d_setPagePropertyByGuid m_setPagePropertyByGuid, d_Refresh m_refresh, d_validateNewFile m_validate, d_AddFont d_AddFont, d_GetFont d_GetFont, d_FontExists d_FontExists, d_ViewInLandscape d_ViewInLandscape, d_searchObjByType m_search, d_searchCommandDescs m_searchCmds, d_searchStatusDescs m_searchStatus, string prj) 
        {
            base.initWithDelegate(m_call, m_setPagePropertyByGuid, m_refresh, m_validate, d_AddFont, d_GetFont, d_FontExists, d_ViewInLandscape, m_search, m_searchCmds, m_searchStatus, prj, true);
            if(initializeSecuritySettings)
                InitSecuritySettings();
        }
        /*************************************************************************************/
        /*initialization*/
        /*************************************************************************************/
        private void Init(XmlElement XmlCfg)
        {
            // The element becomes the backing node that every later setter writes into directly.
            my_node = XmlCfg;
            _icon.Clear();
            _icon.Add(new UIGraphicState("IMAGE", false, "commands_20_0"));
            _name = my_node.Attributes["label"].Value;
            // int.Parse throws when "index" is absent or not numeric.
            m_index = int.Parse(XmlCfg.Attributes["index"].Value);

            // An empty guid attribute counts as missing. If _guid is still null afterwards, a new
            // id is generated and written back, so the element gains the guid attribute that
            // RefreshGuid later assigns through Attributes["guid"].
            if (XmlCfg.Attributes["guid"] is XmlAttribute guidAttribute && !String.IsNullOrEmpty(guidAttribute.Value))
                _guid = guidAttribute.Value;

            if (_guid == null)
            {
                _guid = IdentifierManager.GenerateID();
                ((XmlElement)my_node).SetAttribute("guid", _guid);
            }

            tr_node = new TreeNode();
            tr_node.Name = _guid;
            tr_node.Text = DefaultLabel + " - "+_name;
            // Only "1" loads as true; any other value loads false.
            _showClose = (my_node.Attributes["s_close"].Value == "1");
            this._width = int.Parse(my_node.Attributes["width"].Value);
            this._height = int.Parse(my_node.Attributes["height"].Value);

            // The out argument writes the parsed value straight into _treeNodeIndex.
            XmlCfg.GetAttributeAsInt("collection_index", out _treeNodeIndex);

            // The background attributes are optional, and each field keeps its previous value when
            // its attribute is absent. A blank "bg_color" is ignored rather than parsed.
            if (XmlCfg.Attributes["bg_visible"] is XmlAttribute bgVisibleAttribute)
                this._backGroundVisible = bgVisibleAttribute.Value == "1";
            if (XmlCfg.Attributes["bg_color"] is XmlAttribute bgColorAttribute && !string.IsNullOrWhiteSpace(bgColorAttribute.Value))
                _backgroundColor = new MyColor(bgColorAttribute.Value);

            if (XmlCfg.Attributes["bg_image_en"] is XmlAttribute bgImageAttribute)
                this._backgroundImageEnabled = bgImageAttribute.Value == "1";
            // useCustomBg decides how "bg_image" is read: as a number selecting a built-in
            // background, or as a reference to a custom image.
            _useCustomImageAsBackground = XmlCfg.GetAttributeAsBoolean("useCustomBg");
            _backGroundFillMode = XmlCfg.GetAttributeAsEnum<BackGroudImageFit>("bg_image_fit", BackGroudImageFit.PreserveAspectCrop);
            if (!_useCustomImageAsBackground)
            {
                // The integer is used twice: as a position in the array Enum.GetValues returns, to
                // find a value name and build its resource key, and as the enum value itself by
                // direct cast. Example: 3 takes the fourth array element and looks up "t_" plus
                // its name for the label. A number outside the array throws from GetValue, and a
                // non-numeric value skips the block and leaves the previous selection.
                if (XmlCfg.Attributes["bg_image"] is XmlAttribute bgImageIntAttribute && Int32.TryParse(bgImageIntAttribute.Value, out Int32 bgImageInt))
                {
                    var rm = new System.Resources.ResourceManager(typeof(commComponents.Resources.BackGroundImageSelected));
                    var bgImageValue = Enum.GetValues(typeof(commComponents.BackGroundImageSelected)).GetValue(bgImageInt).ToString();
                    var resourceKey = "t_" + bgImageValue; // nome chiave di Resources
                    var bgImageLabel = rm.GetString(resourceKey);

                    this._backgroundImageSelected = new BackgroundSelected((commComponents.BackGroundImageSelected)bgImageInt, bgImageLabel);
                }
            }
            else
            {
                // Only the first entry of CustomBackGroud is filled from the XML.
                CustomBackGroud[0].imgRef = XmlCfg.GetAttributeAsString("bg_image");
                CustomBackGroud[0].hasCustomImg = XmlCfg.GetAttributeAsBoolean("bg_image_custom");
            }
            // A missing or non-numeric opacity leaves _backgroundImageOpacity unchanged.
            if (XmlCfg.Attributes["bg_image_opacity"] is XmlAttribute bgImageOpacityAttribute && Int32.TryParse(bgImageOpacityAttribute.Value, out Int32 bgImageOpacityInt))
                _backgroundImageOpacity = bgImageOpacityInt;

            // A missing "useTimer" is written as "0" and the field keeps its false default, so the
            // element carries the attribute after Init either way.
            if (my_node.Attributes["useTimer"] == null)
            {
                ((XmlElement)my_node).SetAttribute("useTimer", "0");
            }
            else
            {
                _inactivityTimerStatus = my_node.Attributes["useTimer"].Value == "1";
            }

            // A missing "inactSec" is handled the same way, written as "2" to match the _timing
            // default. When the attribute is present, uint.TryParse zeroes _timing on failure, so
            // "abc" or "-5" loads as 0 rather than 2.
            if (my_node.Attributes["inactSec"] == null)
            {
                ((XmlElement)my_node).SetAttribute("inactSec", "2");
            }
            else
            {
                uint.TryParse(my_node.Attributes["inactSec"].Value, out _timing);
            }

            // When the node supplies no translations, the label and this component are passed to
            // commonDefs.AutomaticSetT instead.
            if (!TryInitializeTranslations(my_node))
            {
                ITranslatableComponent me = this;
                commonDefs.AutomaticSetT(_name, ref me);
            }

            // The XmlElement constructor calls this again right after Init, repeating the same
            // visibility settings.
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Reads PIN, restriction and biometric settings from the element. "pin_protected" counts
        /// as on for "1" or "True" (the bool.ToString form). A "pin_code" of -1 or a non-number
        /// leaves _pin_code untouched. Otherwise the first SysComp found is searched for a
        /// protection pin whose _index matches, and no match also leaves it unchanged.
        /// </summary>
        private void InitSecuritySettings()
        {
            if (my_node.Attributes["pin_protected"] is XmlAttribute protAttribute)
                _pin_protected = (protAttribute.Value == "1" || protAttribute.Value == true.ToString());
            if (my_node.Attributes["pin_code"] is XmlAttribute pinAttribute && Int32.TryParse(pinAttribute.Value, out Int32 pinCode) && pinCode != -1)
            {
                var sysCmp = searchObjByType(typeof(sysComponents.SysComp), true);
                if (sysCmp != null)
                {
                    var sysCmpList = sysCmp;
                    if (sysCmpList.Count > 0)
                    {
                        foreach (sysComponents.SysProtectionPin item in ((sysComponents.SysComp)sysCmpList[0])._protection_pins)
                        {
                            if (item._index == pinCode)
                            {
                                _pin_code = item;
                                break;
                            }
                        }
                    }
                }
            }

            // _restrictions is replaced even when the element has no "restrictions" attribute, so
            // earlier entries never survive a reload.
            _restrictions = new PrivilegesObj();

            if (my_node.Attributes["restrictions"] is XmlAttribute restrictionAttribute)
            {
                // The format is "groupIds|userIds", each part a comma list. Example: "3,5|7" adds
                // the groups with ids 3 and 5 and the user with id 7, while "|7" skips the empty
                // group part. Ids with no matching group or user are skipped, but a non-numeric id
                // makes int.Parse throw.
                string[] myrestriction = restrictionAttribute.Value.Split('|');
                if (myrestriction.Length > 0 && myrestriction[0] != "")
                {
                    string[] groupsIds = myrestriction[0].Split(',');
                    for (int i = 0; i < groupsIds.Length; i++)
                    {
                        foreach (GroupObj g in commonDefs.privileges.groups)
                        {
                            if (int.Parse(groupsIds[i]) == g.getId())
                            {
                                _restrictions.groups.Add(g);
                                break;
                            }
                        }
                    }
                }
                if (myrestriction.Length > 1 && myrestriction[1] != "")
                {
                    string[] usersIds = myrestriction[1].Split(',');
                    for (int i = 0; i < usersIds.Length; i++)
                    {
                        foreach (UserObj u in commonDefs.privileges.users)
                        {
                            if (int.Parse(usersIds[i]) == u.getId())
                            {
                                _restrictions.users.Add(u);
                                break;
                            }
                        }
                    }
                }
            }

            // Only "1" enables biometric protection; an absent attribute leaves the field as it
            // was.
            if (my_node.Attributes["bio_p"] is XmlAttribute bioAttribute)
                _biometricalProtection = (bioAttribute.Value == "1");
        }

        /*************************************************************************************/
        /*************************************************************************************/
        private void UpdatePropertyVisibility(bool isVisible, params string[] propertyNames)
        {
            // Each named descriptor's BrowsableAttribute instance is changed in place by setting,
            // through reflection, the non-public field named by commonDefs.BrowsableField.
            // BrowsableAttribute exposes no setter for its flag, so this is the only way the grid
            // can show or hide an existing property.
            foreach (var propertyName in propertyNames)
            {
                BrowsableAttribute attribute = (BrowsableAttribute)PropertyDescriptorCollection[propertyName].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                                                          System.Reflection.BindingFlags.Instance |
                                                          System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, isVisible);
            }
        }
        /*************************************************************************************/
        /*************************************************************************************/
        public bool initWithFunction(XmlElement parent, int index)
        {
            // Creates a fresh element in the parent's document and writes every attribute that
            // Init requires, so the node can later be loaded by the XmlElement constructor. An
            // empty "label" is written first because the name setter assigns
            // Attributes["label"].Value and would fail on a missing attribute. That setter also
            // calls _setPopupItemProperty and writes tr_node.Text, so SetEditUiDelegate and the
            // parameterless constructor must run before this method.
            my_node = parent.OwnerDocument.CreateElement(XML_NODE_NAME);
            XmlElement myobject = (XmlElement)my_node;
            myobject.SetAttribute("index", index.ToString());
            this.m_index = index;
            myobject.SetAttribute("guid", this._guid);
            myobject.SetAttribute("label", string.Empty);
            // The default label and the "label" values of the parent's children are passed to
            // GetUniqueNameForCopy, and its result becomes the name.
            this.name = GetUniqueNameForCopy(this.DefaultLabel, GetChildAttributeValues(parent, "label"));
            // collection_index starts equal to index.
            myobject.SetAttribute("collection_index", index.ToString());
            myobject.SetAttribute("s_close", (this._showClose ? "1" : "0"));
            myobject.SetAttribute("width", this.Width.ToString());
            myobject.SetAttribute("height", this.Height.ToString());
            myobject.SetAttribute("bg_color", this.BackgroundColor.ToString());
            myobject.SetAttribute("useTimer", "0");
            myobject.SetAttribute("inactSec", "2");

            // The element is appended only after all its attributes are set; the method always
            // returns true.
            parent.AppendChild(my_node);

            updatePropertyEditorWhenSelected();

            return true;
        }
        /*************************************************************************************/
        /*************************************************************************************/
        public bool initWithFunctionCopy(XmlElement parentElement, int newIndex, XmlElement sourceNodeToCopy, bool addSuffix)
        {
            // Clone followed by ImportNode gives a deep copy owned by the target document. The
            // source element is left unmodified, and a source from another document can still be
            // placed under parentElement. The copy is not appended here.
            this.my_node = (XmlElement)sourceNodeToCopy.Clone();
            this.my_node = parentElement.OwnerDocument.ImportNode(this.my_node, true);
            ((XmlElement)this.my_node).SetAttribute("index", "", newIndex.ToString());
            // With addSuffix, the source label is passed with the parent's child labels to
            // GetUniqueNameForCopy; without it, the copy keeps the source label unchanged.
            string nuovo_nome = ((XmlElement)this.my_node).GetAttribute("label");
            if (addSuffix)
            {
                nuovo_nome = GetUniqueNameForCopy(nuovo_nome, GetChildAttributeValues(parentElement, "label"));
            }
            ((XmlElement)this.my_node).SetAttribute("label", nuovo_nome);
            this._name = nuovo_nome;
            // width, height and s_close must exist on the source, and the two sizes must parse as
            // integers. bg_color, useTimer and inactSec are optional; when absent, the fields keep
            // their current values, and an unparsable inactSec becomes 0.
            this._width = int.Parse(this.my_node.Attributes["width"].Value);
            this._height = int.Parse(this.my_node.Attributes["height"].Value);
            this._showClose = (this.my_node.Attributes["s_close"].Value == "1");
            if (this.my_node.Attributes["bg_color"] != null)
            {
                this._backgroundColor = new MyColor(my_node.Attributes["bg_color"].Value);
            }

            if (this.my_node.Attributes["useTimer"] != null)
            {
                this._inactivityTimerStatus = my_node.Attributes["useTimer"]?.Value == "1";
            }

            if (this.my_node.Attributes["inactSec"] != null)
            {
                uint.TryParse(my_node.Attributes["inactSec"].Value, out this._timing);
            }

            // The popup gets a new guid, which requires the copied element to carry a guid
            // attribute.
            this.RefreshGuid();

            // Regeneration goes two levels deep. Every direct child gets a new guid, and so does
            // each element child of a "UIGroup" child; deeper descendants keep the copied ids.
            // Every direct child must be an element, since each one is cast to XmlElement.
            foreach (XmlNode curNode in this.my_node.ChildNodes)
            {
                ((XmlElement)curNode).SetAttribute("guid", IdentifierManager.GenerateID());
                if (curNode.Name == "UIGroup")
                {
                    foreach (XmlElement child in curNode.ChildNodes)
                    {
                        child.SetAttribute("guid", IdentifierManager.GenerateID());
                    }
                }
            }
            // The base init finishes the setup with the rebuilt node and m_funct_index (1000
            // unless changed), and the method always returns true.
            this.init(this.my_node, this.m_funct_index);
            return true;
        }

        /*************************************************************************/
        /***
         * if true updates property editor (the name must be the same of the .net property)
         * based on the property editor disply name
         **/
        /*************************************************************************/
        public void updatePropertyEditorWhenSelected()
        {
            // These properties are hidden and BackgroundVisible is shown regardless of the current
            // settings. The two font properties go through the base SetPropertyVisibility helper
            // instead.
            string[] props = {"web", "BiometricalProtection",
                  "pin_protected", "pin_code",
                  "restrictions", "IsHidden",
                  "VisualizeGenericComponentTranslations"};
            UpdatePropertyVisibility(false, props);

            UpdatePropertyVisibility(true, "BackgroundVisible");

            SetPropertyVisibility("FontEnabled", false);
            SetPropertyVisibility("FontSelected", false);

            // Descriptors are read again from this instance for the background group, whose
            // visibility follows a fixed tree. BackgroundVisible shows the colour and the image
            // switch; BackgroundImageEnabled adds opacity, fill mode and the custom switch;
            // UseCustomImageAsBackground then picks CustomBackGroud or BackgroundImageSelected.
            // Example: visible, image on and custom off shows colour, image switch, opacity,
            // custom switch, built-in image and fill mode, and hides CustomBackGroud.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attribute;
            if (this.BackgroundVisible)
            {
                attribute = (BrowsableAttribute)pdc["BackgroundColor"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                          System.Reflection.BindingFlags.Instance |
                          System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, true);

                attribute = (BrowsableAttribute)pdc["BackgroundImageEnabled"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, true);

                if (this.BackgroundImageEnabled)
                {
                    attribute = (BrowsableAttribute)pdc["BackgroundImageOpacity"].Attributes[typeof(BrowsableAttribute)];
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, true);

                    attribute = (BrowsableAttribute)pdc["UseCustomImageAsBackground"].Attributes[typeof(BrowsableAttribute)];
                    // In this branch BackgroundImageEnabled is true, so the custom switch is
                    // always shown.
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, this.BackgroundImageEnabled);

                    //the image itself
                    attribute = (BrowsableAttribute)pdc["CustomBackGroud"].Attributes[typeof(BrowsableAttribute)];
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, this.BackgroundImageEnabled && this.UseCustomImageAsBackground);

                    // Exactly one of CustomBackGroud and BackgroundImageSelected is shown, chosen
                    // by the custom-image switch.
                    attribute = (BrowsableAttribute)pdc["BackgroundImageSelected"].Attributes[typeof(BrowsableAttribute)];
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, !this.UseCustomImageAsBackground);

                    attribute = (BrowsableAttribute)pdc["BackGroundFillMode"].Attributes[typeof(BrowsableAttribute)];
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, true);
                }
                else
                {
                    // With the image off, every image property is hidden while the colour and the
                    // image switch stay visible.
                    attribute = (BrowsableAttribute)pdc["BackgroundImageOpacity"].Attributes[typeof(BrowsableAttribute)];
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);

                    attribute = (BrowsableAttribute)pdc["UseCustomImageAsBackground"].Attributes[typeof(BrowsableAttribute)];
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);


                    attribute = (BrowsableAttribute)pdc["CustomBackGroud"].Attributes[typeof(BrowsableAttribute)];
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);

                    attribute = (BrowsableAttribute)pdc["BackgroundImageSelected"].Attributes[typeof(BrowsableAttribute)];
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);

                    attribute = (BrowsableAttribute)pdc["BackGroundFillMode"].Attributes[typeof(BrowsableAttribute)];
                    attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);
                }
            }
            else
            {
                // With the background hidden, the colour, the image switch and all image
                // properties are hidden together.
                attribute = (BrowsableAttribute)pdc["BackgroundColor"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                          System.Reflection.BindingFlags.Instance |
                          System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);

                attribute = (BrowsableAttribute)pdc["BackgroundImageEnabled"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);

                attribute = (BrowsableAttribute)pdc["BackgroundImageOpacity"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);

                attribute = (BrowsableAttribute)pdc["UseCustomImageAsBackground"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);

                attribute = (BrowsableAttribute)pdc["CustomBackGroud"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);

                attribute = (BrowsableAttribute)pdc["BackgroundImageSelected"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);

                attribute = (BrowsableAttribute)pdc["BackGroundFillMode"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                      System.Reflection.BindingFlags.Instance |
                      System.Reflection.BindingFlags.IgnoreCase).SetValue(attribute, false);
            }
            // Timing is shown only while the inactivity timer is on, through the cached collection
            // like the other UpdatePropertyVisibility calls.
            UpdatePropertyVisibility(this.InactivityTimerStatus, "Timing");
        }

        /// <summary>
        /// Gives the popup a new id and writes it into the existing "guid" attribute. The attribute
        /// must already exist, since Attributes["guid"] is assigned directly.
        /// </summary>
        public void RefreshGuid()
        {
            _guid = IdentifierManager.GenerateID();
            this.my_node.Attributes["guid"].Value = this._guid;
        }

        /// <summary>
        /// Stores the callback that the property setters and initWithFunction rely on; call this
        /// before using either.
        /// </summary>
        public void SetEditUiDelegate(d_setObjProperty setPopupItemProperty)
        {
            this._setPopupItemProperty = setPopupItemProperty;
        }


        /*************************************************************************************/
        /*************************************************************************************/
        public void updateNodeText()
        {
            // Nothing happens until the node is attached to a TreeView, because the image list is
            // reached through it. Both image indexes use the key of this type's full name, and
            // IndexOfKey returns -1 when no image has that key.
            if (tr_node == null || tr_node?.TreeView == null)
            {
                return;
            }    
            tr_node.ImageIndex = tr_node.TreeView.ImageList.Images.IndexOfKey(typeof(PopupItem).FullName);
            tr_node.SelectedImageIndex = tr_node.TreeView.ImageList.Images.IndexOfKey(typeof(PopupItem).FullName);
        }
        /*************************************************************************************/
        /*************************************************************************************/
    }
}
