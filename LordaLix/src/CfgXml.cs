/*
 * Holds a project's configuration as an XML document whose root element is named after the
 * project, and keeps direct references to its main sections (Functions, Popups, Devices,
 * Resources, Fonts, FontFiles, System) so later calls can reach them without searching. NewCfg
 * builds a fresh document and Load reads one from disk; both fill in missing sections and then
 * subscribe to the document's change events, which are forwarded to the nodeAction callback.
 * Imported files are copied into the project folder and recorded as Resource or Font entries.
 * OptimizeResources later asks every object in the form's tree views, through reflection, which
 * resources and fonts it still uses, and deletes the rest from disk and from the document. The
 * document is saved either to the project file or to a shared temporary file, whose presence at
 * the next start lets ControlTempBackupFile offer to rebuild the project into a new recovered
 * folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using UIComponents;
using System.Windows.Media.Imaging;
using commComponents;
using CustomFontDialog;
using Utils;
using ServerMgr;
using ProjectManager.Business;

namespace LordaLix
{
    /// <summary>
    /// The document is bound to one main form: its methods read and write that form's working-area
    /// size, header flag, resource table and tree views, and set the static Form1.currentTheme and
    /// Form1.ServerType, so an instance only works alongside that form.
    /// </summary>
    public class CfgXml : XmlDocument
    {
        /// <summary>
        /// Total number of Function slots kept under Functions: CreateFunctions makes exactly this
        /// many and Load pads shorter lists up to it, so the highest function index is 20, the same
        /// limit getNextAvailableIndexForFunctions checks.
        /// </summary>
        public const int FUNCTIONS_NUMBER = 21;
        /// <summary>
        /// Only the first 10 slots (indexes 0 to 9) of a new project are created with active="1";
        /// slots 10 to 20, and every slot Load adds when padding, get active="0".
        /// </summary>
        public const int ACTIVE_FUNCTIONS_NUMBER = 10;

        /// <summary>
        /// Element tag names; Function is used when creating function slots, and Page and Popup
        /// when counting indexes in GetNextAvailableIndexForPage and GetNextAvailableIndexForPopup.
        /// </summary>
        public const string function_html = "Function";
        public const string page_html = "Page";
        public const string PopupHtml = "Popup";
        public const string lamp_html = "Lamp";
        public const string comfort_html = "Comfort";
        public const string roller_html = "Roller";
        public const string scritta_html = "Scritta";
        public const string background_html = "Background";
        public const string analog_html = "Analog";

        /// <summary>
        /// Callback raised for every node change, insertion and removal once NewCfg or Load has
        /// attached m_NodeChanged; it takes no arguments, so listeners learn only that something
        /// changed, and a null value means nobody is notified.
        /// </summary>
        public delegate void nodeActionDetected();
        public nodeActionDetected nodeAction;

        /// <summary>
        /// Set once in the constructor; methods use it directly, so the form passed in must be
        /// non-null.
        /// </summary>
        Form1 mainForm;

        //Estensioni delle risorse supportate
        string[] _supportedFontsExtensions = { ".ttf", ".otf" };
        /// <summary>
        /// The lists include the leading dot because they are compared with Path.GetExtension
        /// results, always case-insensitively; GetResourceType checks them in the order images,
        /// fonts, others, and anything outside all three is unsupported.
        /// </summary>
        string[] _supportedImagesExtensions = { ".bmp", ".jpg", ".jpeg", ".gif", ".png", ".svg" };
        /// <summary>
        /// Extensions accepted as plain resources; GetResourceType reports every one of them as
        /// Csv, and addResourceWithIndex keeps them without reading an image size.
        /// </summary>
        string[] _otherSupportedExtensions = { ".csv", ".esf", ".knxproj", ".knx", ".tup", ".site", ".ltr" };

        #region Nodi principali del file di configurazione

        // Nodo delle funzioni e dei comandi rapidi
        public XmlNode UIConfiguration
        {
            get;
            set;
        }

        // Nodo dei popup
        public XmlNode PopupsConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// Font entries carry index, family, optional sub_family and orig_file; the orig_file name
        /// refers to a copy inside the project's font_backup folder, and widgets refer to an entry
        /// through its index.
        /// </summary>
        public XmlNode Fonts
        {
            get;
            set;
        }

        /// <summary>
        /// FontFile entries (index, file) are written by addFontWithIndex; CheckResource searches
        /// this section, not Resources, when the path has a font extension.
        /// </summary>
        public XmlNode FontFiles
        {
            get;
            set;
        }

        /// <summary>
        /// Resource entries carry index, original_path and file, where file is the project copy
        /// named res&lt;index&gt;&lt;extension&gt;; image entries also carry img_width and
        /// img_height.
        /// </summary>
        public XmlNode resources
        {
            get;
            set;
        }

        /// <summary>
        /// The System element; Load reads its server_type attribute into Form1.ServerType.
        /// </summary>
        public XmlNode SysConfiguration
        {
            get;
            set;
        }

        // Nodo delle configurazioni relative alla trendLine
        public XmlNode TrendLineConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// Filled from the root's custom_colors attribute by Load; when a loaded file lacks that
        /// attribute the field keeps its previous content.
        /// </summary>
        public string custom_colors = "";

        #endregion

        /// <summary>
        /// The document stays empty and no change handlers are attached until NewCfg, Load or
        /// LoadSite is called, so the section properties are null before that.
        /// </summary>
        public CfgXml(Form1 main)
        {
            this.mainForm = main;
        }

        /// <summary>
        /// Checks if there is an uncompleted configuration file. 
        /// </summary>
        /// <returns>Returns true if uncompleted file is recovered</returns>
        public bool ControlTempBackupFile(out string recoveredProjectDirectoryPath)
        {
            // The temporary file marks an unclean exit: SaveXmlChange_tmp writes it and deleteTmp
            // removes it, so finding it here means it was written and not removed afterwards.
            bool uncompletedConfigurationWasRecovered = false;
            recoveredProjectDirectoryPath = String.Empty;

            //Controllo se l'ultima sessione è stata chiusa correttamente
            //Se non è stata chiusa correttamente viene atturata la procedura di recupero
            //del file tmp di configurazione
            if (File.Exists(Form1.fileCfgTmp))
            {
                // Whatever the answer, the temporary file is deleted afterwards, so declining
                // discards it and the question is not asked again for that file.
                if (MessageBox.Show(mainForm, Properties.MyResources.Last_session_corrupt, Properties.MyResources.Text_caution,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    recoveredProjectDirectoryPath = String.Empty;

                    // The temporary content goes into a separate XmlDocument, leaving this
                    // instance unchanged; its root name is the project name that the title bar and
                    // Recovery use.
                    XmlDocument uncompletedConfiguration = new XmlDocument();
                    uncompletedConfiguration.Load(Form1.fileCfgTmp);

                    // Overwrites the root comments attribute so the recovered copy is marked as
                    // recovered when it is saved.
                    uncompletedConfiguration.DocumentElement.SetAttribute("comments", Properties.MyResources.ProjectRecovered);
                    this.mainForm.UpdateTitleBarTextAndTaskBar(uncompletedConfiguration.DocumentElement.Name);

                    //viene recuperata la versione temporanea del file cfg.xml              
                    this.Recovery(uncompletedConfiguration, out recoveredProjectDirectoryPath);

                    // Recovery has already copied the crashed project's folder into the new
                    // directory, so this save replaces the copied cfg.xml with the newer temporary
                    // content.
                    uncompletedConfiguration.Save(recoveredProjectDirectoryPath);

                    // Renaming files			
                    string mySchemeDirectory = Path.Combine(Path.GetDirectoryName(recoveredProjectDirectoryPath), "schemes");
                    // Files in the recovered copy's schemes folder whose names start with ~
                    // replace their counterparts: for example ~page2.xml becomes page2.xml.
                    // TrimStart removes every leading tilde, so ~~page2.xml also becomes
                    // page2.xml.
                    if (Directory.Exists(mySchemeDirectory))
                    {
                        // Only names starting with ~ and ending in .xml are picked up; every other
                        // file in schemes is left as it is.
                        IEnumerable<FileInfo> myfiles = Directory.GetFiles(mySchemeDirectory, "~*.xml").Select(f => new FileInfo(f));

                        foreach (FileInfo fi in myfiles.ToList())
                        {
                            string srcPath = fi.FullName;
                            string dstPath = Path.Combine(Path.GetDirectoryName(fi.FullName), fi.Name.TrimStart('~'));
                            // File.Move fails when the destination exists, so the old file is
                            // deleted first; File.Delete does nothing when the file is absent.
                            File.Delete(dstPath);
                            File.Move(srcPath, dstPath);
                        }
                    }

                    uncompletedConfigurationWasRecovered = true;
                }
                File.Delete(Form1.fileCfgTmp);
            }
            return uncompletedConfigurationWasRecovered;
        }

        /// <summary>
        /// Picks the first free folder name &lt;project&gt;_recovered(n) under the projects
        /// container, starting at n = 1: if Demo_recovered(1) and Demo_recovered(2) exist,
        /// Demo_recovered(3) is used. The source folder comes from the data_source attribute, which
        /// SaveXmlChange_tmp always writes, or else from the container path plus the root element
        /// name. The whole folder is copied and the path of cfg.xml inside the copy is returned.
        /// </summary>
        private void Recovery(XmlDocument xmlDocument, out string recoveredProjectFilePath)
        {
            //Prendo il nome del progetto corrente che sto editando
            string currentProjectDirectoryName = xmlDocument.DocumentElement.Name;

            //Cerco una nome per il progetto di backup derivato dal nome del progetto corrente + un qualsiasi numero
            int projectBackupSuffix = 0;
            string backupProjectDirectoryName;
            string backupProjectDirectoryPath;
            do
            {
                projectBackupSuffix++;
                backupProjectDirectoryName = String.Format("{0}_recovered({1})", currentProjectDirectoryName, projectBackupSuffix);
                backupProjectDirectoryPath = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, backupProjectDirectoryName);
            }
            while (Directory.Exists(backupProjectDirectoryPath));

            //Prendo il percorso di dove si trova il progetto corrente che è andato in crash
            string currentProjectDirectoryPath = String.Empty;
            if (xmlDocument.DocumentElement.Attributes["data_source"] == null)
            {
                currentProjectDirectoryPath = RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory + Path.DirectorySeparatorChar + xmlDocument.DocumentElement.Name;
            }
            else
            {
                currentProjectDirectoryPath = xmlDocument.DocumentElement.Attributes["data_source"].Value;
            }

            //Copio il progetto in crash nella directory del backup            
            DirectoryCopy.CopyExecute(currentProjectDirectoryPath, backupProjectDirectoryPath, true, false, new string[0]);

            //Salvo il path del file xml principale per uscire dal metodo
            recoveredProjectFilePath = Path.Combine(backupProjectDirectoryPath, "cfg.xml");
        }

        public void NewCfg(LineTypeEnum projectRange, Dictionary<string, int> amountOfTrendLineDevices)
        {
            // The project name becomes the root element's name, so it must be a valid XML name or
            // LoadXml throws; any content previously loaded in this document is discarded.
            LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><" + RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName + ">" +
            "</" + RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName + ">");
            // The string indexer returns the first child element with that name, here the root;
            // width and height are stored as text and read back with int.Parse by Load.
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].SetAttribute("width", mainForm.WorkingAreaViewSize.Width.ToString());
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].SetAttribute("height", mainForm.WorkingAreaViewSize.Height.ToString());
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].SetAttribute("theme", Form1.currentTheme.ToString());
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].SetAttribute("comments", RuntimeCurrentLoadedProjectInfo.CurrentLoadedComment);
            // The version written is that of the running assembly.
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].SetAttribute("version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].SetAttribute("line_type", ((int)RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType.Value).ToString());
            // header="1" is what Load turns into HeaderStatus = true.
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].SetAttribute("header", "1");

            // Sections are appended in the order Functions, Resources, Fonts, FontFiles, System;
            // no Devices or Popups element is created here, so TrendLineConfiguration and
            // PopupsConfiguration are not set by this method.
            CreateFunctions();

            XmlElement resources = this.CreateElement("Resources");
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].AppendChild(resources);
            this.resources = resources;

            XmlElement Fonts = this.CreateElement("Fonts");
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].AppendChild(Fonts);
            this.Fonts = Fonts;

            XmlElement FontFiles = this.CreateElement("FontFiles");
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].AppendChild(FontFiles);
            this.FontFiles = FontFiles;

            XmlElement conf = this.CreateElement("System");
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].AppendChild(conf);
            this.SysConfiguration = conf;

            // Saved before the handlers are attached, so building the new document does not invoke
            // nodeAction.
            SaveXmlChange();

            // Load removes these same handlers before reading; removing with a new delegate works
            // because delegates compare equal by target and method.
            NodeChanged += new XmlNodeChangedEventHandler(m_NodeChanged);
            NodeInserted += new XmlNodeChangedEventHandler(m_NodeChanged);
            NodeRemoved += new XmlNodeChangedEventHandler(m_NodeChanged);
        }

        public override void Load(string filename)
        {
            // Handlers come off so that reading the file and adding default sections do not raise
            // nodeAction for each node; they are attached again before the functions are padded,
            // so padding does raise it.
            this.NodeChanged -= new XmlNodeChangedEventHandler(m_NodeChanged);
            this.NodeInserted -= new XmlNodeChangedEventHandler(m_NodeChanged);
            this.NodeRemoved -= new XmlNodeChangedEventHandler(m_NodeChanged);

            base.Load(filename);

            // Both attributes must be present to be used, otherwise the working area falls back to
            // 1024x703; a non-numeric value makes int.Parse throw and aborts the load.
            if (DocumentElement.HasAttribute("width") && DocumentElement.HasAttribute("height"))
            {
                int work_width = int.Parse(DocumentElement.Attributes["width"].Value);
                int work_height = int.Parse(DocumentElement.Attributes["height"].Value);
                mainForm.WorkingAreaViewSize = new Size(work_width, work_height);
            }
            else
                mainForm.WorkingAreaViewSize = new Size(1024, 703);

            // The aspect ratio shared through commonDefs is kept equal to the working-area size.
            commonDefs.AspectRatio = mainForm.WorkingAreaViewSize;

            // Theme defaults to 0 when absent; a non-numeric theme throws.
            if (DocumentElement.HasAttribute("theme"))
                Form1.currentTheme = int.Parse(DocumentElement.Attributes["theme"].Value);
            else
                Form1.currentTheme = 0;

            // Any value other than exactly "1" switches the header off; a missing attribute keeps
            // it on.
            if (DocumentElement.HasAttribute("header"))
            {
                //se header è a 0, mostra menu "switch page"
                //se header è a 1, mostra header
                mainForm.HeaderStatus = DocumentElement.Attributes["header"].Value == "1";
            }
            else
                mainForm.HeaderStatus = true;

            TrendLineConfiguration = null; //reset from previous config if load is to be called two times;

            if (DocumentElement.HasAttribute("custom_colors"))
            {
                custom_colors = DocumentElement.Attributes["custom_colors"].Value;
            }

            // Every section reference is cleared so a section missing from this file does not keep
            // pointing into the previously loaded document.
            UIConfiguration = null;
            UIConfiguration = null;
            PopupsConfiguration = null;
            Fonts = null;
            FontFiles = null;
            resources = null;
            SysConfiguration = null;
            TrendLineConfiguration = null;

            // Only direct children of the root are examined and names must match exactly; if a
            // name occurs twice the later element wins.
            foreach (XmlNode node in DocumentElement.ChildNodes)
            {
                if (node.Name == "Functions")
                    UIConfiguration = node;
                else if (node.Name == "Popups")
                    PopupsConfiguration = node;
                else if (node.Name == "Devices")
                    TrendLineConfiguration = node;
                else if (node.Name == "Resources")
                    resources = node;
                else if (node.Name == "Fonts")
                    Fonts = node;
                else if (node.Name == "FontFiles")
                    FontFiles = node;
                else if (node.Name == "System")
                {
                    SysConfiguration = node;
                    XmlAttribute serverType = SysConfiguration.Attributes["server_type"];
                    if (serverType != null && !String.IsNullOrEmpty(serverType.Value))
                    {
                        // The attribute holds the enum's numeric value; an empty value keeps the
                        // current server type and a non-numeric one throws.
                        Form1.ServerType = (ServerSerialHelper.ServerType)Int32.Parse(serverType.Value);
                    }
                }
            }

            // AppendChild also runs when Devices was found: appending an existing child moves it
            // to the end of the root, so after loading Devices follows the other sections that
            // were in the file.
            if (TrendLineConfiguration == null)
            {
                // The root's OwnerDocument is this document, so the new element belongs to it and
                // can be appended.
                TrendLineConfiguration = DocumentElement.OwnerDocument.CreateElement("Devices");
            }
            DocumentElement.AppendChild(TrendLineConfiguration);

            // Missing Resources, Fonts and FontFiles sections are created so later methods can use
            // these references without null checks.
            if (resources == null)
            {
                XmlElement res = this.CreateElement("Resources");
                resources = res;
                DocumentElement.AppendChild(res);
            }
            if (Fonts == null)
            {
                XmlElement font = this.CreateElement("Fonts");
                Fonts = font;
                DocumentElement.AppendChild(Fonts);
            }
            if (FontFiles == null)
            {
                XmlElement fontFile = this.CreateElement("FontFiles");
                FontFiles = fontFile;
                DocumentElement.AppendChild(FontFiles);
            }

            // curr_project_dir is the folder of the loaded file; AddFont places font_backup there
            // and SanitizeMissingFonts falls back to it.
            commonDefs.curr_project_dir = Path.GetDirectoryName(filename);                        

            // resources is never null here because it was created above when missing, so the image
            // editor, created on first use through the main form, always receives the resource
            // list; Invoke runs the update on the editor's own thread when Load is called from
            // another one.
            if (resources != null)
            {
                if (commonDefs.image_editor == null)
                    mainForm.createImageEditor();

                if (commonDefs.image_editor.InvokeRequired)
                    commonDefs.image_editor.Invoke((MethodInvoker)delegate
                    {
                        commonDefs.image_editor.UpdateCustomImageLibrary(resources);
                    });
                else
                    commonDefs.image_editor.UpdateCustomImageLibrary(resources);
            }

            // System is created after the image editor update but still before the handlers are
            // attached again.
            if (SysConfiguration == null)
            {
                XmlElement conf = this.CreateElement("System");
                SysConfiguration = conf;
                DocumentElement.AppendChild(conf);
            }

            this.NodeChanged += new XmlNodeChangedEventHandler(m_NodeChanged);
            this.NodeInserted += new XmlNodeChangedEventHandler(m_NodeChanged);
            this.NodeRemoved += new XmlNodeChangedEventHandler(m_NodeChanged);

            //Nei progetti delle versioni più vecchie il numero di funzioni è minore di 21
            // le aggungo qui se accade
            if (UIConfiguration != null)
            {
                // Adds inactive slots until there are 21 children. The new index equals the
                // current child count, so a file with 10 functions gets indexes 10 to 20; indexes
                // stay consecutive only when the existing ones are 0 to count minus 1.
                while (UIConfiguration.ChildNodes.Count < FUNCTIONS_NUMBER)
                {
                    int nextIndex = UIConfiguration.ChildNodes.Count;
                    XmlElement func = CreateElement(function_html);
                    func.SetAttribute("index", nextIndex.ToString());
                    func.SetAttribute("guid", IdentifierManager.GenerateID());
                    // The three-argument overload with an empty namespace URI sets the same plain
                    // attribute as the two-argument form used for the others.
                    func.SetAttribute("active", "", "0");
                    func.SetAttribute("label", FunctionLabel(nextIndex));
                    func.SetAttribute("image", "");
                    UIConfiguration.AppendChild(func);
                }
            }

        }

        /// <summary>
        /// Localized function description followed by a space and the index; for example index 3
        /// gives "&lt;description&gt; 3".
        /// </summary>
        public static string FunctionLabel(int index)
        {
            return Properties.MyResources.Function_description + " " + index;
        }


        /// <summary>
        /// Lighter load: only the section references are refreshed from the direct children. No
        /// root attributes are read, no missing section is created, the form and the change
        /// handlers are left as they are, and a missing Functions, Popups, Devices, Resources,
        /// Fonts or System section stays null.
        /// </summary>
        public void LoadSite(string fileName)
        {
            base.Load(fileName);

            UIConfiguration = null;
            PopupsConfiguration = null;
            Fonts = null;
            TrendLineConfiguration = null; //reset from previous config if load is to be called two times;
            resources = null;
            SysConfiguration = null;


            foreach (XmlNode node in DocumentElement.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Functions":
                        UIConfiguration = node;
                        break;
                    case "Popups":
                        PopupsConfiguration = node;
                        break;
                    case "Devices":
                        TrendLineConfiguration = node;
                        break;
                    case "Resources":
                        resources = node;
                        break;
                    case "Fonts":
                        Fonts = node;
                        break;
                    case "FontFiles":
                        FontFiles = node;
                        break;
                    case "System":
                        SysConfiguration = node;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds all 21 slots up front, each with a fresh guid from IdentifierManager and the
        /// default label, then appends Functions to the root and caches it in UIConfiguration.
        /// </summary>
        private void CreateFunctions()
        {
            //Vengono creati solo i primi 10 comandi rapidi.
            // Nel file cfg viene però riservato spazio per 21 comandi rapidi
            XmlElement functions = this.CreateElement("Functions");

            for (int i = 0; i < ACTIVE_FUNCTIONS_NUMBER; i++)
            {
                XmlElement func = CreateElement(function_html);
                func.SetAttribute("index", i.ToString());
                func.SetAttribute("guid", IdentifierManager.GenerateID());
                func.SetAttribute("active", "", "1");
                func.SetAttribute("label", FunctionLabel(i));
                func.SetAttribute("image", "");
                functions.AppendChild(func);
            }
            for (int i = ACTIVE_FUNCTIONS_NUMBER; i < FUNCTIONS_NUMBER; i++)
            {
                XmlElement func = CreateElement(function_html);
                func.SetAttribute("index", i.ToString());
                func.SetAttribute("guid", IdentifierManager.GenerateID());
                func.SetAttribute("active", "", "0");
                func.SetAttribute("label", FunctionLabel(i));
                func.SetAttribute("image", "");
                functions.AppendChild(func);
            }
            this[RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName].AppendChild(functions);
            UIConfiguration = functions;
        }

        /// <summary>
        /// One handler serves change, insert and remove events and ignores the event details, so a
        /// bulk edit calls nodeAction once per affected node.
        /// </summary>
        void m_NodeChanged(object sender, XmlNodeChangedEventArgs e)
        {
            if (nodeAction != null)
                nodeAction();
        }

        /// <summary>
        /// Uses the same path as original and source, and the reuse question is asked.
        /// </summary>
        public bool validateNewFile(string file_name, ref int res_index)
        {
            return validateNewFile(file_name, file_name, ref res_index, false);
        }

        /// <summary>
        /// Looks the file up by original_path through IsResourcePresent, which also returns the
        /// highest index in use. If found, Yes (or force_reuse without asking) reuses the existing
        /// index, No adds another copy and Cancel returns false. A new copy gets the highest index
        /// plus one: with indexes 1 and 4 in use, the copy is res5. The returned true and index do
        /// not show whether addResourceWithIndex actually created the entry, since that method
        /// drops unsupported or unreadable files.
        /// </summary>
        public bool validateNewFile(string file_name_orig, string file_to_get_from, ref int res_index, bool force_reuse)
        {
            int next_val;
            int existent_file = IsResourcePresent(file_name_orig, 0, out next_val);
            if (existent_file != -1)
            {
                string nameWithOnlyExtension = Path.GetFileName(file_name_orig);
                DialogResult res = DialogResult.Yes;
                if (!force_reuse)
                    res = MessageBox.Show(Properties.MyResources.Risorsa_esistente1 + nameWithOnlyExtension + Properties.MyResources.Risorsa_esistente2,
                                          Properties.MyResources.Risorsa_esistente_caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                                          MessageBoxDefaultButton.Button1);
                if (res == DialogResult.Cancel)
                {
                    return false;
                }
                else
                {
                    if (res == DialogResult.No)
                    {
                        next_val++;
                        addResourceWithIndex(file_name_orig, file_to_get_from, next_val);
                        res_index = next_val;
                        return true;
                    }
                    else
                    {
                        res_index = existent_file;
                        return true;
                    }
                }
            }
            else
            {
                next_val++;
                addResourceWithIndex(file_name_orig, file_to_get_from, next_val);
                res_index = next_val;
                return true;
            }
        }

        /// <summary>
        /// Csv stands for every extension in the other-extensions list, not only .csv; Unsupported
        /// is -1.
        /// </summary>
        public enum ResourceType
        {
            Unsupported = -1,
            Image = 0,
            Csv = 1,
            Font = 2
        }

        /// <summary>
        /// Determines resource type
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private ResourceType GetResourceType(string filePath)
        {
            // GetExtension keeps the dot and returns an empty string for names without one, which
            // is treated as unsupported.
            string extension = Path.GetExtension(filePath);

            // Nessuna estensione? non supportato
            if (string.IsNullOrWhiteSpace(extension))
                return ResourceType.Unsupported;

            // Determina tipo di risorsa
            ResourceType resourceType = ResourceType.Unsupported;

            if (_supportedImagesExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
            {
                resourceType = ResourceType.Image;
            }
            else if (_supportedFontsExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
            {
                resourceType = ResourceType.Font;
            }
            else if (_otherSupportedExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
            {//ogni estensione che non rientra nelle altre categorie viene salvata come csv
                resourceType = ResourceType.Csv;
            }
            return resourceType;
        }

        public bool addNewFont(ref int font_index)
        {
            return true;
        }

        public bool validateNewFont(string file_name, ref int res_index, out ValidatedResource validatedResource)
        {
            return validateNewFont(file_name, file_name, ref res_index, false, out validatedResource);
        }

        public bool validateNewFont(string originalFilePath, string relativeProjectFilePath, ref int resourceIndex, bool forceUseAgain, out ValidatedResource validatedResource)
        {
            validatedResource = ValidatedResource.NewAdded;
            return true;
        }

        /// <summary>
        /// Returns false and Unsupported when the path is empty or not an existing file. Font files
        /// are compared with FontFiles entries and everything else with Resource entries; on a
        /// match resourceIndex holds the matching entry's index, otherwise the highest index seen,
        /// so callers can use that value plus one.
        /// </summary>
        public bool CheckResource(string path, ref int resourceIndex, out ResourceType resourceType)
        {
            if (String.IsNullOrEmpty(path) || !File.Exists(path))
            {
                resourceType = ResourceType.Unsupported;
                return false;
            }

            resourceType = GetResourceType(path);
            if (resourceType == ResourceType.Font)
                return GetResourceIndex(path, ref resourceIndex, FontFiles);
            else
                return GetResourceIndex(path, ref resourceIndex, resources);
        }

        /// <summary>
        /// Walks entries in order, raising resourceIndex to the highest index seen so far, and
        /// stops at the first entry whose project file Utilities.AreFileEqual reports equal to the
        /// new path. Example: incoming 0 and entries with indexes 2, 5, 3 and no match give 5 and
        /// false. A match on an entry whose index cannot be parsed yields 0. Every child must be an
        /// element, as each is cast to XmlElement.
        /// </summary>
        private bool GetResourceIndex(string newResourcePath, ref int resourceIndex, XmlNode nodeRef)
        {
            IEnumerator elemList = nodeRef.ChildNodes.GetEnumerator();

            while (elemList.MoveNext())
            {
                int curr_elem_index;
                XmlElement curr_elem = (XmlElement)elemList.Current;
                if (int.TryParse(curr_elem.Attributes["index"]?.Value, out curr_elem_index) && curr_elem_index > resourceIndex)
                    resourceIndex = curr_elem_index;

                XmlAttribute curr_elem_filename = curr_elem.Attributes["file"];
                
                // The project file path is built with a backslash separator; a missing file
                // attribute leaves just the folder path plus a separator.
                string navigabilePath = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + "\\" + curr_elem_filename?.Value?.ToString();
                bool identicalResources = Utilities.AreFileEqual(newResourcePath, navigabilePath);
                
                if (identicalResources)
                {
                    resourceIndex = curr_elem_index;
                    return true;
                }                
            }
            return false;
        }

        private bool GetFontIndex(int fileIndex, ref int fontIndex, XmlNode nodeRef)
        {
            bool isSame = false;
            IEnumerator elemList = nodeRef.ChildNodes.GetEnumerator();

            while (elemList.MoveNext())
            {
                int curr_elem_file_index = int.Parse(((XmlElement)elemList.Current).Attributes["fileId"].Value);

                isSame = true; //Sono lo stesso font?

                int curr_elem_index;
                if (int.TryParse(((XmlElement)elemList.Current).Attributes["index"]?.Value, out curr_elem_index) && curr_elem_index > fontIndex)
                    fontIndex = curr_elem_index;
            }
            if (!isSame)
            {
                XmlElement font = this.CreateElement("Font");
                Fonts.AppendChild(font);
            }

            return false;
        }

        /// <summary>
        /// Compares the path with each original_path exactly, case included, and returns the first
        /// matching entry's index or -1. next_val is the highest index, at least 0: with entries
        /// (1, C:\a.png) and (3, C:\b.png), C:\b.png returns 3 and next_val 3, and an empty list
        /// gives -1 and 0. Every Resource entry must have an index attribute, or reading it throws.
        /// </summary>
        public int IsResourcePresent(string path, int type, out int next_val)
        {
            //controllo se non si sta gia usando il file
            //se la risorsa e' gia presente ritorna l'indice della risorsa, il suo valore originario andra' sostituito in
            //addResource in FormEdit

            //Se il percorso in input è nullo, o vuoto, esce
            if (string.IsNullOrEmpty(path))
            {
                next_val = 0;
                return -1;
            }

            int index = -1;
            int next = 0;
            int exists = -1;
            bool found = false;
            foreach (XmlElement elem in resources.ChildNodes)
            {
                XmlAttribute nodePath = elem.Attributes["original_path"];
                int.TryParse(elem.Attributes["index"].Value, out index);
                if (index > next)
                    next = index;

                if (nodePath != null && !found && nodePath.Value == path)
                {
                    found = true;
                    exists = index;
                }
            }

            next_val = next;
            return exists;
        }

        /// <summary>
        /// Runs the same scan as IsResourcePresent over the Resource entries, with the same return
        /// values and the same requirement on index attributes.
        /// </summary>
        public int IsFontPresent(string path, int type, out int next_val)
        {
            //controllo se non si sta gia usando il file
            //se la risorsa e' gia presente ritorna l'indice della risorsa, il suo valore originario andra' sostituito in
            //addResource in FormEdit

            //Se il percorso in input è nullo, o vuoto, esce
            if (string.IsNullOrEmpty(path))
            {
                next_val = 0;
                return -1;
            }

            int index = -1;
            int next = 0;
            int exists = -1;
            bool found = false;
            foreach (XmlElement elem in resources.ChildNodes)
            {
                XmlAttribute nodePath = elem.Attributes["original_path"];
                int.TryParse(elem.Attributes["index"].Value, out index);
                if (index > next)
                    next = index;

                if (nodePath != null && !found && nodePath.Value == path)
                {
                    found = true;
                    exists = index;
                }
            }

            next_val = next;
            return exists;
        }

        /// <summary>
        /// Uses the same path as both the recorded original and the copy source.
        /// </summary>
        public void addResourceWithIndex(string file, int next_index)
        {
            addResourceWithIndex(file, file, next_index);
        }

        /// <summary>
        /// Returns whether the extension is an image one, and sets isSupported when it is in any of
        /// the three lists; for example .PNG gives true and true, .ttf false and true, .exe false
        /// and false.
        /// </summary>
        private bool IsImage(string originalExtension, out bool isSupported)
        {
            bool isImage = _supportedImagesExtensions.Contains(originalExtension, StringComparer.OrdinalIgnoreCase);
            isSupported = _supportedImagesExtensions.Union(_supportedFontsExtensions).Union(_otherSupportedExtensions).Contains(originalExtension, StringComparer.OrdinalIgnoreCase);
            return isImage;
        }

        /// <summary>
        /// Copies the font into the project folder as font&lt;index&gt;&lt;extension of the
        /// source&gt;, overwriting; for example C:\x\Arial.ttf with index 3 becomes font3.ttf. The
        /// FontFile entry is added only when the copy succeeded and the file exists; its file
        /// attribute holds the name from localFilePath, not the copied name.
        /// </summary>
        public void addFontWithIndex(string sourceFontFile, string localFilePath, int fontIndex)
        {
            string resNameInProject = string.Empty;

            // Build proper file name
            resNameInProject = "font" + fontIndex + Path.GetExtension(sourceFontFile);

            bool exceptions = false;
            try
            {
                // Copy file
                System.IO.File.Copy(sourceFontFile, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + resNameInProject, true);
                exceptions = !File.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + resNameInProject);
            }
            catch
            {
                exceptions = true;
            }

            if (!exceptions)
            {
                // Add node
                string filename = Path.GetFileName(localFilePath);
                XmlElement fontFile = this.CreateElement("FontFile");
                fontFile.SetAttribute("index", fontIndex.ToString());
                fontFile.SetAttribute("file", filename);
                FontFiles.AppendChild(fontFile);
            }
        }

        /// <summary>
        /// Linear search of Font entries by index; returns true on the first match and false when
        /// the section is empty.
        /// </summary>
        public bool FontExists(int fontIndex)
        {
            int currIndex = 0;
            foreach (XmlElement font in Fonts.ChildNodes)
            {
                font.GetAttributeAsInt("index", ref currIndex);
                if (currIndex == fontIndex)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A font whose family is already recorded is rejected, returning false with ResourceIndex
        /// set to that entry's index, when its style equals the entry's sub_family or the entry has
        /// no sub_family. Otherwise a new entry gets the highest index plus one, for example
        /// indexes 1, 2 and 5 give 6, and the font file is copied into font_backup under its own
        /// name. An existing copy with the same name is kept and not overwritten.
        /// </summary>
        public bool AddFont(ref FontSelected selectedFont)
        {
            if (selectedFont == null)
                return false;

            // Per prima cosa devo verificare che il font non sia già pesente all'interno della risorsa
            int maxFontRscIndex = 0;
            int fntRscIndex = 0;
            foreach (XmlElement font in this.Fonts.ChildNodes)
            {
                font.GetAttributeAsInt("index", ref fntRscIndex);
                if (fntRscIndex > maxFontRscIndex)
                    maxFontRscIndex = fntRscIndex;

                string family = font.GetAttributeAsString("family");
                string sub_family = font.GetAttributeAsString("sub_family");
                if (selectedFont?.FontName == family)
                {
                    selectedFont.ResourceIndex = fntRscIndex;

                    if (!string.IsNullOrEmpty(sub_family))
                    {
                        if (selectedFont.FontStyle == sub_family)
                            return false; // Non sono supportati stili multimpli per un font
                    }
                    else
                        return false; // Non sono supportati stili multimpli per un font
                }
            }

            XmlElement fnt = this.CreateElement("Font");
            fnt.SetAttribute("index", (maxFontRscIndex + 1).ToString());
            fnt.SetAttribute("family", selectedFont?.FontName);
            // sub_family is written only for a non-empty style; an entry without it makes every
            // later font of the same family be rejected above, whatever its style.
            if (selectedFont?.FontStyle != "")
                fnt.SetAttribute("sub_family", selectedFont?.FontStyle);

            // Copio la risorsa in una temporanea
            string dst_path = commonDefs.curr_project_dir + @"\font_backup";
            if (!Directory.Exists(dst_path))
                Directory.CreateDirectory(dst_path);
            string fileName = Path.GetFileName(selectedFont?.FontFile);
            string tmp_file = dst_path + @"\" + fileName;
            if (!File.Exists(tmp_file))
                File.Copy(selectedFont?.FontFile, tmp_file);

            fnt.SetAttribute("orig_file", fileName);
            this.Fonts.AppendChild(fnt);
            // ResourceIndex may have been set inside the loop on a same-family entry with a
            // different style; this final assignment replaces it with the new entry's index.
            selectedFont.ResourceIndex = maxFontRscIndex + 1;
            return true;
        }

        /// <summary>
        /// Returns false with empty strings when Fonts is absent or empty or no entry has that
        /// index. fontFile is the orig_file name only, not a path; the matching entry must have
        /// family and orig_file attributes or reading them throws.
        /// </summary>
        public bool GetFont(int fontIndex, out string fontFamily, out string fontStyle, out string fontFile)
        {
            fontFamily = "";
            fontStyle = "";
            fontFile = "";
            if (!(Fonts?.HasChildNodes ?? false))
                return false;

            foreach (XmlNode font in Fonts.ChildNodes)
            {
                int index;
                if (int.TryParse(font.Attributes["index"]?.Value, out index) && index == fontIndex)
                {
                    fontFamily = font.Attributes["family"].Value;
                    if (font.Attributes["sub_family"] != null)
                        fontStyle = font.Attributes["sub_family"]?.Value;

                    fontFile = font.Attributes["orig_file"].Value;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the source to res&lt;index&gt;&lt;source extension&gt;, overwriting; for example
        /// index 7 and logo.PNG give res7.PNG. Images must yield a non-empty size, otherwise the
        /// copy is deleted and no entry is made, and unsupported extensions are deleted the same
        /// way. Supported files get a Resource entry and are listed in the form's resource table;
        /// images are handed to the image editor first. Any exception is swallowed, leaving no
        /// entry but possibly the copied file.
        /// </summary>
        public void addResourceWithIndex(string originalPathOfResource, string temporanyFilePathToGetFrom, int resourceIndex)
        {
            string resNameInProject = "res" + resourceIndex + Path.GetExtension(temporanyFilePathToGetFrom);

            try
            {
                System.IO.File.Copy(temporanyFilePathToGetFrom, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + resNameInProject, true);

                XmlElement res = this.CreateElement("Resource");
                res.SetAttribute("index", resourceIndex.ToString());
                res.SetAttribute("original_path", originalPathOfResource);
                res.SetAttribute("file", resNameInProject);

                string extension = Path.GetExtension(temporanyFilePathToGetFrom);
                bool isImageResource = IsImage(extension, out bool isSupported);
                if (isImageResource)
                {
                    // The size is read from the project copy, so the copy must exist first;
                    // GetImageSize returns an empty size for unreadable files and for animations
                    // over 100 frames.
                    Size imgSize = GetImageSize(resNameInProject);
                    if (imgSize == Size.Empty)
                    {  /// Rimuove risorsa corrotta dalla directory di progetto.
                       /// In questo caso la risorsa non viene mai aggiunta alla tabella delle risorse e alla struttura di nodi del file cfg.xml
                        if (File.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + resNameInProject))
                            File.Delete(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + resNameInProject);
                        return;
                    }

                    res.SetAttribute("img_width", imgSize.Width.ToString());
                    res.SetAttribute("img_height", imgSize.Height.ToString());

                    commonDefs.image_editor.AddCustomImageWithUpdateLock(res);
                }
                else if (!isSupported)
                { /// Rimuove risorsa non supportata dalla directory di progetto.
                  /// In questo caso la risorsa non viene mai aggiunta alla tabella delle risorse e alla struttura di nodi del file cfg.xml
                    if (System.IO.File.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + resNameInProject))
                        System.IO.File.Delete(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + resNameInProject);

                    return;
                }

                mainForm.AddResourceToTable(resNameInProject);

                resources.AppendChild(res);
            }
            catch
            {
                //non fa nulla se il file non è corretto (non è un immagine)
            }
        }

        /// <summary>
        /// Resolves the name against the project folder. SVG files use their declared width and
        /// height, with 300x300 when either is absent or parsing fails. Other images are decoded
        /// and give Size.Empty if unreadable or animated with more than 100 frames. A null name or
        /// absent file returns Size(0, 0), which equals Size.Empty, so addResourceWithIndex rejects
        /// it too.
        /// </summary>
        private Size GetImageSize(string file_name)
        {
            if (file_name != null)
            {
                file_name = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + file_name;

                if (File.Exists(file_name))
                {
                    if (file_name.ToLower().EndsWith("svg"))
                    {
                        try
                        {
                            Svg.SvgDocument svg_img = Svg.SvgDocument.Open(file_name);
                            if (svg_img != null)
                            {
                                //if one between width and height missing the size remain to (300, 300)
                                if (!svg_img.Width.IsEmpty && !svg_img.Height.IsEmpty)
                                {
                                    // SVG units are cast to int, which drops the fraction: 120.7
                                    // becomes 120.
                                    return new Size((int)svg_img.Width.Value, (int)svg_img.Height.Value);
                                }
                                else
                                {
                                    return new Size(300, 300);
                                }
                            }
                            else
                            {
                                return new Size(300, 300);
                            }
                        }
                        catch
                        {
                        }
                        return new Size(300, 300);
                    }
                    else
                    {
                        using (FileStream fs = File.OpenRead(file_name))
                        {
                            try
                            {
                                // WPF's decoder is Windows-only: under mono System.Drawing reads the frames.
                                Size size = Type.GetType("Mono.Runtime") == null ? ReadImageSize(fs, out int frameCount) : ReadImageSizeWithDrawing(fs, out frameCount);
                                // A frame count of 101 or more returns Size.Empty after showing a
                                // message, so the resource is dropped; 100 frames are still
                                // accepted.
                                if (frameCount > 1 && frameCount > 100) //Se ci sono più di 100 frame in un immagine animata la tolgo
                                { 
                                    MessageBox.Show(commonDefs.main_form, commComponents.Resources.strings.ImageTooManyFrames);
                                    return Size.Empty;
                                }
                                return size;
                            }
                            catch
                            {
                                return Size.Empty;
                            }
                        }
                    }
                }
            }
            return new Size(0, 0);
        }

        /// <summary>
        /// Uses the WPF decoder and reports the first frame's pixel size; a stream with no frames
        /// throws, which the caller turns into Size.Empty.
        /// </summary>
        private static Size ReadImageSize(Stream stream, out int frameCount)
        {
            BitmapDecoder decoder = BitmapDecoder.Create(stream, BitmapCreateOptions.IgnoreColorProfile, BitmapCacheOption.Default);
            frameCount = decoder.Frames.Count;
            return new Size(decoder.Frames[0].PixelWidth, decoder.Frames[0].PixelHeight);
        }

        /// <summary>
        /// An image without a time dimension, such as a still PNG, counts as one frame; the size is
        /// the image's own size.
        /// </summary>
        private static Size ReadImageSizeWithDrawing(Stream stream, out int frameCount)
        {
            using (Image image = Image.FromStream(stream))
            {
                frameCount = image.FrameDimensionsList.Contains(System.Drawing.Imaging.FrameDimension.Time.Guid) ? image.GetFrameCount(System.Drawing.Imaging.FrameDimension.Time) : 1;
                return image.Size;
            }
        }

        /// <summary>
        /// Steps run in a fixed order: collect the resources and fonts still used by tree-view
        /// objects, drop unused Resource entries and their files, delete res image files no entry
        /// names, delete .site files not kept, drop unused fonts, clean MultiSite folders and
        /// finally save the project file. The orphan scans run after pruning so they see the
        /// reduced Resources section. A null validSiteNames removes the whole MultiSite folder; a
        /// null validSiteFiles keeps only .site files named by Resource entries.
        /// </summary>
        public void OptimizeResources(HashSet<string> validSiteNames = null, HashSet<string> validSiteFiles = null)
        {
            // Get the list of resources currently in use.
            Hashtable usedResources = GetUsedResources(mainForm, new List<string>(), out string hitted, out Hashtable usedFonts);
            XmlNode reference = this.resources;
            Optimize(ref reference, usedResources);
            this.resources = reference;

            // Rimuove fisicamente dalla cartella progetto le immagini res*.ext
            // non più referenziate da alcuna entry nel nodo <Resources> del cfg.
            DeleteOrphanImageResources();
            DeleteOrphanSiteResources(validSiteFiles);

            XmlNode node = this.Fonts;
            OptimizeFont(ref node, usedFonts);
            this.Fonts = node;
            CleanupMultiSiteFolders(validSiteNames);
            SaveXmlChange();
        }

        /// <summary>
        /// Deletes MultiSite subfolders whose names are not in validSiteNames, using that set's own
        /// comparer, plus every loose file directly in MultiSite, and removes the folder once
        /// empty; a null or empty set deletes the whole folder. Every delete error is ignored, so a
        /// locked file leaves its folder in place without stopping the rest.
        /// </summary>
        private void CleanupMultiSiteFolders(HashSet<string> validSiteNames)
        {
            string multiSiteDir = Path.Combine(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, "MultiSite");
            if (!Directory.Exists(multiSiteDir))
                return;

            HashSet<string> validNames = validSiteNames ?? new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (validNames.Count == 0)
            {
                try { Directory.Delete(multiSiteDir, true); } catch { }
                return;
            }

            foreach (string subDir in Directory.GetDirectories(multiSiteDir))
            {
                string dirName = Path.GetFileName(subDir);
                if (!validNames.Contains(dirName))
                {
                    try { Directory.Delete(subDir, true); } catch { }
                }
            }

            foreach (String file in Directory.GetFiles(multiSiteDir))
            {
                try { File.Delete(file); } catch { }
            }

            try
            {
                if (Directory.Exists(multiSiteDir) && Directory.GetFileSystemEntries(multiSiteDir).Length == 0)
                {
                    Directory.Delete(multiSiteDir, false);
                }
            }
            catch { }
        }

        /// <summary>
        /// An entry survives only when its file value is a key of the used-resources table. Unused
        /// entries with a supported extension lose their project file when it lies inside the
        /// project folder, are taken out of the image list view if they are images, and are removed
        /// from Resources even when the file was already gone; unused entries with unsupported
        /// extensions stay.
        /// </summary>
        private void Optimize(ref XmlNode containerNode, Hashtable resourcesHashTable)
        {
            for(int i = 0;i < resources.ChildNodes.Count; i++)
            {
                XmlElement node = (XmlElement)resources.ChildNodes[i];
                string nodeFile = node.GetAttributeAsString("file");
                if (!resourcesHashTable.Contains(nodeFile))
                {
                    string tosend = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + node.Attributes["file"].Value;
                    bool isFile = IsImage(Path.GetExtension(tosend), out bool isSupported);
                    if (isFile || isSupported) 
                    {
                    	// A file value such as ..\other.png resolves outside the project folder;
                    	// that file is left on disk while the entry is still removed.
                    	if(IsInsideDirectory(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, tosend) && File.Exists(tosend))
                        {	
                            File.Delete(tosend);
                            if (isFile)
                            {
                                commonDefs.image_editor.RemoveResourceFromListView(nodeFile);
                            }

                            // If resource is a .tup/.site, remove its MultiSite folder as well.
                            string ext = Path.GetExtension(tosend).ToLower();
                            if (ext == ".tup" || ext == ".site")
                            {
                                try
                                {
                                    // The MultiSite folder is named after the original file's
                                    // stem: an original path C:\sites\Plant.tup maps to
                                    // MultiSite\Plant.
                                    string siteName = Path.GetFileNameWithoutExtension(node.GetAttributeAsString("original_path"));
                                    if (!String.IsNullOrEmpty(siteName))
                                    {
                                        string multiSiteFolder = Path.Combine(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, "MultiSite", siteName);
                                        if (Directory.Exists(multiSiteFolder))
                                            Directory.Delete(multiSiteFolder, true);
                                    }
                                }
                                catch { }
                            }

                            // If resource is an ETS .knx/.knxproj, remove its sidecar files
                            // (<name>.json and <name>_conv.json).
                            ext = Path.GetExtension(tosend).ToLower();
                            // Side files are named after the project copy, not the original:
                            // res4.knx has res4.json and res4_conv.json next to it.
                            if (ext == ".knx" || ext == ".knxproj")
                            {
                                try
                                {
                                    string folder = Path.GetDirectoryName(tosend);
                                    string baseName = Path.GetFileNameWithoutExtension(tosend);
                                    string srcJson = Path.Combine(folder, baseName + ".json");
                                    if (File.Exists(srcJson))
                                        File.Delete(srcJson);
                                    string convJson = Path.Combine(folder, baseName + "_conv.json");
                                    if (File.Exists(convJson))
                                        File.Delete(convJson);
                                }
                                catch { }
                            }
                        }
                        // Removing the child shifts the following ones down by one, so the index
                        // steps back to look at the same slot again.
                        resources.RemoveChild(node);
                        if (i >= 0)
                            i--;
                    }
                }
            }
        }

        /// <summary>
        /// Rimuove le immagini res*.ext presenti nella cartella progetto ma non piu'
        /// referenziate dalla tabella delle risorse in cfg.xml.
        /// </summary>
        private void DeleteOrphanImageResources()
        {
            string projDir = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
            if (String.IsNullOrEmpty(projDir) || !Directory.Exists(projDir))
                return;

            // Costruisci la lista delle file referenziate dal cfg.
            HashSet<string> referenced = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Names are collected into a case-insensitive set, so RES3.PNG on disk matches an
            // entry whose file is res3.png.
            foreach (object obj in resources.ChildNodes)
            {
                string f = ((XmlElement)obj).GetAttributeAsString("file");
                if (!String.IsNullOrEmpty(f))
                    referenced.Add(f);
            }

            foreach (string full in Directory.GetFiles(projDir))
            {
                string fname = Path.GetFileName(full);

                // Pattern: `res<digits>.<ext>` — il prefisso generato da
                // validateNewFile/addResourceWithIndex per le risorse importate.
                if (!Regex.IsMatch(fname, @"^res\d+\.", RegexOptions.IgnoreCase))
                    continue;

                // Only images are removed here: res12.png with no entry is deleted, while
                // res12.csv and photo.png are always left alone.
                bool isSupported;
                if (!IsImage(Path.GetExtension(fname), out isSupported))
                    continue;

                if (referenced.Contains(fname))
                    continue;

                try
                {
                    File.Delete(full);
                    commonDefs.image_editor.RemoveResourceFromListView(fname);
                }
                catch { }
            }
        }

        /// <summary>
        /// Keeps .site files named in validSiteFiles, compared without regard to case, plus any
        /// .site file a Resource entry names, and deletes every other .site file directly in the
        /// project folder; subfolders are not searched and delete errors are ignored.
        /// </summary>
        private void DeleteOrphanSiteResources(HashSet<string> validSiteFiles)
        {
            string projDir = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
            if (String.IsNullOrEmpty(projDir) || !Directory.Exists(projDir))
                return;

            HashSet<string> keep = new HashSet<string>(validSiteFiles ?? new HashSet<string>(), StringComparer.OrdinalIgnoreCase);

            if (resources != null)
            {
                foreach (object obj in resources.ChildNodes)
                {
                    string f = ((XmlElement)obj).GetAttributeAsString("file");
                    if (!String.IsNullOrEmpty(f) && f.EndsWith(".site", StringComparison.OrdinalIgnoreCase))
                        keep.Add(f);
                }
            }

            foreach (string full in Directory.GetFiles(projDir, "*.site"))
            {
                string fname = Path.GetFileName(full);
                if (keep.Contains(fname))
                    continue;

                try { File.Delete(full); } catch { }
            }
        }

        /// <summary>
        /// Each Font entry's project copy is expected to be named font&lt;index&gt;&lt;extension of
        /// orig_file&gt;: index 3 with orig_file Roboto-Bold.ttf gives font3.ttf. An entry whose
        /// expected name is not a key of the used-fonts table loses its font_backup copy and its
        /// project copy, each only when inside the expected folder, and is removed; font_backup
        /// itself is deleted once empty, ignoring errors.
        /// </summary>
        private void OptimizeFont(ref XmlNode containerNode, Hashtable resourcesHashTable)
        {
            for (int i = 0; i < containerNode.ChildNodes.Count; i++)
            {
                XmlElement node = (XmlElement)containerNode.ChildNodes[i];
                string font_index = node.Attributes["index"].Value;
                string nodeOrigFile = node.GetAttributeAsString("orig_file");
                string nodeFileNameOnly = "font" + font_index + Path.GetExtension(nodeOrigFile);

                if (!resourcesHashTable.ContainsKey(nodeFileNameOnly))
                {
                    string fontToDelBkpFile = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\font_backup\" + nodeOrigFile;
                    string fontToDelOptFile = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + nodeFileNameOnly;

                    if (IsInsideDirectory(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\font_backup", fontToDelBkpFile) && File.Exists(fontToDelBkpFile))
                        File.Delete(fontToDelBkpFile);
                    if (IsInsideDirectory(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, fontToDelOptFile) && File.Exists(fontToDelOptFile))
                        File.Delete(fontToDelOptFile);

                    containerNode.RemoveChild(node);
                    if (i >= 0)
                        i--;
                }
            }

            try
            {
                string depositPath = Path.Combine(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, "font_backup");
                if (Directory.Exists(depositPath) && Directory.GetFileSystemEntries(depositPath).Length <= 0)
                {
                    Directory.Delete(depositPath, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appending one separator to the base keeps C:\Proj from matching C:\Project2\a.png;
        /// GetFullPath resolves .. segments, so C:\Proj\..\Other\a.png counts as outside. The
        /// comparison ignores case, and any path error gives false.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            try
            {
                string root = Path.GetFullPath((baseDirectory ?? String.Empty).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar);
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the project file only when it lies inside the project folder, then removes every
        /// Resource entry whose file equals res exactly. Entries are collected first because
        /// removing children while enumerating the live ChildNodes list would disturb the loop. The
        /// result is always true.
        /// </summary>
        public bool removeResource(string res)
        {
            string tosend = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\" + res;
            if (IsInsideDirectory(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, tosend) && File.Exists(tosend))
            {
                File.Delete(tosend);
            }
            List<XmlElement> nodesToBeRemoved = new List<XmlElement>();
            foreach (XmlElement node in resources.ChildNodes)
            {
                if (node.Attributes != null && node.Attributes["file"] != null && node.Attributes["file"].Value == res)
                {
                    nodesToBeRemoved.Add(node);
                }
            }
            foreach (XmlElement node in nodesToBeRemoved)
                resources.RemoveChild(node);
            return true;
        }

        /// <summary>
        /// Returns the first Resource element whose file equals imageRef exactly, skipping entries
        /// without a file, or null when none matches.
        /// </summary>
        public XmlNode getResourceByImageRef(string imageRef)
        {
            XmlNode result = null;

            foreach (XmlElement element in resources.ChildNodes)
            {
                string file = element.GetAttribute("file");
                if (String.IsNullOrEmpty(file))
                {
                    continue;
                }
                if (imageRef == file)
                {
                    return element;
                }
            }

            return result;
        }

        public Hashtable GetUsedResources(IEnumerable<string> toRemoveKeys, out string labelOfFirstObjectHit, out Hashtable usedFonts)
        {
            return GetUsedResources(mainForm, toRemoveKeys, out labelOfFirstObjectHit, out usedFonts);
        }

        /// <summary>
        /// Walks the children of the first root node of the system, proLine and trendLine tree
        /// views, so each view must have a root node; fonts are collected only from the last two
        /// views. labelOfFirstObjectHit becomes "key - node text" the first time a key newly added
        /// to the table equals one of toRemoveKeys, letting callers name an object that still uses
        /// a resource about to be removed.
        /// </summary>
        public static Hashtable GetUsedResources(Form1 form1, IEnumerable<string> toRemoveKeys, out string labelOfFirstObjectHit, out Hashtable usedFonts)
        {
            Hashtable h = new Hashtable();
            labelOfFirstObjectHit = String.Empty;
            usedFonts = new Hashtable();

            foreach (TreeNode systemTreeNode in form1.systemTreeView.Nodes[0].Nodes)
                GetSystemUsedResources(systemTreeNode, toRemoveKeys, ref labelOfFirstObjectHit, ref h);

            foreach (TreeNode proLineTreeNode in form1.proLineTreeView.Nodes[0].Nodes)
                GetInterfaceUsedResources(proLineTreeNode, toRemoveKeys, ref labelOfFirstObjectHit, ref h, ref usedFonts);

            foreach (TreeNode trendLineTreeNode in form1.trendLineTreeView.Nodes[0].Nodes)
                GetInterfaceUsedResources(trendLineTreeNode, toRemoveKeys, ref labelOfFirstObjectHit, ref h, ref usedFonts);

            return h;
        }

        /// <summary>
        /// Only proLine objects are considered: root children that have children, their own
        /// children that have children, and every child of those. Each Resource entry whose index
        /// or file name was collected is read from the project folder, resized and written under
        /// webres. Any exception ends the whole pass silently, keeping the images written so far.
        /// </summary>
        public void GenerateResourcesForWeb()
        {
            Hashtable h = new Hashtable();

            try
            {
                foreach (TreeNode node in mainForm.proLineTreeView.Nodes[0].Nodes)
                {
                    if (node.Nodes.Count > 0)
                    {
                        if (node.Tag != null)
                            GetImagesForWeb(node.Tag, ref h);
                        foreach (TreeNode p in node.Nodes)
                        {
                            if (p.Nodes.Count > 0)
                            {
                                if (p.Tag != null)
                                    GetImagesForWeb(p.Tag, ref h);
                                foreach (TreeNode to in p.Nodes)
                                    GetImagesForWeb(to.Tag, ref h);
                            }
                        }
                    }
                }

                // webres is created only when something was collected.
                String WebResPath = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\webres\";
                String ResPath = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + @"\";
                if ((h.Count > 0) && (!Directory.Exists(WebResPath)))
                    Directory.CreateDirectory(WebResPath);

                int i = 0;
                Size large = new Size(60, 60);
                Size small = new Size(90, 90);

                for (i = 0; i < this.resources.ChildNodes.Count; i++)
                {
                    XmlElement node = (XmlElement)resources.ChildNodes[i];
                    int to_search_for = 0;
                    int.TryParse(node.Attributes["index"].Value, out to_search_for);
                    // The lookup uses the resource's integer index, then its file name.
                    // Entries collected from getUsedResources are int keys with the value false
                    // and are resized to 90x90.
                    // Entries with the value true, file names from getImagesForWeb, are resized
                    // to 60x60.
                    object key = h.Contains(to_search_for) ? to_search_for : node.Attributes["file"].Value;
                    if (h.Contains(key))
                    {
                        bool isLargeSmall = (bool)h[key];
                        string elem_to_decorate = node.Attributes["file"].Value;
                        string full_elem_to_decorate = ResPath + elem_to_decorate;
                        string full_elem_decorated = WebResPath + elem_to_decorate;
                        // Entries whose file value resolves outside the project or webres folder
                        // are skipped.
                        if (!IsInsideDirectory(ResPath, full_elem_to_decorate) || !IsInsideDirectory(WebResPath, full_elem_decorated))
                            continue;
                        System.Drawing.Image img = Utilities.ReadImage(full_elem_to_decorate);
                        if (System.IO.File.Exists(full_elem_decorated))
                            System.IO.File.Delete(full_elem_decorated);
                        System.Drawing.Image out_img = null;
                        if (isLargeSmall)
                            out_img = Utilities.resizeImage(img, large);
                        else
                            out_img = Utilities.resizeImage(img, small);
                        out_img.Save(full_elem_decorated);

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Depth-first over every descendant, collecting from each node that has a Tag.
        /// </summary>
        private static void GetInterfaceUsedResources(TreeNode interfaceTreeNode, IEnumerable<string> toRemoveKeys, ref string firstObjectHit, ref Hashtable hittedResources, ref Hashtable hittedFonts)
        {
            if (interfaceTreeNode.Tag != null)
            {
                GetListOfUsedResources(interfaceTreeNode, toRemoveKeys, ref firstObjectHit, ref hittedResources, ref hittedFonts);
            }

            if (interfaceTreeNode.Nodes.Count > 0)
            {
                foreach (TreeNode page in interfaceTreeNode.Nodes)
                {
                    GetInterfaceUsedResources(page, toRemoveKeys, ref firstObjectHit, ref hittedResources, ref hittedFonts);
                }
            }
        }

        /// <summary>
        /// Nodes without a Tag are only traversed; for tagged nodes the font table passed on is a
        /// local null, so no fonts are gathered from this view.
        /// </summary>
        private static void GetSystemUsedResources(TreeNode systemTreeNode, IEnumerable<string> toRemoveKeys, ref string firstObjectHit, ref Hashtable hittedResources)
        {
            if (systemTreeNode.Tag == null)
            {
                foreach (TreeNode objectTreeNode in systemTreeNode.Nodes)
                    GetSystemUsedResources(objectTreeNode, toRemoveKeys, ref firstObjectHit, ref hittedResources);
            }
            else
            {
                Hashtable fonts = null;
                GetListOfUsedResources(systemTreeNode, toRemoveKeys, ref firstObjectHit, ref hittedResources, ref fonts);

                foreach (TreeNode objectTreeNode in systemTreeNode.Nodes)
                    GetSystemUsedResources(objectTreeNode, toRemoveKeys, ref firstObjectHit, ref hittedResources);
            }
        }

        /// <summary>
        /// Both lookups share firstObjectHit, so a font key matching toRemoveKeys can also set it;
        /// method names are matched exactly, case included.
        /// </summary>
        private static void GetListOfUsedResources(TreeNode treeNode, IEnumerable<string> toRemoveKeys, ref string firstObjectHit, ref Hashtable usedResources, ref Hashtable usedFonts)
        {
            object preferedData = treeNode.Tag;

            UpdateResourcesTable(preferedData, treeNode.Text, "getUsedResources", toRemoveKeys,
                                 ref firstObjectHit, ref usedResources);

            UpdateFontTable(preferedData, treeNode.Text, "GetUsedFonts", toRemoveKeys,
                ref firstObjectHit, ref usedFonts);
        }

        /// <summary>
        /// GetMethod finds only a public method with exactly this name; an object without one
        /// contributes nothing, and a failed call is ignored. A non-null result must be an
        /// ArrayList. New items are stored with the value true, and Hashtable keys compare by type
        /// and value, so the integer 3 and the string "3" are different keys. Matching against
        /// toRemoveKeys uses ToString, and only the first object to add a key can be named.
        /// </summary>
        private static void UpdateResourcesTable(object instance, string instanceTreeNodeText, string methodName, IEnumerable<string> toRemoveKeys,
                                                  ref string firstObjectHit, ref Hashtable reference)
        {
            MethodInfo getResourcesMethod = instance.GetType().GetMethod(methodName);
            if (getResourcesMethod == null)
                return;

            object invocationResult = null;
            bool exception = false;
            try
            {
                invocationResult = getResourcesMethod.Invoke(instance, new object[] { });
            }
            catch
            {
                exception = true;
            }
            if (!exception && invocationResult != null)
            {
                foreach (object obj in (ArrayList)invocationResult)
                {
                    if (!reference.ContainsKey(obj))
                    {
                        reference.Add(obj, true);
                        if (String.IsNullOrEmpty(firstObjectHit))
                            foreach (string res in toRemoveKeys)
                                if (res == obj.ToString())
                                    firstObjectHit = res + " - " + instanceTreeNodeText;
                    }
                }
            }
        }

        /// <summary>
        /// Same mechanism as UpdateResourcesTable, applied to the font table with the method name
        /// passed in.
        /// </summary>
        private static void UpdateFontTable(object instance, string instanceTreeNodeText, string methodName, IEnumerable<string> toRemoveKeys,
                                          ref string firstObjectHit, ref Hashtable reference)
        {
            MethodInfo getResourcesMethod = instance.GetType().GetMethod(methodName);
            if (getResourcesMethod == null)
                return;

            object invocationResult = null;
            bool exception = false;
            try
            {
                invocationResult = getResourcesMethod.Invoke(instance, new object[] { });
            }
            catch
            {
                exception = true;
            }
            if (!exception && invocationResult != null)
            {
                foreach (object obj in (ArrayList)invocationResult)
                {
                    if (!reference.ContainsKey(obj))
                    {
                        reference.Add(obj, true);
                        if (String.IsNullOrEmpty(firstObjectHit))
                            foreach (string res in toRemoveKeys)
                                if (res == obj.ToString())
                                    firstObjectHit = res + " - " + instanceTreeNodeText;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the file-name part of selectedFont with each child's file attribute, ignoring
        /// case; every child needs a file attribute.
        /// </summary>
        private static bool IsUsedByOtherFont(XmlNode containerNode, string selectedFont)
        {
            for (int i = 0; i < containerNode.ChildNodes.Count; i++)
            {
                XmlElement node = (XmlElement)containerNode.ChildNodes[i];
                string elemFile = node.Attributes["file"].Value;

                if (Path.GetFileName(selectedFont).ToLower() == elemFile.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Objects whose type derives from UIflashObj, not UIflashObj itself, contribute the
        /// strings from getImagesForWeb with the value true; any other object contributes the
        /// integers from its getUsedResources with the value false. Items are unboxed as int, so a
        /// non-integer item throws, the error is swallowed, and the items added before it stay.
        /// </summary>
        private static void GetImagesForWeb(object oggetto, ref Hashtable to_enqueue)
        {
            if (oggetto != null)
            {
                Type objectType = oggetto.GetType();
                ArrayList result = null;
                try
                {
                    if (objectType.IsSubclassOf(typeof(UIflashObj)))
                    {
                        result = ((UIflashObj)oggetto).getImagesForWeb();
                        if (result != null)
                            foreach (string uri in result)
                            {
                                if (!to_enqueue.Contains(uri))
                                    to_enqueue.Add(uri, true);
                            }
                    }
                    else
                    {
                        MethodInfo getResourcesMethod = objectType.GetMethod("getUsedResources");
                        if (getResourcesMethod != null)
                        {
                            object invocationResult = getResourcesMethod.Invoke(oggetto, null);
                            if (invocationResult != null)
                            {
                                result = (ArrayList)invocationResult;
                                foreach (int res in result)
                                {
                                    if (!to_enqueue.Contains(res))
                                        to_enqueue.Add(res, false);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns one more than the largest portrait_order on the page, so an empty page gives 0;
        /// with orders 0 and 2 plus 5 inside a UIGroup, the result is 6.
        /// </summary>
        public int getPortraitPositionForObject(XmlNode pageNode)
        {
            return GetMaxPortraitOrder(pageNode) + 1;
        }

        /// <summary>
        /// Only element children count; UIGroup elements are searched recursively with their own
        /// attributes ignored, and elements whose show_in_list parses as false, in any letter case,
        /// are skipped. Absent or non-numeric orders are ignored, and -1 means none was found.
        /// </summary>
        private int GetMaxPortraitOrder(XmlNode containerNode)
        {
            int max = -1;
            foreach (XmlNode child in containerNode.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element) continue;
                if (child.Name == "UIGroup")
                {
                    int v = GetMaxPortraitOrder(child);
                    if (v > max) max = v;
                    continue;
                }
                XmlAttribute showAttr = child.Attributes?["show_in_list"];
                if (showAttr != null && bool.TryParse(showAttr.Value, out bool show) && !show) continue;
                XmlAttribute orderAttr = child.Attributes?["portrait_order"];
                if (orderAttr != null && int.TryParse(orderAttr.Value, out int val) && val > max)
                    max = val;
            }
            return max;
        }

        /// <summary>
        /// GetElementsByTagName searches all descendants of the root, not just direct children, so
        /// same-named elements anywhere share one index series. Non-numeric indexes count as 0, an
        /// absent index attribute throws, and the result is the highest plus one, 0 when none
        /// exist.
        /// </summary>
        public int getNextAvailableIndexForObject(string obj_name)
        {
            int maxIndex = -1;

            foreach (XmlNode node in DocumentElement.GetElementsByTagName(obj_name))
            {
                int result = 0;
                int.TryParse(node.Attributes["index"].Value, out result);
                if (result > maxIndex)
                    maxIndex = result;
            }

            maxIndex++;
            return maxIndex;
        }

        /// <summary>
        /// Only Function children of a direct Functions child are counted. Past index 20 the result
        /// is -1: since CreateFunctions and Load fill all 21 slots, a full list with indexes 0 to
        /// 20 gives -1.
        /// </summary>
        public int getNextAvailableIndexForFunctions()
        {
            int maxIndex = -1;

            foreach (XmlNode node in DocumentElement.SelectNodes("Functions/Function"))
            {
                int result = 0;
                int.TryParse(node.Attributes["index"].Value, out result);
                if (result > maxIndex)
                    maxIndex = result;
            }

            maxIndex++;
            if (maxIndex > 20) return -1;
            return maxIndex;
        }

        /// <summary>
        /// Same counting over Devices/Device, with no upper limit applied.
        /// </summary>
        public int getNextAvailableIndexForDevices()
        {
            int maxIndex = -1;

            foreach (XmlNode node in DocumentElement.SelectNodes("Devices/Device"))
            {
                int result = 0;
                int.TryParse(node.Attributes["index"].Value, out result);
                if (result > maxIndex)
                    maxIndex = result;
            }

            maxIndex++;
            return maxIndex;
        }

        /// <summary>
        /// Counts Page elements at any depth below the given node, so nested pages share the
        /// series.
        /// </summary>
        public int GetNextAvailableIndexForPage(XmlElement currentNode)
        {
            int maxIndex = -1;

            foreach (XmlNode node in currentNode.GetElementsByTagName(page_html))
            {
                int result = 0;
                int.TryParse(node.Attributes["index"].Value, out result);
                if (result > maxIndex)
                    maxIndex = result;
            }

            maxIndex++;
            return maxIndex;
        }

        /// <summary>
        /// A null container gives 0, the first index.
        /// </summary>
        public int GetNextAvailableIndexForPopup(XmlElement popupContainerXmlElement)
        {
            if (popupContainerXmlElement == null)
                return 0;

            int maxIndex = -1;

            foreach (XmlNode node in popupContainerXmlElement.GetElementsByTagName(PopupHtml))
            {
                int result = 0;
                int.TryParse(node.Attributes["index"].Value, out result);
                if (result > maxIndex)
                    maxIndex = result;
            }

            maxIndex++;
            return maxIndex;
        }

        /// <summary>
        /// legacyFamilyName is preferred over family, and one of them must exist or reading Value
        /// throws. GDI+ substitutes another family when the requested one is not installed, so a
        /// Font whose Name differs from the requested family marks it as absent. Such a font is
        /// reported and its file returned only when the file attribute names an existing file
        /// relative to the project folder; without that attribute the combined path is the folder
        /// itself and nothing is reported.
        /// </summary>
        internal string NeedFontInstall(out List<string> fontsInstall)
        {
            StringBuilder missedFonts = new StringBuilder();
            fontsInstall = new List<string>();
            if (Fonts?.HasChildNodes ?? false)
            {
                /*<Font index="1" family="Mangal" file="font\Mangal-Regular_18145.ttf" />
                <Font index="2" family="Mangal" sub_family="B" file="font\Mangal-Bold_18145.ttf" />
                <Font index="3" family="Sitka Banner" file="font\SitkaBan_16080.ttf" />
                <Font index="4" family="Cascadia Code" />
                <Font index="5" family="Cascadia Code Light" /> simulano font di sistema è necessario qunidi fare una verifica diversa*/

                foreach (XmlNode font in Fonts.ChildNodes)
                {
                    XmlAttribute familyNameAttr = font.Attributes["legacyFamilyName"];
                    if (familyNameAttr == null)
                        familyNameAttr = font.Attributes["family"];

                    string f_family = familyNameAttr.Value;
                    if (!string.IsNullOrWhiteSpace(f_family))
                    {
                        using (Font f = new Font(f_family, 8.25f))
                        {
                            if (f_family != f.Name)
                            {
                                XmlAttribute fFileAttr = font.Attributes["file"];
                                string fFile = "";
                                if (fFileAttr != null)
                                    fFile = fFileAttr.Value;
                                string fFilePath = Path.Combine(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, fFile);
                                if (File.Exists(fFilePath))
                                {
                                    missedFonts.AppendLine("- " + f_family);
                                    fontsInstall.Add(fFilePath);
                                }
                            }
                        }
                    }
                }
            }
            return missedFonts.ToString();
        }

        /// <summary>
        /// Considers only Font entries whose font_backup copy exists. A file name, compared without
        /// regard to case, found among none of the paths in CustomFontHelper.AllFontsPath puts the
        /// font in the returned text and in fontsInstall; otherwise it goes to fontsUsed. Each
        /// family is built from the first family the private collection loaded from that file.
        /// </summary>
        internal string NeedFontInstall(out List<CustomFontFamily> fontsInstall, out List<CustomFontFamily> fontsUsed)
        {
            StringBuilder missedFonts = new StringBuilder();
            fontsInstall = new List<CustomFontFamily>();
            fontsUsed = new List<CustomFontFamily>();
            string fontFamily = null, fontSubFamily = null;
            if (Fonts?.HasChildNodes ?? false)
            {
                /*<Font index="1" family="Mangal" file="font\Mangal-Regular_18145.ttf" />
                <Font index="2" family="Mangal" sub_family="B" file="font\Mangal-Bold_18145.ttf" />
                <Font index="3" family="Sitka Banner" file="font\SitkaBan_16080.ttf" />
                <Font index="4" family="Cascadia Code" />
                <Font index="5" family="Cascadia Code Light" /> simulano font di sistema è necessario qunidi fare una verifica diversa*/

                foreach (XmlElement font in Fonts.ChildNodes)
                {
                    string fontFileOrig = null;
                    font.GetAttributeAsString("family", ref fontFamily);
                    font.GetAttributeAsString("sub_family", ref fontSubFamily);
                    font.GetAttributeAsString("orig_file", ref fontFileOrig);
                    string fFilePath = Path.Combine(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, "font_backup", fontFileOrig);
                    if (File.Exists(fFilePath))
                    {
                        List<string> allFontsPath = CustomFontHelper.AllFontsPath;
                        PrivateFontCollection customFont = new PrivateFontCollection();
                        customFont.AddFontFile(fFilePath);

                        if (!allFontsPath.Any(f => Path.GetFileName(f).ToLower() == fontFileOrig.ToLower()))
                        {
                            bool isBold = false, isItalic = false;
                            string familyName;
                            CustomFontHelper.GetFontStyleName(fontFamily, CustomFontHelper.GetFontName(fFilePath, out familyName), ref isBold, ref isItalic);
                            CustomFontStyle style = new CustomFontStyle("", fontFileOrig, isBold, isItalic);
                            List<CustomFontStyle> styles = new List<CustomFontStyle> { style };
                            CustomFontFamily family = new CustomFontFamily(customFont.Families[0], styles)
                            {
                                Status = FontStatus.MISSING_CUSTOM_FONT
                            };
                            missedFonts.AppendLine("- " + fontFamily);
                            fontsInstall.Add(family);
                        }
                        else
                        {
                            //Creiamo la famiglia da mostrare 
                            CustomFontStyle style =
                                new CustomFontStyle(fontSubFamily, fontFileOrig);
                            List<CustomFontStyle> styles = new List<CustomFontStyle> { style };
                            CustomFontFamily family = new CustomFontFamily(customFont.Families[0], styles)
                            {
                                Status = FontStatus.PRESENT_CUSTOM_FONT
                            };
                            fontsUsed.Add(family);
                        }
                    }
                }
            }
            return missedFonts.ToString();
        }

        /// <summary>The project file names (res plus index) that the Resource entries point at.</summary>
        public List<string> getFoundResourcesFiles()
        {
            List<string> files = new List<string>();
            if (resources != null)
                foreach (XmlNode res in resources.ChildNodes)
                    if (!string.IsNullOrEmpty(res.Attributes?["file"]?.Value))
                        files.Add(res.Attributes["file"].Value);
            return files;
        }

        /// <summary>
        /// Font entries whose orig_file is empty or absent from font_backup are removed and
        /// reported by label; for example family Roboto with sub_family Bold gives "Roboto (Bold)".
        /// Entries with a non-numeric index count as index 0. Entries are removed after the scan,
        /// then widget font attributes pointing at a removed or unknown index are stripped across
        /// the whole document.
        /// </summary>
        public List<string> SanitizeMissingFonts()
        {
            // Rimuove ogni riferimento a font il cui file `orig_file` non e' piu' presente sotto
            // `<projectDir>/font_backup/` e scollega i widget che lo referenziavano.
            List<string> removedFonts = new List<string>();

            HashSet<int> missingIndices = new HashSet<int>();
            HashSet<int> validIndices = new HashSet<int>();

            // The current project directory is preferred, with the folder of the last loaded file
            // as fallback; without either, nothing is changed and the list is empty.
            string projDir = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
            if (String.IsNullOrEmpty(projDir))
                projDir = commonDefs.curr_project_dir;
            if (String.IsNullOrEmpty(projDir))
                return removedFonts;

            string fontBackupDir = Path.Combine(projDir, "font_backup");

            // I nodi <Font> il cui file non esiste piu' su disco vengono rimossi dal cfg.xml.
            if (Fonts != null && Fonts.HasChildNodes)
            {
                List<XmlNode> toRemove = new List<XmlNode>();
                foreach (XmlNode fontNode in Fonts.ChildNodes)
                {
                    XmlElement fontElem = fontNode as XmlElement;
                    if (fontElem == null)
                        continue;

                    string fileName = fontElem.GetAttribute("orig_file");
                    string family = fontElem.GetAttribute("family");
                    string subFamily = fontElem.GetAttribute("sub_family");
                    int rscIndex;
                    int.TryParse(fontElem.GetAttribute("index"), out rscIndex);

                    bool isMissing = String.IsNullOrEmpty(fileName) || !File.Exists(Path.Combine(fontBackupDir, fileName));

                    if (isMissing)
                    {
                        toRemove.Add(fontNode);
                        missingIndices.Add(rscIndex);

                        string label = family;
                        if (!String.IsNullOrEmpty(subFamily))
                            label = family + " (" + subFamily + ")";
                        else if (String.IsNullOrEmpty(label))
                            label = fileName ?? String.Format("font {0}", rscIndex);
                        removedFonts.Add(label);
                    }
                    else
                    {
                        validIndices.Add(rscIndex);
                    }
                }

                foreach (XmlNode n in toRemove)
                    Fonts.RemoveChild(n);
            }

            // Purge recursively every widget attribute referencing a missing font index.
            if (DocumentElement != null)
                StripMissingFontReferences(DocumentElement, missingIndices, validIndices);

            return removedFonts;
        }

        /// <summary>
        /// Font attributes are judged by font_selected when present: a value that does not parse,
        /// is listed as missing, or is not among the valid indexes marks the element orphan. With
        /// valid {1, 2} and missing {3}, "2" is kept while "3", "7" and "abc" are stripped. Without
        /// font_selected, only custom_fnt="1" is orphan. When no Font entries exist, every
        /// font_selected is stripped. Fonts and FontFiles are not checked themselves, but their
        /// descendants are.
        /// </summary>
        private void StripMissingFontReferences(XmlNode node, HashSet<int> missingIndices, HashSet<int> validIndices)
        {
            if (node == null)
                return;

            XmlElement el = node as XmlElement;
            if (el != null && el.Name != "Fonts" && el.Name != "FontFiles")
            {
                bool hasFntAttr = el.HasAttribute("custom_fnt");
                bool hasSelAttr = el.HasAttribute("font_selected");
                if (hasFntAttr || hasSelAttr)
                {
                    bool orphan = false;

                    if (hasSelAttr)
                    {
                        int idx;
                        if (int.TryParse(el.GetAttribute("font_selected"), out idx))
                        {
                            if (missingIndices.Contains(idx) || !validIndices.Contains(idx))
                                orphan = true;
                        }
                        else
                        {
                            orphan = true;
                        }
                    }
                    else if (hasFntAttr && el.GetAttribute("custom_fnt") == "1")
                    {
                        // custom_fnt=1 without an explicit index has no stable target left to
                        // reference, so treat it as orphan too. custom_fnt=0 means "no custom font"
                        // and must stay.
                        orphan = true;
                    }

                    if (orphan)
                    {
                        el.RemoveAttribute("custom_fnt");
                        el.RemoveAttribute("font_selected");
                        el.RemoveAttribute("font_file");
                        el.RemoveAttribute("font_family");
                        el.RemoveAttribute("font_style");
                        el.RemoveAttribute("use_bold");
                        el.RemoveAttribute("use_italic");
                        el.RemoveAttribute("use_underline");
                        el.RemoveAttribute("use_strike");
                    }
                }
            }

            foreach (XmlNode child in node.ChildNodes)
                StripMissingFontReferences(child, missingIndices, validIndices);
        }

        /// <summary>
        /// Tries to get the default and custom languages from the <c>default_l</c> and <c>custom_l</c> root attributes, respectively.
        /// </summary>
        /// <param name="defaultLanguage">Default language index</param>
        /// <param name="customLanguages">Custom languages indices</param>
        /// <returns><see langword="true"/> if any of the root attributes was found and the contents where successfully loaded.</returns>
        internal bool TryGetProjectLanguages(out int defaultLanguage, out int[] customLanguages)
        {
            // int.TryParse writes 0 when parsing fails, so a non-numeric default_l yields 0 and
            // the method returns true. custom_l is split on commas and unparsable parts are
            // dropped: "1, 2,x" gives [1, 2], since leading spaces are accepted. The result is
            // false only when defaultLanguage remains -1 and no custom language was read.
            defaultLanguage = -1;
            customLanguages = new int[0];
            XmlAttribute defCfgAttr = DocumentElement.Attributes["default_l"];
            XmlAttribute langsCfgAttr = DocumentElement.Attributes["custom_l"];

            if (defCfgAttr != null && !string.IsNullOrWhiteSpace(defCfgAttr.Value))
                int.TryParse(defCfgAttr.Value, out defaultLanguage);

            if (langsCfgAttr != null && !string.IsNullOrWhiteSpace(langsCfgAttr.Value))
            {
                List<int> langs = new List<int>();
                foreach (string lang in langsCfgAttr.Value.Split(','))
                {
                    if (int.TryParse(lang, out int val))
                    {
                        langs.Add(val);
                    }
                }
                customLanguages = langs.ToArray();
            }

            return defaultLanguage != -1 || customLanguages.Length > 0;
        }

        /// <summary>
        /// Sets the default language and the custom languages to save in the root attributes <c>default_l</c> and <c>custom_l</c>, respectively.
        /// </summary>
        /// <param name="defaultLanguage">Number of the default language</param>
        /// <param name="customLanguages">Sequence of custom languages</param>
        internal void SetProjectLanguages(string defaultLanguage, IEnumerable<string> customLanguages)
        {
            // Creates absent attributes and overwrites existing ones; a null default becomes an
            // empty value. Custom languages are joined with commas, for example "1" and "4" give
            // "1,4", the format TryGetProjectLanguages splits; a null sequence makes string.Join
            // throw.
            XmlAttribute defCfgAttr = DocumentElement.Attributes["default_l"];
            if (defCfgAttr == null)
            {
                defCfgAttr = DocumentElement.OwnerDocument.CreateAttribute("default_l");
                DocumentElement.Attributes.Append(defCfgAttr);
            }

            defCfgAttr.Value = defaultLanguage ?? string.Empty;

            XmlAttribute languageCfgAttr = DocumentElement.Attributes["custom_l"];
            if (languageCfgAttr == null)
            {
                languageCfgAttr = DocumentElement.OwnerDocument.CreateAttribute("custom_l");
                DocumentElement.Attributes.Append(languageCfgAttr);
            }

            languageCfgAttr.Value = string.Join(",", customLanguages);
        }

        /// <summary>
        /// Always writes to the current project's file path, not to the path the document was
        /// loaded from.
        /// </summary>
        public void SaveXmlChange()
        {
            Save(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
        }

        /// <summary>
        /// data_source is set on the document itself, so it stays in every later save, including
        /// saves to the project file. The default writes the temporary file whose presence
        /// ControlTempBackupFile treats as an unclean exit.
        /// </summary>
        public void SaveXmlChange_tmp(bool saveBackup = true)
        {
            DocumentElement.SetAttribute("data_source", RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);

            if (saveBackup)
                // Salvataggio del file xml sul file temporaneo se richiesto
                Save(Form1.fileCfgTmp);
            else
                // Salvataggio del file xml sul file definitivo
                Save(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
        }

        /// <summary>
        /// Once the temporary file is removed, the next start does not offer recovery.
        /// </summary>
        public void deleteTmp()
        {
            if (File.Exists(Form1.fileCfgTmp))
                File.Delete(Form1.fileCfgTmp);
        }

        /// <summary>
        /// Builds the text of a self-closing tag from the name and attributes only, ignoring
        /// children and inserting values as they are without escaping: a Font with index 1 and
        /// family Arial gives &lt;Font index="1" family="Arial" /&gt;, and an element without
        /// attributes gives &lt;Font /&gt;.
        /// </summary>
        public static string XmlToString(XmlElement elem)
        {
            string res = "<" + elem.Name + " ";
            for (int k = 0; k < elem.Attributes.Count; k++)
            {
                res += elem.Attributes.Item(k).Name + "=\"";
                res += elem.Attributes.Item(k).Value + "\" ";
            }
            res += "/>";
            return res;
        }
    }
}
