/*
 * Holds one state of a feedback component: a threshold that is numeric or text depending on the
 * parent's data type, the text or image shown for the state, background styling, a custom font, a
 * flash rate and optional normal and hold commands. The parent-taking constructors take the next
 * index from the parent's states list. After that, init fills the state from an XML element, or
 * the property grid edits it. updateNode writes the same attribute names back, and
 * updateNodeForServer adds the command object numbers. updateProperties keeps the grid's visible
 * properties in step with the parent's graphic type and data type and with this state's own flags,
 * and the setters that change those flags call it again.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Utils;

namespace UIComponents
{
    public class UIGenericFeedbackState : CollectibleObject, IFontSelected
    {
        private int _index;
        private string _name;
        /// <summary>
        /// Numeric threshold, used when the parent's data type is not _14byte, _date or _time.
        /// Those three types use _text_thresold instead, both in init and in updateNode.
        /// </summary>
        private double _thresold;
        private string _text_thresold;
        private string _text;
        private UIExtraText _extraText;
        private int _text_size;
        /// <summary>
        /// The colours and background settings marked JsonIgnore are kept out of JSON
        /// serialization. They are stored through updateNode's XML attributes instead.
        /// </summary>
        [JsonIgnore]
        private MyColor _text_color;
        [JsonIgnore]
        private bool _bg_visible;
        [JsonIgnore]
        private MyColor _bg_color;
        [JsonIgnore]
        private int _bg_opacity;
        [JsonIgnore]
        private MyColor _bg_border_color;
        [JsonIgnore]
        private int _bg_radius;
        [JsonIgnore]
        private int _bg_border_thickness;
        private bool _skikpDelay;
        private UIGenericFeedbackStateCriteria _criteria;
        /// <summary>
        /// For the string-based data types, this shows the source string instead of a fixed text or
        /// image. It is saved and loaded as the read_string attribute.
        /// </summary>
        private bool _send_string;
        /// <summary>
        /// Owning feedback component. Index, data type, graphic type, background visibility and the
        /// font delegates are all read from it, so the constructors that take a parent need it to
        /// be non-null.
        /// </summary>
        [JsonIgnore]
        public UIGenericFeedback _parent;
        private UIGraphicState _image;
        private string _prefix_string;
        private bool _fit_always;
        /// <summary>
        /// Both size limits default to 120 when init reads no max_height or max_width attribute.
        /// The setters below turn zero or negative values into 0.
        /// </summary>
        private int _max_height = 120;
        private int _max_width = 120;
        /// <summary>
        /// When set, the text setter may overwrite _text even though the extra text already has
        /// translations. When it is clear, that setter only shows the rename prompt and keeps the
        /// old text.
        /// </summary>
        internal bool ForceRename_TranslatorFlag;
        internal bool ClearCurrentWorkingAreaLabel_TranslatorFlag;

        public override string GetDefaultName()
        {
            return Resources.UIGenericFeedbackState.default_name;
        }

        /// <summary>
        /// Parameterless defaults: white text at size 20, and a hidden black background and border
        /// at opacity 50, radius 5 and thickness 1. updateProperties is not called here, and with
        /// no parent it would return at once anyway.
        /// </summary>
        public UIGenericFeedbackState()
        {
            _text = "state";
            _text_color = new MyColor("255,255,255");
            _text_size = 20;
            _bg_color = new MyColor("0,0,0");
            _bg_border_color = new MyColor("0,0,0");
            _bg_opacity = 50;
            _bg_radius = 5;
            _bg_border_thickness = 1;
            _bg_visible = false;
            _name = UIComponents.Resources.UIGenericFeedbackState.Default_name;
            _image = new UIGraphicState("IMAGE", false, "commands_21_0");
        }

        /// <summary>
        /// The parent is set first so that _index can be taken from its current state count. With 3
        /// states already present, the new state gets index 3, the position it will have once
        /// added. A null states list gives 0.
        /// </summary>
        public UIGenericFeedbackState(UIGenericFeedback s_parent)
        {
            parent = s_parent;
            if (_parent.states == null)
                _index = 0;
            else
                _index = _parent.states.Count;
            _bg_color = new MyColor("0,0,0");
            _bg_border_color = new MyColor("0,0,0");
            _bg_opacity = 50;
            _bg_radius = 5;
            _bg_border_thickness = 1;
            _bg_visible = false;
            _text = "state";
            _text_color = new MyColor("255,255,255");
            _text_size = 20;
            _name = UIComponents.Resources.UIGenericFeedbackState.Default_name;
            _image = new UIGraphicState("IMAGE", false, "commands_21_0");
            // Called last so that property visibility reflects the parent's graphic type and data
            // type and the defaults set above.
            updateProperties();
        }

        /// <summary>
        /// Constructor for numeric thresholds. It goes through the name and thresold setters, so
        /// the threshold is range-checked against the parent's data type. A rejected value shows a
        /// message and leaves _thresold at 0.
        /// </summary>
        public UIGenericFeedbackState(UIGenericFeedback s_parent, string s_name, int s_thresold)
        {
            parent = s_parent;
            if (_parent.states == null)
                _index = 0;
            else
                _index = _parent.states.Count;
            name = s_name;
            thresold = s_thresold;
            _bg_color = new MyColor("0,0,0");
            _bg_border_color = new MyColor("0,0,0");
            _bg_opacity = 50;
            _bg_radius = 5;
            _bg_border_thickness = 1;
            _bg_visible = false;
            _text_color = new MyColor("255,255,255");
            _text_size = 20;
            // Picks the default image from the name, and the checks run in order. A name
            // containing "0" gets the first image even if it also contains "1", so "10" gets the
            // first image. "1" gets the second image and any other name gets the third.
            if (s_name.Contains("0"))
                _image = new UIGraphicState("IMAGE", false, "commands_21_0");
            else if (s_name.Contains("1"))
                _image = new UIGraphicState("IMAGE", false, "commands_20_0");
            else
                _image = new UIGraphicState("IMAGE", false, "commands_23_0");
            updateProperties();
        }

        /// <summary>
        /// Constructor for the string-based data types. It sets text_thresold instead of thresold
        /// and uses its own default image.
        /// </summary>
        public UIGenericFeedbackState(UIGenericFeedback s_parent, string s_name, string s_thresold)
        {
            parent = s_parent;
            if (_parent.states == null)
                _index = 0;
            else
                _index = _parent.states.Count;
            name = s_name;
            text_thresold = s_thresold;
            _bg_color = new MyColor("0,0,0");
            _bg_border_color = new MyColor("0,0,0");
            _bg_opacity = 50;
            _bg_radius = 5;
            _bg_border_thickness = 1;
            _bg_visible = false;
            _text = "state";
            _text_color = new MyColor("255,255,255");
            _text_size = 20;
            _image = new UIGraphicState("IMAGE", false, "security_detector_58_0");
            updateProperties();
        }

        /// <summary>
        /// Loads the state from a saved element. _parent must already be set, because the threshold
        /// branch reads its data type and the extra text and font lookup use it. Several absent
        /// attributes reset their fields to defaults: border, background and text colours, and
        /// command ids, codes and parameters. Other absent attributes keep the constructor's
        /// values. The fields read with int.Parse throw on malformed text, while the background
        /// numbers use TryParse.
        /// </summary>
        public void init(XmlNode node)
        {
            // Keeps the element so that later reads in this method, and the font attributes, come
            // from the same node.
            XmlElement = (XmlElement)node;
            _name = XmlElement.GetAttribute("label");
            _index = int.Parse(XmlElement.GetAttribute("index"));
            if (node.Attributes["thresold"] != null)
            {
                // The three string-based types keep the threshold as raw text. Other types parse a
                // number. The value is saved with '.', so '.' is first replaced by the current
                // culture's decimal separator, and "2.5" then parses as 2.5 even under a culture
                // that uses ','.
                if (_parent.data_type == UIGenericFeedbackDataType._14byte ||
                    _parent.data_type == UIGenericFeedbackDataType._date ||
                    _parent.data_type == UIGenericFeedbackDataType._time)
                    _text_thresold = XmlElement.GetAttribute("thresold");
                else if (!string.IsNullOrEmpty(XmlElement.GetAttribute("thresold")))
                    _thresold = double.Parse(XmlElement.GetAttribute("thresold").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
            if (node.Attributes["criteria"] != null)
                _criteria = (UIGenericFeedbackStateCriteria)int.Parse(XmlElement.GetAttribute("criteria"));
            if (node.Attributes["bg_border_color"] != null)
                _bg_border_color = new MyColor(XmlElement.GetAttribute("bg_border_color"));
            else
                _bg_border_color = new MyColor("0,0,0");

            // bg_visible changes only when the attribute is present and non-empty. Any value other
            // than "1" turns it off.
            XmlAttribute attr = node.Attributes["bg_visible"];
            if (attr != null && !string.IsNullOrEmpty(attr.Value))
                _bg_visible = attr.Value == "1";

            attr = node.Attributes["bg_color"];
            // Reset before the check, so a missing or empty bg_color gives black rather than the
            // value left by a constructor.
            _bg_color = new MyColor("0,0,0");
            if (attr != null && !string.IsNullOrEmpty(attr.Value))
                _bg_color = new MyColor(attr.Value);

            attr = node.Attributes["bg_opacity"];
            if (attr != null)
            {
                var val = attr.Value;
                // TryParse writes 0 when parsing fails, so a malformed bg_opacity becomes 0
                // instead of keeping the default 50. The same holds for radius and thickness
                // below.
                if (!string.IsNullOrEmpty(val))
                    int.TryParse(val, out _bg_opacity);
            }

            attr = node.Attributes["bg_radius"];
            if (attr != null)
            {
                var val = attr.Value;
                if (!string.IsNullOrEmpty(val))
                    int.TryParse(val, out _bg_radius);
            }

            attr = node.Attributes["bg_border_thickness"];
            if (attr != null)
            {
                var val = attr.Value;
                if (!string.IsNullOrEmpty(val))
                    int.TryParse(val, out _bg_border_thickness);
            }
            if (node.Attributes["read_string"] != null)
            {
                _send_string = (XmlElement.GetAttribute("read_string") == "1" ? true : false);
            }
            if (node.Attributes["res_custom_img_0"] != null)
            {
                // Accepts "1", or "true" in any letter case.
                _image.hasCustomImg = node.Attributes["res_custom_img_0"].Value == "1" || node.Attributes["res_custom_img_0"].Value.ToLower() == "true";
            }
            if (node.Attributes["res_img_0"] != null)
            {
                _image.imgRef = node.Attributes["res_img_0"].Value;
            }
            // A missing width or height gives 0 for that dimension. The image size is replaced on
            // every load.
            int width = 0;
            if (node.Attributes["res_img_width_0"] != null)
            {
                width = int.Parse(node.Attributes["res_img_width_0"].Value);
            }
            int height = 0;
            if (node.Attributes["res_img_height_0"] != null)
            {
                height = int.Parse(node.Attributes["res_img_height_0"].Value);
            }
            _image.imgSize = new Size(width, height);

            if (node.Attributes["prefix_string"] != null)
            {
                _prefix_string = XmlElement.GetAttribute("prefix_string");
            }
            if (node.Attributes["max_height"] != null)
            {
                _max_height = int.Parse(XmlElement.GetAttribute("max_height"));
            }
            if (node.Attributes["max_width"] != null)
            {
                _max_width = int.Parse(XmlElement.GetAttribute("max_width"));
            }
            if (node.Attributes["fit_always"] != null)
            {
                _fit_always = (XmlElement.GetAttribute("fit_always") == "1" ? true : false);
            }
            // The extra text is built from the parent, the current text, this state's index and
            // the parent's set_qt_obj_property delegate, and then reads its part of the node
            // through Init.
            _extraText = new UIExtraText(parent, text, _index, parent.set_qt_obj_property);
            _extraText.Init(ref node);
            // A missing text attribute gives an empty text, not the constructor's "state".
            if (node.Attributes["text"] == null)
                _text = string.Empty;
            else
                _text = XmlElement.GetAttribute("text");
            _extraText = new UIExtraText(parent, text, _index, parent.set_qt_obj_property);
            _extraText.Init(ref node);

            if (node.Attributes["text_size"] != null)
            {
                _text_size = int.Parse(XmlElement.GetAttribute("text_size"));
            }
            if (node.Attributes["text_color"] != null)
                _text_color = new MyColor(XmlElement.GetAttribute("text_color"));
            else
                _text_color = new MyColor("255,255,255");
            // When absent, ids and parameters become "" and codes become -1. These are the same
            // values the command setters use for no command.
            if (node.Attributes["normal_command_id"] != null)
            {
                _normal_command_id = node.Attributes["normal_command_id"].Value;
            }
            else
            {
                _normal_command_id = "";
            }
            if (node.Attributes["normal_command_code"] != null)
            {
                _normal_command_code = int.Parse(node.Attributes["normal_command_code"].Value);
            }
            else
            {
                _normal_command_code = -1;
            }
            if (node.Attributes["normal_parameters"] != null)
            {
                _normal_cmd_parameters = node.Attributes["normal_parameters"].Value;
            }
            else
            {
                _normal_cmd_parameters = "";
            }
            if (node.Attributes["use_hold_command"] != null)
            {
                _use_hold_command = (XmlElement.GetAttribute("use_hold_command") == "1" ? true : false);
            }
            if (node.Attributes["hold_command_id"] != null)
            {
                _hold_command_id = node.Attributes["hold_command_id"].Value;
            }
            else
            {
                _hold_command_id = "";
            }
            if (node.Attributes["hold_command_code"] != null)
            {
                _hold_command_code = int.Parse(node.Attributes["hold_command_code"].Value);
            }
            else
            {
                _hold_command_code = -1;
            }
            if (node.Attributes["hold_parameters"] != null)
            {
                _hold_cmd_parameters = node.Attributes["hold_parameters"].Value;
            }
            else
            {
                _hold_cmd_parameters = "";
            }
            // The flash rate is read as an integer with 0 as the fallback. A positive rate turns
            // flashing on, and the EnableFlashState setter then refreshes visibility. The field is
            // written directly, so FlashRate's 250 to 5000 range does not filter it here.
            XmlElement.GetAttributeAsInt("flash_time", out _flashRate, 0);
            EnableFlashState = _flashRate > 0;
            if (XmlElement.Attributes["custom_fnt"] != null)
                _enable_custom_font = XmlElement.Attributes["custom_fnt"].Value == "1";
            // The font is looked up by resource index through the parent's getFont delegate. The
            // style flags are read, and the font is fetched from FontContainer, only when that
            // lookup reports success. A missing or non-numeric font_selected leaves _custom_font
            // unchanged.
            if (XmlElement.Attributes["font_selected"] != null && int.TryParse(XmlElement.Attributes["font_selected"].Value, out var index))
            {
                var getFontDelegate = parent.getFont;
                if (getFontDelegate.Invoke(index, out var name, out var file, out var style))
                {
                    var isBold = XmlElement.Attributes["use_bold"]?.Value == "1";
                    var isItaly = XmlElement.Attributes["use_italic"]?.Value == "1";
                    var isUnderline = XmlElement.Attributes["use_underline"]?.Value == "1";
                    var isStrkOut = XmlElement.Attributes["use_strike"]?.Value == "1";
                    _custom_font = FontContainer.GetFont(index, file, style, name, isBold, isItaly, isUnderline, isStrkOut);
                }
            }
            // If no translations can be initialised from the extra text's node,
            // commonDefs.AutomaticSetT is given the plain text and the extra text to set them up.
            if (!_extraText.TryInitializeTranslations(_extraText._componentXmlNode))
            {
                ITranslatableComponent translatable = _extraText;
                commonDefs.AutomaticSetT(_text, ref translatable);
            }

            // Runs after every field is read, so the grid reflects the loaded send_string, hold
            // command, background and flash flags.
            updateProperties();
        }

        /// <summary>
        /// Writes the state into the given element using the attribute names init reads. For the
        /// string-based types it writes the text threshold together with criteria and read_string.
        /// Otherwise it writes the number in the invariant culture, so 2.5 becomes "2.5" in any
        /// locale, which matches init's '.' replacement. Attributes are set on the element passed
        /// in, and the reference itself is not reassigned.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            if (_parent.data_type == UIGenericFeedbackDataType._14byte ||
                _parent.data_type == UIGenericFeedbackDataType._date ||
                _parent.data_type == UIGenericFeedbackDataType._time)
            {
                node.SetAttribute("thresold", _text_thresold);
                node.SetAttribute("criteria", ((int)_criteria).ToString());
                node.SetAttribute("read_string", (_send_string ? "1" : "0"));
            }
            else
                node.SetAttribute("thresold", _thresold.ToString(CultureInfo.InvariantCulture));

            node.SetAttribute("bg_visible", (bg_visible ? "1" : "0"));
            node.SetAttribute("bg_color", _bg_color.ToString());
            node.SetAttribute("bg_border_color", _bg_border_color.ToString());
            node.SetAttribute("bg_border_thickness", _bg_border_thickness.ToString());
            node.SetAttribute("bg_radius", _bg_radius.ToString());
            node.SetAttribute("bg_opacity", _bg_opacity.ToString());
            // Writes 0 while flashing is off, so a rate kept while disabled is not saved and init
            // reads the state back as not flashing.
            node.SetAttribute("flash_time", _EnableFlashState ? _flashRate.ToString() : "0");
            if (_image != null)
            {
                node.SetAttribute("res_custom_img_0", (_image.hasCustomImg ? "1" : "0"));
                node.SetAttribute("res_img_0", _image.imgRef);
                node.SetAttribute("res_img_width_0", _image.imgSize.Width.ToString());
                node.SetAttribute("res_img_height_0", _image.imgSize.Height.ToString());
            }
            node.SetAttribute("prefix_string", _prefix_string);
            node.SetAttribute("max_height", _max_height.ToString());
            node.SetAttribute("max_width", _max_width.ToString());
            node.SetAttribute("fit_always", (_fit_always ? "1" : "0"));
            node.SetAttribute("text", _text);
            node.SetAttribute("text_size", _text_size.ToString());
            node.SetAttribute("text_color", _text_color.ToString());
            // Command attributes are written only when the stored id and code resolve to a command
            // in the system. Otherwise this call neither sets nor removes them.
            if (normal_command != null)
            {
                node.SetAttribute("normal_command_id", _normal_command_id);
                node.SetAttribute("normal_command_code", _normal_command_code.ToString());
                node.SetAttribute("normal_parameters", _normal_cmd_parameters);
            }
            node.SetAttribute("use_hold_command", (_use_hold_command ? "1" : "0"));
            if (hold_command != null)
            {
                node.SetAttribute("hold_command_id", _hold_command_id);
                node.SetAttribute("hold_command_code", _hold_command_code.ToString());
                node.SetAttribute("hold_parameters", _hold_cmd_parameters);
            }
            node.SetAttribute("custom_fnt", _enable_custom_font ? "1" : "0");

            // font_selected is removed first, so a state without a resolved custom font leaves no
            // old index for init to read back.
            node.RemoveAttribute("font_selected");
            if (_custom_font != null && _custom_font.ResourceIndex != -1)
            {
                // The style name is saved as font_name when it is non-empty, and the family name
                // otherwise.
                if (_custom_font.FontStyle != "")
                    node.SetAttribute("font_name", _custom_font.FontStyle);
                else
                    node.SetAttribute("font_name", _custom_font.FontName);
                node.SetAttribute("font_selected", _custom_font.ResourceIndex.ToString());
                node.SetAttribute("use_bold", _custom_font.IsBold ? "1" : "0");
                node.SetAttribute("use_italic", _custom_font.IsItalic ? "1" : "0");
                node.SetAttribute("use_underline", _custom_font.IsUnderline ? "1" : "0");
                node.SetAttribute("use_strike", _custom_font.IsStrikeout ? "1" : "0");
            }
        }
        /// <summary>
        /// Adds the command object numbers on top of updateNode, each written only when its command
        /// resolves, matching the command attributes written there.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if (normal_command != null)
            {
                node.SetAttribute("comm_object", comm_obj.ToString());
            }
            if (hold_command != null)
            {
                node.SetAttribute("hold_comm_object", hold_comm_obj.ToString());
            }
        }
        /// <summary>
        /// Sets which properties the grid shows, using the parent's settings and this state's
        /// flags. Order matters: general rules run first, and the data-type switch runs last so it
        /// can override thresold, text, image, fit_always and the string-only fields. With no
        /// parent it does nothing.
        /// </summary>
        public void updateProperties()
        {
            if (_parent == null) { return; }
            // A widget is recognised by the IsAWidget attribute on the parent's type. Widgets hide
            // both font options.
            bool isAWidget = parent.GetType().IsDefined(typeof(IsAWidget));

            SetPropertyVisibility("text", _parent.gr_type == UIGenericFeedbackGrType.Text);
            SetPropertyVisibility("font_size", _parent.gr_type == UIGenericFeedbackGrType.Text);
            SetPropertyVisibility("text_color", _parent.gr_type == UIGenericFeedbackGrType.Text);
            // The working-area label is offered only for text states, and only while a language is
            // applied.
            SetPropertyVisibility("ExtraTextWorkingAreaLabel", _parent.gr_type == UIGenericFeedbackGrType.Text && commonDefs.HasAppliedLanguage);
            SetPropertyVisibility("image", _parent.gr_type == UIGenericFeedbackGrType.Graphic);
            SetPropertyVisibility("fit_always", _parent.gr_type == UIGenericFeedbackGrType.Graphic);
            // Font
            SetPropertyVisibility("FontEnabled", !isAWidget && _parent.gr_type != UIGenericFeedbackGrType.Graphic);
            SetPropertyVisibility("FontSelected", !isAWidget && _parent.gr_type != UIGenericFeedbackGrType.Graphic && _enable_custom_font);

            // These are hidden by default, and only the switch below can show them.
            SetPropertyVisibility("max_height", false);
            SetPropertyVisibility("max_width", false);
            SetPropertyVisibility("text_thresold", false);
            SetPropertyVisibility("thresold", true);
            SetPropertyVisibility("criteria", false);
            SetPropertyVisibility("send_string", false);
            SetPropertyVisibility("prefix_string", false);
            SetPropertyVisibility("hold_command", _use_hold_command);

            // The state's own background toggle appears only while the parent shows a background.
            // The detailed settings need both the parent and the state background on.
            SetPropertyVisibility("bg_visible", parent.bg_visible);
            bool bgEnabled = parent.bg_visible && _bg_visible;
            SetPropertyVisibility("bg_color", bgEnabled);
            SetPropertyVisibility("bg_border_color", bgEnabled);
            SetPropertyVisibility("bg_radius", bgEnabled);
            SetPropertyVisibility("bg_border_thickness", bgEnabled);
            SetPropertyVisibility("bg_opacity", bgEnabled);

            SetPropertyVisibility("FlashRate", _EnableFlashState);
            // Applies to _14byte, _date and _time. With send_string on, threshold and criteria are
            // hidden and a text state hides its text. A graphic state then swaps its image for the
            // prefix and size limits. Example: a graphic state with send_string true hides image
            // and shows prefix_string, max_height, max_width and fit_always.
            switch (_parent.data_type)
            {
                case UIGenericFeedbackDataType._14byte:
                case UIGenericFeedbackDataType._date:
                case UIGenericFeedbackDataType._time:
                    {
                        SetPropertyVisibility("thresold", false);
                        SetPropertyVisibility("text_thresold", _send_string == false);
                        SetPropertyVisibility("criteria", _send_string == false);
                        SetPropertyVisibility("send_string", true);
                        if (_parent.gr_type == UIGenericFeedbackGrType.Text)
                        {
                            SetPropertyVisibility("text", _send_string == false);
                        }
                        else
                        {
                            SetPropertyVisibility("image", _send_string == false);
                            SetPropertyVisibility("prefix_string", _send_string == true);
                            SetPropertyVisibility("max_height", _send_string == true);
                            SetPropertyVisibility("max_width", _send_string == true);
                            SetPropertyVisibility("fit_always", _send_string == true);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Returns a copy tied to the same parent, built from base.Clone and the explicit copies
        /// below.
        /// </summary>
        public UIGenericFeedbackState Clone()
        {
            // base.Clone is followed by explicit copies of the fields set below. The image and both
            // background colours are shared with the original, not duplicated. The text colour,
            // extra text and font get new instances.
            UIGenericFeedbackState clone = (UIGenericFeedbackState)base.Clone();
            clone.parent = parent;
            clone._text_color = new MyColor(text_color);
            clone._max_height = max_height;
            clone._max_width = max_width;
            clone._bg_border_color = bg_border_color;
            clone._bg_color = bg_color;
            clone._bg_opacity = bg_opacity;
            clone._bg_radius = bg_radius;
            clone._bg_visible = bg_visible;
            clone._bg_border_thickness = bg_border_thickness;

            // The extra text is copied with its translations, on a copy of its XML node, so text
            // edited on the clone does not reach the original state.
            if (ExtraText != null)
            {
                clone._extraText = new UIExtraText(parent, ExtraText.ExtraTextField, ExtraText.Index, parent.set_qt_obj_property);
                clone._extraText.TryInitializeTranslations(ExtraText._componentXmlNode.CloneNode(true));
            }
            // Commands are copied through their setters by id and code, so the clone resolves the
            // same system commands.
            clone.normal_command = normal_command;
            clone.hold_command = hold_command;
            if (FontSelected != null)
            {
                // Assigned through the FontSelected setter, so copying a font also shows the wait
                // dialog and registers the font through the parent's addFont delegate and
                // FontContainer.
                clone.FontSelected = new commComponents.FontSelected(FontSelected.FontName, FontSelected.FontStyle, FontSelected.FontFile, FontSelected.IsBold, FontSelected.IsItalic, FontSelected.IsUnderline, FontSelected.IsStrikeout);
            }
            // While a language is applied, the clone's working-area label takes the copied
            // translation for that language, if one exists.
            if (commonDefs.HasAppliedLanguage && clone.ExtraText != null && clone.ExtraText.TryGetComponentTranslation(commonDefs.AppliedLanguageKey, out var translatedValue))
            {
                clone.ExtraTextWorkingAreaLabelField = translatedValue;
            }
            return clone;
        }

        #region Properties

        /// <summary>
        /// Position among the parent's states. It is set by the constructors and init, saved by
        /// updateNode, and hidden from the grid.
        /// </summary>
        [PropertyOrder(1)]
        [Browsable(false)]
        [IgnoreGridView]
        public int index { get { return _index; } set { _index = value; } }

        [PropertyOrder(2)]
        [Browsable(true)]
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(3)]
        [IgnoreGridView]
        public bool send_string
        {
            get { return _send_string; }
            set
            {
                _send_string = value;
                // Turning this on replaces the text with "Source string" through the text setter,
                // which keeps the old text if translations exist. Visibility is then refreshed so
                // the fields tied to send_string switch over.
                if (_send_string) text = "Source string";
                updateProperties();
            }
        }

        [PropertyOrder(4)]
        [Browsable(true)]
        public double thresold
        {
            get { return _thresold; }
            set
            {
                // Checks the value against the range of the parent's data type: _bit allows only 0
                // or 1, _byte 0 to 255, _byteSign -128 to 127, and so on up to the 4-byte types.
                // For example, 300 with _byte shows the message and leaves _thresold unchanged.
                // Data types not listed, and a null parent, accept any value.
                bool error = false;
                if (_parent != null)
                {
                    switch (_parent.data_type)
                    {
                        case UIGenericFeedbackDataType._bit:
                            if (value != 0 && value != 1)
                                error = true;
                            break;
                        case UIGenericFeedbackDataType._byte:
                            if (value < byte.MinValue || value > byte.MaxValue)
                                error = true;
                            break;
                        case UIGenericFeedbackDataType._byteSign:
                            if (value < sbyte.MinValue || value > sbyte.MaxValue)
                                error = true;
                            break;
                        case UIGenericFeedbackDataType._2byte:
                            if (value < UInt16.MinValue || value > UInt16.MaxValue)
                                error = true;
                            break;
                        case UIGenericFeedbackDataType._2byteSign:
                            if (value < Int16.MinValue || value > Int16.MaxValue)
                                error = true;
                            break;
                        case UIGenericFeedbackDataType._4byte:
                            if (value < UInt32.MinValue || value > UInt32.MaxValue)
                                error = true;
                            break;
                        case UIGenericFeedbackDataType._4byteSign:
                            if (value < Int32.MinValue || value > Int32.MaxValue)
                                error = true;
                            break;
                    }
                }
                if (error == true)
                {
                    MessageBox.Show(commonDefs.main_form, Resources.UIGenericFeedbackState.invalid_value);
                }
                else
                {
                    _thresold = value;
                }
            }
        }

        [PropertyOrder(5)]
        [Browsable(true)]
        [IgnoreGridView]
        public string text_thresold
        {
            get { return _text_thresold; }
            set
            {
                _text_thresold = value;
            }
        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(6)]
        [Browsable(true)]
        [IgnoreGridView]
        public UIGenericFeedbackStateCriteria criteria
        {
            get { return _criteria; }
            set
            {
                _criteria = value;
            }
        }

        [PropertyOrder(7)]
        [Browsable(false)]
        public string text
        {
            get { return _text; }
            set
            {
                // Once the extra text has translations, the setter only shows a rename prompt for
                // the current text and returns, unless ForceRename_TranslatorFlag is set.
                if (_extraText?.HasTranslations == true && !ForceRename_TranslatorFlag)
                {
                    GenericComponent.PromptRenameKeyTranslationMessage(_text);
                    return;
                }

                _text = value;
                // The extra text's field is kept equal to _text, so saving and translation see the
                // same value.
                if (_extraText != null) _extraText.ExtraTextField = value;
            }
        }

        [PropertyOrder(8)]
        [Browsable(false)]
        public int font_size
        {
            get { return _text_size; }
            set
            {
                // Clamped to the range 1 to 1000: 0 becomes 1 and 1500 becomes 1000.
                if (value > 1000) value = 1000;
                if (value < 1) value = 1;
                _text_size = value;
            }
        }

        [Browsable(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(9)]
        public bool FontEnabled
        {
            get { return _enable_custom_font; }
            set
            {
                _enable_custom_font = value;
                // Shows or hides the font picker at once. updateProperties applies the same rule
                // later, with the widget and graphic-type checks added.
                SetPropertyVisibility("FontSelected", value);
            }
        }
        /// <summary>
        /// Hands the current font to the parent's addFont delegate by reference. The caller below
        /// ignores the returned flag.
        /// </summary>
        bool AddFontEntry() => parent.addFont.Invoke(ref _custom_font);

        [JsonIgnore]
        [Browsable(false)]
        [Editor(typeof(FontEditor), typeof(UITypeEditor))]
        [PropertyOrder(10)]
        public FontSelected FontSelected
        {
            get { return _custom_font; }
            set
            {
                // A wait dialog covers the font registration. Any exception inside the try is
                // caught, so the dialog is still closed and disposed afterwards.
                var waiter = new LordaLix.WaitDialog();
                waiter.Show(commonDefs.main_form);

                try
                {
                    var tempFnt = _custom_font;
                    _custom_font = value;
                    
                    // FontChanged is flagged only when an existing font is replaced, not when the
                    // first font is set.
                    if (tempFnt != null) 
                        commonDefs.FontChanged = true;
                    AddFontEntry();
                    FontContainer.AddUsedFamily(_custom_font.FontName);
                }
                catch
                {
                }
                waiter.Close();
                waiter.Dispose();
            }
        }

        public virtual ArrayList GetUsedFonts()
        {
            // Gives a one-item list naming the font resource as "font", then the resource index,
            // then the file's extension. For example, index 3 with a .ttf file gives "font3.ttf".
            // It returns null when custom fonts are off, when there is no font, or when the index
            // is below 0.
            if (_enable_custom_font && _custom_font?.ResourceIndex > -1)
            {
                return new ArrayList() { string.Format("font{0}{1}", _custom_font.ResourceIndex, Path.GetExtension(_custom_font.FontFile)) };
            }
            return null;
        }

        FontSelected _custom_font;
        bool _enable_custom_font;

        [Browsable(false)]
        [JsonIgnore]
        [PropertyOrder(11)]
        public string ExtraTextWorkingAreaLabel
        {
            get { return ExtraTextWorkingAreaLabelField; }
            set
            {
                // Stores the label, then passes the extra text and the value to commonDefs'
                // translation delegate through a late-bound DynamicInvoke call.
                ExtraTextWorkingAreaLabelField = value;
                ITranslatableComponent extraTxt = _extraText;
                commonDefs.SetTranslationValueWhileAppliedLanguageDelegate.DynamicInvoke(extraTxt, value);
            }
        }
        /// <summary>
        /// Holds the label shown for the applied language. Clone also fills it from a copied
        /// translation.
        /// </summary>
        public string ExtraTextWorkingAreaLabelField;

        [Browsable(false)]
        [JsonIgnore]
        [PropertyOrder(12)]
        public UIExtraText ExtraText
        {
            get { return _extraText; }
            set { _extraText = value; }
        }

        [PropertyOrder(13)]
        [Browsable(false)]
        [IgnoreGridView]
        public string prefix_string
        {
            get { return _prefix_string; }
            set
            {
                _prefix_string = value;
            }
        }

        bool _EnableFlashState;

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(30)]
        [IgnoreGridView]
        public bool EnableFlashState
        {
            // The setter refreshes visibility so FlashRate appears only while flashing is enabled.
            get => _EnableFlashState;
            set
            {
                _EnableFlashState = value;
                updateProperties();
            }
        }

        int _flashRate;

        [PropertyOrder(31)]
        [Browsable(true)]
        public int FlashRate
        {
            get => _flashRate;

            set
            {
                // Values outside 250 to 5000 are ignored and the old rate is kept: 100 leaves it
                // unchanged, while 1000 is stored.
                if (value >= 250 && value <= 5000)
                    _flashRate = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(50)]
        [Editor(typeof(SingleObjImageEditor), typeof(UITypeEditor))]
        [IgnoreGridView]
        public UIGraphicState image { get { return _image; } set { _image = value; } }

        [PropertyOrder(60)]
        [Browsable(false)]
        [IgnoreGridView]
        public int max_height { get { return _max_height; } set { if (value > 0) _max_height = value; else _max_height = 0; } }

        [PropertyOrder(61)]
        [Browsable(false)]
        [IgnoreGridView]
        public int max_width { get { return _max_width; } set { if (value > 0) _max_width = value; else _max_width = 0; } }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(62)]
        [IgnoreGridView]
        public bool fit_always { get { return _fit_always; } set { _fit_always = value; } }

        [PropertyOrder(15)]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "255,255,255")]
        [Browsable(true)]
        [JsonIgnore]
        public MyColor text_color { get { return _text_color; } set { _text_color = value; } }

        [Browsable(true)]
        [PropertyOrder(70)]
        [IgnoreGridView]
        public virtual bool bg_visible { get { return _bg_visible; } 
            // Refreshes visibility, because the background detail settings depend on this flag
            // together with the parent's.
            set { _bg_visible = value;
            updateProperties();
            } }

        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        [Browsable(true)]
        [PropertyOrder(71)]
        [JsonIgnore]
        [IgnoreGridView]
        public MyColor bg_color { get { return _bg_color; } set { _bg_color = value; } }

        [Browsable(true)]
        [PropertyOrder(72)]
        [IgnoreGridView]
        public virtual int bg_opacity
        {
            get { return _bg_opacity; }
            set
            {
                // Clamped to the range 0 to 100: 150 becomes 100 and -5 becomes 0.
                if (value > 100) value = 100;
                if (value < 0) value = 0;
                _bg_opacity = value;
            }
        }

        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        [Browsable(true)]
        [PropertyOrder(73)]
        [JsonIgnore]
        [IgnoreGridView]
        public MyColor bg_border_color { get { return _bg_border_color; } set { _bg_border_color = value; } }

        [Browsable(true)]
        [PropertyOrder(74)]
        [IgnoreGridView]
        public virtual int bg_border_thickness { get { return _bg_border_thickness; } set { _bg_border_thickness = value; } }

        [Browsable(true)]
        [PropertyOrder(75)]
        [IgnoreGridView]
        public virtual int bg_radius { get { return _bg_radius; } set { _bg_radius = value; } }

        [PropertyOrder(80)]
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public UIGenericFeedback parent { get { return _parent; } set { _parent = value; } }

        /// <summary>
        /// The normal command is stored as an id and a code, with "" and -1 meaning none. The
        /// command object itself is looked up only when the property is read.
        /// </summary>
        internal int _normal_command_code;
        string _normal_command_id;
        internal string _normal_cmd_parameters;
        [JsonIgnore]
        [Browsable(true)]
        [PropertyOrder(100)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        public GenericCommandDesc normal_command
        {
            // Resolved from the system on every read. updateNode and updateNodeForServer use a
            // null result to skip the command attributes.
            get { return GenericCommandDesc.getCommandFromSystem(_normal_command_id, _normal_command_code); }
            set
            {
                if (value != null)
                {
                    _normal_command_id = value.id;
                    _normal_command_code = value.command_code;
                }
                else
                {
                    _normal_command_id = "";
                    _normal_command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(101)]
        [IgnoreGridView]
        public string normal_parameters
        {
            get { return _normal_cmd_parameters; }
            set { _normal_cmd_parameters = value; }
        }

        /// <summary>
        /// Written by updateNodeForServer as comm_object when the normal command resolves. init
        /// does not read it back.
        /// </summary>
        public int comm_obj;
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(102)]
        public bool use_hold_command
        {
            get { return _use_hold_command; }
            set
            {
                // The refresh shows or hides the hold_command property to match this flag.
                _use_hold_command = value;
                updateProperties();
            }
        }

        bool _use_hold_command = false;
        internal int _hold_command_code;
        string _hold_command_id;
        internal string _hold_cmd_parameters;
        [JsonIgnore]
        [Browsable(true)]
        [PropertyOrder(103)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        public GenericCommandDesc hold_command
        {
            // Resolved like normal_command, from the stored hold id and code.
            get { return GenericCommandDesc.getCommandFromSystem(_hold_command_id, _hold_command_code); }
            set
            {
                if (value != null)
                {
                    _hold_command_id = value.id;
                    _hold_command_code = value.command_code;
                }
                else
                {
                    _hold_command_id = "";
                    _hold_command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(104)]
        [IgnoreGridView]
        public string hold_parameters
        {
            get { return _hold_cmd_parameters; }
            set { _hold_cmd_parameters = value; }
        }
        /// <summary>
        /// Written as hold_comm_object by updateNodeForServer when the hold command resolves.
        /// </summary>
        public int hold_comm_obj;
        #endregion
        #region others
        /// <summary>
        /// Set by init to the element the state was loaded from, which init's attribute reads then
        /// use.
        /// </summary>
        public XmlElement XmlElement;
        #endregion
    }
}
