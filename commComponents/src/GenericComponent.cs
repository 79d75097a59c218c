/*
 * Base class for editor components that holds host callbacks, per-language translations, XML
 * attribute helpers and the linking of group addresses to communication objects. The three
 * initWithDelegate overloads store the callbacks a component later calls back through.
 * Translations live in a dictionary that mirrors a child element of the component's XML node.
 * TryInitializeTranslations binds that node, so it must run before SetComponentTranslation or
 * ClearTranslations, which read and edit it. The static KnxGroupIntoCommObj* helpers share two
 * caller-owned collections, a list of communication objects and a Hashtable of groups, and reuse
 * or add objects in both.
 */
using commComponents.GlobalizedPropertyGrid;
using commComponents.Resources;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using UndoMethods;

namespace commComponents
{
    /* Generic Component
     * Used as base class for each kind of component.
     */
    public class GenericComponent : GlobalizedObject
    {
        /// <summary>
        /// Name of the attribute used for a component's identifier in its XML.
        /// </summary>
        public const string GUID_ATTRIBUTE = "guid";
        public const string IMAGE = "IMAGE";
        /// <summary>
        /// Attribute-name prefixes for image resources; these are prefixes, so callers append their
        /// own suffix to build the full name.
        /// </summary>
        public const string CUSTOM_IMAGE_ATTRIBUTE = "res_custom_img_";
        public const string IMAGE_ATTRIBUTE = "res_img_";
        public const string IMAGE_WIDTH_ATTRIBUTE = "res_img_width_";
        public const string IMAGE_HEIGHT_ATTRIBUTE = "res_img_height_";
        /// <summary>
        /// Translations are stored as one container element holding one child per language, e.g.
        /// &lt;trs&gt;&lt;tr lang="de" val="Licht"/&gt;&lt;/trs&gt;, and the next three constants
        /// name those parts.
        /// </summary>
        public const string TRANSLATIONS_NODE = "trs";
        public const string TRANSLATION_NODE = "tr";
        public const string TRANSLATION_LANG_ATTRIBUTE = "lang";
        public const string TRANSLATION_VALUE_ATTRIBUTE = "val";

        /// <summary>
        /// Set from the prj argument of every initWithDelegate overload; it stays null until one of
        /// them has run.
        /// </summary>
        public string project_dir; // Path to the project folder.

        /// <summary>
        /// Excluded from Json.NET serialization; every initWithDelegate overload assigns it.
        /// </summary>
        [JsonIgnore] public d_Refresh propEditorRefresh;
        /// <summary>
        /// The component's own XML element, set only by TryInitializeTranslations; while it is null
        /// TranslationsXmlNode reads as null and every translation write that reaches it fails.
        /// </summary>
        private XmlNode _genericComponentXmlNode;

        // Delegates to set parameters

        public d_setObjProperty set_qt_obj_property;
        /// <summary>
        /// Every initWithDelegate overload assigns this and the by-guid variant below.
        /// </summary>
        public d_setPageProperty set_qt_page_property;
        public d_setPagePropertyByGuid set_qt_page_property_by_guid;
        /// <summary>
        /// This and set_qt_funct_property_by_guid are assigned only by the second initWithDelegate
        /// overload.
        /// </summary>
        public d_setFunctProperty set_qt_funct_property;
        /// <summary>
        /// None of the initWithDelegate overloads assigns this delegate.
        /// </summary>
        public d_setProjProperty set_qt_proj_property;
        public d_setFunctionPropertyByGuid set_qt_funct_property_by_guid;

        // Delegates to retrieve internal status
        public d_searchObjByType searchObjByType;
        /// <summary>
        /// Like searchObjByType, assigned by every initWithDelegate overload.
        /// </summary>
        public d_searchCommandDescs searchCommandDescs;

        // Access to the validation function
        public d_validateNewFile validateNewFile;

        /// <summary>
        /// Font and orientation callbacks, all four assigned by every initWithDelegate overload.
        /// </summary>
        public d_AddFont addFont;
        public d_GetFont getFont;
        public d_FontExists fontExists;
        public d_ViewInLandscape viewInLandscape;


        /// <summary>
        /// The first child of the component node named TRANSLATIONS_NODE, looked up afresh on each
        /// read, or null when there is none or no node is bound.
        /// </summary>
        [Browsable(false)]
        private XmlNode TranslationsXmlNode
        {
            get
            {
                if (_genericComponentXmlNode == null)
                {
                    return null;
                }
                return _genericComponentXmlNode.ChildNodes.OfType<XmlNode>().FirstOrDefault(cn => cn.Name == TRANSLATIONS_NODE);
            }
            set
            {
                // Assigning appends the given element as a new child rather than replacing an
                // existing one, so callers assign only when the getter has just returned null.
                _genericComponentXmlNode.AppendChild(value);
            }
        }
        /// <summary>
        /// True when the in-memory translation map holds at least one entry; the XML side is not
        /// consulted.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        protected bool HasTranslations
        {
            get { return GenericComponentTranslations.Count > 0; }
        }
        /// <summary>
        /// Maps the lang attribute of each translation entry to its val attribute;
        /// SetComponentTranslation keeps it and the XML in step.
        /// </summary>
        private Dictionary<string, string> GenericComponentTranslations { get; set; } = new Dictionary<string, string>();
        
