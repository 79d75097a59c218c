/*
 * Turns a project configuration into the form's editing state. WizardCompleted registers a new
 * project from the wizard's answers, builds a fresh configuration in _primaryFlashCfgFile, adds
 * any requested trend-line devices, saves it, and starts the openBackWork worker behind a wait
 * dialog. PopulateTrees then rebuilds the system, interface and trend-line trees from that same
 * configuration object. It also installs project fonts, runs version migration through
 * StartMigrationManager and UpdateCommands, and applies the stored project language. RegisterFont
 * and RemoveFont install and remove a font for the current user through the per-user font folder,
 * the HKCU font registry key and a broadcast font-change message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;


using commComponents;

using CustomFontDialog;

using LordaLix.TranslatorTool;
using LordaLix.TranslatorTool.Culture;

using ProjectManager.Business;

using sysComponents;


using UIComponents;


using Utils;


using Ionic.Zip;

using AlvoNo;

using System.Security.AccessControl;
using System.Security.Principal;
using System.Reflection.Emit;
using System.Reflection;
using System.Data.SQLite;
namespace LordaLix
{
    /// <summary>
    /// The main form of the configurator, this class contains most of the flow for managing the functionality of the application.
    /// </summary>
    public partial class Form1 : Form
    {

        /// <summary>
        /// Runs only when the wizard produced a non-empty project name; otherwise nothing changes.
        /// Order matters: the project record is created first so its ProjectFilePath is known, the
        /// configuration is built and filled next, it is saved to that path, and only then is the
        /// background worker started.
        /// </summary>
        public void WizardCompleted()
        {
            if (!string.IsNullOrEmpty(_wizardForm._projectName))
            {
                ServerType = _wizardForm.tipoServer;
                // The new project takes the form's current theme, header status and snap settings
                // plus the runtime version from the loaded-project info; the fourth argument is
                // passed as an empty string.
                ProjectManager.Business.Project newProject = ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.AddNewProjectAfterWizardComplete(
                    _wizardForm._projectName,
                    _wizardForm.comments,
                    _wizardForm.numSerie,
                    "",
                    RuntimeCurrentLoadedProjectInfo.RuntimeVersion,
                    _wizardForm.LineType,
                    currentTheme,
                    this.HeaderStatus,
                    this.SnapEnabled,
                    this.SnapSize,
                    DateTime.Now);

                // Replaces the in-memory configuration with a new one for the chosen line type,
                // passing the per-device counts as well.
                _primaryFlashCfgFile.NewCfg(_wizardForm.LineType, _wizardForm.AmountOfTrendLineDevices);

                trendLineTreeView.SuspendLayout();
                // Assumes the trend-line tree already has its root node; only the root's children
                // are cleared, so the root itself survives.
                trendLineTreeView.Nodes[0].Nodes.Clear();

                //Prevent possible devices that has been presented as ghosts on trend-line loading
                if (_primaryFlashCfgFile.TrendLineConfiguration != null && _primaryFlashCfgFile.TrendLineConfiguration.HasChildNodes)
                {
                    // XmlNode.RemoveAll drops every child and attribute of the trend-line section,
                    // so only the devices added below end up in it.
                    _primaryFlashCfgFile.TrendLineConfiguration.RemoveAll();
                }

                // Devices are created only for trend-line projects; for other line types the
                // counts are not used here.
                if (_wizardForm.LineType == LineTypeEnum.TrendLine)
                {
                    foreach (var device in _wizardForm.AmountOfTrendLineDevices)
                    {
                        // The Value > 0 guard matters because the do-while below would otherwise
                        // run once even for a count of zero.
                        if (device.Value > 0)
                        {
                            int count = 0;
                            // Adds one device per pass and passes the running count as the last
                            // argument, so a key with Value 3 produces calls with count 0, 1 and
                            // 2. Enum.Parse throws if the key is not a TrendLineProductTypes name.
                            do
                            {
                                addDeviceDelegateVoid((int)(TrendLineProductTypes)Enum.Parse(typeof(TrendLineProductTypes), device.Key), trendLineTreeView, "WIZARD", count);
                                count++;
                            } while (count < device.Value);
                        }
                    }
                }
                
                // Layout was suspended above so the tree is not re-laid out after every device
                // added.
                trendLineTreeView.ResumeLayout();

                // Saving here writes the filled configuration to the new project's file before the
                // worker is started.
                _primaryFlashCfgFile.Save(newProject.ProjectFilePath);

                RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();

                pulsarTitleBar.SetTitle(_defaultApplicationName + " - " + newProject.Name, commonDefs.DLL_ModuleInfo);

                Cursor.Current = Cursors.WaitCursor;

                // The form is disabled and a wait dialog owned by it is shown before the worker
                // starts. Refresh paints the dialog at once, because the UI thread only returns to
                // the message loop after this method ends.
                Enabled = false;
                wait = new WaitDialog
                {
                    Owner = this
                };
                wait.Show(this);
                wait.Refresh();



                // The wizard form is passed as the worker argument, so its answers reach the
                // worker's handler.
                openBackWork.RunWorkerAsync(_wizardForm);
            }
        }

        /// <summary>
        /// Set working area settings from loaded project.
        /// </summary>
        private void SetWorkingAreaSettingsAfterProjectLoaded()
        {
            // Maps the loaded working-area height to one ratio choice. Each case checks exactly
            // one page-ratio item and the matching interface-ratio item, clears the rest, and sets
            // the button caption from resources. For example, a height of 535 checks pageRatioEnv
            // and intRatioEnv. Any height other than 511, 535 or 607 falls to the standard items.
            switch (WorkingAreaViewSize.Height)
            {
                case 511:
                    pageRatioStd.Checked = false;
                    pageRatioWide.Checked = true;
                    pageRatioEnv.Checked = false;
                    pageRatioComp.Checked = false;
                    pageRatioButton.Text = Properties.MyResources.PageInt_wide;
                    intRatioStd.Checked = false;
                    intRatioWide.Checked = true;
                    intRatioEnv.Checked = false;
                    intRatioComp.Checked = false;
                    intRatioPiccolo.Checked = false;
                    intRatioK.Checked = false;

                    pageRatioPiccolo.Checked = false;
                    pageRatioK.Checked = false;

                    break;
                case 535:
                    pageRatioStd.Checked = false;
                    pageRatioWide.Checked = false;
                    pageRatioEnv.Checked = true;
                    pageRatioComp.Checked = false;
                    pageRatioButton.Text = Properties.MyResources.PageInt_envision;
                    intRatioStd.Checked = false;
                    intRatioWide.Checked = false;
                    intRatioEnv.Checked = true;
                    intRatioComp.Checked = false;
                    intRatioPiccolo.Checked = false;
                    intRatioK.Checked = false;

                    pageRatioPiccolo.Checked = false;
                    pageRatioK.Checked = false;
                    break;
                case 607:
                    pageRatioStd.Checked = false;
                    pageRatioWide.Checked = false;
                    pageRatioEnv.Checked = false;
                    pageRatioComp.Checked = true;
                    pageRatioButton.Text = Properties.MyResources.PageInt_balanced;
                    intRatioStd.Checked = false;
                    intRatioWide.Checked = false;
                    intRatioEnv.Checked = false;
                    intRatioComp.Checked = true;
                    intRatioPiccolo.Checked = false;
                    intRatioK.Checked = false;

                    pageRatioPiccolo.Checked = false;
                    pageRatioK.Checked = false;

                    break;

                default:
                    pageRatioStd.Checked = true;
                    pageRatioWide.Checked = false;
                    pageRatioEnv.Checked = false;
                    pageRatioComp.Checked = false;
                    pageRatioButton.Text = Properties.MyResources.PageInt_standard;
                    intRatioStd.Checked = true;
                    intRatioWide.Checked = false;
                    intRatioEnv.Checked = false;
                    intRatioComp.Checked = false;
                    pageRatioPiccolo.Checked = false;
                    intRatioPiccolo.Checked = false;
                    intRatioK.Checked = false;
                    pageRatioK.Checked = false;
                    break;
            }
            // Orientation is always reset to landscape here. PopulateTrees later calls the
            // landscape or portrait click handler according to the line type, which may change it
            // again.
            viewInLandscape = true;
            intLandscape.Checked = true;
            intPortrait.Checked = false;
            intOrientationBtn.Text = "Landscape";
            
            // The view size is fixed at 1024 by 768 before the zoom reset. The click handler is
            // called directly with a null sender and arguments, so it must not rely on them.
            viewSize = new Size(1024, 768);
            zoomResetBtn_Click(null, null);
        }

        /// <summary>
        /// Fills the three trees from _primaryFlashCfgFile, which must already hold the loaded
        /// configuration. prevent_grid_refresh stays raised for the rebuild and is lowered both at
        /// the end and on the brickbox early return. Node additions to the trees go through Invoke,
        /// which runs them synchronously on the form's thread.
        /// </summary>
        public void PopulateTrees()
        {
            prevent_grid_refresh = true;

            SetWorkingAreaSettingsAfterProjectLoaded();

            // Clears state left in commonDefs by a previously loaded project, including the
            // applied language, so a project without a language does not inherit the last one. The
            // translator button's flag and tag are cleared for the same reason.
            commonDefs.ets_node = null;
            commonDefs.site_ets_node = null;
            commonDefs.site_2nd_node = null;
            commonDefs.AppliedLanguageKey = null;

            if (translatorToolStripButton != null)
            {
                translatorToolStripButton.BackgroundImage = null;
                translatorToolStripButton.Tag = null;
            }

            // The command and status description tables start empty for each load.
            commonDefs.commandDescs = new OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
            commonDefs.statusDescs = new OrderedDictionary<string, Dictionary<int, GenericStatusDesc>>();

            // Grouping nodes are cached per system type name in this table. AddSysNode relies on
            // it starting empty, so groups from an earlier load are not reused.
            available_sysNode_subgroups = new Hashtable();
            object[] g;

            // Registered system types are stored as object arrays. Index 1 holds the display
            // label, used here as the root text, with "System" as the fallback.
            if (availableSysTypes.ContainsKey("System"))
            {
                g = (object[])availableSysTypes["System"];
                sysNode = new TreeNode(g[1].ToString());

            }
            else
            {
                sysNode = new TreeNode("System");
            }


            sysNode.ImageIndex = treeViewIcons.Images.IndexOfKey("system");
            sysNode.SelectedImageIndex = sysNode.ImageIndex;

            sysNode.Name = "System";
            // The root's tag object gets its callbacks before init is called with the system
            // section and the project directory. tr_node then links it back to its tree node.
            SysComp sys = new SysComp();
            sysNode.Tag = sys;

            sysNode.ImageKey = "system_icon";
            sysNode.SelectedImageKey = "system_icon";

            sys.checkRestrictedObjects_Del = CheckRestrictedObjectsEntry;
            sys.updatePasswordAfterModify_Del = updatePasswordAfterModify;

            sys.searchObjByType = m_searchObjByType_delegate;
            sys.set_qt_proj_property = SetProjectPropertyDelegateVoid;
            sys.propEditorRefresh = m_refresh_delegate;

            sys.init(_primaryFlashCfgFile.SysConfiguration, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
            sys.tr_node = sysNode;
            Invoke(new Action(() => { systemTreeView.Nodes.Add(sysNode); }));

            // System children are built under sysNode after the root is in the tree.
            // SysPostInitialization runs only after every system object has been created and
            // initialised.
            AddSysNode(_primaryFlashCfgFile.SysConfiguration);
            SysPostInitialization(systemTreeView.Nodes);

            sysNode.Expand();
            // The backup keeps the system tree's root node, which is also made the selected node.
            systemNodesBackup = systemTreeView.Nodes[0];
            systemTreeView.SelectedNode = systemTreeView.Nodes[0];

            // Brickbox setups stop after the system tree: the system tab is shown, the refresh
            // flag is lowered, and no interface, font, migration or language work is done.
            if (isBrickbox)
            {
                mainTabControl.SelectedTab = systemTabPage;
                prevent_grid_refresh = false;
                return;
            }
            
            if (LineType() == LineTypeEnum.TrendLine)
            {
                mainTabControl.SelectedTab = interfaceTrendLineTabPage;
            }

            // The current function, page and popup selections are cleared because they would refer
            // to nodes of the previous project.
            selected_function = null;
            selected_page = null;
            selected_popup = null;
            TreeNode proLineTreeNode;
            TreeNode trendLineTreeNode;
            // Each tree's existing root is reused, or a new one is created: named after the
            // project for the interface tree, and "Devices" for the trend-line tree.
            if (proLineTreeView.Nodes.Count == 0)
            {
                proLineTreeNode = new TreeNode(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName);
                Invoke(new Action(() => { proLineTreeView.Nodes.Add(proLineTreeNode); }));
            }
            else
            {
                proLineTreeNode = proLineTreeView.Nodes[0];
            }

            if (trendLineTreeView.Nodes.Count == 0)
            {
                trendLineTreeNode = new TreeNode("Devices");
                Invoke(new Action(() => { trendLineTreeView.Nodes.Add(trendLineTreeNode); }));
            }
            else
            {
                trendLineTreeNode = trendLineTreeView.Nodes[0];
            }

            // Runs the popup setup on the form's thread, invoking only when the call comes from
            // another thread.
            if (InvokeRequired)
            {
                Invoke(new Action(() => { TryAddStoredProjectPopupsAlsoAfterEraseAll(null); }));
            }
            else
            {
                TryAddStoredProjectPopupsAlsoAfterEraseAll(null);
            }

            //Simply removing missing fonts from project xml
            List<string> removedFontFiles = _primaryFlashCfgFile.SanitizeMissingFonts();

            FontContainer.InitializeFontFamilies();
            FontContainer.projectPath = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;

            List<CustomFontFamily> needInstallFonts, alreadyInstalledFont;
            // NeedFontInstall splits the project's fonts into families that still need installing
            // and ones already present. Both lists are passed to SetFontStatus once installation
            // is done.
            _primaryFlashCfgFile.NeedFontInstall(out needInstallFonts, out alreadyInstalledFont);
            List<string> installedList = new List<string>();
            string family = null, subFamily = null, font_file = null;
            int font_file_index = 0;
            // For each font element, the copy under the project's font_backup folder is installed
            // when its family and sub-family match a family and style in the needs-install list.
            // family, subFamily and font_file are declared outside the loop and refilled by
            // reference for each element. A missing index attribute reads as -1.
            foreach (XmlElement font in _primaryFlashCfgFile.Fonts)
            {
                font.GetAttributeAsString("family", ref family);
                font.GetAttributeAsString("sub_family", ref subFamily);
                font.GetAttributeAsString("orig_file", ref font_file);
                if (!installedList.Contains(font_file))
                {

                    string _font_file = Path.Combine(commonDefs.curr_project_dir, "font_backup", font_file);
                    font.GetAttributeAsInt("index", ref font_file_index, -1);

                    foreach (CustomFontFamily fam in needInstallFonts)
                    {
                        if (fam.Family.Name == family)
                        {
                            foreach (CustomFontStyle style in fam.Style)
                            {
                                if (style.Name == subFamily)
                                {
                                    //install
                                    InstallNewFont(_font_file, family, font_file_index);
                                }
                            }
                        }
                    }

                }
            }
            FontContainer.SetFontStatus(needInstallFonts, alreadyInstalledFont);

            // The two flags mark which tree AddUINode is filling: proline first, then trend line.
            // The trend-line section is built only when the configuration has one, and in that
            // case the theme button is hidden.
            try
            {
                addingUiProline = true;
                AddUINode(_primaryFlashCfgFile.UIConfiguration, proLineTreeNode, null);
                addingUiProline = false;
                addingUiTrendline = true;
                if (_primaryFlashCfgFile.TrendLineConfiguration != null)
                {
                    AddUINode(_primaryFlashCfgFile.TrendLineConfiguration, trendLineTreeNode, null);
                    intThemeButton.Visible = false;
                }
                addingUiTrendline = false;
            }
            catch (Exception)
            {
            }

            // The interface root gets a new Home object as its tag after its children exist; the
            // tree is then collapsed with the root selected.
            home = new UIComponents.Home();
            proLineTreeNode.Tag = home;
            proLineTreeNode.ImageKey = "UI_home";
            proLineTreeNode.SelectedImageKey = "UI_home";

            proLineTreeView.SelectedNode = proLineTreeView.Nodes[0];

            proLineTreeView.CollapseAll();
            // Walks the system tree, not the interface tree, calling the UI-loaded hook on system
            // objects now that the interface nodes exist.
            UIPostInitialization(systemTreeView.Nodes);
            EnableTreeViewSelectionEvent = true;
            if (commonDefs.migrate_weather)
            {
                MessageBox.Show(commonDefs.main_form, Properties.MyResources.weather_error, Properties.MyResources.weather_errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

            // Fonts removed by SanitizeMissingFonts are listed once each, one bullet per line, in
            // a warning. The save button is enabled because the loaded XML was changed by that
            // removal.
            if (removedFontFiles != null && removedFontFiles.Count > 0)
            {
                //Notify removed fonts
                string _fontList = string.Join(Environment.NewLine, removedFontFiles.Distinct().Select(f => "• " + f));
                string appMessage = string.Format(Properties.MyResources.MissingFontsWarningMessage, _fontList);

                MessageBox.Show(
                    this,
                    appMessage,
                    Properties.MyResources.MissingFontsWarningCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                saveProjectToolStripButton.Enabled = true;
            }

            // Proline projects switch to landscape and every other line type to portrait. This
            // overrides the landscape default set by SetWorkingAreaSettingsAfterProjectLoaded.
            if (currentLine == LineTypeEnum.ProLine)
            {
                intLandscape_Click(null, null);
            }
            else
            {
                intPortrait_Click(null, null);
            }

            if (!isBrickbox)
            {
                interfaceNodesBackup = proLineTreeView.Nodes[0];
                trendLineNodesBackup = trendLineTreeView.Nodes[0];
            }

            TreeNode selectedTreeNode;
            // previousSelectedTreeView is filled with whichever tree currently has focus.
            TryGetFocusedTreeNode(out selectedTreeNode, out previousSelectedTreeView);


            // The "Root" image is added once per image list; later loads find it and skip the add.
            if (!trendLineTreeView.ImageList.Images.ContainsKey("Root"))
            {
                trendLineTreeView.ImageList.Images.Add("Root", Properties.MyResources.server_icon);
            }

            //Adding logos
            foreach (string prodLineItem in Enum.GetNames(typeof(TrendLineProductTypes)))
            {
                // Unresolved is the device picker's answer when no product was chosen: it has no logo.
                if (prodLineItem == nameof(TrendLineProductTypes.Unresolved))
                    continue;
                // Each product name becomes an image key for its Products_<name>Icon resource.
                // Every name except Piccolo also gets a Server_<name> key from the
                // Server_Products_<name>Icon resource.
                trendLineTreeView.ImageList.Images.Add(prodLineItem, (Image)commComponents.Resources.TrendLineProductTypes.ResourceManager.GetObject($"Products_{prodLineItem}Icon"));
                if (prodLineItem != "Piccolo")
                {
                    trendLineTreeView.ImageList.Images.Add($"Server_{prodLineItem}", (Image)commComponents.Resources.TrendLineProductTypes.ResourceManager.GetObject($"Server_Products_{prodLineItem}Icon"));
                }
            }

            trendLineTreeView.Nodes[0].ImageKey = trendLineTreeView.Nodes[0].SelectedImageKey = "Root";



            // Migration runs after the trees are built because UpdateCommands walks their nodes.
            // Afterwards, the configuration's version attribute is set to this assembly's version,
            // whichever migration path was taken.
            StartMigrationManager();
            _primaryFlashCfgFile.DocumentElement.SetAttribute("version", Assembly.GetExecutingAssembly().GetName().Version.ToString());

            try
            {
                int primaryLang;
                int[] secondaryLangs;
                // A primary language index above -1 means the project has one. Its flag and
                // AvailableLanguage go onto the translator button, its XML goes into
                // commonDefs.AppliedLanguageKey, and it is applied to both tree roots. Any
                // exception here is swallowed, so loading finishes without a language.
                bool result = _primaryFlashCfgFile.TryGetProjectLanguages(out primaryLang, out secondaryLangs);
                if(result && primaryLang > -1)
                {
                    var availableLanguage = new AvailableLanguage(true, primaryLang);
                    commonDefs.AppliedLanguageKey = availableLanguage.ToXml();

                    translatorToolStripButton.BackgroundImage = GetSmallCultureFlag(availableLanguage.CultureInfo);
                    translatorToolStripButton.Tag = availableLanguage;

                    if (proLineTreeView.Nodes.Count > 0)
                    {
                        TranslatorStaticWorkload.Apply(proLineTreeView.Nodes[0], availableLanguage);
                    }

                    if (trendLineTreeView.Nodes.Count > 0)
                    {
                        TranslatorStaticWorkload.Apply(trendLineTreeView.Nodes[0], availableLanguage);
                    }
                }
            }
            catch (Exception) { }

            prevent_grid_refresh = false;

        }

        /// <summary>
        /// Installs a font for the current user only when the per-user fonts folder under
        /// LocalApplicationData has no file of that name yet; an existing file makes the call do
        /// nothing. The source is fontPath combined with the current directory, so a relative path
        /// such as fonts\A.ttf is read from there, while an absolute fontPath is used unchanged.
        /// </summary>
        private static void RegisterFont(string fontPath)
        {
            var dir = System.IO.Path.Combine(new string[] {
System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
"Microsoft",
"Windows",
"Fonts",
System.IO.Path.GetFileName(fontPath)});
            if (!System.IO.File.Exists(dir))
            {

                //INSTALL
                System.IO.File.Copy(Path.Combine(Directory.GetCurrentDirectory(), fontPath), dir);

                // The copied file is loaded into a private collection and added to the session
                // font table with AddFontResource. It is then recorded under HKCU's Fonts key,
                // using the font's name plus " (TrueType)" for .ttf and .otf files as the value
                // name and the copied path as the value.
                PrivateFontCollection pfc = new PrivateFontCollection();
                pfc.AddFontFile(dir);
                AddFontResource(dir);
                string extension;
                var fontName = CustomFontHelper.GetFontName(dir, out extension);
                if (new[] { ".ttf", ".otf" }.Contains(extension))
                {
                    fontName += " (TrueType)";
                }
                Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts", fontName, dir, Microsoft.Win32.RegistryValueKind.String);

                // Broadcasting the font-change message tells running top-level windows to reload
                // their font lists.
                PostMessage(HWND_BROADCAST, commComponents.WM.FontChange, IntPtr.Zero, IntPtr.Zero);
            }
        }
        /// <summary>
        /// Reverses RegisterFont for a full font file path. The font name is read while the file
        /// still exists, and the GDI font resource is removed before the file is deleted.
        /// </summary>
        public static void RemoveFont(string fontFileName)
        {
            // The registry value is deleted under the name RegisterFont wrote it with: the name
            // from CustomFontHelper.GetFontName, plus " (TrueType)" for .ttf/.otf;
            // DeleteValue throws if no value of that name exists.
            string extension;
            string family_name = CustomFontHelper.GetFontName(fontFileName, out extension);
            if (new[] { ".ttf", ".otf" }.Contains(extension))
            {
                family_name += " (TrueType)";
            }

            RemoveFontResource(fontFileName);

            if (System.IO.File.Exists(fontFileName))
            {
                System.IO.File.Delete(fontFileName);
            }

            // The key path is relative to HKEY_CURRENT_USER, the hive RegisterFont writes to.
            // OpenSubKey is asked for write access so the value can be deleted.
            string fonts_registry_key = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts";

            using (Microsoft.Win32.RegistryKey key =
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey(fonts_registry_key, true))
            {
                key.DeleteValue(family_name);
            }

            PostMessage(HWND_BROADCAST, commComponents.WM.FontChange, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Abstracts part of loading configurator section.
        /// </summary>
        private void SetProjectPropertyDelegateVoid(string attribute, object value)
        {
            // Handed to the system root object as set_qt_proj_property in PopulateTrees, it
            // dispatches on the attribute name to elrivex. The value is cast to bool or string per
            // case, so a value of another type throws InvalidCastException; an unknown attribute
            // is ignored.
            switch (attribute)
            {
                case "with_Widgets":
                    elrivex.setShowGridEnable((bool)value);
                    break;
                case "changeAlertHeaderVisible":
                    elrivex.changeAlertHeaderVisible((bool)value);
                    break;
                case "changeAlertColorHeader":
                    elrivex.changeAlertColorHeader((string)value);
                    break;
            }
        }

        /// <summary>
        /// Starts Migration manager.
        /// </summary>
        private void StartMigrationManager()
        {
            if (!(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject is null))
            {
                if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.CreatedUsingVersion == null ||
                    RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.CreatedUsingVersion?.Minor < 3
                    || (RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.CreatedUsingVersion?.Minor == 3
                    && RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.CreatedUsingVersion?.Revision < 20))
                {
                    _primaryFlashCfgFile.DocumentElement.SetAttribute("version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    // Command migration is skipped for trend-line projects; only the version
                    // attribute is set.
                    if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType != LineTypeEnum.TrendLine)
                    {
                        UpdateCommands();
                    }
                }
                else if(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.CreatedUsingVersion.ToString() != Assembly.GetExecutingAssembly().GetName().Version.ToString())
                {
                    UpdateProjectAfterNewConfigurator();
                }
            }
        }

        private void UpdateProjectAfterNewConfigurator()
        {
            // Removing int_ratio from the root element is the whole migration for projects from
            // any other differing version.
            _primaryFlashCfgFile.DocumentElement.RemoveAttribute("int_ratio");
        }

        /// <summary>
        /// Migrates the old commands of projects made with older versions.
        /// </summary>
        private void UpdateCommands()
        {
            // Commands in older projects refer to functions and pages by index; this rewrites them
            // as function and page GUIDs. The first pass maps each function's index to its object,
            // taken from the interface root's direct children, so both later passes can look
            // functions up. A later function with an equal index replaces the earlier one.
            Dictionary<int, Function_class> index_function = new Dictionary<int, Function_class>();
            try
            {
                foreach (TreeNode function in proLineTreeView.Nodes[0].Nodes)
                {
                    if (function.Tag is Function_class)
                    {
                        var to_add = (Function_class)function.Tag;
                        index_function[to_add.index] = to_add;
                    }
                }

                foreach (TreeNode function in proLineTreeView.Nodes[0].Nodes)
                {
                    if (function.Tag is Function_class)
                    {
                        foreach (TreeNode page in function.Nodes)
                        {
                            foreach (TreeNode child in page.Nodes)
                            {
                                //isFolder function has no tag.
                                if (child.Tag != null && child.Tag is GenericComponent)
                                {

                                    var comp = (GenericComponent)child.Tag;
                                    // ContainsOldCommand returns a table from command name to a
                                    // (function index, page index) pair; null or empty means
                                    // nothing to migrate. For example, an entry "cmd" with (2, 5)
                                    // resolves to the GUID of function 2 and the GUID of its page
                                    // whose index is 5, giving names["cmd"] = (functionGuid,
                                    // pageGuid).
                                    var oldCommandsArgIndexTable = comp.ContainsOldCommand();
                                    if (oldCommandsArgIndexTable != null && oldCommandsArgIndexTable.Count != 0)
                                    {
                                        Dictionary<string, Tuple<string, string>> names = new Dictionary<string, Tuple<string, string>>();
                                        foreach (KeyValuePair<string, Tuple<int, int>> item in oldCommandsArgIndexTable)
                                        {
                                            var t = item.Value;
                                            Tuple<string, string> temp;
                                            int funIndex = t.Item1;
                                            int pageIndex = t.Item2;
                                            // An index with no function throws
                                            // KeyNotFoundException, which the surrounding catch
                                            // takes, ending the rest of this pass.
                                            FunctionBaseClass fu = index_function[funIndex];
                                            string fuGUID = fu.guid;
                                            // If no page matches, the page GUID stays an empty
                                            // string here (null in the system pass). An entry is
                                            // kept whenever the function GUID is non-null.
                                            string pageGUID = "";
                                            // Every child of a function node is cast to
                                            // Pagina_class, so a tag of another type there throws.
                                            foreach (TreeNode tmpPageNode in fu.tr_node.Nodes)
                                            {
                                                Pagina_class tmpPage = (Pagina_class)tmpPageNode.Tag;
                                                if (tmpPage.index == pageIndex)
                                                {
                                                    pageGUID = tmpPage.guid;
                                                    break;
                                                }
                                            }
                                            if(fuGUID != null) { 
                                            temp = Tuple.Create(fuGUID, pageGUID);
                                            names[item.Key] = temp;
                                            }
                                        }
                                        comp.MigrateOldCommands(names);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // The second pass walks the system tree as AddSysNode builds it: root, category nodes,
            // then either a component node or an untagged grouping node whose children are
            // components. It reuses index_function from the interface pass.
            try
            {
                //Add system for migration
                foreach (TreeNode child in systemTreeView.Nodes[0].Nodes)
                {
                    foreach (TreeNode list in child.Nodes)
                    {
                        // A null tag marks a grouping node, so its children are inspected instead.
                        if (list.Tag == null)
                        {
                            foreach (TreeNode element in list.Nodes)
                            {
                                if (element.Tag is GenericComponent)
                                {
                                    var comp = (GenericComponent)element.Tag;
                                    var oldCommandsArgIndexTable = comp.ContainsOldCommand();
                                    if (oldCommandsArgIndexTable != null && oldCommandsArgIndexTable.Count != 0)
                                    {
                                        Dictionary<string, Tuple<string, string>> names = new Dictionary<string, Tuple<string, string>>();
                                        foreach (KeyValuePair<string, Tuple<int, int>> item in oldCommandsArgIndexTable)
                                        {
                                            var t = item.Value;
                                            Tuple<string, string> temp;
                                            int funIndex = t.Item1;
                                            int pageIndex = t.Item2;
                                            FunctionBaseClass fu = index_function[funIndex];
                                            string fuGUID = fu.guid;
                                            string pageGUID = null;
                                            foreach (TreeNode tmpPageNode in fu.tr_node.Nodes)
                                            {
                                                Pagina_class tmpPage = (Pagina_class)tmpPageNode.Tag;
                                                if (tmpPage.index == pageIndex)
                                                {
                                                    pageGUID = tmpPage.guid;
                                                    break;
                                                }
                                            }
                                            if (fuGUID != null)
                                            {
                                                temp = Tuple.Create(fuGUID, pageGUID);
                                                names[item.Key] = temp;
                                            }

                                        }
                                        comp.MigrateOldCommands(names);
                                    }
                                }

                            }

                        }
                        else if (list.Tag is GenericComponent)
                        {
                            var comp = (GenericComponent)list.Tag;
                            var oldCommandsArgIndexTable = comp.ContainsOldCommand();
                            if (oldCommandsArgIndexTable != null && oldCommandsArgIndexTable.Count != 0)
                            {
                                Dictionary<string, Tuple<string, string>> names = new Dictionary<string, Tuple<string, string>>();
                                foreach (KeyValuePair<string, Tuple<int, int>> item in oldCommandsArgIndexTable)
                                {
                                    var t = item.Value;
                                    Tuple<string, string> temp;
                                    int funIndex = t.Item1;
                                    int pageIndex = t.Item2;
                                    FunctionBaseClass fu = index_function[funIndex];
                                    string fuGUID = fu.guid;
                                    string pageGUID = null;
                                    foreach (TreeNode tmpPageNode in fu.tr_node.Nodes)
                                    {
                                        Pagina_class tmpPage = (Pagina_class)tmpPageNode.Tag;
                                        if (tmpPage.index == pageIndex)
                                        {
                                            pageGUID = tmpPage.guid;
                                            break;
                                        }
                                    }
                                    if (fuGUID != null)
                                    {
                                        temp = Tuple.Create(fuGUID, pageGUID);
                                        names[item.Key] = temp;
                                    }

                                }
                                comp.MigrateOldCommands(names);
                            }
                        }

                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Adds system node.
        /// </summary>
        private void AddSysNode(XmlNode inXmlNode)
        {
            // Recursively mirrors the system XML into the tree under sysNode, skipping CDATA nodes
            // and the Privileges element with its subtree. Only elements with an index attribute
            // whose name is a registered system type get an object and a visible node, named like
            // "Name|3". Every other element's node stays unattached, but its children are still
            // walked, so nested elements are reached.
            TreeNode tNode;
            int count = 0;

            if (inXmlNode.HasChildNodes)
            {
                XmlNodeList nodeList = inXmlNode.ChildNodes;
                for (count = 0; count <= nodeList.Count - 1; count++)
                {
                    XmlNode xNode = inXmlNode.ChildNodes[count];
                    if (xNode.NodeType != XmlNodeType.CDATA && xNode.Name != "Privileges")
                    {
                        tNode = new TreeNode(xNode.Name);

                        if (xNode.Attributes["index"] != null)
                        {
                            tNode.Name = xNode.Name + "|" + xNode.Attributes["index"].Value;
                            SysGenericObj sys = null;
                            if (availableSysTypes.ContainsKey(xNode.Name))
                            {
                                // The registered entry is an object array used as follows: [0] the
                                // object's Type, [1] its display label, [2] the category node
                                // name, [3] the category text, [4] the category image-key prefix.
                                object[] _sysDetails = (object[])availableSysTypes[xNode.Name];

                                TreeNode subGroupParent = null;
                                TreeNode parent = null;

                                // One grouping node per type name is created on first use and
                                // cached. It is not put into the tree until a second object of
                                // that type appears.
                                if (!available_sysNode_subgroups.ContainsKey(xNode.Name))
                                {
                                    subGroupParent = new TreeNode();
                                    subGroupParent.Name = _sysDetails[2] + "_grouping";
                                    subGroupParent.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)_sysDetails[0]).FullName);
                                    subGroupParent.SelectedImageIndex = subGroupParent.ImageIndex;
                                    subGroupParent.Text = _sysDetails[1].ToString().Replace(" & ", " && ");
                                    available_sysNode_subgroups.Add(xNode.Name, subGroupParent);
                                }
                                else
                                {
                                    subGroupParent = (TreeNode)available_sysNode_subgroups[xNode.Name];
                                }

                                // The category node is created on first use; after that it is
                                // found by name among sysNode's direct children.
                                if (!sysNode.Nodes.ContainsKey(_sysDetails[2].ToString()))
                                {
                                    parent = new TreeNode();
                                    parent.Name = _sysDetails[2].ToString();
                                    parent.ImageIndex = treeViewIcons.Images.IndexOfKey(_sysDetails[4] + "_img");
                                    parent.SelectedImageIndex = parent.ImageIndex;
                                    parent.Text = _sysDetails[3].ToString().Replace(" & ", " && ");
                                    Invoke(new Action(() => { sysNode.Nodes.Add(parent); }));
                                }
                                else
                                {
                                    parent = sysNode.Nodes.Find(_sysDetails[2].ToString(), false)[0];
                                }

                                sys = (SysGenericObj)GetNewObject((Type)_sysDetails[0]);

                                // XmlElement.GetAttribute returns an empty string for a missing
                                // attribute, so the node text then ends in " - ".
                                var lbl = ((XmlElement)xNode).GetAttribute("label");
                                if (lbl != null)
                                {
                                    tNode.Text = _sysDetails[1] + " - " + lbl;
                                }
                                else
                                {
                                    tNode.Text = _sysDetails[1] + " - " + "";
                                }
                                tNode.ImageIndex = treeViewIcons.Images.IndexOfKey(((Type)_sysDetails[0]).FullName);
                                tNode.SelectedImageIndex = tNode.ImageIndex;

                                // Callbacks are set and tr_node is linked before init. If init
                                // throws, the exception is swallowed and the node is still added
                                // with that object as its tag.
                                setDelegatesToUIComp(sys);
                                sys.tr_node = tNode;
                                try
                                {
                                    sys.init(xNode, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
                                }
                                catch
                                {

                                }

                                tNode.Tag = sys;

                                // The first object of a type goes straight under its category and
                                // is remembered in the grouping node's tag. The second moves the
                                // first into the grouping node, adds itself, clears the tag, and
                                // puts the grouping node under the category. Later ones just join
                                // the grouping node, so three objects of one type end as one
                                // grouping node with three children.
                                if (subGroupParent.Nodes.Count == 0)
                                {
                                    if (subGroupParent.Tag == null)
                                    {
                                        subGroupParent.Tag = tNode;
                                        Invoke(new Action(() => { parent.Nodes.Add(tNode); }));
                                    }
                                    else
                                    {
                                        parent.Nodes.Remove((TreeNode)subGroupParent.Tag);
                                        // The grouping node is not in the tree yet, so adding to
                                        // it needs no Invoke. Because Invoke is synchronous, each
                                        // lambda uses tNode and parent before the loop reassigns
                                        // them.
                                        subGroupParent.Nodes.Add((TreeNode)subGroupParent.Tag);
                                        subGroupParent.Tag = null;
                                        subGroupParent.Nodes.Add(tNode);
                                        Invoke(new Action(() => { parent.Nodes.Add(subGroupParent); }));
                                    }
                                }
                                else
                                {
                                    Invoke(new Action(() => { subGroupParent.Nodes.Add(tNode); }));
                                }
                                subGroupParent.Collapse();
                                parent.Expand();

                                // When a PBX object is created and privileges exist, the PBX users
                                // are initialised.
                                if (sys is SysPBX && commonDefs.privileges != null)
                                {
                                    commonDefs.privileges.initPbxUsers();
                                }
                            }

                        }
                        else
                        {
                            tNode.Name = xNode.Name;
                        }

                        AddSysNode(xNode);
                    }
                }
            }
        }

        /// <summary>
        /// Calls updateAfterSystemLoadFinished, depth first, on every tag whose direct base type is
        /// SysGenericObj; deeper subclasses do not match this test. An exception from one object is
        /// swallowed so the rest are still updated.
        /// </summary>
        private void SysPostInitialization(TreeNodeCollection nodes)
        {
            foreach (TreeNode element in nodes) //Check all the nodes and sub-nodes
            {
                if (element.Tag != null && element.Tag.GetType().BaseType == typeof(SysGenericObj))
                {
                    SysGenericObj sys_obj = (SysGenericObj)element.Tag; //Retrieve the object to call the function to update the component after init (if it is needed)
                    try
                    {
                        sys_obj.updateAfterSystemLoadFinished();
                    }
                    catch
                    {

                    }
                }
                SysPostInitialization(element.Nodes);
            }
        }

        /// <summary>
        /// Same walk and type test as SysPostInitialization, but calls updateAfterUILoadFinished
        /// without catching, so an exception propagates out of this method and PopulateTrees.
        /// </summary>
        private void UIPostInitialization(TreeNodeCollection nodes)
        {
            foreach (TreeNode element in nodes) //Check all the nodes and sub-nodes
            {
                if (element.Tag != null && element.Tag.GetType().BaseType == typeof(SysGenericObj))
                {
                    SysGenericObj sys_obj = (SysGenericObj)element.Tag; //Retrieve the object to call the function to update the component after init (if it is needed)
                    sys_obj.updateAfterUILoadFinished();
                }
                UIPostInitialization(element.Nodes);
            }
        }
    }

}
