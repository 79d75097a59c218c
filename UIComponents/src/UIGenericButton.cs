/*
 * Implements a designer button component that keeps each setting in a private field and mirrors it
 * as an attribute on its XML node, and sends visual settings to the rendered object through
 * set_qt_obj_property. init reads the XML attributes into the fields, uses defaults for any that
 * are missing, builds the extra-text helper with its translations, and then clears saved
 * properties. Most property setters update the field, write the matching attribute and, for visual
 * values, push the new value to the rendered object, so the node and the fields stay in step.
 * Commands and statuses are stored only as an id and a code, and their descriptors are looked up
 * again on every get. The migration methods turn two legacy command codes into new ones, using a
 * mapping keyed by code and parameter string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using Utils;

namespace UIComponents
{
    /// <summary>
    /// A button bound to one command descriptor plus a parameter string, and optionally to separate
    /// status descriptors for the pressed and released states.
    /// </summary>
    [UIComponentPriority(50, 10)]
    public class UIGenericButton : UIflashObj
    {
        /// <summary>
        /// Read from the graphic_index attribute in init, 0 when the attribute is absent.
        /// </summary>
        private int _graphic_index;
        private string _extra_label;

        /// <summary>
        /// Created in init from the extra label; it holds that label's translations and is shared
        /// by any shallow clone.
        /// </summary>
        private UIExtraText _extraText;

        /// <summary>
        /// Persisted as the enum's integer value under the "font-symbol" attribute.
        /// </summary>
        private UIGenericButtonExtraTextType _font_type;

        /// <summary>
        /// An empty id with code -1 means no command; init and the null branch of the command
        /// setter both use this pair.
        /// </summary>
        private string _command_id;
        private int _command_code;
        /// <summary>
        /// Pipe-separated for the legacy timer commands, for example "3|5"; init fills it from the
        /// cmd_params attribute or from the first CDATA child.
        /// </summary>
        private string _cmd_params;

        /// <summary>
        /// An empty id with type -1 means no pressed status; the released pair below uses the same
        /// convention.
        /// </summary>
        private string _status_id_for_pressed;
        private int _status_type_id_for_pressed;
        private string _status_id_for_released;
        private int _status_type_id_for_released;

        /// <summary>
        /// Only sets the trend-line type; all other state is filled in later by init.
        /// </summary>
        public UIGenericButton()
        {
            TypeForTrendLine = typeof(UIGenericButtonTrendLine);
        }

        //	Properties
        //______________________________________________________________________________
        [Browsable(true), Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor)), PropertyOrder(10), TypeConverter(typeof(GenericCommandDescConverter))]
        public GenericCommandDesc command
        {
            // Resolved anew on every read, so the result follows the current system and can be
            // null when nothing matches the stored id and code.
            get { return GenericCommandDesc.getCommandFromSystem(_command_id, _command_code); }
            set
            {
                // Null resets to the same "no command" pair that init uses when the attributes are
                // missing.
                if (value == null)
                {
                    _command_id = string.Empty;
                    _command_code = -1;
                }
                else
                {
                    _command_id = value.id;
                    _command_code = value.command_code;
                }

                ((XmlElement)my_node).SetAttribute("command_id", _command_id);
                ((XmlElement)my_node).SetAttribute("command_code", _command_code.ToString());
            }
        }

        [Browsable(false), PropertyOrder(11)]
        public string cmd_params
        {
            get { return _cmd_params; }
            set
            {
                // Null is stored and written as an empty string, so the attribute always carries a
                // string.
                _cmd_params = value ?? string.Empty;
                ((XmlElement)my_node).SetAttribute("cmd_params", _cmd_params);
            }
        }

        [Browsable(false)]
        public int command_code
        {
            get { return _command_code; }
            set
            {
                // Changes only the code; the id and the command_id attribute are left as they are.
                _command_code = value;
                ((XmlElement)my_node).SetAttribute("command_code", _command_code.ToString());
            }
        }

        [Browsable(false)]
        public string command_id
        {
            get { return _command_id; }
            set
            {
                _command_id = value;
                ((XmlElement)my_node).SetAttribute("command_id", _command_id);
            }
        }

        [Browsable(false), Editor(typeof(GenericStatusDesc.GenericStatusEditor), typeof(UITypeEditor)), PropertyOrder(12)]
        public GenericStatusDesc status_for_pressed
        {
            get { return sysComponents.SysGenericObj.getStatusFromSystem(_status_id_for_pressed, _status_type_id_for_pressed); }
            set
            {
                if (value != null)
                {
                    // Only these three status types are accepted; any other type shows a message
                    // and returns, leaving the fields and XML unchanged.
                    if (value.type != GenericStatusDesc.GenericStatusDescType.ValueBin && value.type != GenericStatusDesc.GenericStatusDescType.U_CHAR_NUMERIC && value.type != GenericStatusDesc.GenericStatusDescType.U_CHAR_PERCENTAGE)
                    {
                        System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "Status data type not compatible!");
                        return;
                    }

                    _status_id_for_pressed = value.id;
                    _status_type_id_for_pressed = value.status_type_id;
                    ((XmlElement)my_node).SetAttribute("status_id_for_pressed", _status_id_for_pressed);
                    ((XmlElement)my_node).SetAttribute("status_type_id_for_pressed", _status_type_id_for_pressed.ToString());
                }
                else
                {
                    // A null status resets to "" and -1 and writes both attributes, so the node
                    // also shows that no status is set.
                    _status_id_for_pressed = "";
                    _status_type_id_for_pressed = -1;
                    ((XmlElement)my_node).SetAttribute("status_id_for_pressed", _status_id_for_pressed);
                    ((XmlElement)my_node).SetAttribute("status_type_id_for_pressed", _status_type_id_for_pressed.ToString());
                }
            }
        }

        [Browsable(false), Editor(typeof(GenericStatusDesc.GenericStatusEditor), typeof(UITypeEditor)), PropertyOrder(12)]
        public GenericStatusDesc status_for_released
        {
            get { return sysComponents.SysGenericObj.getStatusFromSystem(_status_id_for_released, _status_type_id_for_released); }
            set
            {
                if (value != null)
                {
                    // Same type rule as the pressed setter: rejected types change nothing.
                    if (value.type != GenericStatusDesc.GenericStatusDescType.ValueBin && value.type != GenericStatusDesc.GenericStatusDescType.U_CHAR_NUMERIC && value.type != GenericStatusDesc.GenericStatusDescType.U_CHAR_PERCENTAGE)
                    {
                        System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "Status data type not compatible!");
                        return;
                    }

                    _status_id_for_released = value.id;
                    _status_type_id_for_released = value.status_type_id;
                    ((XmlElement)my_node).SetAttribute("status_id_for_released", _status_id_for_released);
                    ((XmlElement)my_node).SetAttribute("status_type_id_for_released", _status_type_id_for_released.ToString());
                }
                else
                {
                    _status_id_for_released = "";
                    _status_type_id_for_released = -1;
                    ((XmlElement)my_node).SetAttribute("status_id_for_released", _status_id_for_released);
                    ((XmlElement)my_node).SetAttribute("status_type_id_for_released", _status_type_id_for_released.ToString());
                }
            }
        }


        [Category("Aspetto"), Browsable(false), PropertyOrder(40), TypeConverter(typeof(MyEnumExpandableConverter))]
        public UIGenericButtonExtraTextType font_type
        {
            get { return _font_type; }
            set
            {
                // Writes the integer value, which init casts straight back to the enum when it
                // reads "font-symbol".
                _font_type = value;
                ((XmlElement)my_node).SetAttribute("font-symbol", ((int)value).ToString());
            }
        }

        [Category("Aspetto"), Browsable(true), PropertyOrder(41)]
        public int font_size
        {
            get { return _font_size; }
            set
            {
                // Clamps to 1..1000, so 0 becomes 1 and 1500 becomes 1000; the clamped value goes
                // to both the XML and the rendered fontSize.
                if (value > 1000) value = 1000;
                if (value < 1) value = 1;
                _font_size = value;
                ((XmlElement)my_node).SetAttribute("font-size", value.ToString());
                set_qt_obj_property(_guid, "fontSize", value.ToString());
            }
        }

        [Editor(typeof(MyColorEditor), typeof(UITypeEditor)), Category("Aspetto"), DefaultValue(typeof(MyColor), "0,0,0"), Browsable(true), PropertyOrder(42)]
        public MyColor text_color
        {
            get { return _text_color; }
            set
            {
                // The XML gets the ToString form, which init reads back through the MyColor string
                // constructor; the rendered object gets the hex form.
                _text_color = value;
                ((XmlElement)my_node).SetAttribute("color", value.ToString());
                set_qt_obj_property(_guid, "color", value.GetHexString());
            }
        }

        [Browsable(true), PropertyOrder(43), ExtraText]
        public string extra_label
        {
            get { return _extra_label; }
            set
            {
                // If this shared check fails, the setter returns before touching the field, the
                // XML or the working-area label.
                if (!SetComponentKeyCommonLogic(ForceRename_TranslatorFlag, _name))
                    return;
                // An unchanged value skips both the label update and the attribute write.
                if (_extra_label != value)
                {
                    _extra_label = value;


                    // The working-area label is left alone only when the translator flag is off,
                    // translations exist and a language is applied; in every other case it takes
                    // the new value.
                    if (UpdateWorkingAreaLabel_TranslatorFlag)
                    {
                        ExtraTextWorkingAreaLabel = value;
                    }
                    else if (HasTranslations)
                    {
                        if (!commonDefs.HasAppliedLanguage)
                        {
                            ExtraTextWorkingAreaLabel = value;
                        }
                    }
                    else
                    {
                        ExtraTextWorkingAreaLabel = value;
                    }


                    ((XmlElement)my_node).SetAttribute("extra_label", value);
                }
            }
        }

        [Browsable(false), PropertyOrder(44)]
        public string ExtraTextWorkingAreaLabel
        {
            get
            {
                return _extraTextWorkingAreaLabel;
            }
            set
            {
                // While a language is applied, the value is kept only if the extra text has a
                // translation for the applied key; otherwise the label is cleared.
                if (commonDefs.HasAppliedLanguage)
                {
                    if (ExtraText.TryGetComponentTranslation(commonDefs.AppliedLanguageKey, out string translatedValue))
                    {
                        _extraTextWorkingAreaLabel = value;
                    }
                    else
                    {
                        _extraTextWorkingAreaLabel = string.Empty;
                    }
                }
                else
                {
                    _extraTextWorkingAreaLabel = value;
                }


                // An empty working label falls back to the untranslated extra_label, so the
                // rendered extraLabel is never set from an empty override.
                if (string.IsNullOrEmpty(_extraTextWorkingAreaLabel))
                {
                    set_qt_obj_property(_guid, "extraLabel", _extra_label);
                }
                else
                {
                    set_qt_obj_property(_guid, "extraLabel", _extraTextWorkingAreaLabel);
                }


                // The change is passed on through the shared delegate only while a language is
                // applied, with this component given as the translatable target.
                if (commonDefs.HasAppliedLanguage)
                {
                    ITranslatableComponent iTranslatableComponent = this;
                    commonDefs.SetTranslationValueWhileAppliedLanguageDelegate.DynamicInvoke(iTranslatableComponent, _extraTextWorkingAreaLabel);
                }


                // Runs last so property visibility reflects the label that was just stored.
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(false)]
        public UIExtraText ExtraText
        {
            get { return _extraText; }
            set { _extraText = value; }
        }

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            // Resets to a single IMAGE state before base init runs; UpdateImagesInInterface later
            // reads index 0 of this list.
            _graphicStates.Clear();
            _graphicStates.Add(new UIGraphicState("IMAGE", false, "commands_20_0"));
            base.init(XmlCfg, page, funct);

            // int.Parse throws on a non-numeric value; only a missing attribute falls back to the
            // default.
            if (XmlCfg.Attributes["graphic_index"] != null)
                _graphic_index = int.Parse(XmlCfg.Attributes["graphic_index"].Value);
            else
                _graphic_index = 0;

            if (XmlCfg.Attributes["font-size"] != null)
                _font_size = int.Parse(XmlCfg.Attributes["font-size"].Value);
            else
                _font_size = 12;

            // The integer is cast to the enum without a range check.
            if (XmlCfg.Attributes["font-symbol"] != null)
                _font_type = (UIGenericButtonExtraTextType)int.Parse(XmlCfg.Attributes["font-symbol"].Value);
            else
                _font_type = UIGenericButtonExtraTextType.Text;

            // Missing color defaults to white, the same value AdditionalInitToXmlElem writes on
            // new elements.
            if (XmlCfg.Attributes["color"] != null)
                _text_color = new MyColor(XmlCfg.Attributes["color"].Value);
            else
                _text_color = new MyColor("255,255,255");


            if (XmlCfg.Attributes["extra_label"] != null)
                _extra_label = XmlCfg.Attributes["extra_label"].Value;
            else
                _extra_label = string.Empty;

            // Must run after _extra_label is read, because the helper is built from it.
            _extraText = new UIExtraText(this, _extra_label, set_qt_obj_property);
            _extraText.Init(ref XmlCfg);
            // When no translations can be read from the helper's node, AutomaticSetT seeds them
            // from the extra label.
            if (!_extraText.TryInitializeTranslations(_extraText._componentXmlNode))
            {
                ITranslatableComponent extraTextComponent = _extraText;
                commonDefs.AutomaticSetT(_extra_label, ref extraTextComponent);
            }


            if (XmlCfg.Attributes["command_id"] != null)
                _command_id = XmlCfg.Attributes["command_id"].Value;
            else
                _command_id = "";

            if (XmlCfg.Attributes["command_code"] != null)
                _command_code = int.Parse(XmlCfg.Attributes["command_code"].Value);
            else
                _command_code = -1;

            // The attribute wins: any CDATA children are removed so the parameters have a single
            // source in the node.
            if (XmlCfg.Attributes["cmd_params"] != null)
            {
                _cmd_params = XmlCfg.Attributes["cmd_params"].Value;

                //  If we have cmd_params we clear the xml node to mantain only one source of truth
                var _cdata_nodes = XmlCfg.ChildNodes.OfType<XmlNode>().Where(xn => xn.NodeType == XmlNodeType.CDATA).ToList();
                // The query was copied with ToList first, because removing children while
                // enumerating a live ChildNodes query would change the sequence being read.
                if (_cdata_nodes.Count() > 0)
                {
                    foreach (XmlNode xn in _cdata_nodes)
                    {
                        XmlCfg.RemoveChild(xn);
                    }
                }
            }
            else
            {
                // Without the attribute, the first CDATA child supplies the parameters; with no
                // CDATA, _cmd_params keeps whatever it held before.
                var _cdata_nodes = XmlCfg.ChildNodes.OfType<XmlNode>().Where(xn => xn.NodeType == XmlNodeType.CDATA);
                if (_cdata_nodes.Count() > 0)
                {
                    _cmd_params = _cdata_nodes.First().Value;
                }
            }

            if (XmlCfg.Attributes["status_id_for_pressed"] != null)
                _status_id_for_pressed = XmlCfg.Attributes["status_id_for_pressed"].Value;
            else
                _status_id_for_pressed = "";

            if (XmlCfg.Attributes["status_type_id_for_pressed"] != null)
                _status_type_id_for_pressed = int.Parse(XmlCfg.Attributes["status_type_id_for_pressed"].Value);
            else
                _status_type_id_for_pressed = -1;

            if (XmlCfg.Attributes["status_id_for_released"] != null)
                _status_id_for_released = XmlCfg.Attributes["status_id_for_released"].Value;
            else
                _status_id_for_released = "";

            if (XmlCfg.Attributes["status_type_id_for_released"] != null)
                _status_type_id_for_released = int.Parse(XmlCfg.Attributes["status_type_id_for_released"].Value);
            else
                _status_type_id_for_released = -1;

            // Visibility is refreshed once all fields are loaded, and saved properties are cleared
            // as the last step of init.
            updatePropertyEditorWhenSelected();

            base.CleanSavedProperties();
        }

        public override bool HasKNXGroup(string knxGroup)
        {
            // Matches only when the command's parent is exactly SysComp, because GetType equality
            // excludes subclasses; the command getter resolves the descriptor again on each use.
            if (command != null && command.parent.GetType() == typeof(sysComponents.SysComp))
            {
                if (((sysComponents.SysComp)command.parent).MatchKnxCommand(command.command_code, cmd_params, knxGroup))
                    return true;
            }
            return false;
        }

        public override bool SupportTextFromLabel()
        {
            return true;
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            // Defaults for a newly created element: font size 12, font-symbol 2 and white text,
            // each set with an empty namespace.
            elem.SetAttribute("font-size", "", "12");
            elem.SetAttribute("font-symbol", "", "2");
            elem.SetAttribute("color", "", "255,255,255");
            return true;
        }

        public override GlobalizedObject Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the XML node, the extra-text helper
            // and the graphic-state list with the original.
            return (UIGenericButton)MemberwiseClone();
        }

        /// <summary>
        /// Returns at most one entry, keyed by code and parameter string, for timer commands 1011
        /// and 1013.
        /// </summary>
        public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            Dictionary<string, Tuple<int, int>> return_value = new Dictionary<string, Tuple<int, int>>();

            //  Command: TOGLI USCITA TIMER
            //  Code: 1011
            //  Parameters: Page|Output
            if (_command_code == 1011 || _command_code == 1013 /*TOGLI / METTI USCITA TIMER*/)
            {
                if (!string.IsNullOrEmpty(_cmd_params))
                {
                    // For example, "3|5" gives page 3 and output 5, stored under the key
                    // "1011|3|5" with the value (3, 5); parameters beyond the second are ignored.
                    var _params = _cmd_params.Split(new string[] { "|" }, StringSplitOptions.None);

                    if (_params.Length >= 2)
                    {
                        int page = -1;
                        int output = -1;

                        int.TryParse(_params[0], out page);
                        int.TryParse(_params[1], out output);

                        if (page != -1)
                        {
                            var destination_tuple = Tuple.Create(page, output);
                            // The key has the same form that MigrateOldCommands looks up, so the
                            // caller can return mapped parameters under it.
                            return_value.Add(_command_code.ToString() + "|" + _cmd_params, destination_tuple);
                            return return_value;
                        }
                    }
                }
            }


            return return_value;
        }

        public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters)
        {
            // Code 1011 becomes 1016 and 1013 becomes 1017; the lookup key uses the old
            // parameters, and the new ones are Item1 and Item2 joined by "|".
            if (_command_code == 1011)
            {
                string key = _command_code.ToString() + "|" + _cmd_params;
                if (new_parameters.ContainsKey(key))
                {
                    Tuple<string, string> replace_with = new_parameters[key];

                    // The code field is set directly, and then the command setter writes both
                    // attributes; if no descriptor matches the new code, that setter resets the id
                    // to "" and the code to -1.
                    _command_code = 1016;
                    cmd_params = replace_with.Item1 + "|" + replace_with.Item2;
                    command = GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);
                }
            }

            // A separate if, but a button migrated from 1011 already holds 1016 and so does not
            // match here.
            if (_command_code == 1013)
            {
                string key = _command_code.ToString() + "|" + _cmd_params;
                if (new_parameters.ContainsKey(key))
                {
                    Tuple<string, string> replace_with = new_parameters[key];

                    _command_code = 1017;
                    cmd_params = replace_with.Item1 + "|" + replace_with.Item2;
                    command = GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);
                }
            }
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Font size and color are shown only in landscape.
            SetVisibility("font_size", (isLandscape));
            SetVisibility("text_color", (isLandscape));

            // Multiline needs a non-zero text position, while width and alignment also need
            // multiline on.
            SetVisibility("multiline", (text_position != 0) && (isLandscape));
            SetVisibility("max_width", (text_position != 0) && multiline && (isLandscape));
            SetVisibility("text_alignment", (text_position != 0) && multiline && (isLandscape));

            SetVisibility("FontEnabled", true);
            SetVisibility("FontSelected", FontEnabled);

            // The working-area label is shown only while a language is applied.
            SetVisibility(nameof(ExtraTextWorkingAreaLabel), commonDefs.HasAppliedLanguage);
        }

        public override System.Collections.ArrayList getImagesForWeb()
        {
            return getUsedResources();
        }

        /// <summary>
        /// For the command and for each status, reads a public field of the descriptor's parent by
        /// reflection and writes that communication object's index as an attribute; a missing field
        /// or null object leaves that attribute unset, and the method returns true in every case.
        /// </summary>
        public bool generateCommunicationObj(System.Xml.XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            System.Xml.XmlElement oggetto_ = (System.Xml.XmlElement)oggetto;

            GenericCommandDesc cmd = command;

            if (cmd != null && cmd.parent != null)
            {
                // The command side always looks for a field named _main_comm_object, while the
                // status sides use the field name stored in the descriptor's comm_obj.
                System.Reflection.FieldInfo cmd_fieldInfo = cmd.parent.GetType().GetField("_main_comm_object");

                if (cmd_fieldInfo != null)
                {
                    var comm_object = (CommunicationObject)cmd_fieldInfo.GetValue(cmd.parent);

                    if (comm_object != null)
                    {
                        oggetto_.SetAttribute("comm_object", comm_object._index.ToString());
                    }
                }
            }


            GenericStatusDesc sd_pressed = status_for_pressed;
            if (sd_pressed != null && sd_pressed.parent != null)
            {
                System.Reflection.FieldInfo status_fieldInfo = sd_pressed.parent.GetType().GetField(sd_pressed.comm_obj);

                if (status_fieldInfo != null)
                {
                    var comm_object = (CommunicationObject)status_fieldInfo.GetValue(sd_pressed.parent);

                    if (comm_object != null)
                    {
                        oggetto_.SetAttribute("status_for_pressed_comm_object", comm_object._index.ToString());
                    }
                }
            }


            GenericStatusDesc sd_released = status_for_released;
            if (sd_released != null && sd_released.parent != null)
            {
                System.Reflection.FieldInfo status_fieldInfo = sd_released.parent.GetType().GetField(sd_released.comm_obj);

                if (status_fieldInfo != null)
                {
                    var comm_object = (CommunicationObject)status_fieldInfo.GetValue(sd_released.parent);

                    if (comm_object != null)
                    {
                        oggetto_.SetAttribute("status_for_released_comm_object", comm_object._index.ToString());
                    }
                }
            }


            return true;
        }


        /// <summary>
        /// Backing value for ExtraTextWorkingAreaLabel; no setter in this class writes it to the
        /// XML node.
        /// </summary>
        private string _extraTextWorkingAreaLabel;

        protected override void UpdateImagesInInterface()
        {
            // Only the first graphic state's image is sent, matching the single state that init
            // installs.
            set_qt_obj_property(_guid, "imgSource", _graphicStates[0].imgRef);
        }

        public override string GetTypeLabel()
        {
            return Resources.UIGenericButton.object_description;
        }

        /// <summary>
        /// True once init has created the extra-text helper.
        /// </summary>
        public override bool TryGetExtraTextInstance(out ITranslatableComponent iTranslatableComponent)
        {
            iTranslatableComponent = ExtraText;
            return iTranslatableComponent != null;
        }

        public override string GetExtraText()
        {
            // Null when the helper has not been created yet.
            return ExtraText?.ExtraTextField;
        }

        public override string XmlToString(XmlElement elem)
        {
            // Base serialization runs first; the translated label is then copied into the helper,
            // and the key from base is returned unchanged.
            string componentKey = base.XmlToString(elem);

            if (commonDefs.HasAppliedLanguage)
            {
                if (ExtraText.TryGetComponentTranslation(commonDefs.AppliedLanguageKey, out string translatedValue))
                {
                    ExtraText.WorkingAreaLabel = translatedValue;
                }
            }

            return componentKey;
        }
    }
}