        /// <summary>
        /// Defaults to true and is overwritten by whichever initWithDelegate overload runs.
        /// </summary>
        protected bool is_main_project = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public GenericComponent()
        {

        }

        /// <summary>
        /// Overload for object-level components: stores the object property setter plus the shared
        /// page, search, refresh, validation and font callbacks.
        /// </summary>
        public void initWithDelegate(d_setObjProperty m_call, d_setPageProperty d_setPageProperty, d_setPagePropertyByGuid m_setPagePropByGuid, d_Refresh m_refresh, d_validateNewFile validateFile,
                                     d_AddFont m_addFont, d_GetFont m_getFont, d_FontExists m_fontExists, d_ViewInLandscape m_viewInLandscape,
                                     d_searchObjByType m_search,
                                     d_searchCommandDescs m_searchCmds,
                                     d_searchStatusDescs m_searchStatus,
                                     String prj,
                                     Boolean m_main_proj = true)
        {
            // Save it for later uses
            this.set_qt_obj_property = m_call;
            this.set_qt_page_property = d_setPageProperty;
            this.set_qt_page_property_by_guid = m_setPagePropByGuid;
            this.searchObjByType = m_search;
            this.searchCommandDescs = m_searchCmds;
            this.propEditorRefresh = m_refresh;
            this.validateNewFile = validateFile;

            this.addFont = m_addFont;
            this.getFont = m_getFont;
            this.fontExists = m_fontExists;
            this.viewInLandscape = m_viewInLandscape;

            this.is_main_project = m_main_proj;
            this.project_dir = prj;
        }

        /// <summary>
        /// Overload for function-level components: stores both function property setters in place
        /// of the object setter.
        /// </summary>
        public void initWithDelegate(d_setFunctionPropertyByGuid d_SetFunctionPropertyByGuid, d_setFunctProperty m_call, d_setPageProperty d_setPageProperty, d_setPagePropertyByGuid m_setPagePropByGuid, d_Refresh m_refresh, d_validateNewFile validateFile,
                                     d_AddFont m_addFont, d_GetFont m_getFont, d_FontExists m_fontExists, d_ViewInLandscape m_viewInLandscape,
                                     d_searchObjByType m_search,
                                     d_searchCommandDescs m_searchCmds,
                                     d_searchStatusDescs m_searchStatus,
                                     String prj,
                                     Boolean m_main_proj = true)
        {
            // Save it for later uses
            this.set_qt_funct_property_by_guid = d_SetFunctionPropertyByGuid;
            this.set_qt_funct_property = m_call;
            this.set_qt_page_property = d_setPageProperty;
            this.set_qt_page_property_by_guid = m_setPagePropByGuid;
            this.searchObjByType = m_search;
            this.searchCommandDescs = m_searchCmds;
            this.propEditorRefresh = m_refresh;
            this.validateNewFile = validateFile;

            this.addFont = m_addFont;
            this.getFont = m_getFont;
            this.fontExists = m_fontExists;
            this.viewInLandscape = m_viewInLandscape;

            this.is_main_project = m_main_proj;
            this.project_dir = prj;
        }

        /// <summary>
        /// Overload for page-level components: the first argument becomes the page property setter
        /// and no object or function setter is stored.
        /// </summary>
        public void initWithDelegate(d_setPageProperty m_call, d_setPagePropertyByGuid m_setPagePropByGuid, d_Refresh m_refresh, d_validateNewFile validateFile,
                                     d_AddFont m_addFont, d_GetFont m_getFont, d_FontExists m_fontExists, d_ViewInLandscape m_viewInLandscape,
                                     d_searchObjByType m_search,
                                     d_searchCommandDescs m_searchCmds,
                                     d_searchStatusDescs m_searchStatus,
                                     String prj,
                                     Boolean m_main_proj = true)
        {
            // Save it for later uses
            this.set_qt_page_property = m_call;
            this.set_qt_page_property_by_guid = m_setPagePropByGuid;
            this.searchObjByType = m_search;
            this.searchCommandDescs = m_searchCmds;
            this.propEditorRefresh = m_refresh;
            this.validateNewFile = validateFile;

            this.addFont = m_addFont;
            this.getFont = m_getFont;
            this.fontExists = m_fontExists;
            this.viewInLandscape = m_viewInLandscape;

            this.is_main_project = m_main_proj;
            this.project_dir = prj;
        }

        // Default implementation, to be overriden
        public virtual void generateCommandDescs()
        {

        }

        // Default implementation, to be overriden
        public virtual void generateStatusDescs()
        {

        }

        // Default implementation, to be overriden
        public virtual void removeCommandDescs()
        {

        }

        /// <summary>
        /// Default does nothing; derived components override it.
        /// </summary>
        public virtual void removeStatusDescs()
        {

        }


        /// <summary>
        /// Default does nothing; derived components override it to rewrite their own commands.
        /// </summary>
        public virtual void MigrateOldCommands(Dictionary<string, Tuple<string, string>> newParameters)
        {
        }

        /// <summary>
        /// Default reports nothing by returning a new empty dictionary on each call.
        /// </summary>
        public virtual Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            return new Dictionary<string, Tuple<int, int>>();
        }

        

        /// <summary>
        /// Default is empty; KnxGroupIntoCommObj and KnxGroupIntoCommObjExt put this text into
        /// their type-mismatch error messages.
        /// </summary>
        public virtual string GetHierarchicalDescription()
        {
            return string.Empty;
        }

