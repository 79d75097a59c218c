/*
 * Keeps the application's general preferences as text attributes on one XML root element, held in
 * a static document and rewritten to disk by every setter. Startup either loads an existing file
 * through SetApplicationSettingsXmlDocument, which adds any absent attribute with its default via
 * AlignAttributes, or, when that reports failure, builds a fresh file with
 * CreateApplicationSettingsXmlDocument. One of the two must succeed before most getters and
 * setters run, since they dereference the static document without a null check. Getters parse
 * attribute text into ints, "1"-only booleans or enum casts, falling back to a fixed default when
 * parsing fails. Login, credential and recovery members pass straight through to
 * WindowsRegistryWrapper, and TryResetAllSettings deletes the file, clears those keys and
 * recreates defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using Utils;

namespace commComponents
{
    /// <summary>
    /// All state is static, so there is one settings document and one save path per process, and
    /// every member reads or writes that same instance.
    /// </summary>
    public static class ApplicationSettings
    {
        /// <summary>
        /// Root element name, used only when a new file is created; loading does not check the
        /// root's name, and every accessor reaches the root through the document's first child
        /// instead.
        /// </summary>
        public static string GeneralSettingsXmlNodeName = "Settings";
        /// <summary>
        /// These strings are the literal attribute names written to disk; changing one makes
        /// existing files lose that value, because AlignAttributes would then add the new name with
        /// its default and leave the old attribute in place.
        /// </summary>
        public static string StartupXmlAttributeName = "startup";
        public static string StartupProjectXmlAttributeName = "startup_project";
        public static string RightPanelSplitterDistanceXmlAttributeName = "right_panel_splitter_distance";
        public static string OptimizeProjectsLoadingXmlAttributeName = "optimize_projects";
        public static string AmountOfLoadingProjectsXmlAttributeName = "amount_of_loading_projects";
        public static string OrderByXmlAttributeName = "order_by";
        public static string SortingOrderXmlAttributeName = "sorting_order";
        public static string DisplayScreenshotsXmlAttributeName = "display_screenshots";
        /// <summary>
        /// Used as an attribute name like the fields around it; the string, not the field name, is
        /// what files contain and must match.
        /// </summary>
        public static string CollapseTreeNodesAfterSelection = "collpase_tree_nodes_after_selection";
        public static string SelectNodesOnExpand = "select_nodes_on_expand";
        public static string TakeScreenshotsWhenXmlAttributeName = "take_screenshots_when";
        public static string PromptRenameTranslatorLabelXmlAttributeName = "prompt_rename_translator_label";
        public static string TransparentOnLostFocusXmlAttributeName = "transparent_on_lost_focus";
        public static string StartPositionXmlAttributeName = "start_position";
        public static string OnImportXmlAttribute = "on_import_xml_attribute";
        public static string PropertyOrderXmlAttribute = "property_order";
        public static string CloseAddObjectWindowOnDoubleClick = "close_add_object_window_on_double_click";

        /// <summary>
        /// The three autosave attributes are written together by SetAutoSave, which assigns each
        /// Value directly and therefore needs all three to exist.
        /// </summary>
        public static string AutosaveStatusXmlAttributeName = "autosave_status";
        public static string AutosaveTimeXmlAttributeName = "autosave_time";
        public static string AutosaveTargetXmlAttribute = "autosave_target";
        /// <summary>
        /// Grid values are read by name through GetGridLayoutValue and written together by
        /// SetGridLayoutValues.
        /// </summary>
        public static string GridRowsXmlAttributeName = "grid_rows";
        public static string GridColsXmlAttributeName = "grid_cols";
        public static string GridHSpacingXmlAttributeName = "grid_h_spacing";
        public static string GridVSpacingXmlAttributeName = "grid_v_spacing";
        /// <summary>
        /// Holds project entries joined with ';'; GetPinnedProjects splits them back apart.
        /// </summary>
        public static string PinnedProjectsXmlAttributeName = "pinned_projects";
        public static string PinnedProjectsCollapsedXmlAttributeName = "pinned_projects_collapsed";

        /// <summary>
        /// Null until CreateApplicationSettingsXmlDocument or a successful
        /// SetApplicationSettingsXmlDocument, and reset to null when loading fails.
        /// </summary>
        private static XmlDocument GeneralSettingsXmlDocument;
        /// <summary>
        /// Target of every Save; set only after a successful create or load, so a failed load
        /// leaves the previous path in place.
        /// </summary>
        private static string GeneralSettingsXmlDocumentFilePath;

        /// <summary>
        /// Each enum is stored as its integer text, e.g. EmptyEnvironment as "0"; renumbering
        /// members changes what existing files mean, and getters cast any parsed integer without a
        /// range check, so a stored "5" yields a value with no named member.
        /// </summary>
        public enum OnStartupOpen
        {
            EmptyEnvironment = 0,
            LastOpenProject = 1
        }

        /// <summary>
        /// The creation default "2" maps to LastUpdate, which is also the getter's fallback.
        /// </summary>
        public enum OrderBy
        {
            Name = 0,
            Comment = 1,
            LastUpdate = 2
        }

        public enum SortingOrder
        {
            Ascending = 0,
            Descending = 1
        }

        public enum TakeScreenshotsWhen
        {
            CloseProject = 0,
            SaveProject = 1
        }

        public enum StartPosition
        {
            RememberLocation = 0,
            AlwaysCenterScreen = 1
        }

        public enum OnImport
        {
            AlwaysAsNewProject = 0,
            OpenIfAlreadyExist = 1,
        }

        public enum PropertyOrder
        {
            Categorized = 0,
            Listed = 1,
            Alphabetical = 2,
        }

        /// <summary>
        /// Creation and AlignAttributes both store Backup, written as "0".
        /// </summary>
        public enum AutoSaveTarget
        {
            Backup = 0,
            Project = 1
        }

        /// <summary>
        /// Builds a document holding only the root element, sets every known attribute to its
        /// default, saves it to settingsFilePath and makes that path the save target; Save replaces
        /// any file already at that path.
        /// </summary>
        public static void CreateApplicationSettingsXmlDocument(string settingsFilePath)
        {
            GeneralSettingsXmlDocument = new XmlDocument();
            // Parsing "<Settings></Settings>" gives a document whose first child is the root
            // element, the node every accessor reaches through FirstChild.
            GeneralSettingsXmlDocument.LoadXml("<" + GeneralSettingsXmlNodeName + "></" + GeneralSettingsXmlNodeName + ">");

            // The cast succeeds because the freshly parsed document's only child is the root
            // element.
            var _rootNode = (XmlElement)GeneralSettingsXmlDocument.FirstChild;

            _rootNode.SetAttribute(StartupXmlAttributeName, "0");
            _rootNode.SetAttribute(StartupProjectXmlAttributeName, string.Empty);
            // The splitter default comes from commonDefs at creation time rather than from a
            // literal; only the percentage out value is written.
            commonDefs.GetMainWindowRightPanelSplitterDistancePercentage(out var rightPanelSplitterDistancePercentage, out var rightPanelSplitterDistance);
            _rootNode.SetAttribute(RightPanelSplitterDistanceXmlAttributeName, rightPanelSplitterDistancePercentage);
            _rootNode.SetAttribute(OptimizeProjectsLoadingXmlAttributeName, "1");
            _rootNode.SetAttribute(AmountOfLoadingProjectsXmlAttributeName, "15");
            _rootNode.SetAttribute(OrderByXmlAttributeName, "2");
            _rootNode.SetAttribute(SortingOrderXmlAttributeName, "0");
            _rootNode.SetAttribute(CollapseTreeNodesAfterSelection, "0");
            _rootNode.SetAttribute(SelectNodesOnExpand, "0");
            _rootNode.SetAttribute(DisplayScreenshotsXmlAttributeName, "1");
            _rootNode.SetAttribute(TakeScreenshotsWhenXmlAttributeName, "0");
            _rootNode.SetAttribute(TransparentOnLostFocusXmlAttributeName, "1");
            _rootNode.SetAttribute(StartPositionXmlAttributeName, "0");
            _rootNode.SetAttribute(CloseAddObjectWindowOnDoubleClick, "1");
            _rootNode.SetAttribute(OnImportXmlAttribute, "0");
            _rootNode.SetAttribute(PropertyOrderXmlAttribute, "0");
            _rootNode.SetAttribute(PromptRenameTranslatorLabelXmlAttributeName, "1");
            _rootNode.SetAttribute(AutosaveStatusXmlAttributeName, "1");
            // Writes "0", the integer value of AutoSaveTarget.Backup.
            _rootNode.SetAttribute(AutosaveTargetXmlAttribute, ((int)AutoSaveTarget.Backup).ToString());
            _rootNode.SetAttribute(AutosaveTimeXmlAttributeName, "30");
            _rootNode.SetAttribute(GridRowsXmlAttributeName, "0");
            _rootNode.SetAttribute(GridColsXmlAttributeName, "4");
            _rootNode.SetAttribute(GridHSpacingXmlAttributeName, "10");
            _rootNode.SetAttribute(GridVSpacingXmlAttributeName, "10");
            _rootNode.SetAttribute(PinnedProjectsXmlAttributeName, string.Empty);
            _rootNode.SetAttribute(PinnedProjectsCollapsedXmlAttributeName, "0");

            // Saved before the path is recorded, so if Save throws the field keeps its former
            // path.
            GeneralSettingsXmlDocument.Save(settingsFilePath);
            GeneralSettingsXmlDocumentFilePath = settingsFilePath;
        }

        /// <summary>
        /// An attribute must be created by the document it will join; creating it from xDocument
        /// lets AlignAttributes append it to that document's root without an ownership error.
        /// </summary>
        private static XmlAttribute AlignAttribute(XmlDocument xDocument, string name, string defaultValue)
        {
            var newAttribute = xDocument.CreateAttribute(name);
            newAttribute.Value = defaultValue;
            return newAttribute;
        }

        /// <summary>
        /// Adds each known attribute with its default when absent; existing values are kept even if
        /// they do not parse.
        /// </summary>
        private static XmlDocument AlignAttributes(XmlDocument xDocument)
        {
            // Each block checks one name on the first child and appends a default only when it is
            // absent; the defaults match CreateApplicationSettingsXmlDocument. The additions stay
            // in memory until some setter next saves the document.
            if (xDocument.FirstChild.Attributes[StartupXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, StartupXmlAttributeName, "0"));
            }
            if (xDocument.FirstChild.Attributes[StartupProjectXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, StartupProjectXmlAttributeName, string.Empty));
            }
            if (xDocument.FirstChild.Attributes[RightPanelSplitterDistanceXmlAttributeName] == null)
            {
                // Computed only when the attribute is missing, so a stored percentage is never
                // replaced by the commonDefs value.
                commonDefs.GetMainWindowRightPanelSplitterDistancePercentage(out var rightPanelSplitterDistancePercentage, out var rightPanelSplitterDistance);
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, RightPanelSplitterDistanceXmlAttributeName, rightPanelSplitterDistancePercentage));
            }
            if (xDocument.FirstChild.Attributes[OptimizeProjectsLoadingXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, OptimizeProjectsLoadingXmlAttributeName, "1"));
            }
            if (xDocument.FirstChild.Attributes[AmountOfLoadingProjectsXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, AmountOfLoadingProjectsXmlAttributeName, "15"));
            }
            if (xDocument.FirstChild.Attributes[OrderByXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, OrderByXmlAttributeName, "2"));
            }
            if (xDocument.FirstChild.Attributes[SortingOrderXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, SortingOrderXmlAttributeName, "0"));
            }
            if (xDocument.FirstChild.Attributes[DisplayScreenshotsXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, DisplayScreenshotsXmlAttributeName, "1"));
            }
            if (xDocument.FirstChild.Attributes[TakeScreenshotsWhenXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, TakeScreenshotsWhenXmlAttributeName, "0"));
            }
            if (xDocument.FirstChild.Attributes[PromptRenameTranslatorLabelXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, PromptRenameTranslatorLabelXmlAttributeName, "1"));
            }
            if (xDocument.FirstChild.Attributes[CollapseTreeNodesAfterSelection] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, CollapseTreeNodesAfterSelection, "0"));
            }
            if (xDocument.FirstChild.Attributes[SelectNodesOnExpand] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, SelectNodesOnExpand, "0"));
            }
			if (xDocument.FirstChild.Attributes[TransparentOnLostFocusXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, TransparentOnLostFocusXmlAttributeName, "1"));
            }
            if (xDocument.FirstChild.Attributes[StartPositionXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, StartPositionXmlAttributeName, "0"));
            }
            if (xDocument.FirstChild.Attributes[OnImportXmlAttribute] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, OnImportXmlAttribute, "0"));
            }
            if (xDocument.FirstChild.Attributes[PropertyOrderXmlAttribute] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, PropertyOrderXmlAttribute, "0"));
            }
            if (xDocument.FirstChild.Attributes[CloseAddObjectWindowOnDoubleClick] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, CloseAddObjectWindowOnDoubleClick, "1"));
            }
            if (xDocument.FirstChild.Attributes[AutosaveStatusXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, AutosaveStatusXmlAttributeName, "1"));
            }
            if (xDocument.FirstChild.Attributes[AutosaveTargetXmlAttribute] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, AutosaveTargetXmlAttribute, ((int)AutoSaveTarget.Backup).ToString()));
            }
            if (xDocument.FirstChild.Attributes[AutosaveTimeXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, AutosaveTimeXmlAttributeName, "30"));
            }
            if (xDocument.FirstChild.Attributes[GridRowsXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, GridRowsXmlAttributeName, "0"));
            }
            if (xDocument.FirstChild.Attributes[GridColsXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, GridColsXmlAttributeName, "4"));
            }
            if (xDocument.FirstChild.Attributes[GridHSpacingXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, GridHSpacingXmlAttributeName, "10"));
            }
            if (xDocument.FirstChild.Attributes[GridVSpacingXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, GridVSpacingXmlAttributeName, "10"));
            }
            if (xDocument.FirstChild.Attributes[PinnedProjectsXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, PinnedProjectsXmlAttributeName, string.Empty));
            }
            if (xDocument.FirstChild.Attributes[PinnedProjectsCollapsedXmlAttributeName] == null)
            {
                xDocument.FirstChild.Attributes.Append(AlignAttribute(xDocument, PinnedProjectsCollapsedXmlAttributeName, "0"));
            }
            // Returns the same instance it received, now carrying every known attribute.
            return xDocument;
        }

        /// <summary>
        /// Unlike most getters this one tolerates a missing document and returns an empty list.
        /// Splitting on ';' with RemoveEmptyEntries turns "a;;b;" into ["a","b"], and a blank or
        /// whitespace-only value yields an empty list.
        /// </summary>
        public static List<string> GetPinnedProjects()
        {
            var rootNode = GeneralSettingsXmlDocument?.FirstChild;
            // The null-conditional covers both an unloaded document and a first child that has no
            // attribute collection.
            if (rootNode?.Attributes == null) return new List<string>();
            
            var attrib = rootNode.Attributes[PinnedProjectsXmlAttributeName];
            if (attrib != null && !string.IsNullOrWhiteSpace(attrib.Value))
            {
                return new List<string>(attrib.Value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            }
            return new List<string>();
        }

        /// <summary>
        /// Entries are joined with ';', and a null sequence stores an empty string; entries must
        /// not contain ';' themselves to read back unchanged. Returns without saving when no
        /// document is loaded.
        /// </summary>
        public static void SetPinnedProjects(IEnumerable<string> pinnedProjects)
        {
            var rootNode = GeneralSettingsXmlDocument?.FirstChild;
            if (rootNode == null) return;
            
            string value = pinnedProjects != null ? string.Join(";", pinnedProjects) : string.Empty;
            var attrib = rootNode.Attributes[PinnedProjectsXmlAttributeName];
            
            // Adds the attribute when absent, otherwise overwrites it; most setters below repeat
            // this add-or-overwrite step before saving.
            if (attrib == null)
            {
                ((XmlElement)rootNode).SetAttribute(PinnedProjectsXmlAttributeName, value);
            }
            else
            {
                attrib.Value = value;
            }
            // Writes the whole document, not only this attribute, to the path from the last create
            // or load.
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Only the exact text "1" reads as collapsed; a missing document, a missing attribute or
        /// any other text gives false.
        /// </summary>
        public static bool GetPinnedProjectsCollapsed()
        {
            var rootNode = GeneralSettingsXmlDocument?.FirstChild;
            if (rootNode?.Attributes == null) return false;
            
            var attrib = rootNode.Attributes[PinnedProjectsCollapsedXmlAttributeName];
            return attrib != null && attrib.Value == "1";
        }

        public static void SetPinnedProjectsCollapsed(bool collapsed)
        {
            var rootNode = GeneralSettingsXmlDocument?.FirstChild;
            if (rootNode == null) return;
            
            string value = collapsed ? "1" : "0";
            var attrib = rootNode.Attributes[PinnedProjectsCollapsedXmlAttributeName];
            
            if (attrib == null)
            {
                ((XmlElement)rootNode).SetAttribute(PinnedProjectsCollapsedXmlAttributeName, value);
            }
            else
            {
                attrib.Value = value;
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Requires a loaded document; a missing attribute or a non-integer value falls back to
        /// AlwaysAsNewProject, while any integer is cast as it stands.
        /// </summary>
        public static OnImport GetOnImportAction()
        {
            var attrib = GeneralSettingsXmlDocument.FirstChild.Attributes[OnImportXmlAttribute];
            if (attrib != null)
            {
                // TryParse rejects empty text or text such as "1.0", which then lands on the
                // default below.
                if (int.TryParse(attrib.Value, out var onImportAction))
                {
                    return (OnImport)onImportAction;
                }
            }

            return OnImport.AlwaysAsNewProject;
        }

        public static void SetOnImportAction(OnImport onImportAction)
        {
            var onImportAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[OnImportXmlAttribute];
            if (onImportAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(OnImportXmlAttribute, ((int)onImportAction).ToString());
            }
            else
            {
                onImportAttribute.Value = ((int)onImportAction).ToString();
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Same parse-or-default pattern as GetOnImportAction, with Categorized (the creation
        /// default "0") as fallback.
        /// </summary>
        public static PropertyOrder GetPropertyOrder()
        {
            var attrib = GeneralSettingsXmlDocument.FirstChild.Attributes[PropertyOrderXmlAttribute];
            if (attrib != null)
            {
                if (int.TryParse(attrib.Value, out var propertyOrder))
                {
                    return (PropertyOrder)propertyOrder;
                }
            }

            return PropertyOrder.Categorized;
        }

        public static void SetPropertyOrder(PropertyOrder propOrder)
        {
            var propertyOrderAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[PropertyOrderXmlAttribute];
            if (propertyOrderAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(PropertyOrderXmlAttribute, ((int)propOrder).ToString());
            }
            else
            {
                propertyOrderAttribute.Value = ((int)propOrder).ToString();
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Returns true when the caller must create a new file and false when loading worked. Any
        /// exception counts as failure: a missing file, malformed XML, or a first child that is not
        /// an element, whose null Attributes makes AlignAttributes throw.
        /// </summary>
        public static bool SetApplicationSettingsXmlDocument(string settingsFilePath)
        {
            bool isCreateNewGeneralSettingsFileRequired = false;

            try
            {
                // The new instance replaces the previous document before Load runs, so a failed
                // load discards the old settings; the catch then sets the field to null.
                GeneralSettingsXmlDocument = new XmlDocument();
                GeneralSettingsXmlDocument.Load(settingsFilePath);
                GeneralSettingsXmlDocument = AlignAttributes(GeneralSettingsXmlDocument);
                // Recorded only after loading and alignment both succeed.
                GeneralSettingsXmlDocumentFilePath = settingsFilePath;
            }
            catch
            {
                GeneralSettingsXmlDocument = null;
                isCreateNewGeneralSettingsFileRequired = true;
            }

            return isCreateNewGeneralSettingsFileRequired;
        }

        /// <summary>
        /// Indexes Value directly, relying on creation or AlignAttributes to have added the
        /// attribute; without it the call throws rather than defaulting.
        /// </summary>
        public static OnStartupOpen GetStartUpOpenSetting()
        {
            if (int.TryParse(GeneralSettingsXmlDocument.FirstChild.Attributes[StartupXmlAttributeName].Value, out var onStartupOpen))
            {
                return (OnStartupOpen)onStartupOpen;
            }

            return OnStartupOpen.EmptyEnvironment;
        }

        public static void SetStartUpOpenSetting(OnStartupOpen onStartupOpen)
        {
            var startupAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[StartupXmlAttributeName];
            if (startupAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(StartupXmlAttributeName, ((int)onStartupOpen).ToString());
            }
            else
            {
                startupAttribute.Value = ((int)onStartupOpen).ToString();
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Reports true only when the stored path names an existing file. The default empty string
        /// fails File.Exists, giving false with an empty out value, which is set first so it is
        /// defined on every return.
        /// </summary>
        public static bool TryGetStartupProject(out string startUpProjectFilePath)
        {
            startUpProjectFilePath = string.Empty;

            var startupProjectAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[StartupProjectXmlAttributeName];
            if (File.Exists(startupProjectAttribute.Value))
            {
                startUpProjectFilePath = startupProjectAttribute.Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stores the path text as given without checking it; TryGetStartupProject checks existence
        /// on read.
        /// </summary>
        public static void SetStartupProject(string startupProjectFilePath)
        {
            var startupProjectAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[StartupProjectXmlAttributeName];
            if (startupProjectAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(StartupProjectXmlAttributeName, startupProjectFilePath);
            }
            else
            {
                startupProjectAttribute.Value = startupProjectFilePath;
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// True only for the exact text "1"; "0", "true" or anything else reads as false.
        /// </summary>
        public static bool GetOptimizeProjectsLoadingStatus()
        {
            return GeneralSettingsXmlDocument.FirstChild.Attributes[OptimizeProjectsLoadingXmlAttributeName].Value == "1";
        }

        public static void SetOptimizeProjectsLoadingStatus(bool status)
        {
            var optimizeProjectsLoadingAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[OptimizeProjectsLoadingXmlAttributeName]; ;
            if (optimizeProjectsLoadingAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(OptimizeProjectsLoadingXmlAttributeName, status ? "1" : "0");
            }
            else
            {
                optimizeProjectsLoadingAttribute.Value = status ? "1" : "0";
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// The fallback 15 equals the creation default, so an unparsable value behaves like a fresh
        /// file. No range check applies: a stored "0" or "-1" is returned as it stands.
        /// </summary>
        public static int GetAmountOfLoadingProjects()
        {
            if (int.TryParse(GeneralSettingsXmlDocument.FirstChild.Attributes[AmountOfLoadingProjectsXmlAttributeName].Value, out var result))
            {
                return result;
            }

            return 15;
        }

        public static void SetAmountOfLoadingProjects(int amountOfLoadingProjects)
        {
            var amountOfLoadingProjectsAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[AmountOfLoadingProjectsXmlAttributeName];
            if (amountOfLoadingProjectsAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(AmountOfLoadingProjectsXmlAttributeName, amountOfLoadingProjects.ToString());
            }
            else
            {
                amountOfLoadingProjectsAttribute.Value = amountOfLoadingProjects.ToString();
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        public static OrderBy GetCustomOrderBy()
        {
            if (int.TryParse(GeneralSettingsXmlDocument.FirstChild.Attributes[OrderByXmlAttributeName].Value, out var customOrderBy))
            {
                return (OrderBy)customOrderBy;
            }

            // order_by is restored by AlignAttributes, so this fallback covers an unparsable
            // value.
            return OrderBy.LastUpdate;
        }

        public static void SetCustomOrderBy(OrderBy orderBy)
        {
            var orderByAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[OrderByXmlAttributeName]; ;
            if (orderByAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(OrderByXmlAttributeName, ((int)orderBy).ToString());
            }
            else
            {
                orderByAttribute.Value = ((int)orderBy).ToString();
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        public static SortingOrder GetCustomSortingOrder()
        {
            if (int.TryParse(GeneralSettingsXmlDocument.FirstChild.Attributes[SortingOrderXmlAttributeName].Value, out var customSortingOrder))
            {
                return (SortingOrder)customSortingOrder;
            }

            return SortingOrder.Ascending;
        }

        public static void SetCustomSortingOrder(SortingOrder sortingOrder)
        {
            var sortingOrderAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[SortingOrderXmlAttributeName];
            if (sortingOrderAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(SortingOrderXmlAttributeName, ((int)sortingOrder).ToString());
            }
            else
            {
                sortingOrderAttribute.Value = ((int)sortingOrder).ToString();
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Same exact-"1" rule as GetOptimizeProjectsLoadingStatus.
        /// </summary>
        public static bool GetDislayScreenshotsStatus()
        {
            return GeneralSettingsXmlDocument.FirstChild.Attributes[DisplayScreenshotsXmlAttributeName].Value == "1" ? true : false;
        }

        public static void SetDisplayScreenshotsStatus(bool displayScreenshots)
        {
            var screenshotsAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[DisplayScreenshotsXmlAttributeName];
            if (screenshotsAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(DisplayScreenshotsXmlAttributeName, displayScreenshots ? "1" : "0");
            }
            else
            {
                screenshotsAttribute.Value = displayScreenshots ? "1" : "0";
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Fallback CloseProject matches the creation default "0".
        /// </summary>
        public static TakeScreenshotsWhen GetTakeScreenshotsWhen()
        {
            if (int.TryParse(GeneralSettingsXmlDocument.FirstChild.Attributes[TakeScreenshotsWhenXmlAttributeName].Value, out var takeScreenshotsWhen))
            {
                return (TakeScreenshotsWhen)takeScreenshotsWhen;
            }

            return TakeScreenshotsWhen.CloseProject;
        }

        public static void SetTakeScreenshotWhen(TakeScreenshotsWhen takeScreenshotsWhen)
        {
            var takeScreenshotsWhenAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[TakeScreenshotsWhenXmlAttributeName];
            if (takeScreenshotsWhenAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(TakeScreenshotsWhenXmlAttributeName, ((int)takeScreenshotsWhen).ToString());
            }
            else
            {
                takeScreenshotsWhenAttribute.Value = ((int)takeScreenshotsWhen).ToString();
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        public static void SetTransparentOnLostFocus(bool status)
        {
            var transparentOnLostFocusAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[TransparentOnLostFocusXmlAttributeName];
            if (transparentOnLostFocusAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(TransparentOnLostFocusXmlAttributeName, status ? "1" : "0");
            }
            else
            {
                transparentOnLostFocusAttribute.Value = status ? "1" : "0";
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Same exact-"1" rule; the creation default "1" reads as true.
        /// </summary>
        public static bool GetTransparentOnLostFocus()
        {
            return GeneralSettingsXmlDocument.FirstChild.Attributes[TransparentOnLostFocusXmlAttributeName].Value == "1";
        }

        public static void SetStartPosition(StartPosition startPosition)
        {
            var startPositionAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[StartPositionXmlAttributeName];
            if (startPositionAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(StartPositionXmlAttributeName, ((int)startPosition).ToString());
            }
            else
            {
                startPositionAttribute.Value = ((int)startPosition).ToString();
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Fallback RememberLocation matches the creation default "0".
        /// </summary>
        public static StartPosition GetStartPosition()
        {
            if (int.TryParse(GeneralSettingsXmlDocument.FirstChild.Attributes[StartPositionXmlAttributeName].Value, out var startPosition))
            {
                return (StartPosition)startPosition;
            }

            return StartPosition.RememberLocation;
        }

        /// <summary>
        /// Applies the new percentage to the window first, then persists it. decimal.ToInt32
        /// truncates toward zero, so 62.9 is applied as 62, while the attribute receives the
        /// decimal's own text.
        /// </summary>
        public static void SetRightPanelSplitterDistancePercentage(decimal rightPanelSplitterDistancePercentage)
        {
            commonDefs.SetMainWindowRightPanelSplitterDistance(commonDefs.GetMainWindowRightPanelSplitterDistance(decimal.ToInt32(rightPanelSplitterDistancePercentage)));

            var rightPanelSplitterDistanceAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[RightPanelSplitterDistanceXmlAttributeName];
            if (rightPanelSplitterDistanceAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(RightPanelSplitterDistanceXmlAttributeName, rightPanelSplitterDistancePercentage.ToString());
            }
            else
            {
                
                rightPanelSplitterDistanceAttribute.Value = rightPanelSplitterDistancePercentage.ToString();
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Parses the stored percentage and asks commonDefs for the matching distance, returned
        /// through the out parameter.
        /// </summary>
        public static int GetRightPanelSplitterDistancePercentage(out int rightPanelSplitterDistance)
        {
            if (int.TryParse(GeneralSettingsXmlDocument.FirstChild.Attributes[RightPanelSplitterDistanceXmlAttributeName].Value, out var rightPanelSplitterDistancePercentage))
            {
                rightPanelSplitterDistance = commonDefs.GetMainWindowRightPanelSplitterDistance(rightPanelSplitterDistancePercentage);
                return rightPanelSplitterDistancePercentage;
            }

            // When the stored text is not an integer, the fixed pair 333 and 60 is returned
            // without consulting commonDefs.
            rightPanelSplitterDistance = 333;
            return 60;
        }

        /// <summary>
        /// Writes Value directly, so the attribute must already exist; creation and AlignAttributes
        /// both add it.
        /// </summary>
        public static void SetCloseAddObjectWindowOnDoubleClick(bool status)
        {
            GeneralSettingsXmlDocument.FirstChild.Attributes[CloseAddObjectWindowOnDoubleClick].Value = status ? "1" : "0";
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        public static bool GetCloseAddObjectWindowOnDoubleClick()
        {
            return GeneralSettingsXmlDocument.FirstChild.Attributes[CloseAddObjectWindowOnDoubleClick].Value == "1" ? true : false;
        }

        public static bool GetCollapseTreeNodesAfterSelection()
        {
            return GeneralSettingsXmlDocument.FirstChild.Attributes[CollapseTreeNodesAfterSelection].Value == "1" ? true : false;
        }

        public static void SetCollapseTreeNodesAfterSelection(bool status)
        {
            var collapseTreeNodesAfterSelectionAttribute = GeneralSettingsXmlDocument.FirstChild.Attributes[CollapseTreeNodesAfterSelection];
            if (collapseTreeNodesAfterSelectionAttribute == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(CollapseTreeNodesAfterSelection, status ? "1" : "0");
            }
            else
            {
                collapseTreeNodesAfterSelectionAttribute.Value = status ? "1" : "0";
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        public static bool GetSelectNodesOnExpand()
        {
            return GeneralSettingsXmlDocument.FirstChild.Attributes[SelectNodesOnExpand].Value == "1" ? true : false;
        }

        public static void SetSelectNodesOnExpand(bool status)
        {
            var selectNodesOnExpand = GeneralSettingsXmlDocument.FirstChild.Attributes[SelectNodesOnExpand];
            if (selectNodesOnExpand == null)
            {
                ((XmlElement)GeneralSettingsXmlDocument.FirstChild).SetAttribute(SelectNodesOnExpand, status ? "1" : "0");
            }
            else
            {
                selectNodesOnExpand.Value = status ? "1" : "0";
            }
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// True only for the exact text "1".
        /// </summary>
        public static bool GetPromptStatusForRenameTranslatedLabel()
        {
            return GeneralSettingsXmlDocument.FirstChild.Attributes[PromptRenameTranslatorLabelXmlAttributeName].Value == "1" ? true : false;
        }

        /// <summary>
        /// Like SetCloseAddObjectWindowOnDoubleClick, this assigns Value directly and needs the
        /// attribute to exist.
        /// </summary>
        public static void SetPromptStatusForRenameTranslatedLabel(bool status)
        {
            GeneralSettingsXmlDocument.FirstChild.Attributes[PromptRenameTranslatorLabelXmlAttributeName].Value = status ? "1" : "0";
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Parsing is left to the GetAttributeAsBoolean extension with false as its default,
        /// whereas a new file stores "1".
        /// </summary>
        public static bool GetAutoSaveStatus()
        {
            return ((XmlElement)GeneralSettingsXmlDocument.FirstChild).GetAttributeAsBoolean(AutosaveStatusXmlAttributeName, false);
        }

        /// <summary>
        /// The helper's bool result chooses the path: on success the value is cast without a range
        /// check, otherwise Backup is returned.
        /// </summary>
        public static AutoSaveTarget GetAutoSaveTarget()
        {
            if (((XmlElement)GeneralSettingsXmlDocument.FirstChild).GetAttributeAsInt(AutosaveTargetXmlAttribute, out int autoSaveTargetValue, 0))
            {
                return (AutoSaveTarget)autoSaveTargetValue;
            }

            return AutoSaveTarget.Backup;
        }

        /// <summary>
        /// The helper's success flag is ignored; the method returns whatever it placed in
        /// autoSaveTime, given the default 30.
        /// </summary>
        public static int GetAutoSaveTime()
        {
            ((XmlElement)GeneralSettingsXmlDocument.FirstChild).GetAttributeAsInt(AutosaveTimeXmlAttributeName, out int autoSaveTime, 30);
            return autoSaveTime;
        }

        /// <summary>
        /// Updates all three autosave attributes in memory and saves once. Each is indexed
        /// directly, so if one is absent the call throws and the earlier assignments stay unsaved
        /// in memory.
        /// </summary>
        public static void SetAutoSave(bool status, AutoSaveTarget target, int time)
        {
            GeneralSettingsXmlDocument.FirstChild.Attributes[AutosaveStatusXmlAttributeName].Value = status ? "1" : "0";
            GeneralSettingsXmlDocument.FirstChild.Attributes[AutosaveTargetXmlAttribute].Value = ((int)target).ToString();
            GeneralSettingsXmlDocument.FirstChild.Attributes[AutosaveTimeXmlAttributeName].Value = time.ToString();
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);

        }

        /// <summary>
        /// This member and the login, credential and recovery members below hold no logic of their
        /// own and return WindowsRegistryWrapper's result unchanged; they never touch the XML
        /// document.
        /// </summary>
        public static bool GetStartupAuthentication()
        {
            return WindowsRegistryWrapper.GetLoginRequiredOnStartup();
        }

        public static void SetStartupAuthentication(bool status)
        {
            WindowsRegistryWrapper.SetLoginRequiredOnStartup(status);
        }

        public static bool AreValidCredentials(string emailAddress, string password)
        {
            return WindowsRegistryWrapper.AreValidCredentials(emailAddress, password);
        }
        public static bool TryGetRecoveryAddress(out string emailAddress)
        {
            return WindowsRegistryWrapper.TryGetRecoveryAddress(out emailAddress);
        }

        public static bool TryGetStartupCredentials(out string emailAddress, out string password)
        {
            return WindowsRegistryWrapper.TryGetLoginCredentials(out emailAddress, out password);
        }

        public static bool HasStartupCredentialsSettingsSet()
        {
            return WindowsRegistryWrapper.HasStartupCredentialsSettingsSet();
        }

        public static bool SetLoginCredentials(string emailAddress, string password)
        {
            return WindowsRegistryWrapper.SetLoginCredentials(emailAddress, password);
        }

        /// <summary>
        /// Works for any attribute name, not only the grid ones; defaultValue goes both to the
        /// helper and to the fallback used when the helper reports failure.
        /// </summary>
        public static int GetGridLayoutValue(string attributeName, int defaultValue)
        {
            if(((XmlElement)GeneralSettingsXmlDocument.FirstChild).GetAttributeAsInt(attributeName, out int value, defaultValue))
            {
                return value;
            }

            return defaultValue;
        }

        /// <summary>
        /// XmlElement.SetAttribute adds or replaces, so no existence check is needed; all four
        /// values are set before the single Save.
        /// </summary>
        public static void SetGridLayoutValues(int rows, int cols, int hSpacing, int vSpacing)
        {
            var rootNode = (XmlElement)GeneralSettingsXmlDocument.FirstChild;
            rootNode.SetAttribute(GridRowsXmlAttributeName, rows.ToString());
            rootNode.SetAttribute(GridColsXmlAttributeName, cols.ToString());
            rootNode.SetAttribute(GridHSpacingXmlAttributeName, hSpacing.ToString());
            rootNode.SetAttribute(GridVSpacingXmlAttributeName, vSpacing.ToString());
            GeneralSettingsXmlDocument.Save(GeneralSettingsXmlDocumentFilePath);
        }

        /// <summary>
        /// Passes a value from PasswordManager.AutoGenerate to
        /// WindowsRegistryWrapper.RecoveryPassword and returns that call's result.
        /// </summary>
        public static bool RecoveryPassword()
        {
            return WindowsRegistryWrapper.RecoveryPassword(PasswordManager.AutoGenerate());
        }

        /// <summary>
        /// Deletes the settings file and erases the security keys, then rebuilds defaults at the
        /// same path. An exception from either step returns false before recreation and leaves the
        /// in-memory document as it was.
        /// </summary>
        public static bool TryResetAllSettings()
        {
            try
            {
                // File.Delete does not throw for a file that is already gone, but a null path (no
                // prior create or load) throws and makes the method return false.
                File.Delete(GeneralSettingsXmlDocumentFilePath);
                // The returned value is not checked; only an exception counts as failure here.
                WindowsRegistryWrapper.TryEraseSecurityKeys();
            }
            catch (Exception)
            {
                return false;
            }

            // Recreation runs outside the try, so an exception from it reaches the caller instead
            // of producing false, and on success the in-memory document is replaced with fresh
            // defaults.
            CreateApplicationSettingsXmlDocument(GeneralSettingsXmlDocumentFilePath);

            return true;
        }
    }
}