        /// <summary>
        /// Hands out the live dictionary, not a copy, so changes a caller makes to it bypass the
        /// XML mirror; the result is true only when it is non-empty.
        /// </summary>
        public bool TryGetAllComponentTranslations(out Dictionary<string, string> genericComponentTranslations)
        {
            genericComponentTranslations = GenericComponentTranslations;
            return GenericComponentTranslations.Count() > 0;
        }
        /// <summary>
        /// A null or empty key, or a language with no entry, yields false and an empty string.
        /// </summary>
        public bool TryGetComponentTranslation(string key, out string value)
        {
            if (string.IsNullOrEmpty(key))
            {
                value = string.Empty;
                return false;
            }
            var hasTranslation = GenericComponentTranslations.ContainsKey(key);
            value = hasTranslation ? GenericComponentTranslations[key] : string.Empty;
            return hasTranslation;
        }

        /// <summary>
        /// Returns false, and may show a warning, when the component already has translations and
        /// the rename is not forced; otherwise returns true so the caller may go on.
        /// </summary>
        public bool SetComponentKeyCommonLogic(bool forceRename, string name)
        {
            if (HasTranslations && !forceRename)
            {
                PromptRenameKeyTranslationMessage(name);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sets, changes or removes one language's translation in both the dictionary and the XML,
        /// then refreshes the visible label when that language is the applied one; a null or empty
        /// key does nothing.
        /// </summary>
        public void SetComponentTranslation(string key, string value)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            if (GenericComponentTranslations.ContainsKey(key))
            {
                // A blank or whitespace-only value for an existing key counts as deleting that
                // translation.
                bool isNullOrEmpty = string.IsNullOrWhiteSpace(value);
                // The matching XML entry is found by comparing each child's lang attribute with
                // the key.
                XmlNode translationXmlNode = TranslationsXmlNode.ChildNodes.OfType<XmlNode>().FirstOrDefault(cn => cn.Attributes[TRANSLATION_LANG_ATTRIBUTE].Value == key);
                if (isNullOrEmpty)
                {
                    GenericComponentTranslations.Remove(key);
                    TranslationsXmlNode.RemoveChild(translationXmlNode);
                    // Once the last entry is gone the empty container is detached, so the next
                    // added translation recreates it at the null check below.
                    if (TranslationsXmlNode.ChildNodes.Count == 0)
                    {
                        _genericComponentXmlNode.RemoveChild(TranslationsXmlNode);
                    }
                }
                else
                {
                    // An unchanged value returns at once, which also skips the label refresh at
                    // the end.
                    if (GenericComponentTranslations[key] == value)
                    {
                        return;
                    }
                    GenericComponentTranslations[key] = value;
                    translationXmlNode.Attributes[TRANSLATION_VALUE_ATTRIBUTE].Value = value;
                }
            }
            else
            {
                // Adding a new language with a blank value is ignored, so blank entries are never
                // stored.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                GenericComponentTranslations.Add(key, value);
                // The container is created lazily; the setter appends it to the component node.
                if (TranslationsXmlNode == null)
                {
                    TranslationsXmlNode = _genericComponentXmlNode.OwnerDocument.CreateElement(TRANSLATIONS_NODE);
                }
                // New entry elements and attributes come from the container's owner document, so
                // they can be appended to it.
                XmlNode translationXmlNode = TranslationsXmlNode.OwnerDocument.CreateElement(TRANSLATION_NODE);
                XmlAttribute translationLangAttribute = TranslationsXmlNode.OwnerDocument.CreateAttribute(TRANSLATION_LANG_ATTRIBUTE);
                XmlAttribute translationValueAttribute = TranslationsXmlNode.OwnerDocument.CreateAttribute(TRANSLATION_VALUE_ATTRIBUTE);
                translationLangAttribute.Value = key;
                translationValueAttribute.Value = value;
                translationXmlNode.Attributes.Append(translationLangAttribute);
                translationXmlNode.Attributes.Append(translationValueAttribute);
                TranslationsXmlNode.AppendChild(translationXmlNode);
            }
            // Only the applied language drives the working-area label, and the label is assigned
            // only when it differs from the value just stored.
            if (commonDefs.HasAppliedLanguage && commonDefs.AppliedLanguageKey == key)
            {
                if ((this as ITranslatableComponent).WorkingAreaLabel != value)
                {
                    (this as ITranslatableComponent).WorkingAreaLabel = value;
                }
            }
        }

        /// <summary>
        /// Shows the rename warning only when the application setting enables it; the resource text
        /// gets objectLabel through string.Format, so it carries a {0} placeholder.
        /// </summary>
        public static void PromptRenameKeyTranslationMessage(string objectLabel)
        {
            if (ApplicationSettings.GetPromptStatusForRenameTranslatedLabel())

            {
                // Strings are read for the current UI culture, and the resource manager releases
                // its resource sets once both strings are read.
                var resourceManager = new System.Resources.ResourceManager(typeof(commComponents.Resources.strings));
                var message = resourceManager.GetString("RenameTranslatedLabel", System.Threading.Thread.CurrentThread.CurrentUICulture);
                message = string.Format(message, objectLabel);
                var caption = resourceManager.GetString("Warning", System.Threading.Thread.CurrentThread.CurrentUICulture);
                resourceManager.ReleaseAllResources();
                MessageBox.Show(commonDefs.main_form, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Binds the component node, then either appends an empty container when none exists or
        /// loads each entry into the dictionary; returns whether the dictionary holds anything
        /// afterwards.
        /// </summary>
        public bool TryInitializeTranslations(XmlNode componentXmlNode)
        {
            _genericComponentXmlNode = componentXmlNode;

            if (TranslationsXmlNode == null)
            {
                // After this call a container element exists under the node, even when it is
                // empty.
                TranslationsXmlNode = _genericComponentXmlNode.OwnerDocument.CreateElement(TRANSLATIONS_NODE);
            }
            else
            {
                // Each child is read as a translation entry carrying both the lang and val
                // attributes.
                foreach (XmlElement translationXmlNode in TranslationsXmlNode.ChildNodes)
                {
                    string language = translationXmlNode.Attributes[TRANSLATION_LANG_ATTRIBUTE].Value;
                    string translation = translationXmlNode.Attributes[TRANSLATION_VALUE_ATTRIBUTE].Value;
                    // The first entry for a language wins, and entries already in the dictionary
                    // from an earlier call are kept, not overwritten.
                    if (!GenericComponentTranslations.ContainsKey(language))
                    {
                        GenericComponentTranslations.Add(language, translation);
                    }
                }
            }
            return GenericComponentTranslations.Any();
        }

        /// <summary>
        /// Empties both sides: clears the dictionary, strips the container's children and
        /// attributes, then rebinds the same parent; the now-empty container is found again, so
        /// nothing is reloaded. It needs a container to exist, which holds after
        /// TryInitializeTranslations until the last entry is removed.
        /// </summary>
        public void ClearTranslations()
        {
            var oldParent = TranslationsXmlNode.ParentNode;
            GenericComponentTranslations?.Clear();
            TranslationsXmlNode.RemoveAll();
            TryInitializeTranslations(oldParent);
        }
        /// <summary>
        /// A missing attribute gives defaultValue and false; a present but unparsable one gives 0
        /// and false from int.TryParse, not defaultValue, e.g. "abc" yields 0.
        /// </summary>
        public bool TryGetAttribute(XmlElement xmlElement, string attributeName, int defaultValue, out int value)
        {
            if (TryGetAttribute(xmlElement, attributeName, out string attrValue))
            {
                return int.TryParse(attrValue, out value);
            }
            value = defaultValue;
            return false;
        }

        /// <summary>
        /// A missing attribute gives an empty string and false; a present one, even if empty, gives
        /// its text and true.
        /// </summary>
        public bool TryGetAttribute(XmlElement xmlElement, string attributeName, out string value)
        {
            XmlAttribute attr = xmlElement.Attributes[attributeName];
            if (attr == null)
            {
                value = string.Empty;
                return false;
            }
            else
            {
                value = attr.Value;
                return true;
            }
        }
        /// <summary>
        /// Reads a flag: "1" gives true and "0" false by the strict test, other text goes to
        /// bool.TryParse ("True" parses, "yes" gives false and false), and a missing attribute
        /// gives false and false.
        /// </summary>
        public bool TryGetAttribute(XmlElement xmlElement, string attributeName, out bool value)
        {
            if (TryGetAttribute(xmlElement, attributeName, out string attrValue))
            {
                // Always try a strict comparison first: This prevents c# from trying different ways of representing a number.
                if (attrValue == "0" || attrValue == "1")
                {
                    value = attrValue == "1";
                    return true;
                }
                return bool.TryParse(attrValue, out value);
            }
            value = false;
            return value;
        }

        /// <summary>
        /// Writes through XmlElement.SetAttribute, which adds the attribute or replaces its value.
        /// </summary>
        public void SetAttribute(XmlElement xmlElement, string attributeName, string value)
        {
            xmlElement.SetAttribute(attributeName, value);
        }

        /// <summary>
        /// The int is written with ToString so the int TryGetAttribute overload can parse it back.
        /// </summary>
        public void SetAttribute(XmlElement xmlElement, string attributeName, int value)
        {
            xmlElement.SetAttribute(attributeName, value.ToString());
        }

        /// <summary>
        /// Flags are written as "1" or "0", which the bool TryGetAttribute overload reads back by
        /// its strict test.
        /// </summary>
        public void SetAttribute(XmlElement xmlElement, string attributeName, bool value)
        {
            xmlElement.SetAttribute(attributeName, value ? "1" : "0");
        }

        /// <summary>
        /// Links a group given as text to a communication object and returns the object's index in
        /// comm_objects, or -1 when the group is invalid or already bound to a different telegram
        /// type; in that second case an error box is shown first. Here ets_coll is keyed by the
        /// group string.
        /// </summary>
        public static int KnxGroupIntoCommObj(GenericComponent instance, String group, bool read_at_startup, CommunicationObject.ObjFunctionType funct_type,
                                    ArrayList comm_objects, Hashtable ets_coll)
        {
            // The group is passed by ref, so the validator can change the caller's string before
            // it is used as a key.
            if (!KNXObject.isValidKnxGroup(ref group))
            {
                return -1;
            }
            if (ets_coll.Contains(group))
            {
                KNXObject knx_value = (KNXObject)ets_coll[group];

                KNXTelegramType knx_type = KNXObject.fromFunctType(funct_type);
                // A group keeps the telegram type of its first use; a later use with a type
                // derived differently is refused.
                if (knx_value.type != knx_type)
                {
                    string title = Resources.strings.Error_Caption;
                    string hierarchicalDescription = instance?.GetHierarchicalDescription();
                    string message = string.Format(Resources.strings.CompilationError, knx_value.group, hierarchicalDescription);
                    MessageBox.Show(commonDefs.main_form, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                knx_value.setReadAtStartup(read_at_startup);

                // Reuses the first attached object whose function type isEquivalentFunctionType
                // accepts, so equal non-shared types return the same index.
                foreach (CommunicationObject comm_obj in knx_value.comm_indexes)
                {
                    // The same object can be used with a different type, incompatible with the existing one:
                    // openening the project can provoke an exception.
                    if (isEquivalentFunctionType(ref comm_obj._funct_type, funct_type))
                    {
                        return comm_obj._index;
                    }
                }

                // Objects made by this method are always of type EIBKNX, unlike the Ext variants,
                // which ask getObjTypeForFunction.
                CommunicationObject out_value = new CommunicationObject();
                out_value._type = CommunicationObject.ObjType.EIBKNX;
                out_value._funct_type = funct_type;
                // ArrayList.Add returns the position of the new item, so _index equals the
                // object's place in comm_objects, e.g. 5 when five objects were already present.
                out_value._index = comm_objects.Add(out_value);
                knx_value.comm_indexes.Add(out_value);
                return out_value._index;
            }
            else
            {
                // A new group gets an index equal to the number of groups already stored, e.g. 3
                // when ets_coll held 3 entries, then records its telegram type from this first
                // use.
                KNXObject ref_value = new KNXObject();
                ref_value.index = ets_coll.Count;
                ref_value.group = group;
                ref_value.setReadAtStartup(read_at_startup);

                CommunicationObject out_value = new CommunicationObject();
                out_value._type = CommunicationObject.ObjType.EIBKNX;
                out_value._funct_type = funct_type;
                out_value._index = comm_objects.Add(out_value);

                ref_value.type = KNXObject.fromFunctType(out_value._funct_type);
                ref_value.comm_indexes.Add(out_value);
                ets_coll.Add(group, ref_value);

                return out_value._index;
            }
        }
        /// <summary>
        /// Same link as KnxGroupIntoCommObjExt, but a telegram-type mismatch throws with the
        /// supplied description instead of one from a component instance; the check runs here
        /// before delegating.
        /// </summary>
        public static CommunicationObject KnxGroupIntoCommObjExtLogicScheme(string hierarchicalDescription, 
                                    uint group, string group_str, bool read_at_startup, CommunicationObject.ObjFunctionType funct_type,
                                    ArrayList comm_objects, Hashtable ets_coll, CommunicationObject existing_comm_obj, bool has_multiple)
        {

            if(ets_coll.Contains(group))
            {
                KNXObject knx_value = (KNXObject)ets_coll[group];

                KNXTelegramType knx_type = KNXObject.fromFunctType(funct_type);
                if (knx_value.type != knx_type)
                {
                    // The message begins with a blank line, as AppendLine is called once before
                    // it.
                    string message = string.Format(Resources.strings.CompilationError, knx_value.group, hierarchicalDescription);
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendLine();
                    sb.AppendLine(message);
                    throw new Exception(sb.ToString());
                }
            }
            // No instance is passed, since the description has already been used by the check
            // above.
            return KnxGroupIntoCommObjExt(null, group, group_str, read_at_startup, funct_type, comm_objects, ets_coll, existing_comm_obj, has_multiple);
        }
        /// <summary>
        /// Group given as text: an empty or invalid group gives null, any other is joined as in the
        /// raw form below (not read at startup).
        /// </summary>
        public static CommunicationObject KnxGroupIntoCommObjExt(string group, CommunicationObject.ObjFunctionType funct_type,
                            ArrayList comm_objects, Hashtable ets_coll, CommunicationObject existing_comm_obj = null, bool has_multiple = false)
        {
            // Validates and may rewrite the text group through ref, then keys ets_coll by its raw
            // numeric address from GetRawAddress.
            if (!KNXObject.isValidKnxGroupNum(ref group))
                return null;
            return KnxGroupIntoCommObjExt(null, KnxGroupBase.GetRawAddress(group), group, false, funct_type, comm_objects, ets_coll, existing_comm_obj, has_multiple);
        }
        /// <summary>
        /// Links a numeric group to a communication object and returns that object, with ets_coll
        /// keyed by the uint group. Without existing_comm_obj it reuses a matching object or
        /// creates one; with it, that object is attached to the group and marked as shared. A
        /// telegram-type mismatch throws.
        /// </summary>
        public static CommunicationObject KnxGroupIntoCommObjExt(GenericComponent instance, uint group, string group_str, bool read_at_startup, CommunicationObject.ObjFunctionType funct_type,
                            ArrayList comm_objects, Hashtable ets_coll, CommunicationObject existing_comm_obj = null, bool has_multiple = false)
        {
            if (ets_coll.Contains(group))
            {
                KNXObject knx_value = (KNXObject)ets_coll[group];

                KNXTelegramType knx_type = KNXObject.fromFunctType(funct_type);
                if (knx_value.type != knx_type)
                {
                    string hierarchicalDescription = string.Empty;
                    if(instance != null)
                    {
                        hierarchicalDescription = instance?.GetHierarchicalDescription();
                    }
                    string message = string.Format(Resources.strings.CompilationError, knx_value.group, hierarchicalDescription);
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendLine();
                    sb.AppendLine(message);
                    throw new Exception(sb.ToString());
                }
                // The read-at-startup setting is passed to the group on every call that reaches an
                // existing group.
                knx_value.setReadAtStartup(read_at_startup);

                if(existing_comm_obj == null)
                {
                    // When has_multiple is true the search is skipped, so a fresh object is always
                    // created.
                    if (!has_multiple)
                    {
                        foreach (CommunicationObject comm_obj in knx_value.comm_indexes)
                        {
                            // Multiple object must be unique in the XML and not linked to any other functional type.
                            bool canReuseCommObject = isEquivalentFunctionType(ref comm_obj._funct_type, funct_type) && !comm_obj._used_multiple;
                            if (canReuseCommObject)
                            {
                                return comm_obj;
                            }
                        }
                    }
                    CommunicationObject out_value = new CommunicationObject();
                    out_value._type = getObjTypeForFunction(funct_type);
                    out_value._funct_type = funct_type;
                    out_value._index = comm_objects.Add(out_value);
                    knx_value.comm_indexes.Add(out_value);
                    return out_value;
                }

                // The shared object is attached once only, so linking the same group twice does
                // not duplicate it in comm_indexes.
                if (!knx_value.comm_indexes.Contains(existing_comm_obj))
                {
                    knx_value.comm_indexes.Add(existing_comm_obj);
                }
                // The mark stops the reuse search above from returning this object for ordinary
                // uses.
                existing_comm_obj._used_multiple = true;
                return existing_comm_obj;
            }
            else
            {
                // First use of a group: store both its text and raw forms, with index equal to the
                // current group count.
                KNXObject ref_value = new KNXObject();
                ref_value.index = ets_coll.Count;
                ref_value.group = group_str;
                ref_value.group_raw = group;
                ref_value.setReadAtStartup(read_at_startup);


                CommunicationObject out_value;
                if (existing_comm_obj == null)
                {
                    out_value = new CommunicationObject();
                    out_value._type = getObjTypeForFunction(funct_type);
                    out_value._funct_type = funct_type;
                    out_value._index = comm_objects.Add(out_value);
                } else
                {
                    // A supplied object is reused as is: it is not added to comm_objects again,
                    // only marked shared.
                    out_value = existing_comm_obj;
                    out_value._used_multiple = true;
                }
                

                // The group's telegram type comes from the function type of the object actually
                // attached, which may be the supplied shared one.
                ref_value.type = KNXObject.fromFunctType(out_value._funct_type);
                ref_value.comm_indexes.Add(out_value);
                ets_coll.Add(group, ref_value);

                return out_value;
            }
        }

        /// <summary>
        /// Chooses the object category from the function type: the cdz_ group gives COMFORT, the
        /// long list gives TIMEANDLOGIC, and any other type gives EIBKNX; e.g. rgb_R gives
        /// TIMEANDLOGIC while rgb_4byte_fb, absent from both lists, gives EIBKNX.
        /// </summary>
        public static CommunicationObject.ObjType getObjTypeForFunction(CommunicationObject.ObjFunctionType funct)
        {
            switch (funct)
            {
                case CommunicationObject.ObjFunctionType.cdz_mode:
                case CommunicationObject.ObjFunctionType.cdz_mode_fb:
                case CommunicationObject.ObjFunctionType.cdz_onoff:
                case CommunicationObject.ObjFunctionType.cdz_onoff_fb:
                case CommunicationObject.ObjFunctionType.cdz_fan:
                case CommunicationObject.ObjFunctionType.cdz_fan_fb:
                case CommunicationObject.ObjFunctionType.cdz_temp:
                case CommunicationObject.ObjFunctionType.cdz_temp_fb:
                    {
                        return CommunicationObject.ObjType.COMFORT;
                    }
                case CommunicationObject.ObjFunctionType.sec_sensor_bit:
                case CommunicationObject.ObjFunctionType.sec_part_status_bit:
                case CommunicationObject.ObjFunctionType.sec_part_status_byte:
                case CommunicationObject.ObjFunctionType.sec_part_cmd_bit:
                case CommunicationObject.ObjFunctionType.sec_part_cmd_byte:
                case CommunicationObject.ObjFunctionType.logic_bit:
                case CommunicationObject.ObjFunctionType.rgb_on_off:
                case CommunicationObject.ObjFunctionType.rgb_on_off_fb:
                case CommunicationObject.ObjFunctionType.rgb_R:
                case CommunicationObject.ObjFunctionType.rgb_G:
                case CommunicationObject.ObjFunctionType.rgb_B:
                case CommunicationObject.ObjFunctionType.rgb_R_fb:
                case CommunicationObject.ObjFunctionType.rgb_G_fb:
                case CommunicationObject.ObjFunctionType.rgb_B_fb:
                case CommunicationObject.ObjFunctionType.sonos_bit:
                case CommunicationObject.ObjFunctionType.gen_gw_bit:
                case CommunicationObject.ObjFunctionType.gen_gw_byte:
                case CommunicationObject.ObjFunctionType.gen_gw_2byte:
                case CommunicationObject.ObjFunctionType.gen_gw_4byte:
                case CommunicationObject.ObjFunctionType.scenery_recall:
                case CommunicationObject.ObjFunctionType.logic_byte:
                case CommunicationObject.ObjFunctionType.logic_2byte:
                case CommunicationObject.ObjFunctionType.logic_4byte:
                case CommunicationObject.ObjFunctionType.gen_gw_2bytesigned:
                case CommunicationObject.ObjFunctionType.gen_gw_2byteunsigned:
                case CommunicationObject.ObjFunctionType.gen_gw_4bytesigned:
                case CommunicationObject.ObjFunctionType.gen_gw_4byteunsigned:
                case CommunicationObject.ObjFunctionType.logic_2bytesigned:
                case CommunicationObject.ObjFunctionType.logic_2byteunsigned:
                case CommunicationObject.ObjFunctionType.logic_4bytesigned:
                case CommunicationObject.ObjFunctionType.logic_4byteunsigned:
                case CommunicationObject.ObjFunctionType.scenery_recall_byte:
                case CommunicationObject.ObjFunctionType.gen_gw_bytesigned:
                case CommunicationObject.ObjFunctionType.gen_gw_14byte:
                case CommunicationObject.ObjFunctionType.gen_gw_step:
                case CommunicationObject.ObjFunctionType.rgb_3byte:
                case CommunicationObject.ObjFunctionType.rgb_3byte_fb:
                case CommunicationObject.ObjFunctionType.logic_8bytesunisgnedint:
                case CommunicationObject.ObjFunctionType.logic_6bytemeter:
                case CommunicationObject.ObjFunctionType.gen_gw_8bytesunisgnedint:
                case CommunicationObject.ObjFunctionType.gen_gw_6bytemeter:
                case CommunicationObject.ObjFunctionType.rgb_W:
                case CommunicationObject.ObjFunctionType.rgb_L:
                case CommunicationObject.ObjFunctionType.rgb_W_fb:
                case CommunicationObject.ObjFunctionType.rgb_L_fb:
                case CommunicationObject.ObjFunctionType.gen_gw_4bits_unsigned:
                case CommunicationObject.ObjFunctionType.gen_gw_6bytes_unsigned:
                case CommunicationObject.ObjFunctionType.gen_gw_date:
                case CommunicationObject.ObjFunctionType.gen_gw_time:
                case CommunicationObject.ObjFunctionType.gen_gw_8bytesfloatsarray:
                    {
                        return CommunicationObject.ObjType.TIMEANDLOGIC;
                    }
                default:
                    {
                        return CommunicationObject.ObjType.EIBKNX;
                    }
            }
        }

        /// <summary>
        /// When the Comm objects must be shared, there can be some cases where a 
        /// Read functional type should work with a Write object (but not the opposite),
        /// or where 2 different functional types should be exactly the same, like rgb_red and rgb_red_fb
        /// Use this method to create multiple functional types of the same object, but to keep
        /// the De-duplication for non-multiple functional types
        /// </summary>
        public static bool isEquivalentFunctionType(ref CommunicationObject.ObjFunctionType previous_funct_type, CommunicationObject.ObjFunctionType new_funct_type)
        {
            // Types that differ are never equivalent, so e.g. rgb_R and rgb_R_fb always get
            // separate objects here.
            if (previous_funct_type != new_funct_type)
            {
                return false;
            }
            // For an identical type the result is false for every listed type, so each such use
            // gets its own object, e.g. two logic_bit uses of one group; any unlisted type such as
            // rgb_R returns true and shares.
            switch (previous_funct_type)
            {
                case CommunicationObject.ObjFunctionType.cdz_mode:
                case CommunicationObject.ObjFunctionType.cdz_mode_fb:
                case CommunicationObject.ObjFunctionType.cdz_onoff:
                case CommunicationObject.ObjFunctionType.cdz_onoff_fb:
                case CommunicationObject.ObjFunctionType.cdz_fan:
                case CommunicationObject.ObjFunctionType.cdz_fan_fb:
                case CommunicationObject.ObjFunctionType.cdz_temp:
                case CommunicationObject.ObjFunctionType.cdz_temp_fb:
                    {
                        return false;
                    }
                case CommunicationObject.ObjFunctionType.rgb_R_fb:
                case CommunicationObject.ObjFunctionType.rgb_G_fb:
                case CommunicationObject.ObjFunctionType.rgb_B_fb:
                case CommunicationObject.ObjFunctionType.rgb_3byte_fb:
                case CommunicationObject.ObjFunctionType.rgb_L_fb:
                case CommunicationObject.ObjFunctionType.rgb_4byte_fb:
                case CommunicationObject.ObjFunctionType.rgb_6bytes_xy_fb:
                    {
                        return false;
                    }
                case CommunicationObject.ObjFunctionType.logic_bit:
                case CommunicationObject.ObjFunctionType.sonos_bit:
                case CommunicationObject.ObjFunctionType.gen_gw_bit:
                case CommunicationObject.ObjFunctionType.gen_gw_byte:
                case CommunicationObject.ObjFunctionType.gen_gw_2byte:
                case CommunicationObject.ObjFunctionType.gen_gw_4byte:
                case CommunicationObject.ObjFunctionType.scenery_recall:
                case CommunicationObject.ObjFunctionType.logic_byte:
                case CommunicationObject.ObjFunctionType.logic_2byte:
                case CommunicationObject.ObjFunctionType.logic_4byte:
                case CommunicationObject.ObjFunctionType.gen_gw_2bytesigned:
                case CommunicationObject.ObjFunctionType.gen_gw_2byteunsigned:
                case CommunicationObject.ObjFunctionType.gen_gw_4bytesigned:
                case CommunicationObject.ObjFunctionType.gen_gw_4byteunsigned:
                case CommunicationObject.ObjFunctionType.logic_2bytesigned:
                case CommunicationObject.ObjFunctionType.logic_2byteunsigned:
                case CommunicationObject.ObjFunctionType.logic_4bytesigned:
                case CommunicationObject.ObjFunctionType.logic_4byteunsigned:
                case CommunicationObject.ObjFunctionType.scenery_recall_byte:
                case CommunicationObject.ObjFunctionType.gen_gw_bytesigned:
                case CommunicationObject.ObjFunctionType.gen_gw_14byte:
                case CommunicationObject.ObjFunctionType.gen_gw_step:
                case CommunicationObject.ObjFunctionType.logic_8bytesunisgnedint:
                case CommunicationObject.ObjFunctionType.logic_6bytemeter:
                case CommunicationObject.ObjFunctionType.gen_gw_8bytesunisgnedint:
                case CommunicationObject.ObjFunctionType.gen_gw_6bytemeter:
                case CommunicationObject.ObjFunctionType.gen_gw_4bits_unsigned:
                case CommunicationObject.ObjFunctionType.gen_gw_6bytes_unsigned:
                case CommunicationObject.ObjFunctionType.gen_gw_date:
                case CommunicationObject.ObjFunctionType.gen_gw_time:
                case CommunicationObject.ObjFunctionType.gen_gw_8bytesfloatsarray:
                    {
                        return false;
                    }
                default:
                    {
                        return true;
                    }
            }
        }

        /// <summary>
        /// Bumps a trailing "(n)" counter, e.g. "Light (2)" becomes "Light (3)"; with no counter it
        /// appends " (1)", so "Light" becomes "Light (1)".
        /// </summary>
        public static string GetNewNameForNode(string currentName)
        {
            var regexPad = new Regex(@"\((\d+)\)$");
            Match match = regexPad.Match(currentName);
            if (match.Success)
            {
                // The captured text is read from the last capture of the match with its
                // parentheses stripped.
                string parsedValue = match.Captures[match.Captures.Count - 1].Value.Replace("(", "").Replace(")", "");
                // Digits too large for int fail to parse, so "X (99999999999)" falls through and
                // becomes "X (99999999999) (1)".
                if (int.TryParse(parsedValue, out int parsedIndex))
                {
                    // String.Replace swaps every occurrence of that "(n)" text in the name, not
                    // only the trailing one.
                    return currentName.Replace("(" + parsedValue + ")", string.Format("({0})", parsedIndex + 1));
                }
            }
            return currentName + " (1)";
        }

        /// <summary>
        /// Returns sourceName if unused; otherwise strips one whitespace-prefixed " (n)" suffix and
        /// tries n = 1, 2, ... until a free name is found. With used names {"Lamp", "Lamp (1)"},
        /// source "Lamp (1)" gives base "Lamp" and then "Lamp (2)"; how names are compared depends
        /// on usedNames' own comparer.
        /// </summary>
        public static string GetUniqueNameForCopy(string sourceName, ICollection<string> usedNames)
        {
            if (sourceName == null)
            {
                sourceName = string.Empty;
            }

            if (!usedNames.Contains(sourceName))
            {
                return sourceName;
            }

            // The suffix is removed only when whitespace precedes it, so "Lamp(1)" keeps its
            // counter and gets a second one.
            string baseName = System.Text.RegularExpressions.Regex.Replace(sourceName, @"\s\(\d+\)$", string.Empty);
            int objectCopyIndex = 1;
            string candidateName = string.Format("{0} ({1})", baseName, objectCopyIndex);

            while (usedNames.Contains(candidateName))
            {
                objectCopyIndex++;
                candidateName = string.Format("{0} ({1})", baseName, objectCopyIndex);
            }

            return candidateName;
        }

        /// <summary>
        /// Collects, as an ordinal set, one attribute's values from the direct element children of
        /// container and, for children named nestedContainerName, from their element children one
        /// level down; a null container gives an empty set.
        /// </summary>
        public static HashSet<string> GetChildAttributeValues(XmlNode container, string attributeName, string nestedContainerName = null)
        {
            HashSet<string> values = new HashSet<string>(StringComparer.Ordinal);
            if (container == null)
            {
                return values;
            }

            foreach (XmlNode childNode in container.ChildNodes)
            {
                // Text, comment and other non-element nodes are skipped.
                if (!(childNode is XmlElement childElement))
                {
                    continue;
                }

                if (childElement.HasAttribute(attributeName))
                {
                    // Duplicate values collapse in the set, and values differing only in case stay
                    // separate because the comparer is ordinal.
                    values.Add(childElement.GetAttribute(attributeName));
                }

                // With no nested name given, only direct children are scanned.
                if (nestedContainerName == null || childElement.Name != nestedContainerName)
                {
                    continue;
                }

                foreach (XmlNode nestedChildNode in childElement.ChildNodes)
                {
                    if (!(nestedChildNode is XmlElement nestedChildElement))
                    {
                        continue;
                    }

                    if (nestedChildElement.HasAttribute(attributeName))
                    {
                        values.Add(nestedChildElement.GetAttribute(attributeName));
                    }
                }
            }

            return values;
        }
    }
}
