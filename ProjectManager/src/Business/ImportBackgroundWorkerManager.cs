/*
 * Imports a packed project archive into the projects folder and, for older formats, rewrites its
 * cfg.xml to the current schema. The nested activator builds an instance from a file dialog or a
 * given path. The caller then starts WorkerInstance or calls RunWorkerSync, and both paths run
 * WorkerInstance_DoWork and then WorkerInstance_RunWorkerCompleted. DoWork checks the file and
 * extracts it into a shared temp folder, trying several passwords. It then picks a free project
 * folder named after the cfg.xml root, moves the files over and, depending on which password
 * worked, runs MigrateOldProject or MigrateOldProjectZalriza. Results travel as strings in
 * e.Result, while ProjectName and ImportedProjectDirectory stay on the instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Xml;
using ProjectManager.Properties;
using Ionic.Zip;
using commComponents;
using Svg;
using Utils;

namespace ProjectManager.Business
{
    public partial class ImportBackgroundWorkerManager
    {
        /// <summary>
        /// Class used to manage the import of TUP and ERG files.
        /// </summary>

        #region Nested Classes

        private class ResDescriptor
        {
            /// <summary>
            /// Pixel size of the image's first frame as read by BitmapDecoder. Migration copies it
            /// into res_img_width_N and res_img_height_N and, for most widgets, into the obj and bg
            /// sizes too; for example a 64x48 image on a Background gives obj_width 64 and
            /// obj_height 48.
            /// </summary>
            public Size sz;
            /// <summary>
            /// File name exactly as found in the resource's file attribute, or res&lt;index&gt;.png
            /// for a bundled icon. It is written unchanged into res_img_N, so it stays relative to
            /// the project folder.
            /// </summary>
            public string filename;
        }
            
        
        /// <summary>
        /// Record of one SVG glyph that addZalrizaIconToResources copied into the project. One
        /// record exists per glyph-and-colour key, so widgets that ask for the same glyph in the
        /// same colour share the record and its file. Its Width and Height stay 0 when the SVG
        /// could not be read.
        /// </summary>
        private class ZalrizaIconFile 
        {
            /// <summary>
            /// Resource index of the new Resource element: one more than the highest index seen so
            /// far, for example 8 when the project's resources already reached 7.
            /// </summary>
            public int res_index;
            /// <summary>
            /// Set to the glyph code minus 57343, so code 57345 stores 2; that is one more than the
            /// offset the creating method prints to the console.
            /// </summary>
            public int res_char;
            public string color;
            /// <summary>
            /// Name of the copied SVG inside the project folder, res&lt;res_index&gt;.svg, for
            /// example res8.svg. Widgets reference the glyph through this name in their res_img_N
            /// attributes.
            /// </summary>
            public string file_name;
            /// <summary>
            /// Path of the source glyph SVG, built from zalriza_icon_path and the name that
            /// iconZalrizaIndexToFile picks. It is also written to the Resource element's
            /// original_path.
            /// </summary>
            public string source_full_file_name;
            /// <summary>
            /// Height in whole pixels, truncated from the SVG's declared height. It stays 0 when
            /// the SVG declares no size or fails to load, and widgets then get 0 sizes for that
            /// slot and a larger centring shift.
            /// </summary>
            public int Height;
            /// <summary>
            /// Width counterpart of Height, with the same truncation and the same 0 fallback.
            /// </summary>
            public int Width;
            public bool standard_color = true;
        }

        /// <summary>
        /// Collection used to access BackgroundWorker properties.
        /// </summary>
        public static class ImportBackgroundWorkerActivator
        {
            #region Public Methods

            /// <summary>
            /// Asks the user for an archive and returns a manager for it, or null when the dialog
            /// closes without OK. The manager is built with isOnTupClick false and message boxes
            /// on. Because of that, an existing project of the same name is not reused on this
            /// path, and DoWork places the import in a new folder, adding a number to the name when
            /// needed.
            /// </summary>
            public static ImportBackgroundWorkerManager GetImportBackgroundWorker()
            {
                // CheckFileExists makes the dialog refuse a name that does not exist, so FilePath
                // points at an existing file when OK comes back. The filter offers the three known
                // extensions plus all files. Any other extension still reaches DoWork, where the
                // extension check turns it into the error result.
                OpenFileDialog ofd = new OpenFileDialog
                {
                    // Set filters for file extension and default file extension 
                    DefaultExt = "*.erg",
                    Filter = "Elrivex UP file |*.tup|Elrivex classic file|*.erg|Zalriza theServa|*.the| (*.*)|*.*",
                    Title = Properties.Resources.ImportCaption,
                    CheckFileExists = true
                };

                // ShowDialog blocks until the dialog closes. Only DialogResult.OK yields an
                // instance, and ofd.FileName then carries the chosen full path into FilePath.
                return ofd.ShowDialog() != DialogResult.OK ? null : new ImportBackgroundWorkerManager(false, ofd.FileName, true);
            }

            /// <summary>
            /// Non-interactive counterpart of GetImportBackgroundWorker. It checks filePath and, on
            /// success, returns true with a manager that shows no message boxes. isOnTupClick is
            /// passed through so that DoWork can reuse an existing project of the same name when
            /// the OpenIfAlreadyExist setting is active.
            /// </summary>
            public static bool TryGetImportBackgroundWorker(bool isOnTupClick, string filePath, out ImportBackgroundWorkerManager importBackgroundWorkerManager)
            {
                // Cleared first so that every false return leaves the out value null.
                importBackgroundWorkerManager = null;

                try
                {
                    // A missing file returns false. Any exception raised while checking is also
                    // turned into false instead of being passed to the caller.
                    if (!File.Exists(filePath))
                        return false;
                }
                catch (Exception)
                {
                    return false;
                }

                try
                {
                    // The FileInfo is built only to check the form of the path. Its constructor
                    // throws for malformed paths, for example one with illegal characters or one
                    // that is too long, and that also returns false. The object itself is
                    // discarded.
                    new FileInfo(filePath);
                }
                catch (Exception)
                {
                    return false;
                }

                // Passing false for showMessageBoxes makes WorkerInstance_RunWorkerCompleted
                // return at its first check, so a run created through this method never shows a
                // result dialog, whatever the outcome.
                importBackgroundWorkerManager = new ImportBackgroundWorkerManager(isOnTupClick, filePath, false);
                return true;
            }

            #endregion
        }

        #endregion

        #region Constants

        /// <summary>
        /// Extensions accepted by DoWork. Path.GetExtension keeps the case of the file name and the
        /// comparison is exact, so photo.ERG gets the error result. The .erg and .the values also
        /// choose the first password tried and, through the flags, the migration path.
        /// </summary>
        private const string ERG_EXTENSION = ".erg";
        private const string TUP_EXTENSION = ".tup";
        private const string THE_EXTENSION = ".the";
        
        /// <summary>
        /// Subfolders of the extracted archive that DoWork moves into the project folder under the
        /// same names, taking top-level files only. Other folders in the archive are not carried
        /// over, apart from snapshots, which DoWork copies separately.
        /// </summary>
        private const string REMOTES_DIRECTORY = "remotes";
        private const string SCHEMES_DIRECTORY = "schemes";
        private const string FONT_DIRECTORY = "font_backup";
        /// <summary>
        /// Folder that holds the glyph SVG files named by iconZalrizaIndexToFile.
        /// addZalrizaIconToResources joins it, a separator and that name to build each source path.
        /// </summary>
        private string zalriza_icon_path;

        #endregion

        #region Instance Fields

        /// <summary>
        /// Chosen at construction and read only by WorkerInstance_RunWorkerCompleted; when it is
        /// false, the completion handler returns without showing anything.
        /// </summary>
        private bool _showMessageBoxes;

        #endregion

        #region Properties

        /// <summary>
        /// Archive path given at construction. DoWork reads it instead of e.Argument, so the worker
        /// needs no argument when it is started.
        /// </summary>
        internal string FilePath { get; }

        /// <summary>
        /// Path of cfg.xml inside the imported project folder. Path.Combine throws
        /// ArgumentNullException while ImportedProjectDirectory is still null. That is the case
        /// before DoWork runs and after any DoWork exit that happens before a folder is chosen,
        /// such as a wrong extension, no password left or a missing cfg.xml.
        /// </summary>
        internal string ImportedProjectFilePath => Path.Combine(ImportedProjectDirectory, "cfg.xml");

        /// <summary>
        /// This is set by DoWork, either to the new folder or, on the OpenIfAlreadyExist early exit, to the
        /// existing project folder.
        /// </summary>
        public string ImportedProjectDirectory { get; private set; }

        /// <summary>
        /// Root element name of the extracted cfg.xml; a root element &lt;Villa&gt; gives Villa.
        /// DoWork uses it as the folder name and the completion handler puts it before the success
        /// text. It stays null when cfg.xml is never loaded, and a null value then concatenates as
        /// empty text.
        /// </summary>
        internal string ProjectName { get; private set; }

        /// <summary>
        /// The worker whose events the constructor wires to DoWork and RunWorkerCompleted. Starting
        /// it with RunWorkerAsync runs the import on a pool thread. RunWorkerSync calls the same
        /// two handlers directly, without the worker running.
        /// </summary>
        public BackgroundWorker WorkerInstance { get; }

        /// <summary>
        /// Together with the OpenIfAlreadyExist setting, this makes an existing project of the same name be
        /// reused instead of imported again.
        /// </summary>
        public bool IsOnTupClick { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Cancellation is enabled because DoWork cancels on the OpenIfAlreadyExist early exit.
        /// </summary>
        private ImportBackgroundWorkerManager(bool isOnTupClick)
        {
            // Stored so that DoWork can decide, together with the import setting, whether to reuse
            // a project of the same name.
            IsOnTupClick = isOnTupClick;
            WorkerInstance = new BackgroundWorker { WorkerSupportsCancellation = true };
            // This wiring is what makes RunWorkerAsync reach the import code. The completion event
            // then runs the message-box handler, which BackgroundWorker raises back on the
            // starting thread when the worker was started from the UI thread.
            WorkerInstance.DoWork += WorkerInstance_DoWork;
            WorkerInstance.RunWorkerCompleted += WorkerInstance_RunWorkerCompleted;
        }

        /// <summary>
        /// FilePath and the message-box flag are set after the constructor it chains to.
        /// </summary>
        private ImportBackgroundWorkerManager(bool isOnTupClick, string filePath, bool showMessageBoxes = true)
            : this(isOnTupClick)
        {
            // FilePath is a get-only property, so a constructor is the only place it can be
            // assigned.
            FilePath = filePath;
            // Defaults to true when a caller leaves it out. The dialog path passes true and
            // TryGetImportBackgroundWorker passes false.
            _showMessageBoxes = showMessageBoxes;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces an element with a new element of another name in the same place under its
        /// parent, moving every attribute and child across. Non-element nodes return null and are
        /// left unchanged. Callers here pass widgets that are turned into Roller and ignore the
        /// returned element; the old element ends up empty and detached.
        /// </summary>
        private XmlNode RenameNode(XmlNode node, string qualifiedName)
        {
            if (node.NodeType != XmlNodeType.Element)
                return null;

            var element = (XmlElement)node;

            XmlElement newElement = node.OwnerDocument.CreateElement(qualifiedName);
            // Attributes move one at a time: RemoveAttributeNode detaches the first attribute so
            // that SetAttributeNode can attach it to the new element, and the loop ends when the
            // old element has none left. No name can clash, because the new element starts empty.
            while (element.HasAttributes)
            {
                newElement.SetAttributeNode(element.RemoveAttributeNode(element.Attributes[0]));
            }

            // AppendChild moves a node that already has a parent, so each pass takes the current
            // first child away from the old element. The loop stops when the old element is empty,
            // and the children keep their order.
            while (element.HasChildNodes)
            {
                newElement.AppendChild(element.FirstChild);
            }

            // ReplaceChild puts the new element at the old one's position, so a caller that walks
            // the parent by index still sees the same child count and neither skips nor repeats a
            // child. A detached element has no parent, and the new element is then not inserted
            // anywhere.
            element.ParentNode?.ReplaceChild(newElement, element);

            return newElement;
        }

        /// <summary>
        /// Parses an r,g,b text such as 174,174,174 into a Color. Anything other than three parts
        /// throws. Each part goes through Convert.ToByte, so surrounding spaces are accepted and
        /// 147, 192, 31 parses, while a value such as 300 throws OverflowException and non-numeric
        /// text throws FormatException. The migration callers do not catch these, so the import
        /// ends with the error result.
        /// </summary>
        private Color colorFromCommaString(string color)
        {
            string[] rgb = color.Split(new char[] { ',' });

            if (rgb.Length != 3)
            {
                throw new Exception("Array must have a length of 3.");
            }

            byte convertedR = Convert.ToByte(rgb[0]);
            byte convertedG = Convert.ToByte(rgb[1]);
            byte convertedB = Convert.ToByte(rgb[2]);

            // FromArgb with three values gives alpha 255, so the colour is fully opaque. Its
            // ToArgb value later becomes part of the glyph cache key.
            return Color.FromArgb(convertedR, convertedG, convertedB);
        }

        /// <summary>
        /// Maps a glyph code to the name of its SVG file. The code is first shifted by 57344, and
        /// the offset then follows piecewise rules: 57345 gives offset 1 and img_font2.svg, 57373
        /// gives 29 and img_font32.svg, and 57397 gives 53 and img_font57.svg. An offset of 0 or
        /// below, including code 57344 itself, falls through to img_font1.svg.
        /// </summary>
        private string iconZalrizaIndexToFile(int index) {
            index -= 57344;
            // Only a positive offset is looked up. Each later test relies on the earlier ones
            // having failed, so the order of the checks decides the result.
            if( index>0) {
                // Offsets 1 to 28 map to one more than the offset; 28 gives img_font29.svg.
                if (index <= 28) return "img_font" + (index + 1) + ".svg";
                if (index == 29) return "img_font32.svg";
                if (index == 30) return "img_font33.svg";
                if (index == 31) return "img_font35.svg";
                // Offsets 32 to 141 map to the offset plus four: 32 gives img_font36.svg and 141
                // gives img_font145.svg.
                if (index <= 141) return "img_font" + (index + 4) + ".svg";
                // Offsets 142 to 146 are single exceptions, checked before the general rule for
                // offsets of 147 and above.
                if (index == 142) return "img_font149.svg";
                if (index == 143) return "img_font148.svg";
                if (index == 144) return "img_font147.svg";
                if (index == 145) return "img_font146.svg";
                if (index == 146) return "img_font30.svg";
                // Offset 159 is tested before the rule for 147 and above. That rule would give
                // img_font162.svg, while this line gives img_font163.svg.
                if (index == 159) return "img_font163.svg";
                // The remaining offsets from 147 up map to the offset plus three, so 147 gives
                // img_font150.svg and 200 gives img_font203.svg. Every positive offset returns by
                // this point.
                if (index >= 147) return "img_font" + (index + 3) + ".svg";
            }
            // Reached only for an offset of 0 or less, because every positive offset returns
            // inside the block above.
            return "img_font1.svg"; // by default
        }

        /// <summary>
        /// Rewrites a classic project document in place and returns true at its single return.
        /// Exceptions are not caught at method level and reach DoWork. It works in three passes, in
        /// order. First, resources are measured and the bundled OldIcons are added, so both lookup
        /// tables are complete before any widget is read. Second, every widget under Functions is
        /// converted. Third, System entries are renamed or dropped. Widgets of unknown type are
        /// removed.
        /// </summary>
        private bool MigrateOldProject(XmlDocument doc, string proj_dir)
        {
            // Importa un progetto classico
            List<string> wrn = new List<string>();
            // The page size is forced to 1024x703, whatever the source declared. Several fixed
            // widget sizes below, such as the full-page camera, use the same numbers.
            doc.DocumentElement.SetAttribute("width", "1024");
            doc.DocumentElement.SetAttribute("height", "703");
            XmlNode resources = null;
            XmlNode functions = null, system = null;
            // Only direct children of the root are considered, matched by exact name. If a name
            // appears twice, the later element wins. A missing section stays null and its pass is
            // skipped.
            foreach (XmlNode crnode in doc.DocumentElement.ChildNodes)
            {
                switch (crnode.Name)
                {
                    case "Functions":
                        functions = crnode; break;
                    case "Resources":
                        resources = crnode; break;
                    case "System":
                        system = crnode; break;
                    default: break;
                }
            }
            

            // Resources found on disk, keyed by their numeric index attribute. Widgets refer to
            // their own images by index through attributes such as res_index and file_for_*_res.
            Dictionary<Int32, ResDescriptor> resource_dictionary = new Dictionary<int, ResDescriptor>();
            // The same descriptors keyed by original file name. In this method only the bundled
            // OldIcons are added here, so defaults such as btn_gen.png resolve only when that file
            // is bundled.
            Dictionary<String, ResDescriptor> resource_dictionary_file = new Dictionary<string, ResDescriptor>();
            if (resources != null)
            {
                // Highest index that parsed, or 0 when none did. The bundled icons are numbered
                // after it, so with indices 1, 4 and 9 the first bundled icon becomes index 10.
                Int32 max_index = 0;
                foreach (XmlElement resNode in resources.ChildNodes)
                {
                    //use BitmapDecoder class instead of file stream in order to handle the case in which project
                    //res dir is on a server
                    try
                    {
                        String filename = resNode.GetAttribute("file");
                        // Int32.Parse throws when index is missing or not a number. The catch then
                        // zeroes the sizes and records a warning, and that resource neither enters
                        // the table nor raises max_index.
                        Int32 index = Int32.Parse(resNode.GetAttribute("index"));

                        if (index > max_index)
                            max_index = index;

                        // An empty file attribute skips decoding and falls through to the
                        // zero-size path below.
                        if (!String.IsNullOrEmpty(filename))
                        {
                            // The file attribute is taken relative to the project folder, so
                            // res3.png resolves to <project>\res3.png. The folder is the imported
                            // project, not the temp folder, because DoWork copies the files before
                            // it migrates.
                            String filePath = proj_dir + Path.DirectorySeparatorChar + filename;
                            if (File.Exists(filePath))
                            {
                                BitmapDecoder resImageDecoder;
                                using (FileStream fs = File.OpenRead(filePath))
                                    resImageDecoder = BitmapDecoder.Create(
                                        fs,
                                        BitmapCreateOptions.IgnoreColorProfile,
                                        BitmapCacheOption.Default);
                                // Only the first frame is measured, in pixels, so a multi-frame
                                // image is sized by its first frame and its DPI has no effect on
                                // the result.
                                Size sz = new Size(resImageDecoder.Frames[0].PixelWidth, resImageDecoder.Frames[0].PixelHeight);
                                resImageDecoder = null;

                                // The measured size is also stored on the Resource element itself,
                                // so the converted project carries each resource's size without
                                // decoding it again.
                                resNode.SetAttribute("img_width", sz.Width.ToString());
                                resNode.SetAttribute("img_height", sz.Height.ToString());

                                ResDescriptor rd = new ResDescriptor();
                                rd.sz = sz;
                                rd.filename = filename;
                                // A second Resource with the same index replaces the first in the
                                // table. The earlier element keeps its attributes, but widgets
                                // resolve to the later file.
                                resource_dictionary[index] = rd;

                                // continue skips the zero-size fallback, which is reached only
                                // when the file attribute is empty or the file does not exist.
                                continue;
                            }
                        }
                        // A resource with no file, or with a file that is not on disk, stays in
                        // the document with a 0x0 size and is left out of the table, so widgets
                        // that point at its index get no image.
                        resNode.SetAttribute("img_width", "0");
                        resNode.SetAttribute("img_height", "0");
                        wrn.Add("Error converting resource n." + resNode.GetAttribute("index"));
                    }
                    catch (Exception e)
                    {
                        // Decode and parse failures end here, and the exception message is added
                        // to the warning for that index.
                        resNode.SetAttribute("img_width", "0");
                        resNode.SetAttribute("img_height", "0");
                        wrn.Add("Error converting resource n." + resNode.GetAttribute("index") + "-" + e.Message);
                    }
                }

                // aggiungi le risorse di default 
                String cwd = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Bundled icons are read from an OldIcons folder beside the running assembly.
                // Without that folder no defaults are added, and widgets that rely on bundled file
                // names get no image. This block sits inside the resources check, so a project
                // without a Resources element gets no bundled icons either.
                String std_dir = cwd + Path.DirectorySeparatorChar + "OldIcons";
                if (Directory.Exists(std_dir))
                {
                    // Every file in the folder is taken regardless of extension, in the order
                    // Directory.GetFiles returns them, so the index each bundled icon receives
                    // depends on that order.
                    String[] files = Directory.GetFiles(std_dir, "*.*");
                    foreach (String file in files)
                    {
                        try
                        {
                            // The index is advanced before the try, so a file that fails to copy
                            // or decode still uses up a number. With max_index 12 and the second
                            // of three files failing, the other two become 13 and 15.
                            max_index++;
                            String orig_name = new FileInfo(file).Name;
                            Int32 resource_index = max_index;
                            // The project copy is always named res<index>.png, whatever the source
                            // name or format. A source btn_gen.png with index 13 becomes
                            // res13.png, and the source name survives only in original_path and in
                            // the file-name table.
                            String filename = "res" + resource_index + ".png";
                            // Target inside the project folder. The copy below uses overwrite
                            // true, so it replaces any file that already has that name there.
                            String filePath = proj_dir + Path.DirectorySeparatorChar + filename;
                            // copia il file sorgente
                            File.Copy(file, filePath, true);
                            // aggiungi una risorsa nella lista
                            XmlElement resource_node = doc.CreateElement("Resource");
                            // The new Resource element has the same attributes as those in the
                            // source document: index, original_path and file. The size attributes
                            // are added once the copy has been decoded.
                            resource_node.SetAttribute("index", resource_index.ToString());
                            resource_node.SetAttribute("original_path", orig_name);
                            resource_node.SetAttribute("file", filename);
                            // Appended at the end of Resources. The loop here walks the folder
                            // listing, not the Resources children, so adding elements does not
                            // disturb it.
                            resources.AppendChild(resource_node);
                            // prendi le dimensioni
                            BitmapDecoder resImageDecoder;
                            using (FileStream fs = File.OpenRead(filePath))
                                resImageDecoder = BitmapDecoder.Create(
                                    fs,
                                    BitmapCreateOptions.IgnoreColorProfile,
                                    BitmapCacheOption.Default);
                            // The copy, not the source, is decoded, so the recorded size matches
                            // the file the project will use.
                            Size sz = new Size(resImageDecoder.Frames[0].PixelWidth, resImageDecoder.Frames[0].PixelHeight);
                            resImageDecoder = null;

                            resource_node.SetAttribute("img_width", sz.Width.ToString());
                            resource_node.SetAttribute("img_height", sz.Height.ToString());

                            ResDescriptor rd = new ResDescriptor();
                            rd.sz = sz;
                            rd.filename = filename;
                            // Registered under both its new index and its original name. Widget
                            // cases look up defaults by original name and the user's own images by
                            // index.
                            resource_dictionary[resource_index] = rd;
                            resource_dictionary_file[orig_name] = rd;
                        }
                        catch
                        { }
                    }
                }
            }
            
            // Function pass: each child of Functions is a display, each child of a display is an
            // object, and each child of an object is a widget. Only the widgets are converted type
            // by type.
            if (functions != null)
            {
                // Widgets to delete are collected here and removed after each object's loop. The
                // list is then cleared, so the next object starts empty.
                List<XmlElement> toRemove = new List<XmlElement>();
                foreach(XmlElement display in functions.ChildNodes)
                {
                    // Every display, object and widget receives a fresh guid from
                    // IdentifierManager.GenerateID, which replaces any guid it already had.
                    display.SetAttribute("guid", IdentifierManager.GenerateID());
                    // gestione risorsa display
                    int r = -1;
                    ResDescriptor display_res = null;
                    String res_index = display.GetAttribute("res_index");
                    // The display's own image resolves only when res_index is present, numeric and
                    // known. Otherwise the display gets no image attributes at all.
                    if (!String.IsNullOrEmpty(res_index) && int.TryParse(res_index, out r) && resource_dictionary.ContainsKey(r))
                        display_res = resource_dictionary[r];
                    // image and res_index are removed in every case, including when res_index did
                    // not resolve.
                    display.RemoveAttribute("image");
                    display.RemoveAttribute("res_index");
                    if (display_res != null)
                    {
                        // Slot 0 is filled with the resource's file and measured size, and
                        // res_custom_img_0 set to 1 marks the slot as holding a custom image. The
                        // same four-attribute pattern is used for every numbered slot below.
                        display.SetAttribute("res_custom_img_0", "1");
                        display.SetAttribute("res_img_0", display_res.filename);
                        display.SetAttribute("res_img_width_0", display_res.sz.Width.ToString());
                        display.SetAttribute("res_img_height_0", display_res.sz.Height.ToString());
                    }
                    #region converti oggetti
                        
                    if (display.HasChildNodes)
                    {
                        foreach( XmlElement obj in display.ChildNodes)
                        {
                            obj.SetAttribute("guid", IdentifierManager.GenerateID());
                            if (obj.HasChildNodes)
                            {
                                // Counter for portrait_order within one object. Each widget whose
                                // show_in_list parses as true takes the current value and then
                                // increments it, so three widgets showing True, False and True
                                // receive 0, nothing and 1. bool.TryParse accepts only true or
                                // false, in any letter case, so a value of 1 gives no order.
                                int r_index = 0;

                                // An index loop is used because some conversions replace a widget
                                // in place. Removals are deferred so that the indices stay valid
                                // for the whole loop.
                                for (int i = 0; i < obj.ChildNodes.Count; ++i)
                                {
                                    XmlElement node = (XmlElement)obj.ChildNodes.Item(i);
                                    node.SetAttribute("guid", IdentifierManager.GenerateID());
                                    var attr = node.GetAttributeNode("command_id");
                                    if (attr != null)
                                    {
                                        String cmid = attr.Value;
                                        // Command ids that start with Scene|| are moved to
                                        // SceneV2||, which matches the renaming of Scene entries
                                        // under System at the end. Replace changes every
                                        // occurrence, so Scene||a|Scene||b becomes
                                        // SceneV2||a|SceneV2||b.
                                        if (cmid.StartsWith("Scene||"))
                                        {
                                            cmid = cmid.Replace("Scene||", "SceneV2||");
                                        }
                                        node.SetAttribute("command_id", cmid);
                                    }
                                    // Each known widget type gets its own conversion. Any other
                                    // element name falls to the default case and is removed from
                                    // its object.
                                    switch (node.Name)
                                    {
                                        case "Background": // rimuovi il file (nuove versioni usano la risorsa)
                                            {
                                                // The old file attribute is dropped and the image is
                                                // resolved from res_index instead. The widget then
                                                // takes the image's size, so a 1024x600 backdrop
                                                // gives a 1024x600 box.
                                                node.RemoveAttribute("file");
                                                String resind = node.GetAttribute("res_index");
                                                if (!String.IsNullOrEmpty(resind))
                                                {
                                                    int ri = -1;
                                                    if (int.TryParse(resind, out ri) && resource_dictionary.ContainsKey(ri))
                                                    {
                                                        ResDescriptor ir = resource_dictionary[ri];
                                                        if (ir != null)
                                                        {
                                                            node.SetAttribute("res_custom_img_0", "1");
                                                            node.SetAttribute("res_img_0", ir.filename);
                                                            node.SetAttribute("res_img_width_0", ir.sz.Width.ToString());
                                                            node.SetAttribute("res_img_height_0", ir.sz.Height.ToString());
                                                            node.SetAttribute("obj_width", ir.sz.Width.ToString());
                                                            node.SetAttribute("obj_height", ir.sz.Height.ToString());
                                                        }
                                                    }
                                                }
                                                // res_index is removed whether or not it resolved,
                                                // so an unknown index leaves the Background with no
                                                // image reference at all.
                                                node.RemoveAttribute("res_index");
                                                break;
                                            }
                                        // ComfortCDZ widgets get a fixed 120x85 box and a hidden
                                        // background. Their old graphics attributes are dropped
                                        // and nothing from them is carried over.
                                        case "ComfortCDZ":
                                            {
                                                int target_w = 120;
                                                int target_h = 85;
                                                node.RemoveAttribute("use_custom_graphic");
                                                node.RemoveAttribute("file_for_button_res");
                                                node.SetAttribute("obj_width", target_w.ToString());
                                                node.SetAttribute("obj_height", target_h.ToString());
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("bg_width", target_w.ToString());
                                                node.SetAttribute("bg_height", target_h.ToString());
                                                // Hidden-background preset written by most classic
                                                // widget cases: bg_visible 0 with a black fill at
                                                // opacity 50, radius 5 and a 1-pixel white border.
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                // portrait_order is assigned only when show_in_list
                                                // exists and parses as true. Absent, empty or
                                                // unparsable values leave the widget without an
                                                // order and do not advance the counter.
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // WebBrowser widgets keep all their attributes; only the
                                        // list order is added.
                                        case "WebBrowser":
                                            {
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }

                                        // AlarmKeyb is moved to the fixed position 178,21,
                                        // wherever it was before.
                                        case "AlarmKeyb":
                                            {
                                                node.SetAttribute("posX", "178");
                                                node.SetAttribute("posY", "21");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // AlarmSens has two image slots. sensor_type selects
                                        // bundled images for values below 3 and the widget's own
                                        // resources otherwise, and sensor_type is removed
                                        // afterwards.
                                        case "AlarmSens":
                                            {
                                                node.RemoveAttribute("file_for_steady");
                                                node.RemoveAttribute("file_for_alarm");
                                                node.SetAttribute("obj_scale_policy", "0");
                                                int gr = 0;
                                                // A missing or non-numeric sensor_type leaves gr at
                                                // 0, because int.TryParse writes 0 on failure, so
                                                // both cases use the first bundled pair.
                                                String gr_str = node.GetAttribute("sensor_type");
                                                node.RemoveAttribute("sensor_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    int.TryParse(gr_str, out gr);
                                                ResDescriptor img0 = null;
                                                ResDescriptor img1 = null;

                                                int h = 0;
                                                int w = 0;

                                                // For values below 3, the bundled
                                                // alarm_sens_<gr>_0.png and alarm_sens_<gr>_1.png
                                                // fill slots 0 and 1, so sensor_type 1 looks up
                                                // alarm_sens_1_0.png and alarm_sens_1_1.png.
                                                // Negative values also take this branch and find no
                                                // file.
                                                if (gr < 3)
                                                {
                                                    String std = "alarm_sens_" + gr + "_0.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img0 = resource_dictionary_file[std];
                                                    std = "alarm_sens_" + gr + "_1.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img1 = resource_dictionary_file[std];
                                                }
                                                else
                                                {
                                                    // For 3 and above, file_for_steady_res fills slot 0
                                                    // and file_for_alarm_res fills slot 1. Both
                                                    // attributes are removed after the lookup, even when
                                                    // they did not resolve.
                                                    Int32 res_num = -1;
                                                    String res_str = node.GetAttribute("file_for_steady_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img0 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_steady_res");

                                                    res_num = -1;
                                                    res_str = node.GetAttribute("file_for_alarm_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img1 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_alarm_res");
                                                }

                                                // The box takes the larger width and the larger
                                                // height over both images, so 40x60 and 50x55 give
                                                // 50x60. With no image found, the box becomes 0x0.
                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", img0.filename);
                                                    node.SetAttribute("res_img_width_0", img0.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", img0.sz.Height.ToString());
                                                    if (img0.sz.Width > w)
                                                        w = img0.sz.Width;
                                                    if (img0.sz.Height > h)
                                                        h = img0.sz.Height;
                                                }
                                                if (img1 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img1.filename);
                                                    node.SetAttribute("res_img_width_1", img1.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img1.sz.Height.ToString());
                                                    if (img1.sz.Width > w)
                                                        w = img1.sz.Width;
                                                    if (img1.sz.Height > h)
                                                        h = img1.sz.Height;
                                                }
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                // The background box matches the image box exactly.
                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // GenButton keeps one image slot. A custom graphic is read
                                        // from file_for_released_res; otherwise the bundled
                                        // btn_gen.png is used.
                                        case "GenButton":
                                            {
                                                int h = 0;
                                                int w = 0;

                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.RemoveAttribute("file_for_released");
                                                ResDescriptor imgres_default = null;

                                                String use_custom_graph_str = node.GetAttribute("use_custom_graphic");
                                                bool use_custom_graph = false;
                                                if (!String.IsNullOrEmpty(use_custom_graph_str))
                                                {
                                                    // use_custom_graphic counts as set for true in any
                                                    // letter case or for 1. Any other value, such as
                                                    // yes, uses the bundled image.
                                                    if (use_custom_graph_str.ToLower() == "true" || use_custom_graph_str == "1")
                                                    {
                                                        use_custom_graph = true;

                                                        String file_num = node.GetAttribute("file_for_released_res");
                                                        if (!String.IsNullOrEmpty(file_num))
                                                        {
                                                            Int32 r_num = -1;
                                                            if (int.TryParse(file_num, out r_num) && resource_dictionary.ContainsKey(r_num))
                                                                imgres_default = resource_dictionary[r_num];
                                                        }
                                                    }
                                                }

                                                // Without a custom graphic the bundled file is used.
                                                // When a custom graphic was requested but its index
                                                // is missing or unknown, no image is set and this
                                                // fallback does not run.
                                                if (!use_custom_graph)
                                                {
                                                    String std = "btn_gen.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        imgres_default = resource_dictionary_file[std];
                                                }

                                                // Only a resolved image sets obj_width and
                                                // obj_height. When none resolved, the widget keeps
                                                // whatever obj sizes it had, and w and h stay 0.
                                                if (imgres_default != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", imgres_default.filename);
                                                    node.SetAttribute("res_img_width_0", imgres_default.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", imgres_default.sz.Height.ToString());

                                                    node.SetAttribute("obj_width", imgres_default.sz.Width.ToString());
                                                    node.SetAttribute("obj_height", imgres_default.sz.Height.ToString());
                                                    w = imgres_default.sz.Width;
                                                    h = imgres_default.sz.Height;
                                                }

                                                // Every old released and pressed graphic attribute
                                                // is removed once the slot has been filled.
                                                node.RemoveAttribute("use_custom_graphic");
                                                node.RemoveAttribute("file_for_released_res");
                                                node.RemoveAttribute("file_for_pressed");
                                                node.RemoveAttribute("file_for_pressed_res");
                                                // bg_width and bg_height follow the image, or become
                                                // 0 when no image resolved.
                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // CitBtn reuses use_custom_graphic as a numeric type.
                                        // Types 0 and 2 use the bundled citbtn_<type>.png, and any
                                        // other number uses file_for_button_res. A value such as
                                        // True is not a number, so it reads as 0 and selects
                                        // citbtn_0.png.
                                        case "CitBtn":
                                            {
                                                node.RemoveAttribute("file_for_button");
                                                node.SetAttribute("obj_scale_policy", "0");

                                                int citbtn_type = 0;
                                                String citbtn_type_str = node.GetAttribute("use_custom_graphic");
                                                node.RemoveAttribute("use_custom_graphic");
                                                if (!String.IsNullOrEmpty(citbtn_type_str))
                                                    int.TryParse(citbtn_type_str, out citbtn_type);
                                                ResDescriptor imgres = null;
                                                int img_h = 0;
                                                int img_w = 0;

                                                if (citbtn_type == 0 || citbtn_type == 2)
                                                {
                                                    String std = "citbtn_" + citbtn_type + ".png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        imgres = resource_dictionary_file[std];
                                                }
                                                else
                                                {
                                                    Int32 res_num = -1;
                                                    String res_str = node.GetAttribute("file_for_button_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        imgres = resource_dictionary[res_num];
                                                    // file_for_button_res is removed only in this
                                                    // branch; in the bundled branch it stays on the
                                                    // element.
                                                    node.RemoveAttribute("file_for_button_res");
                                                }

                                                if (imgres != null)
                                                {
                                                    img_w = imgres.sz.Width;
                                                    img_h = imgres.sz.Height;
                                                }

                                                // scale starts at 100 only when the attribute is
                                                // missing. A value that is present but not numeric
                                                // becomes 0, because int.TryParse writes 0 on
                                                // failure.
                                                String scale_str = node.GetAttribute("scale");
                                                int scale = 100;
                                                if (!String.IsNullOrEmpty(scale_str))
                                                    int.TryParse(scale_str, out scale);

                                                int scale_new = 100;
                                                // The new scale fits the old image to a fixed 135x60
                                                // box, based on its longer side. A 270x60 image at
                                                // scale 100 becomes 270*100/135 = 200, and a 30x90
                                                // image at scale 50 becomes 90*50/60 = 75. With no
                                                // image both sides are 0, the width rule applies and
                                                // the scale becomes 0.
                                                if (img_w >= img_h)
                                                {
                                                    scale_new = (int)Math.Round((double)img_w * (double)scale / 135.0);
                                                }
                                                else
                                                {
                                                    scale_new = (int)Math.Round((double)img_h * (double)scale / 60.0);
                                                }

                                                node.SetAttribute("scale", scale_new.ToString());

                                                // Box and background are fixed at 135x60 whatever
                                                // the image size; the computed scale carries the
                                                // size difference instead.
                                                node.SetAttribute("obj_width", "135");
                                                node.SetAttribute("obj_height", "60");
                                                node.SetAttribute("bg_width", "135");
                                                node.SetAttribute("bg_height", "60");
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                            }
                                            break;
                                        // LedRGB has two slots, slot 0 for off and slot 1 for on.
                                        // gr_type 0 uses the bundled RGB_off.png and RGB_on.png;
                                        // any other value uses the widget's own resources.
                                        case "LedRGB":
                                            {
                                                node.RemoveAttribute("file_for_on");
                                                node.RemoveAttribute("file_for_off");
                                                node.SetAttribute("obj_scale_policy", "0");
                                                int gr = 0;
                                                String gr_str = node.GetAttribute("gr_type");
                                                node.RemoveAttribute("gr_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    int.TryParse(gr_str, out gr);
                                                ResDescriptor img0 = null;
                                                ResDescriptor img1 = null;

                                                int h = 0;
                                                int w = 0;

                                                // A missing or non-numeric gr_type reads as 0 and so
                                                // selects the bundled pair.
                                                if (gr == 0)
                                                {
                                                    String std = "RGB_off.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img0 = resource_dictionary_file[std];
                                                    std = "RGB_on.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img1 = resource_dictionary_file[std];
                                                }
                                                else
                                                {
                                                    // file_for_on_res goes to slot 1 and
                                                    // file_for_off_res to slot 0, and both attributes
                                                    // are removed after the lookup.
                                                    Int32 res_num = -1;
                                                    String res_str = node.GetAttribute("file_for_on_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img1 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_on_res");
                                                    res_num = -1;
                                                    res_str = node.GetAttribute("file_for_off_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img0 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_off_res");
                                                }

                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", img0.filename);
                                                    node.SetAttribute("res_img_width_0", img0.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", img0.sz.Height.ToString());
                                                    if (img0.sz.Width > w)
                                                        w = img0.sz.Width;
                                                    if (img0.sz.Height > h)
                                                        h = img0.sz.Height;
                                                }
                                                if (img1 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img1.filename);
                                                    node.SetAttribute("res_img_width_1", img1.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img1.sz.Height.ToString());
                                                    if (img1.sz.Width > w)
                                                        w = img1.sz.Width;
                                                    if (img1.sz.Height > h)
                                                        h = img1.sz.Height;
                                                }
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // Roller has three slots and is set to movement type 0. A
                                        // gr_type below 3 uses the bundled motor_old_<gr>_<n>.png
                                        // files; otherwise the widget's close, open and mean
                                        // resources are used.
                                        case "Roller":
                                            {
                                                node.RemoveAttribute("file_for_close");
                                                node.RemoveAttribute("file_for_open");
                                                node.RemoveAttribute("file_for_mean");
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("mov_type", "0");
                                                int gr = 0;
                                                String gr_str = node.GetAttribute("gr_type");
                                                node.RemoveAttribute("gr_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    int.TryParse(gr_str, out gr);
                                                ResDescriptor img0 = null;
                                                ResDescriptor img1 = null;
                                                ResDescriptor img2 = null;

                                                int h = 0;
                                                int w = 0;

                                                // The bundled files are not in slot order: _0 goes
                                                // to slot 1, _1 to slot 0 and _2 to slot 2, so gr 2
                                                // puts motor_old_2_1.png in slot 0. The resource
                                                // branch uses the same layout, with open in slot 0,
                                                // close in slot 1 and mean in slot 2.
                                                if (gr < 3)
                                                {
                                                    String std = "motor_old_" + gr + "_0.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img1 = resource_dictionary_file[std];
                                                    std = "motor_old_" + gr + "_1.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img0 = resource_dictionary_file[std];
                                                    std = "motor_old_" + gr + "_2.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img2 = resource_dictionary_file[std];
                                                }
                                                else
                                                {
                                                    Int32 res_num = -1;
                                                    String res_str = node.GetAttribute("file_for_close_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img1 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_close_res");

                                                    res_num = -1;
                                                    res_str = node.GetAttribute("file_for_open_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img0 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_open_res");

                                                    res_num = -1;
                                                    res_str = node.GetAttribute("file_for_mean_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img2 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_mean_res");
                                                }

                                                // The box is the largest width and the largest
                                                // height over the three slots, so 60x80, 70x70 and
                                                // 65x75 give 70x80.
                                                if (img1 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img1.filename);
                                                    node.SetAttribute("res_img_width_1", img1.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img1.sz.Height.ToString());
                                                    if (img1.sz.Width > w)
                                                        w = img1.sz.Width;
                                                    if (img1.sz.Height > h)
                                                        h = img1.sz.Height;
                                                }
                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", img0.filename);
                                                    node.SetAttribute("res_img_width_0", img0.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", img0.sz.Height.ToString());
                                                    if (img0.sz.Width > w)
                                                        w = img0.sz.Width;
                                                    if (img0.sz.Height > h)
                                                        h = img0.sz.Height;
                                                }
                                                if (img2 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_2", "1");
                                                    node.SetAttribute("res_img_2", img2.filename);
                                                    node.SetAttribute("res_img_width_2", img2.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_2", img2.sz.Height.ToString());
                                                    if (img2.sz.Width > w)
                                                        w = img2.sz.Width;
                                                    if (img2.sz.Height > h)
                                                        h = img2.sz.Height;
                                                }
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // Blinds become Rollers with movement type 1. All three
                                        // slots point at the same bundled blinds.png, whatever the
                                        // old graphics were.
                                        case "Blinds":
                                            {
                                                node.RemoveAttribute("file_for_close");
                                                node.RemoveAttribute("file_for_open");
                                                node.RemoveAttribute("file_for_mean");
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("mov_type", "1");
                                                ResDescriptor img0 = null;
                                                ResDescriptor img1 = null;
                                                ResDescriptor img2 = null;

                                                int h = 0;
                                                int w = 0;

                                                String std = "blinds.png"; // NB ora si fa default per tutti i blinds
                                                // Because the three lookups use the same file name,
                                                // the three slots share one descriptor and the box
                                                // equals that image's size. Without a bundled
                                                // blinds.png the box is 0x0.
                                                if (resource_dictionary_file.ContainsKey(std))
                                                    img0 = resource_dictionary_file[std];
                                                if (resource_dictionary_file.ContainsKey(std))
                                                    img1 = resource_dictionary_file[std];
                                                if (resource_dictionary_file.ContainsKey(std))
                                                    img2 = resource_dictionary_file[std];

                                                if (img1 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img1.filename);
                                                    node.SetAttribute("res_img_width_1", img1.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img1.sz.Height.ToString());
                                                    if (img1.sz.Width > w)
                                                        w = img1.sz.Width;
                                                    if (img1.sz.Height > h)
                                                        h = img1.sz.Height;
                                                }
                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", img0.filename);
                                                    node.SetAttribute("res_img_width_0", img0.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", img0.sz.Height.ToString());
                                                    if (img0.sz.Width > w)
                                                        w = img0.sz.Width;
                                                    if (img0.sz.Height > h)
                                                        h = img0.sz.Height;
                                                }
                                                if (img2 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_2", "1");
                                                    node.SetAttribute("res_img_2", img2.filename);
                                                    node.SetAttribute("res_img_width_2", img2.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_2", img2.sz.Height.ToString());
                                                    if (img2.sz.Width > w)
                                                        w = img2.sz.Width;
                                                    if (img2.sz.Height > h)
                                                        h = img2.sz.Height;
                                                }
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                // The element is renamed last, after every attribute
                                                // is set, so the Roller replacement inherits them
                                                // all. RenameNode keeps the widget's place in obj,
                                                // so the index loop moves on to the correct next
                                                // widget.
                                                RenameNode(node, "Roller");
                                                break;
                                            }
                                        // Analog widgets are resized by gr_type. Type 0 becomes
                                        // type 1 at 200x35; type 1 stays type 1 at 160x110 with a
                                        // rotation change; type 2 becomes type 0 with its sizes
                                        // untouched. Other values keep their gr_type and sizes.
                                        case "Analog":
                                            {
                                                // 3 tipi di slider
                                                int gr = 0;
                                                String gr_str = node.GetAttribute("gr_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    int.TryParse(gr_str, out gr);
                                                switch (gr)
                                                {
                                                    case 0:
                                                        node.SetAttribute("gr_type", "1");
                                                        node.SetAttribute("obj_width", "200");
                                                        node.SetAttribute("obj_height", "35");
                                                        node.SetAttribute("bg_width", "200");
                                                        node.SetAttribute("bg_height", "35");
                                                        break;
                                                    case 1:
                                                        node.SetAttribute("gr_type", "1");
                                                        node.SetAttribute("obj_width", "160");
                                                        node.SetAttribute("obj_height", "110");
                                                        node.SetAttribute("bg_width", "160");
                                                        node.SetAttribute("bg_height", "110");

                                                        // Rotation and position default to 0 when absent,
                                                        // and non-numeric values also read as 0.
                                                        int rotation = 0;
                                                        String rotation_str = node.GetAttribute("rotation");
                                                        if (!String.IsNullOrEmpty(rotation_str))
                                                            int.TryParse(rotation_str, out rotation);
                                                        int posx = 0;
                                                        String posx_str = node.GetAttribute("posX");
                                                        if (!String.IsNullOrEmpty(posx_str))
                                                            int.TryParse(posx_str, out posx);
                                                        int posy = 0;
                                                        String posy_str = node.GetAttribute("posY");
                                                        if (!String.IsNullOrEmpty(posy_str))
                                                            int.TryParse(posy_str, out posy);

                                                        // Each quarter turn is mapped one step back, and the
                                                        // position moves by 160 to compensate. Rotation 0 at
                                                        // 100,50 becomes 270 at 100,210, and rotation 90 at
                                                        // 300,50 becomes 0 at 140,50. A rotation that is not
                                                        // one of the four values is kept, with no position
                                                        // change.
                                                        if (rotation == 0)
                                                        {
                                                            rotation = 270;
                                                            posy = posy + 160;
                                                        }
                                                        else
                                                            if (rotation == 90)
                                                        {
                                                            rotation = 0;
                                                            posx = posx - 160;
                                                        }
                                                        else
                                                            if (rotation == 180)
                                                        {
                                                            rotation = 90;
                                                            posy = posy - 160;
                                                        }
                                                        else
                                                            if (rotation == 270)
                                                        {
                                                            rotation = 180;
                                                            posx = posx + 160;
                                                        }
                                                        node.SetAttribute("posX", posx.ToString());
                                                        node.SetAttribute("posY", posy.ToString());
                                                        node.SetAttribute("rotation", rotation.ToString());
                                                        break;
                                                    case 2:
                                                        node.SetAttribute("gr_type", "0");
                                                        break;
                                                }
                                                // The background preset is written for every Analog,
                                                // whatever its type.
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // Scene buttons start from a 60x60 box and take the image
                                        // size when an image resolves. A custom graphic comes from
                                        // file_for_button_res; otherwise the bundled
                                        // scene_icon.png is used.
                                        case "Scene":
                                            {
                                                int h = 60;
                                                int w = 60;

                                                node.RemoveAttribute("file_for_button");
                                                ResDescriptor imgres_default = null;

                                                String use_custom_graph_str = node.GetAttribute("use_custom_graphic");
                                                bool use_custom_graph = false;
                                                if (!String.IsNullOrEmpty(use_custom_graph_str))
                                                {
                                                    // Custom means true in any letter case, or 1. A
                                                    // custom request with an unknown index leaves no
                                                    // image and keeps the 60x60 background box.
                                                    if (use_custom_graph_str.ToLower() == "true" || use_custom_graph_str == "1")
                                                    {
                                                        use_custom_graph = true;

                                                        String file_num = node.GetAttribute("file_for_button_res");
                                                        if (!String.IsNullOrEmpty(file_num))
                                                        {
                                                            Int32 r_num = -1;
                                                            if (int.TryParse(file_num, out r_num) && resource_dictionary.ContainsKey(r_num))
                                                                imgres_default = resource_dictionary[r_num];
                                                        }
                                                    }
                                                }

                                                // Only without a custom request does the bundled
                                                // scene_icon.png fill the slot, and then only when
                                                // it was bundled.
                                                if (!use_custom_graph)
                                                {
                                                    String std = "scene_icon.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        imgres_default = resource_dictionary_file[std];
                                                }

                                                // A resolved image sets both the obj size and the
                                                // later bg size to the image's size, replacing the
                                                // 60x60 start.
                                                if (imgres_default != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", imgres_default.filename);
                                                    node.SetAttribute("res_img_width_0", imgres_default.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", imgres_default.sz.Height.ToString());

                                                    node.SetAttribute("obj_width", imgres_default.sz.Width.ToString());
                                                    node.SetAttribute("obj_height", imgres_default.sz.Height.ToString());
                                                    w = imgres_default.sz.Width;
                                                    h = imgres_default.sz.Height;
                                                }

                                                node.RemoveAttribute("use_custom_graphic");
                                                node.RemoveAttribute("file_for_button_res");
                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                // Label settings written for every scene: text
                                                // position 2, size 20, white and single line.
                                                node.SetAttribute("text_position", "2");
                                                node.SetAttribute("font-size", "20");
                                                node.SetAttribute("color", "255,255,255");
                                                node.SetAttribute("multiline", "0");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // Lamp drops the old file names, reduces the schedule
                                        // attributes and fills three slots: off, on and dimmed.
                                        case "Lamp":
                                            {
                                                // default file
                                                node.RemoveAttribute("file_for_on");
                                                node.RemoveAttribute("file_for_off");
                                                node.RemoveAttribute("file_for_dimm");
                                                // For a schedule flag of true or 1, chrono_type 1
                                                // drops the whole schedule, while any other
                                                // chrono_type keeps has_time_schedule and
                                                // chrono_index and drops only chrono_type and
                                                // calendar_index. A false or missing flag leaves
                                                // every schedule attribute as it was.
                                                String sh = node.GetAttribute("has_time_schedule");
                                                if (!String.IsNullOrEmpty(sh))
                                                {
                                                    if (sh.ToLower() == "true" || sh=="1")
                                                    {
                                                        if (node.GetAttribute("chrono_type") == "1")
                                                        {
                                                            node.RemoveAttribute("has_time_schedule");
                                                            node.RemoveAttribute("chrono_type");
                                                            node.RemoveAttribute("chrono_index");
                                                            node.RemoveAttribute("calendar_index");
                                                        }
                                                        else
                                                        {
                                                            node.RemoveAttribute("chrono_type");
                                                            node.RemoveAttribute("calendar_index");
                                                        }
                                                    }
                                                }

                                                node.SetAttribute("obj_scale_policy", "0");
                                                int gr = 0;
                                                String gr_str = node.GetAttribute("gr_type");
                                                node.RemoveAttribute("gr_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    int.TryParse(gr_str, out gr);
                                                ResDescriptor img0 = null;
                                                ResDescriptor img1 = null;
                                                ResDescriptor img2 = null;

                                                int h = 0;
                                                int w = 0;

                                                // A gr_type below 9 uses the bundled
                                                // switch_old_<gr>_<n>.png files, with _0 in slot 0,
                                                // _1 in slot 1 and _2 in slot 2. A missing gr_type
                                                // reads as 0, and negative values also take this
                                                // branch.
                                                if (gr < 9)
                                                {
                                                    String std = "switch_old_" + gr + "_0.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img0 = resource_dictionary_file[std];
                                                    std = "switch_old_" + gr + "_1.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img1 = resource_dictionary_file[std];
                                                    std = "switch_old_" + gr + "_2.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img2 = resource_dictionary_file[std];
                                                }
                                                else
                                                {
                                                    // From 9 up the widget's own resources are used: off
                                                    // to slot 0, on to slot 1 and dimmed to slot 2, with
                                                    // each attribute removed after its lookup.
                                                    Int32 img_r = -1;
                                                    String img_str = node.GetAttribute("file_for_on_res");
                                                    if (!String.IsNullOrEmpty(img_str) && int.TryParse(img_str, out img_r)
                                                        && resource_dictionary.ContainsKey(img_r))
                                                        img1 = resource_dictionary[img_r];
                                                    node.RemoveAttribute("file_for_on_res");
                                                    img_r = -1;
                                                    img_str = node.GetAttribute("file_for_off_res");
                                                    if (!String.IsNullOrEmpty(img_str) && int.TryParse(img_str, out img_r)
                                                        && resource_dictionary.ContainsKey(img_r))
                                                        img0 = resource_dictionary[img_r];
                                                    node.RemoveAttribute("file_for_off_res");
                                                    img_r = -1;
                                                    img_str = node.GetAttribute("file_for_dimm_res");
                                                    if (!String.IsNullOrEmpty(img_str) && int.TryParse(img_str, out img_r)
                                                        && resource_dictionary.ContainsKey(img_r))
                                                        img2 = resource_dictionary[img_r];
                                                    node.RemoveAttribute("file_for_dimm_res");
                                                }

                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", img0.filename);
                                                    node.SetAttribute("res_img_width_0", img0.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", img0.sz.Height.ToString());
                                                    if (img0.sz.Width > w)
                                                        w = img0.sz.Width;
                                                    if (img0.sz.Height > h)
                                                        h = img0.sz.Height;
                                                }
                                                if (img1 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img1.filename);
                                                    node.SetAttribute("res_img_width_1", img1.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img1.sz.Height.ToString());
                                                    if (img1.sz.Width > w)
                                                        w = img1.sz.Width;
                                                    if (img1.sz.Height > h)
                                                        h = img1.sz.Height;
                                                }
                                                if (img2 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_2", "1");
                                                    node.SetAttribute("res_img_2", img2.filename);
                                                    node.SetAttribute("res_img_width_2", img2.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_2", img2.sz.Height.ToString());
                                                    if (img2.sz.Width > w)
                                                        w = img2.sz.Width;
                                                    if (img2.sz.Height > h)
                                                        h = img2.sz.Height;
                                                }

                                                // Box and background take the largest width and the
                                                // largest height across the three slots.
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    { node.SetAttribute("portrait_order", r_index.ToString()); r_index++; }
                                                }
                                                break;
                                            }
                                        // GenFeedback gives each State child its own image. The
                                        // box is the largest state image, and the background
                                        // opacity is derived from the states' old bg_alpha values.
                                        case "GenFeedback":
                                            {
                                                int h = 0;
                                                int w = 0;

                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());

                                                String use_background_string = node.GetAttribute("use_background");
                                                bool use_background = false;
                                                if (!String.IsNullOrEmpty(use_background_string))
                                                {
                                                    if (use_background_string.ToLower() == "true" || use_background_string == "1")
                                                    {
                                                        use_background = true;
                                                    }
                                                }
                                                node.RemoveAttribute("use_background");
                                                // use_background set to true or 1, in any letter
                                                // case, shows the background; the old attribute is
                                                // removed either way.
                                                node.SetAttribute("bg_visible", use_background ? "1" : "0");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");

                                                // opacity starts at 100, and each State with a
                                                // numeric bg_alpha moves it halfway towards that
                                                // alpha, so later states weigh more. Alphas of 50
                                                // and then 0 give 75 and then 37.5.
                                                double opacity = 100.0;
                                                XmlNode states = node["FeedbackStates"];
                                                if (states != null)
                                                {
                                                    foreach (XmlElement state in states.ChildNodes)
                                                    {
                                                        // Only children named State are converted. Each
                                                        // drops its old file name and resolves
                                                        // file_for_graphic_res into its own slot 0.
                                                        if (state.Name == "State")
                                                        {
                                                            state.RemoveAttribute("file_for_graphic");
                                                            ResDescriptor state_img = null;
                                                            String state_res = state.GetAttribute("file_for_graphic_res");
                                                            if (!String.IsNullOrEmpty(state_res))
                                                            {
                                                                Int32 r_num = -1;
                                                                if (int.TryParse(state_res, out r_num) && resource_dictionary.ContainsKey(r_num))
                                                                    state_img = resource_dictionary[r_num];
                                                            }
                                                            state.RemoveAttribute("file_for_graphic_res");

                                                            if (state_img != null)
                                                            {
                                                                state.SetAttribute("res_custom_img_0", "1");
                                                                state.SetAttribute("res_img_0", state_img.filename);
                                                                state.SetAttribute("res_img_width_0", state_img.sz.Width.ToString());
                                                                state.SetAttribute("res_img_height_0", state_img.sz.Height.ToString());
                                                                if (state_img.sz.Width > w)
                                                                    w = state_img.sz.Width;
                                                                if (state_img.sz.Height > h)
                                                                    h = state_img.sz.Height;
                                                            }

                                                            double alpha = 100.0;
                                                            String alpha_str = state.GetAttribute("bg_alpha");
                                                            if (!String.IsNullOrEmpty(alpha_str) && double.TryParse(alpha_str, out alpha))
                                                                opacity = (opacity + alpha) / 2.0;
                                                        }
                                                    }
                                                }
                                                // Math.Round rounds midpoints to the even neighbour
                                                // by default, so 37.5 is written as 38 and 62.5 as
                                                // 62.
                                                node.SetAttribute("bg_opacity", Math.Round(opacity).ToString());
                                                // The obj size is the largest state image, or 0x0
                                                // when no state resolved.
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // AudiofyW keeps all its attributes; only the list order
                                        // is added.
                                        case "AudiofyW":
                                            {
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    { node.SetAttribute("portrait_order", r_index.ToString()); r_index++; }
                                                }
                                                break;
                                            }
                                        // Chart is pinned at 30,20 with a fixed 960x660 box, which
                                        // ends at 990,680 and so fits inside the 1024x703 page set
                                        // at the start.
                                        case "Chart":
                                            {
                                                int h = 660;
                                                int w = 960;

                                                node.RemoveAttribute("use_custom_graphic");
                                                node.RemoveAttribute("file_for_button_res");
                                                node.SetAttribute("posX", "30");
                                                node.SetAttribute("posY", "20");
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // Meteo is kept unchanged apart from the list order.
                                        case "Meteo":
                                            {
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // Comfort gets a fixed 120x85 box, with the fan disabled,
                                        // fan_data_type 1 and a fresh set of four fan levels.
                                        case "Comfort":
                                            {
                                                int target_w = 120;
                                                int target_h = 85;
                                                node.RemoveAttribute("use_custom_graphic");
                                                node.RemoveAttribute("file_for_button_res");

                                                node.SetAttribute("obj_width", target_w.ToString());
                                                node.SetAttribute("obj_height", target_h.ToString());
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("fan_enabled", "0");
                                                node.SetAttribute("fan_data_type", "1");

                                                // The first existing FanLevels child is reused, and
                                                // one is created when none exists.
                                                XmlNode fanLevels = node["FanLevels"];
                                                if (fanLevels == null)
                                                {
                                                    fanLevels = doc.CreateElement("FanLevels");
                                                    node.AppendChild(fanLevels);
                                                }
                                                // RemoveAll clears both the children and the
                                                // attributes of FanLevels before the new levels are
                                                // added, so old levels never mix with these.
                                                fanLevels.RemoveAll();

                                                // One FanLevel is added per table entry, with
                                                // indices 0 to 3 labelled Level 0 to Level 3, each
                                                // with empty command and feedback group attributes.
                                                byte[] byteValues = { 0, 27, 105, 180 };
                                                for (int idx = 0; idx < 4; idx++)
                                                {
                                                    XmlElement fanLevel = doc.CreateElement("FanLevel");
                                                    fanLevel.SetAttribute("label", "Level " + idx);
                                                    fanLevel.SetAttribute("index", idx.ToString());
                                                    fanLevel.SetAttribute("byte_value", byteValues[idx].ToString());
                                                    fanLevel.SetAttribute("fan_command_group", "");
                                                    fanLevel.SetAttribute("fan_fb_group", "");
                                                    fanLevels.AppendChild(fanLevel);
                                                }

                                                node.SetAttribute("bg_width", target_w.ToString());
                                                node.SetAttribute("bg_height", target_h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                // Label settings for Comfort: size 12, white and
                                                // single line.
                                                node.SetAttribute("font-size", "12");
                                                node.SetAttribute("color", "255,255,255");
                                                node.SetAttribute("multiline", "0");

                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // Scritta elements keep all their attributes apart from
                                        // the new guid above, and they get no list order even when
                                        // show_in_list is true.
                                        case "Scritta":
                                            {
                                                break;
                                            }
                                        // The Cam size comes from native_res: 0 gives 320x240, 1
                                        // gives 640x480, and 2 gives the full 1024x703 page at
                                        // 0,0. A missing native_res is written as 0 with 320x240.
                                        // Any other numeric value, or a non-numeric one, gives a
                                        // 0x0 box.
                                        case "Cam":
                                            {
                                                int h = 0;
                                                int w = 0;
                                                String res_resolution = node.GetAttribute("native_res");
                                                if (!String.IsNullOrEmpty(res_resolution))
                                                {
                                                    int res = 0;
                                                    // Unparsable text is mapped to -1 so that it reaches
                                                    // the default case and is not read as 0.
                                                    if (!int.TryParse(res_resolution, out res))
                                                        res = -1;
                                                    switch (res)
                                                    {
                                                        case 0: w = 320; h = 240; break;
                                                        case 1: w = 640; h = 480; break;
                                                        case 2:
                                                            {
                                                                w = 1024;
                                                                h = 703;
                                                                node.SetAttribute("posX", "0");
                                                                node.SetAttribute("posY", "0");
                                                                break;
                                                            }
                                                        default: break;
                                                    }
                                                }
                                                else // v. 1.3.3 e antecedenti
                                                {
                                                    node.SetAttribute("native_res", "0");
                                                    w = 320; h = 240;
                                                }

                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    } 
                                                }
                                                break;
                                            }
                                        // Unknown widget types are queued for removal instead of
                                        // being removed at once. Removing inside the index loop
                                        // would shift the next widget into the current index, and
                                        // the loop would skip it.
                                        default:
                                            {
                                                toRemove.Add(node);
                                                break;
                                            }
                                    }
                                }
                                // Removal happens once per object, after every widget in it has
                                // been visited.
                                foreach(var e in toRemove)
                                {
                                    obj.RemoveChild(e);
                                }
                                toRemove.Clear();
                            }
                        }
                    }
                    #endregion
                }
            }

            // System pass: command ids are updated at three levels, Scene entries are replaced by
            // SceneV2 copies, and CalendarSwitch entries are dropped.
            if (system != null)
            {
                List<XmlElement> toRemove = new List<XmlElement>();
                List<XmlElement> toAdd = new List<XmlElement>();
                // Structural changes are collected and applied after the loop, because the foreach
                // walks the live child list. An exception for one entry is swallowed by the empty
                // catch, which leaves that entry partly converted or untouched, and the loop moves
                // on.
                foreach (XmlElement node in system.ChildNodes)
                {
                    try
                    {
                        // Ids are rewritten on the entry, its children and its grandchildren;
                        // elements nested deeper keep their old Scene|| ids.
                        var attr = node.GetAttributeNode("command_id");
                        if (attr != null)
                        {
                            String cmid = attr.Value;
                            if (cmid.StartsWith("Scene||"))
                            {
                                cmid = cmid.Replace("Scene||", "SceneV2||");
                            }
                            node.SetAttribute("command_id", cmid);
                        }

                        foreach (XmlElement obj in node.ChildNodes)
                        {
                            attr = obj.GetAttributeNode("command_id");
                            if (attr != null)
                            {
                                String cmid = attr.Value;
                                if (cmid.StartsWith("Scene||"))
                                {
                                    cmid = cmid.Replace("Scene||", "SceneV2||");
                                }
                                obj.SetAttribute("command_id", cmid);
                            }

                            foreach(XmlElement o in obj.ChildNodes)
                            {
                                attr = o.GetAttributeNode("command_id");
                                if (attr != null)
                                {
                                    String cmid = attr.Value;
                                    if (cmid.StartsWith("Scene||"))
                                    {
                                        cmid = cmid.Replace("Scene||", "SceneV2||");
                                    }
                                    o.SetAttribute("command_id", cmid);
                                }
                            }
                        }

                        switch (node.Name)
                        {
                            case "Scene":
                                {
                                    // The SceneV2 copy takes every attribute by name and value and
                                    // a deep clone of every child element. This happens after the
                                    // id updates above, so the copy already carries the new ids.
                                    XmlElement newnode = doc.CreateElement("SceneV2");
                                    foreach (XmlAttribute n_attr in node.Attributes)        // attributi
                                        newnode.SetAttribute(n_attr.Name, n_attr.Value);
                                    foreach (XmlElement n_node in node.ChildNodes)          // elementi
                                        newnode.AppendChild(n_node.CloneNode(true));
                                    // Copies are appended after all removals, so former Scene
                                    // entries move to the end of System in their original order:
                                    // A, Scene1, B, Scene2 becomes A, B, Scene1, Scene2.
                                    toAdd.Add(newnode);
                                    toRemove.Add(node);
                                    break;
                                }
                            // CalendarSwitch entries are deleted without a replacement.
                            case "CalendarSwitch":
                                {
                                    toRemove.Add(node);
                                    break;
                                }
                            default: break;

                        }
                    }
                    catch {
                    }
                }
                foreach (XmlElement o in toRemove)
                {
                    system.RemoveChild(o);
                }
                toRemove.Clear();
                foreach (XmlElement o in toAdd)
                {
                    system.AppendChild(o);
                }
                toAdd.Clear();
            }
            return true;
        }

        /// <summary>
        /// Returns the icon record for a glyph code in a given colour, creating it on first
        /// request. A new record takes the next resource index, gets a Resource element appended to
        /// resources, and has its glyph SVG recoloured and written into proj_dir as
        /// res&lt;index&gt;.svg. Later calls with the same code and colour return the cached
        /// record, so each glyph-and-colour pair becomes one file. max_index and zalriza_icons are
        /// shared by reference across the whole migration.
        /// </summary>
        private ZalrizaIconFile addZalrizaIconToResources(XmlDocument doc, ref XmlNode resources, string proj_dir, int image_id, ref Dictionary<string, ZalrizaIconFile> zalriza_icons, ref int max_index, Color color)
        {            
            ZalrizaIconFile retVal = null;
            // Prints the glyph's offset from 57344 to the console; code 57345 prints 1.
            Console.WriteLine("Read the character index:" + (image_id - 57344).ToString());
            // The key joins the code and the colour's ARGB integer with no separator. Code 57345
            // in #676767, whose ARGB value is -10000537, gives 57345-10000537. The same glyph in
            // white has a different key and so becomes a different file.
            string key = image_id.ToString() + color.ToArgb().ToString();
            if (!zalriza_icons.ContainsKey(key))
            {
                retVal = new ZalrizaIconFile();
                retVal.res_char = image_id - 57343;
                retVal.standard_color = true;
                // max_index is advanced before anything can fail, so every new key uses up an
                // index even when the SVG later fails to load.
                max_index = max_index + 1;
                retVal.res_index = max_index;
                retVal.file_name = "res" + retVal.res_index + ".svg";
                // zalriza_icon_path must be set before migration. If it is null, the path is just
                // the separator and the file name.
                retVal.source_full_file_name = zalriza_icon_path + Path.DirectorySeparatorChar + iconZalrizaIndexToFile(image_id);

                // The Resource element is added before the SVG is read, so a failed read still
                // leaves an element with index, original_path and file, but no size attributes.
                XmlElement resource_node = doc.CreateElement("Resource");
                resource_node.SetAttribute("index", retVal.res_index.ToString());
                resource_node.SetAttribute("original_path", retVal.source_full_file_name);
                resource_node.SetAttribute("file", retVal.file_name);
                resources.AppendChild(resource_node);
                try
                {
                    SvgDocument svgd;
                    // SvgDocument.Open throws for a missing or unreadable file. The empty catch
                    // below swallows the exception, the record keeps Width and Height at 0, and no
                    // SVG is written.
                    svgd = SvgDocument.Open(retVal.source_full_file_name);
                    if (svgd != null)
                    {
                        // Setting Fill on the root document recolours the glyph to the requested
                        // colour before it is saved.
                        svgd.Fill = new SvgColourServer(color);

                        // Sizes are taken only when both dimensions are declared. Otherwise they
                        // stay 0 and the Resource element gets no size, although the file is still
                        // written.
                        if (svgd.Width.IsEmpty == false && svgd.Height.IsEmpty == false)
                        {
                            // The cast truncates, so a declared width of 23.7 becomes 23.
                            retVal.Width = (int)svgd.Width.Value;
                            retVal.Height = (int)svgd.Height.Value;

                            resource_node.SetAttribute("img_width", retVal.Width.ToString());
                            resource_node.SetAttribute("img_height", retVal.Height.ToString());
                            // Appending a node that is already a child moves it. The element is
                            // still the last child, so Resources is unchanged and the element
                            // appears once.
                            resources.AppendChild(resource_node);
                            
                        }

                        // The recoloured SVG is saved as res<index>.svg in the project folder,
                        // which is the name widgets put in res_img_N.
                        svgd.Write(proj_dir + Path.DirectorySeparatorChar + retVal.file_name);
                    }
                }
                catch {}
                // The record is cached even when loading failed, so later requests for the same
                // key reuse it with 0 sizes and do not retry.
                zalriza_icons.Add(key, retVal);
            }
            else
            {
                // Cached path: no index is used, no element is added and no file is written, so
                // max_index moves only for new pairs.
                retVal = zalriza_icons[key];
            }
            return retVal;
        }
        


        /// <summary>
        /// Converts a Zalriza theServa project. It shares most widget rules with the classic
        /// migration but uses glyph icons instead of bitmap defaults. It always returns true.
        /// </summary>
        private bool MigrateOldProjectZalriza(XmlDocument doc, string proj_dir)
        {
            // Shows two prompts: a notice, then a Yes/No question whose default button is No. Only
            // the second answer is returned, and it decides whether each object gets a full-page
            // white text element behind its widgets.
            Func<DialogResult> showZalrizaMsgs = () =>
            {
                MessageBox.Show(commonDefs.main_form, "You are going to import a project created for theServa device." + Environment.NewLine + "You will need to check the graphics elements because some slights manual adjustments may be needed.", "Importing Zalriza theServa project", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return MessageBox.Show(commonDefs.main_form, "Do you want to add a white text rectangle on the background of each page to better mimic old theServa colours?", "Create background elements?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            };

            // DoWork may run on a pool thread. When main_form needs invoking, both dialogs run on
            // its thread through Invoke and the import waits for the answers. When main_form is
            // null, they run on the current thread without an owner window.
            DialogResult result = commonDefs.main_form != null && commonDefs.main_form.InvokeRequired ? (DialogResult)commonDefs.main_form.Invoke(showZalrizaMsgs) : showZalrizaMsgs();
            bool addtextbackground = false;
            if (result == DialogResult.Yes)
            {
                addtextbackground = true;
            }
            List<string> wrn = new List<string>();
            
            // Set to true and never changed in this method, so every is_app_comfort check below
            // takes its first branch and the document theme is written as 1.
            bool is_app_comfort = true;

            // ColorTranslator.FromHtml turns #676767 into 103,103,103, used for glyphs on widgets
            // without a background, and #f5b157 into 245,177,87, used for off-state glyphs.
            // #aeaeae becomes 174,174,174, the same value that background_color_triplet holds as
            // text.
            string text_color = "#676767";
            string off_color = "#f5b157";
            string background_color = "#aeaeae";
            string background_color_triplet = "174,174,174";
            Color color_text_hash = ColorTranslator.FromHtml(text_color);
            Color color_off = ColorTranslator.FromHtml(off_color);
            Color color_text_background = ColorTranslator.FromHtml(background_color);

            // Same page size as the classic path, plus a theme attribute taken from
            // is_app_comfort.
            doc.DocumentElement.SetAttribute("width", "1024");
            doc.DocumentElement.SetAttribute("height", "703");
            doc.DocumentElement.SetAttribute("theme", is_app_comfort ? "1" : "0");

            // Sections are found as in MigrateOldProject: direct children of the root only, with
            // later duplicates winning.
            XmlNode resources = null;
            XmlNode functions = null, system = null;
            foreach (XmlNode crnode in doc.DocumentElement.ChildNodes)
            {
                switch (crnode.Name)
                {
                    case "Functions":
                        functions = crnode; break;
                    case "Resources":
                        resources = crnode; break;
                    case "System":
                        system = crnode; break;
                    default: break;
                }
            }

            Dictionary<Int32, ResDescriptor> resource_dictionary = new Dictionary<int, ResDescriptor>();
            Dictionary<String, ResDescriptor> resource_dictionary_file = new Dictionary<string, ResDescriptor>();
            // Declared at method level because addZalrizaIconToResources advances it for each new
            // glyph, so glyph files are numbered after the highest existing resource index.
            Int32 max_index = 0;
            if (resources != null)
            {
                // Resources are measured as in the classic path, except that no bundled icons are
                // copied and each resource is also keyed by its bare file name.
                foreach (XmlElement resNode in resources.ChildNodes)
                {
                    //use BitmapDecoder class instead of file stream in order to handle the case in which project
                    //res dir is on a server
                    try
                    {
                        string filename = resNode.GetAttribute("file");
                        Int32 index = Int32.Parse(resNode.GetAttribute("index"));

                        if (index > max_index)
                            max_index = index;

                        if (!String.IsNullOrEmpty(filename))
                        {
                            string filePath = proj_dir + Path.DirectorySeparatorChar + filename;
                            if (File.Exists(filePath))
                            {
                                BitmapDecoder resImageDecoder;
                                using (FileStream fs = File.OpenRead(filePath))
                                    resImageDecoder = BitmapDecoder.Create(
                                        fs,
                                        BitmapCreateOptions.IgnoreColorProfile,
                                        BitmapCacheOption.Default);
                                Size sz = new Size(resImageDecoder.Frames[0].PixelWidth, resImageDecoder.Frames[0].PixelHeight);
                                resImageDecoder = null;

                                resNode.SetAttribute("img_width", sz.Width.ToString());
                                resNode.SetAttribute("img_height", sz.Height.ToString());

                                ResDescriptor rd = new ResDescriptor();
                                rd.sz = sz;
                                rd.filename = filename;
                                resource_dictionary[index] = rd;
                                // Path.GetFileName keys img/alarm_sens_0_0.png as
                                // alarm_sens_0_0.png, so default-name lookups in the widget cases
                                // below match only resources that the project itself carries under
                                // those names.
                                resource_dictionary_file[Path.GetFileName(filename)] = rd;

                                continue;
                            }
                        }
                        resNode.SetAttribute("img_width", "0");
                        resNode.SetAttribute("img_height", "0");
                        wrn.Add("Error converting resource n." + resNode.GetAttribute("index"));
                    }
                    catch (Exception e)
                    {
                        resNode.SetAttribute("img_width", "0");
                        resNode.SetAttribute("img_height", "0");
                        wrn.Add("Error converting resource n." + resNode.GetAttribute("index") + "-" + e.Message);
                    }
                }
            }


            // Glyph cache for this migration. It starts empty on each call, so glyph files are
            // never shared between imports.
            Dictionary<string, ZalrizaIconFile> zalriza_icons = new Dictionary<string, ZalrizaIconFile>();
            if (functions != null)
            {
                List<XmlElement> toRemove = new List<XmlElement>();
                foreach (XmlElement display in functions.ChildNodes)
                {
                    display.SetAttribute("guid", IdentifierManager.GenerateID());
                    // gestione risorsa display
                    int r = -1;
                    ZalrizaIconFile display_icon = null;
                    string display_character = display.GetAttribute("res_character");                    
                    // Zalriza stores glyph codes as hexadecimal strings. They are parsed with the
                    // invariant culture.
                    if (!String.IsNullOrEmpty(display_character) && int.TryParse(display_character, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out r))
                    {
                        // The display glyph is drawn in the text colour #676767. Existing display
                        // images are not read: res_index is removed below without being resolved,
                        // so only a glyph can give a display an image.
                        display_icon = addZalrizaIconToResources(doc, ref resources, proj_dir, r, ref zalriza_icons, ref max_index, color_text_hash);
                    }
                    display.RemoveAttribute("image");
                    display.RemoveAttribute("res_index");
                    display.RemoveAttribute("res_character");

                    if (display_icon != null) //usa lo sfondo di default
                    {
                        display.SetAttribute("res_custom_img_0", "1");
                        display.SetAttribute("res_img_0", display_icon.file_name);
                        display.SetAttribute("res_img_width_0", display_icon.Width.ToString());
                        display.SetAttribute("res_img_height_0", display_icon.Height.ToString());
                    }

                    #region converti oggetti

                    if (display.HasChildNodes)
                    {
                       foreach( XmlElement obj in display.ChildNodes)
                        {
                            obj.SetAttribute("guid", IdentifierManager.GenerateID());
                            if (obj.HasChildNodes)
                            {
                                // Per-object list counter, used as in the classic path.
                                int r_index = 0;

                                for (int i = 0; i < obj.ChildNodes.Count; ++i)
                                {
                                    XmlElement node = (XmlElement)obj.ChildNodes.Item(i);
                                    node.SetAttribute("guid", IdentifierManager.GenerateID());
                                    var attr = node.GetAttributeNode("command_id");
                                    if (attr != null)
                                    {
                                        String cmid = attr.Value;
                                        if (cmid.StartsWith("Scene||"))
                                        {
                                            cmid = cmid.Replace("Scene||", "SceneV2||");
                                        }
                                        node.SetAttribute("command_id", cmid);
                                    }
                                    // Every widget is moved 32 pixels right before its type is
                                    // handled, including widgets that are removed later. posX 120
                                    // becomes 152, and a missing or non-numeric posX becomes 32.
                                    // Cases that set an absolute position, such as AlarmKeyb and
                                    // the full-page Cam, override the shift.
                                    int pos = 0;
                                    var strpos = node.GetAttribute("posX");
                                    if (!string.IsNullOrEmpty(strpos))
                                    {
                                        int.TryParse(strpos, out pos);
                                    }
                                    node.SetAttribute("posX", (pos + 32).ToString()); // device 32 pixels bigger

                                    // Most type conversions follow MigrateOldProject. The cases
                                    // that differ use glyphs, centre the widget inside an 80x80
                                    // box and apply the comfort background preset.
                                    switch (node.Name)
                                    {
                                        case "Background": // rimuovi il file (nuove versioni usano la risorsa)
                                            {
                                                // Background conversion matches the classic path:
                                                // the file is dropped, res_index is resolved into
                                                // slot 0 and the widget is sized to the image.
                                                node.RemoveAttribute("file");
                                                String resind = node.GetAttribute("res_index");
                                                if (!String.IsNullOrEmpty(resind))
                                                {
                                                    int ri = -1;
                                                    if (int.TryParse(resind, out ri) && resource_dictionary.ContainsKey(ri))
                                                    {
                                                        ResDescriptor ir = resource_dictionary[ri];
                                                        if (ir != null)
                                                        {
                                                            node.SetAttribute("res_custom_img_0", "1");
                                                            node.SetAttribute("res_img_0", ir.filename);
                                                            node.SetAttribute("res_img_width_0", ir.sz.Width.ToString());
                                                            node.SetAttribute("res_img_height_0", ir.sz.Height.ToString());
                                                            node.SetAttribute("obj_width", ir.sz.Width.ToString());
                                                            node.SetAttribute("obj_height", ir.sz.Height.ToString());
                                                        }
                                                    }
                                                }
                                                node.RemoveAttribute("res_index");
                                                break;
                                            }
                                        case "ComfortCDZ":
                                            {
                                                // ComfortCDZ gets the same fixed 120x85 box and
                                                // hidden preset as in the classic path.
                                                int target_w = 120;
                                                int target_h = 85;
                                                node.RemoveAttribute("use_custom_graphic");
                                                node.RemoveAttribute("file_for_button_res");
                                                node.SetAttribute("obj_width", target_w.ToString());
                                                node.SetAttribute("obj_height", target_h.ToString());
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("bg_width", target_w.ToString());
                                                node.SetAttribute("bg_height", target_h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        case "WebBrowser":
                                            {
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        case "AlarmKeyb":
                                            {
                                                // The absolute position overrides the 32-pixel shift
                                                // applied above.
                                                node.SetAttribute("posX", "178");
                                                node.SetAttribute("posY", "21");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        case "AlarmSens":
                                            {
                                                node.RemoveAttribute("file_for_steady");
                                                node.RemoveAttribute("file_for_alarm");
                                                node.SetAttribute("obj_scale_policy", "0");
                                                int gr = 0;
                                                String gr_str = node.GetAttribute("sensor_type");
                                                node.RemoveAttribute("sensor_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    int.TryParse(gr_str, out gr);
                                                ResDescriptor img0 = null;
                                                ResDescriptor img1 = null;

                                                int h = 0;
                                                int w = 0;

                                                // AlarmSens is handled as in the classic path,
                                                // except that bundled names resolve only against the
                                                // project's own resources.
                                                if (gr < 3)
                                                {
                                                    String std = "alarm_sens_" + gr + "_0.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img0 = resource_dictionary_file[std];
                                                    std = "alarm_sens_" + gr + "_1.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img1 = resource_dictionary_file[std];
                                                }
                                                else
                                                {
                                                    Int32 res_num = -1;
                                                    String res_str = node.GetAttribute("file_for_steady_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img0 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_steady_res");

                                                    res_num = -1;
                                                    res_str = node.GetAttribute("file_for_alarm_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img1 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_alarm_res");
                                                }

                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", img0.filename);
                                                    node.SetAttribute("res_img_width_0", img0.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", img0.sz.Height.ToString());
                                                    if (img0.sz.Width > w)
                                                        w = img0.sz.Width;
                                                    if (img0.sz.Height > h)
                                                        h = img0.sz.Height;
                                                }
                                                if (img1 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img1.filename);
                                                    node.SetAttribute("res_img_width_1", img1.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img1.sz.Height.ToString());
                                                    if (img1.sz.Width > w)
                                                        w = img1.sz.Width;
                                                    if (img1.sz.Height > h)
                                                        h = img1.sz.Height;
                                                }
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        case "GenButton":
                                            {
                                                // GenButton starts from a 70x70 box, which a custom
                                                // image or glyph can resize, and is then either
                                                // given an 80x80 background or centred within an
                                                // 80x80 area.
                                                int target_h = 70;
                                                int target_w = 70;

                                                node.SetAttribute("obj_scale_policy", "0");

                                                // use_background is read and removed first; true or
                                                // 1, in any letter case, shows the background.
                                                String use_background_string1 = node.GetAttribute("use_background");
                                                node.RemoveAttribute("use_background");
                                                bool use_background1 = false;
                                                if (!String.IsNullOrEmpty(use_background_string1))
                                                {
                                                    use_background_string1 = use_background_string1.ToLower();
                                                    if (use_background_string1 == "true" || use_background_string1 == "1")
                                                    {
                                                        use_background1 = true;
                                                    }
                                                }

                                                node.RemoveAttribute("file_for_released");
                                                ResDescriptor imgres_default = null;

                                                // The custom flag here is custom_image. When it is
                                                // set, extra_label is dropped and
                                                // file_for_released_res supplies slot 0.
                                                String use_custom_graph_str = node.GetAttribute("custom_image");
                                                bool use_custom_graph = false;
                                                if (!String.IsNullOrEmpty(use_custom_graph_str))
                                                {
                                                    if (use_custom_graph_str.ToLower() == "true" || use_custom_graph_str == "1")
                                                    {
                                                        use_custom_graph = true;
                                                        node.RemoveAttribute("extra_label");
                                                    }
                                                }
                                                // A resolved custom image sets the box to the
                                                // image's size and replaces the 70x70 start even
                                                // when smaller, so a 48x48 image gives a 48x48 box.
                                                String imgres_default_str = node.GetAttribute("file_for_released_res");
                                                if (use_custom_graph)
                                                {
                                                    if (!String.IsNullOrEmpty(imgres_default_str))
                                                    {
                                                        Int32 r_num = -1;
                                                        if (int.TryParse(imgres_default_str, out r_num) && resource_dictionary.ContainsKey(r_num))
                                                        {
                                                            imgres_default = resource_dictionary[r_num];
                                                            if (imgres_default != null)
                                                            {
                                                                node.SetAttribute("res_custom_img_0", "1");
                                                                node.SetAttribute("res_img_0", imgres_default.filename);
                                                                node.SetAttribute("res_img_width_0", imgres_default.sz.Width.ToString());
                                                                node.SetAttribute("res_img_height_0", imgres_default.sz.Height.ToString());

                                                                node.SetAttribute("obj_width", imgres_default.sz.Width.ToString());
                                                                node.SetAttribute("obj_height", imgres_default.sz.Height.ToString());
                                                                target_w = imgres_default.sz.Width;
                                                                target_h = imgres_default.sz.Height;
                                                            }
                                                        }
                                                    }
                                                }
                                                node.RemoveAttribute("custom_image");

                                                if (!use_custom_graph)
                                                {
                                                    string icon_font_type = node.GetAttribute("font-symbol");
                                                    // A glyph is used only when font-symbol is present
                                                    // and is not 2. When font-symbol is absent, the
                                                    // widget gets neither glyph nor image and font_icon
                                                    // stays on the element.
                                                    if (!string.IsNullOrEmpty(icon_font_type) && icon_font_type != "2")
                                                    {
                                                        string textColour_string = node.GetAttribute("color");
                                                        // The glyph colour comes from the widget's color
                                                        // attribute, parsed as r,g,b. Without that attribute
                                                        // the glyph is drawn in #aeaeae. A malformed color
                                                        // throws and ends the import with the error result.
                                                        Color textColour = color_text_background;
                                                        if (!string.IsNullOrEmpty(textColour_string))
                                                        {
                                                            textColour = colorFromCommaString(textColour_string);
                                                        }
                                                        node.RemoveAttribute("extra_label");
                                                        ZalrizaIconFile imgres = null;
                                                        int image_id = -1;
                                                        string res_zalriza_character = node.GetAttribute("font_icon");
                                                        if (!String.IsNullOrEmpty(res_zalriza_character) && int.TryParse(res_zalriza_character, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out image_id))
                                                        {
                                                            // Code 57344 is swapped for 57345, so it resolves to
                                                            // img_font2.svg and not to the img_font1.svg
                                                            // fallback.
                                                            if (image_id == 57344)
                                                            {
                                                                imgres = addZalrizaIconToResources(doc, ref resources, proj_dir, 57345, ref zalriza_icons, ref max_index, textColour);
                                                            }
                                                            else
                                                            {
                                                                imgres = addZalrizaIconToResources(doc, ref resources, proj_dir, image_id, ref zalriza_icons, ref max_index, textColour);
                                                            }
                                                        }

                                                        // Unlike a custom image, a glyph can only enlarge
                                                        // the box: a 90x60 glyph on the 70x70 start gives
                                                        // 90x70.
                                                        if (imgres != null) //usa lo sfondo di default
                                                        {
                                                            node.SetAttribute("res_custom_img_0", "1");
                                                            node.SetAttribute("res_img_0", imgres.file_name);
                                                            node.SetAttribute("res_img_width_0", imgres.Width.ToString());
                                                            node.SetAttribute("res_img_height_0", imgres.Height.ToString());
                                                            if (imgres.Width > target_w)
                                                                target_w = imgres.Width;
                                                            if (imgres.Height > target_h)
                                                                target_h = imgres.Height;
                                                        }

                                                        node.RemoveAttribute("font_icon");
                                                    }
                                                    // font-symbol is removed whenever no custom image is
                                                    // used, whether or not a glyph was added.
                                                    node.RemoveAttribute("font-symbol");
                                                }
                                                node.RemoveAttribute("use_custom_graphic");
                                                node.RemoveAttribute("file_for_released_res");
                                                node.RemoveAttribute("file_for_pressed");
                                                node.RemoveAttribute("file_for_pressed_res");
                                                node.SetAttribute("obj_width", target_w.ToString());
                                                node.SetAttribute("obj_height", target_h.ToString());

                                                int target_w_bkgd = 80;
                                                int target_h_bkgd = 80;
                                                // With a background, the 80x80 box grows to the
                                                // widget size, so a 90x70 button gets a 90x80
                                                // background. The comfort preset then gives an
                                                // opaque grey fill with no radius and no border.
                                                if (use_background1)
                                                {
                                                    node.SetAttribute("bg_visible", "1");
                                                    if (target_w > target_w_bkgd)
                                                        target_w_bkgd = target_w;
                                                    if (target_h > target_h_bkgd)
                                                        target_h_bkgd = target_h;
                                                    if (is_app_comfort)
                                                    {
                                                        node.SetAttribute("bg_color", background_color_triplet);
                                                        node.SetAttribute("bg_opacity", "100");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "103,103,103");
                                                    }
                                                    else
                                                    {
                                                        node.SetAttribute("bg_color", "0,0,0");
                                                        node.SetAttribute("bg_opacity", "50");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "255,255,255");
                                                    }
                                                    node.SetAttribute("bg_visible", use_background1 ? "1" : "0");
                                                }
                                                else
                                                {
                                                    // Without a background the area stays 80x80, and the
                                                    // widget is shifted by half the difference on each
                                                    // axis, so a 70x70 button moves 5 right and 5 down.
                                                    // A widget larger than 80 on an axis is not shifted
                                                    // on that axis, because negative differences are
                                                    // clamped to 0.
                                                    node.SetAttribute("bg_visible", "0");
                                                    int diff_w = Math.Max(0, (int)((target_w_bkgd - target_w) / 2.0));
                                                    int diff_h = Math.Max(0, (int)((target_h_bkgd - target_h) / 2.0));
                                                    int posx = 0;
                                                    String posx_str = node.GetAttribute("posX");
                                                    if (!String.IsNullOrEmpty(posx_str))
                                                        int.TryParse(posx_str, out posx);
                                                    int posy = 0;
                                                    String posy_str = node.GetAttribute("posY");
                                                    if (!String.IsNullOrEmpty(posy_str))
                                                        int.TryParse(posy_str, out posy);
                                                    posx = posx + diff_w;
                                                    posy = posy + diff_h;
                                                    node.SetAttribute("posX", posx.ToString());
                                                    node.SetAttribute("posY", posy.ToString());
                                                }

                                                // bg size is written after both branches, so it
                                                // holds either the grown box or the fixed 80x80.
                                                node.SetAttribute("bg_height", target_h_bkgd.ToString());
                                                node.SetAttribute("bg_width", target_w_bkgd.ToString());
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }

                                                break;
                                            }
                                        case "CitBtn":
                                            {
                                                // CitBtn conversion matches the classic path,
                                                // including the 135x60 box and the scale formula.
                                                // Bundled names resolve only against project
                                                // resources here.
                                                node.RemoveAttribute("file_for_button");
                                                node.SetAttribute("obj_scale_policy", "0");

                                                int citbtn_type = 0;
                                                String citbtn_type_str = node.GetAttribute("use_custom_graphic");
                                                node.RemoveAttribute("use_custom_graphic");
                                                if (!String.IsNullOrEmpty(citbtn_type_str))
                                                    int.TryParse(citbtn_type_str, out citbtn_type);
                                                ResDescriptor imgres = null;
                                                int img_h = 0;
                                                int img_w = 0;

                                                if (citbtn_type == 0 || citbtn_type == 2)
                                                {
                                                    String std = "citbtn_" + citbtn_type + ".png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        imgres = resource_dictionary_file[std];
                                                }
                                                else
                                                {
                                                    Int32 res_num = -1;
                                                    String res_str = node.GetAttribute("file_for_button_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        imgres = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_button_res");
                                                }

                                                if (imgres != null)
                                                {
                                                    img_w = imgres.sz.Width;
                                                    img_h = imgres.sz.Height;
                                                }

                                                String scale_str = node.GetAttribute("scale");
                                                int scale = 100;
                                                if (!String.IsNullOrEmpty(scale_str))
                                                    int.TryParse(scale_str, out scale);

                                                int scale_new = 100;
                                                if (img_w >= img_h)
                                                {
                                                    scale_new = (int)Math.Round((double)img_w * (double)scale / 135.0);
                                                }
                                                else
                                                {
                                                    scale_new = (int)Math.Round((double)img_h * (double)scale / 60.0);
                                                }

                                                node.SetAttribute("scale", scale_new.ToString());

                                                node.SetAttribute("obj_width", "135");
                                                node.SetAttribute("obj_height", "60");
                                                node.SetAttribute("bg_width", "135");
                                                node.SetAttribute("bg_height", "60");
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                            }
                                            break;
                                        case "LedRGB":
                                            {
                                                // LedRGB is handled as in the classic path, with
                                                // bundled names resolved only against project
                                                // resources.
                                                node.RemoveAttribute("file_for_on");
                                                node.RemoveAttribute("file_for_off");
                                                node.SetAttribute("obj_scale_policy", "0");
                                                int gr = 0;
                                                String gr_str = node.GetAttribute("gr_type");
                                                node.RemoveAttribute("gr_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    int.TryParse(gr_str, out gr);
                                                ResDescriptor img0 = null;
                                                ResDescriptor img1 = null;

                                                int h = 0;
                                                int w = 0;

                                                if (gr == 0)
                                                {
                                                    String std = "RGB_off.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img0 = resource_dictionary_file[std];
                                                    std = "RGB_on.png";
                                                    if (resource_dictionary_file.ContainsKey(std))
                                                        img1 = resource_dictionary_file[std];
                                                }
                                                else
                                                {
                                                    Int32 res_num = -1;
                                                    String res_str = node.GetAttribute("file_for_on_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img1 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_on_res");
                                                    res_num = -1;
                                                    res_str = node.GetAttribute("file_for_off_res");
                                                    if (!String.IsNullOrEmpty(res_str) && int.TryParse(res_str, out res_num)
                                                        && resource_dictionary.ContainsKey(res_num))
                                                        img0 = resource_dictionary[res_num];
                                                    node.RemoveAttribute("file_for_off_res");
                                                }

                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", img0.filename);
                                                    node.SetAttribute("res_img_width_0", img0.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", img0.sz.Height.ToString());
                                                    if (img0.sz.Width > w)
                                                        w = img0.sz.Width;
                                                    if (img0.sz.Height > h)
                                                        h = img0.sz.Height;
                                                }
                                                if (img1 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img1.filename);
                                                    node.SetAttribute("res_img_width_1", img1.sz.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img1.sz.Height.ToString());
                                                    if (img1.sz.Width > w)
                                                        w = img1.sz.Width;
                                                    if (img1.sz.Height > h)
                                                        h = img1.sz.Height;
                                                }
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        case "Roller":
                                            {
                                                // Roller uses glyphs chosen by gr_type and coloured
                                                // by the background flag: white with a background,
                                                // #676767 without.
                                                node.RemoveAttribute("file_for_close");
                                                node.RemoveAttribute("file_for_open");
                                                node.RemoveAttribute("file_for_mean");
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("mov_type", "0");

                                                string iconColour_string = node.GetAttribute("use_background");
                                                bool use_background1 = false;
                                                if (!String.IsNullOrEmpty(iconColour_string))
                                                {
                                                    iconColour_string = iconColour_string.ToLower();
                                                    if (iconColour_string == "true" || iconColour_string == "1")
                                                    {
                                                        use_background1 = true;
                                                    }
                                                }
                                                Color bkColour = color_text_hash;
                                                if (use_background1)
                                                {
                                                    bkColour = Color.White;
                                                }

                                                ZalrizaIconFile img0 = null;
                                                ZalrizaIconFile img1 = null;
                                                int img_h = 0;
                                                int img_w = 0;

                                                // gr starts at -1, so a missing gr_type reaches the
                                                // default case, and a non-numeric one is set to 0,
                                                // which also reaches default. Cases 3 and 8 add a
                                                // second glyph. For example, gr 1 asks for code
                                                // 57397, which iconZalrizaIndexToFile maps to
                                                // img_font57.svg.
                                                int gr = -1;
                                                String gr_str = node.GetAttribute("gr_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    if (!int.TryParse(gr_str, out gr))
                                                        gr = 0;
                                                switch (gr)
                                                {
                                                    case 1:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57397, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    case 2:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57401, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    case 3:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57405, ref zalriza_icons, ref max_index, bkColour);
                                                        img1 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57406, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    case 4:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57407, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    case 5:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57402, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    case 6:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57403, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    case 7:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57404, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    case 8:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57398, ref zalriza_icons, ref max_index, bkColour);
                                                        img1 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57399, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    case 9:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57400, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    default: 
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57346, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                }
                                                // Slot layout: the first glyph fills slots 1 and 2,
                                                // and slot 0 takes the second glyph when there is
                                                // one, or the first glyph again. The box takes the
                                                // larger size over the glyphs used.
                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img0.file_name);
                                                    node.SetAttribute("res_img_width_1", img0.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img0.Height.ToString());
                                                    
                                                    if (img0.Width > img_w)
                                                        img_w = img0.Width;
                                                    if (img0.Height > img_h)
                                                        img_h = img0.Height;

                                                    node.SetAttribute("res_custom_img_2", "1");
                                                    node.SetAttribute("res_img_2", img0.file_name);
                                                    node.SetAttribute("res_img_width_2", img0.Width.ToString());
                                                    node.SetAttribute("res_img_height_2", img0.Height.ToString());

                                                    if (img1 != null)
                                                    {
                                                        node.SetAttribute("res_custom_img_0", "1");
                                                        node.SetAttribute("res_img_0", img1.file_name);
                                                        node.SetAttribute("res_img_width_0", img1.Width.ToString());
                                                        node.SetAttribute("res_img_height_0", img1.Height.ToString());
                                                        if (img1.Width > img_w)
                                                            img_w = img1.Width;
                                                        if (img1.Height > img_h)
                                                            img_h = img1.Height;
                                                    }
                                                    else
                                                    {
                                                        node.SetAttribute("res_custom_img_0", "1");
                                                        node.SetAttribute("res_img_0", img0.file_name);
                                                        node.SetAttribute("res_img_width_0", img0.Width.ToString());
                                                        node.SetAttribute("res_img_height_0", img0.Height.ToString());
                                                    }
                                                }

                                                node.SetAttribute("obj_width", img_w.ToString());
                                                node.SetAttribute("obj_height", img_h.ToString());

                                                // Background box and centring follow the same 80x80
                                                // rule as GenButton, here based on the glyph size. A
                                                // 48x48 glyph without a background moves 16 right
                                                // and 16 down.
                                                int target_w = 80;
                                                int target_h = 80;
                                                if (use_background1)
                                                {
                                                    node.SetAttribute("bg_visible", "1");
                                                    if (img_w > target_w)
                                                        target_w = img_w;
                                                    if (img_h > target_h)
                                                        target_h = img_h;
                                                    if (is_app_comfort)
                                                    {
                                                        node.SetAttribute("bg_color", background_color_triplet);
                                                        node.SetAttribute("bg_opacity", "100");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "103,103,103");
                                                    }
                                                    else
                                                    {
                                                        node.SetAttribute("bg_color", "0,0,0");
                                                        node.SetAttribute("bg_opacity", "50");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "255,255,255");
                                                    }
                                                    node.SetAttribute("bg_visible", use_background1 ? "1" : "0");
                                                }
                                                else
                                                {
                                                    node.SetAttribute("bg_visible", "0");
                                                    int diff_w = Math.Max(0, (int)((target_w - img_w) / 2.0));
                                                    int diff_h = Math.Max(0, (int)((target_h - img_h) / 2.0));
                                                    int posx = 0;
                                                    String posx_str = node.GetAttribute("posX");
                                                    if (!String.IsNullOrEmpty(posx_str))
                                                        int.TryParse(posx_str, out posx);
                                                    int posy = 0;
                                                    String posy_str = node.GetAttribute("posY");
                                                    if (!String.IsNullOrEmpty(posy_str))
                                                        int.TryParse(posy_str, out posy);
                                                    posx = posx + diff_w;
                                                    posy = posy + diff_h;
                                                    node.SetAttribute("posX", posx.ToString());
                                                    node.SetAttribute("posY", posy.ToString());
                                                }

                                                node.SetAttribute("bg_height", target_h.ToString());
                                                node.SetAttribute("bg_width", target_w.ToString());
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        case "Blinds":
                                            {
                                                // Blinds use the Roller glyph logic with their own
                                                // choice of glyphs: gr_type 1 gives code 57400
                                                // alone, and anything else, including a missing
                                                // value, gives 57398 and 57399. The element is
                                                // renamed to Roller at the end.
                                                node.RemoveAttribute("file_for_close");
                                                node.RemoveAttribute("file_for_open");
                                                node.RemoveAttribute("file_for_mean");
                                                node.SetAttribute("obj_scale_policy", "0");
                                                // Unlike the classic path, Zalriza blinds keep
                                                // mov_type 0, the same as rollers.
                                                node.SetAttribute("mov_type", "0");

                                                string iconColour_string = node.GetAttribute("use_background");
                                                bool use_background1 = false;
                                                if (!String.IsNullOrEmpty(iconColour_string))
                                                {
                                                    iconColour_string = iconColour_string.ToLower();
                                                    if (iconColour_string == "true" || iconColour_string == "1")
                                                    {
                                                        use_background1 = true;
                                                    }
                                                }
                                                Color bkColour = color_text_hash;
                                                if (use_background1)
                                                {
                                                    bkColour = Color.White;
                                                }

                                                ZalrizaIconFile img0 = null;
                                                ZalrizaIconFile img1 = null;
                                                int img_h = 0;
                                                int img_w = 0;

                                                int gr = -1;
                                                String gr_str = node.GetAttribute("gr_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    if (!int.TryParse(gr_str, out gr))
                                                        gr = 0;
                                                switch (gr)
                                                {
                                                    case 1:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57400, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                    default:
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57398, ref zalriza_icons, ref max_index, bkColour);
                                                        img1 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57399, ref zalriza_icons, ref max_index, bkColour);
                                                        break;
                                                }
                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img0.file_name);
                                                    node.SetAttribute("res_img_width_1", img0.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img0.Height.ToString());
                                                    if (img0.Width > img_w)
                                                        img_w = img0.Width;
                                                    if (img0.Height > img_h)
                                                        img_h = img0.Height;

                                                    node.SetAttribute("res_custom_img_2", "1");
                                                    node.SetAttribute("res_img_2", img0.file_name);
                                                    node.SetAttribute("res_img_width_2", img0.Width.ToString());
                                                    node.SetAttribute("res_img_height_2", img0.Height.ToString());

                                                    if (img1 != null)
                                                    {
                                                        node.SetAttribute("res_custom_img_0", "1");
                                                        node.SetAttribute("res_img_0", img1.file_name);
                                                        node.SetAttribute("res_img_width_0", img1.Width.ToString());
                                                        node.SetAttribute("res_img_height_0", img1.Height.ToString());
                                                        if (img1.Width > img_w)
                                                            img_w = img1.Width;
                                                        if (img1.Height > img_h)
                                                            img_h = img1.Height;
                                                    }
                                                    else
                                                    {
                                                        node.SetAttribute("res_custom_img_0", "1");
                                                        node.SetAttribute("res_img_0", img0.file_name);
                                                        node.SetAttribute("res_img_width_0", img0.Width.ToString());
                                                        node.SetAttribute("res_img_height_0", img0.Height.ToString());
                                                    }
                                                }

                                                node.SetAttribute("obj_width", img_w.ToString());
                                                node.SetAttribute("obj_height", img_h.ToString());

                                                int target_w = 80;
                                                int target_h = 80;
                                                if (use_background1)
                                                {
                                                    node.SetAttribute("bg_visible", "1");
                                                    if (img_w > target_w)
                                                        target_w = img_w;
                                                    if (img_h > target_h)
                                                        target_h = img_h;
                                                    if (is_app_comfort)
                                                    {
                                                        node.SetAttribute("bg_color", background_color_triplet);
                                                        node.SetAttribute("bg_opacity", "100");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "103,103,103");
                                                    }
                                                    else
                                                    {
                                                        node.SetAttribute("bg_color", "0,0,0");
                                                        node.SetAttribute("bg_opacity", "50");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "255,255,255");
                                                    }
                                                    node.SetAttribute("bg_visible", use_background1 ? "1" : "0");
                                                }
                                                else
                                                {
                                                    node.SetAttribute("bg_visible", "0");
                                                    int diff_w = Math.Max(0, (int)((target_w - img_w) / 2.0));
                                                    int diff_h = Math.Max(0, (int)((target_h - img_h) / 2.0));
                                                    int posx = 0;
                                                    String posx_str = node.GetAttribute("posX");
                                                    if (!String.IsNullOrEmpty(posx_str))
                                                        int.TryParse(posx_str, out posx);
                                                    int posy = 0;
                                                    String posy_str = node.GetAttribute("posY");
                                                    if (!String.IsNullOrEmpty(posy_str))
                                                        int.TryParse(posy_str, out posy);
                                                    posx = posx + diff_w;
                                                    posy = posy + diff_h;
                                                    node.SetAttribute("posX", posx.ToString());
                                                    node.SetAttribute("posY", posy.ToString());
                                                }

                                                node.SetAttribute("bg_height", target_h.ToString());
                                                node.SetAttribute("bg_width", target_w.ToString());
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                // Renamed after all attributes are written; the
                                                // replacement keeps the widget's place in obj.
                                                RenameNode(node, "Roller");
                                                break;
                                            }
                                        // Analog sizes here make the widget 10 pixels smaller than
                                        // its background on each axis: 190x25 inside 200x35, or
                                        // 150x100 inside 160x110. Rotation handling for type 1
                                        // matches the classic path.
                                        case "Analog":
                                            {
                                                // 3 tipi di slider
                                                int gr = 0;
                                                String gr_str = node.GetAttribute("gr_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    int.TryParse(gr_str, out gr);
                                                switch (gr)
                                                {
                                                    case 0:
                                                        node.SetAttribute("gr_type", "1");
                                                        node.SetAttribute("obj_width", "190");
                                                        node.SetAttribute("obj_height", "25");
                                                        node.SetAttribute("bg_width", "200");
                                                        node.SetAttribute("bg_height", "35");
                                                        break;
                                                    case 1:
                                                        node.SetAttribute("gr_type", "1");
                                                        node.SetAttribute("obj_width", "150");
                                                        node.SetAttribute("obj_height", "100");
                                                        node.SetAttribute("bg_width", "160");
                                                        node.SetAttribute("bg_height", "110");

                                                        int rotation = 0;
                                                        String rotation_str = node.GetAttribute("rotation");
                                                        if (!String.IsNullOrEmpty(rotation_str))
                                                            int.TryParse(rotation_str, out rotation);
                                                        int posx = 0;
                                                        String posx_str = node.GetAttribute("posX");
                                                        if (!String.IsNullOrEmpty(posx_str))
                                                            int.TryParse(posx_str, out posx);
                                                        int posy = 0;
                                                        String posy_str = node.GetAttribute("posY");
                                                        if (!String.IsNullOrEmpty(posy_str))
                                                            int.TryParse(posy_str, out posy);

                                                        if (rotation == 0)
                                                        {
                                                            rotation = 270;
                                                            posy = posy + 160;
                                                        }
                                                        else
                                                            if (rotation == 90)
                                                        {
                                                            rotation = 0;
                                                            posx = posx - 160;
                                                        }
                                                        else
                                                            if (rotation == 180)
                                                        {
                                                            rotation = 90;
                                                            posy = posy - 160;
                                                        }
                                                        else
                                                            if (rotation == 270)
                                                        {
                                                            rotation = 180;
                                                            posx = posx + 160;
                                                        }
                                                        node.SetAttribute("posX", posx.ToString());
                                                        node.SetAttribute("posY", posy.ToString());
                                                        node.SetAttribute("rotation", rotation.ToString());
                                                        break;
                                                    case 2:
                                                        node.SetAttribute("gr_type", "0");
                                                        break;
                                                }

                                                // The test uses gr as it was read, before the
                                                // gr_type attribute was rewritten above. Original
                                                // types 0 and 1 therefore get levels and a visible
                                                // white background, while type 2 and other values
                                                // get the same colours with the background hidden.
                                                if (gr == 0 || gr == 1)
                                                {
                                                    // A new AnalogLevels element is appended, holding
                                                    // three AnalogLevel children with thresholds 0, 85
                                                    // and 92 and an r,g,b color each.
                                                    XmlNode xAnalog = node.OwnerDocument.CreateElement("AnalogLevels");
                                                    node.AppendChild(xAnalog);

                                                    XmlElement xAnalogLevel1 = node.OwnerDocument.CreateElement("AnalogLevel");
                                                    XmlElement xAnalogLevel2 = node.OwnerDocument.CreateElement("AnalogLevel");
                                                    XmlElement xAnalogLevel3 = node.OwnerDocument.CreateElement("AnalogLevel");
                                                    xAnalogLevel1.SetAttribute("color", "147, 192, 31");
                                                    xAnalogLevel2.SetAttribute("color", "255,236,0");
                                                    xAnalogLevel3.SetAttribute("color", "229,51,42");
                                                    xAnalogLevel1.SetAttribute("threshold", "0");
                                                    xAnalogLevel2.SetAttribute("threshold", "85");
                                                    xAnalogLevel3.SetAttribute("threshold", "92");

                                                    xAnalog.AppendChild(xAnalogLevel1);
                                                    xAnalog.AppendChild(xAnalogLevel2);
                                                    xAnalog.AppendChild(xAnalogLevel3);

                                                    //Confort
                                                    node.SetAttribute("bg_visible", "1");
                                                    node.SetAttribute("bg_color", "255,255,255");
                                                    node.SetAttribute("bg_opacity", "100");
                                                    node.SetAttribute("bg_radius", "5");
                                                    node.SetAttribute("bg_border_thickness", "1");
                                                    node.SetAttribute("bg_border_color", "20,74,129");
                                                }
                                                else
                                                {
                                                    //Luxa pannelli
                                                    node.SetAttribute("bg_visible", "0");
                                                    node.SetAttribute("bg_color", "255,255,255");
                                                    node.SetAttribute("bg_opacity", "100");
                                                    node.SetAttribute("bg_radius", "5");
                                                    node.SetAttribute("bg_border_thickness", "1");
                                                    node.SetAttribute("bg_border_color", "20,74,129");
                                                }
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        // GenOnOff becomes a Lamp. The element is replaced by a
                                        // Lamp copy, which is then handled with Lamp-like rules
                                        // using either custom images or glyphs.
                                        case "GenOnOff":
                                            {
                                                XmlElement new_node = doc.CreateElement("Lamp");
                                                foreach (XmlAttribute n_attr in node.Attributes) // attributi
                                                    new_node.SetAttribute(n_attr.Name, n_attr.Value);
                                                // Attributes are copied by name and value and child
                                                // elements are deep-cloned, so the copy already
                                                // carries the guid, command id and 32-pixel shift
                                                // applied above.
                                                foreach (XmlElement n_node in node.ChildNodes) // elementi
                                                    new_node.AppendChild(n_node.CloneNode(true));

                                                // Inserting before and then removing keeps the new
                                                // element at the same index, so the loop's next
                                                // index still points at the next widget.
                                                obj.InsertBefore(new_node, node);
                                                obj.RemoveChild(node);
                                                // Later setters must target the new element, since
                                                // the old one is now detached.
                                                node = new_node;

                                                node.RemoveAttribute("file_for_on");
                                                node.RemoveAttribute("file_for_off");
                                                node.RemoveAttribute("file_for_dimm");
                                                // Schedule attributes are reduced exactly as for a
                                                // classic Lamp.
                                                String sh = node.GetAttribute("has_time_schedule");
                                                if (!String.IsNullOrEmpty(sh))
                                                {
                                                    if (sh.ToLower() == "true" || sh=="1")
                                                    {
                                                        if (node.GetAttribute("chrono_type") == "1")
                                                        {
                                                            node.RemoveAttribute("has_time_schedule");
                                                            node.RemoveAttribute("chrono_type");
                                                            node.RemoveAttribute("chrono_index");
                                                            node.RemoveAttribute("calendar_index");
                                                        }
                                                        else
                                                        {
                                                            node.RemoveAttribute("chrono_type");
                                                            node.RemoveAttribute("calendar_index");
                                                        }
                                                    }
                                                }

                                                node.SetAttribute("obj_scale_policy", "0");

                                                int h = 0;
                                                int w = 0;

                                                String use_background_string = node.GetAttribute("use_background");
                                                bool use_background = false;
                                                if (!String.IsNullOrEmpty(use_background_string))
                                                {
                                                    use_background_string = use_background_string.ToLower();
                                                    if (use_background_string == "true" || use_background_string == "1")
                                                    {
                                                        use_background = true;
                                                    }
                                                }
                                                // Colour of the off-state glyph: white with a
                                                // background, #676767 without.
                                                Color btnColor = color_text_hash;
                                                if (use_background)
                                                {
                                                    btnColor = Color.White;
                                                }

                                                Boolean use_custom_images = false;
                                                String ci_str = node.GetAttribute("custom_image");
                                                if (!String.IsNullOrEmpty(ci_str))
                                                    use_custom_images = ci_str.ToLower() == "true" || ci_str == "1";
                                                // custom_image set to true or 1 uses resources: off
                                                // goes to slot 0, on to slot 1 and dimmed to slot 2,
                                                // and the box is the largest of them.
                                                if (use_custom_images)
                                                {
                                                    ResDescriptor img0 = null;
                                                    ResDescriptor img1 = null;
                                                    ResDescriptor img2 = null;
                                                    Int32 img_r = -1;
                                                    String img_str = node.GetAttribute("file_for_on_res");
                                                    if (!String.IsNullOrEmpty(img_str) && int.TryParse(img_str, out img_r)
                                                        && resource_dictionary.ContainsKey(img_r))
                                                        img1 = resource_dictionary[img_r];
                                                    node.RemoveAttribute("file_for_on_res");
                                                    img_r = -1;
                                                    img_str = node.GetAttribute("file_for_off_res");
                                                    if (!String.IsNullOrEmpty(img_str) && int.TryParse(img_str, out img_r)
                                                        && resource_dictionary.ContainsKey(img_r))
                                                        img0 = resource_dictionary[img_r];
                                                    node.RemoveAttribute("file_for_off_res");
                                                    img_r = -1;
                                                    img_str = node.GetAttribute("file_for_dimm_res");
                                                    if (!String.IsNullOrEmpty(img_str) && int.TryParse(img_str, out img_r)
                                                        && resource_dictionary.ContainsKey(img_r))
                                                        img2 = resource_dictionary[img_r];
                                                    node.RemoveAttribute("file_for_dimm_res");

                                                    if (img0 != null)
                                                    {
                                                        node.SetAttribute("res_custom_img_0", "1");
                                                        node.SetAttribute("res_img_0", img0.filename);
                                                        node.SetAttribute("res_img_width_0", img0.sz.Width.ToString());
                                                        node.SetAttribute("res_img_height_0", img0.sz.Height.ToString());
                                                        if (img0.sz.Width > w)
                                                            w = img0.sz.Width;
                                                        if (img0.sz.Height > h)
                                                            h = img0.sz.Height;
                                                    }
                                                    if (img1 != null)
                                                    {
                                                        node.SetAttribute("res_custom_img_1", "1");
                                                        node.SetAttribute("res_img_1", img1.filename);
                                                        node.SetAttribute("res_img_width_1", img1.sz.Width.ToString());
                                                        node.SetAttribute("res_img_height_1", img1.sz.Height.ToString());
                                                        if (img1.sz.Width > w)
                                                            w = img1.sz.Width;
                                                        if (img1.sz.Height > h)
                                                            h = img1.sz.Height;
                                                    }
                                                    if (img2 != null)
                                                    {
                                                        node.SetAttribute("res_custom_img_2", "1");
                                                        node.SetAttribute("res_img_2", img2.filename);
                                                        node.SetAttribute("res_img_width_2", img2.sz.Width.ToString());
                                                        node.SetAttribute("res_img_height_2", img2.sz.Height.ToString());
                                                        if (img2.sz.Width > w)
                                                            w = img2.sz.Width;
                                                        if (img2.sz.Height > h)
                                                            h = img2.sz.Height;
                                                    }
                                                }
                                                else
                                                {
                                                    // Glyph branch: icon_for_on is drawn in #f5b157 and
                                                    // fills slots 1 and 2, and icon_for_off is drawn in
                                                    // the background-dependent colour and fills slot 0.
                                                    // The codes are hex strings; a missing or unparsable
                                                    // code leaves its slots empty.
                                                    ZalrizaIconFile img0 = null;
                                                    ZalrizaIconFile img1 = null;
                                                    Int32 img_r = -1;

                                                    String img_str = node.GetAttribute("icon_for_on");
                                                    if (!String.IsNullOrEmpty(img_str) && int.TryParse(img_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out img_r))
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, img_r, ref zalriza_icons, ref max_index, color_off);
                                                    node.RemoveAttribute("icon_for_on");
                                                    img_r = -1;
                                                    img_str = node.GetAttribute("icon_for_off");
                                                    if (!String.IsNullOrEmpty(img_str) && int.TryParse(img_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out img_r))
                                                        img1 = addZalrizaIconToResources(doc, ref resources, proj_dir, img_r, ref zalriza_icons, ref max_index, btnColor);
                                                    node.RemoveAttribute("icon_for_off");

                                                    if (img1 != null)
                                                    {
                                                        node.SetAttribute("res_custom_img_0", "1");
                                                        node.SetAttribute("res_img_0", img1.file_name);
                                                        node.SetAttribute("res_img_width_0", img1.Width.ToString());
                                                        node.SetAttribute("res_img_height_0", img1.Height.ToString());
                                                        if (img1.Width > w)
                                                        { w = img1.Width; }
                                                        if (img1.Height > h)
                                                        { h = img1.Height; }
                                                    }
                                                    if (img0 != null)
                                                    {
                                                        node.SetAttribute("res_custom_img_1", "1");
                                                        node.SetAttribute("res_img_1", img0.file_name);
                                                        node.SetAttribute("res_img_width_1", img0.Width.ToString());
                                                        node.SetAttribute("res_img_height_1", img0.Height.ToString());
                                                        if (img0.Width > w)
                                                        { w = img0.Width; }
                                                        if (img0.Height > h)
                                                        { h = img0.Height; }

                                                        node.SetAttribute("res_custom_img_2", "1");
                                                        node.SetAttribute("res_img_2", img0.file_name);
                                                        node.SetAttribute("res_img_width_2", img0.Width.ToString());
                                                        node.SetAttribute("res_img_height_2", img0.Height.ToString());
                                                    }
                                                }

                                                // The obj size is the largest slot image, or 0x0
                                                // when nothing resolved, which then gives the full
                                                // 40-pixel centring shift below.
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                // Same 80x80 background and centring rule as the
                                                // other glyph widgets.
                                                int target_h = 80;
                                                int target_w = 80;
                                                if (use_background)
                                                {
                                                    node.SetAttribute("bg_visible", "1");
                                                    if (w > target_w)
                                                    {
                                                        target_w = w;
                                                    }

                                                    if (h > target_h)
                                                    {
                                                        target_h = h;
                                                    }
                                                    if (is_app_comfort)
                                                    {
                                                        node.SetAttribute("bg_color", background_color_triplet);
                                                        node.SetAttribute("bg_opacity", "100");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "103,103,103");
                                                    }
                                                    else
                                                    {
                                                        node.SetAttribute("bg_color", "0,0,0");
                                                        node.SetAttribute("bg_opacity", "50");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "255,255,255");
                                                    }
                                                }
                                                else
                                                {
                                                    node.SetAttribute("bg_visible", "0");
                                                    int diff_w = Math.Max(0, (int)((target_w - w) / 2.0));
                                                    int diff_h = Math.Max(0, (int)((target_h - h) / 2.0));
                                                    int posx = 0;
                                                    String posx_str = node.GetAttribute("posX");
                                                    if (!String.IsNullOrEmpty(posx_str))
                                                        int.TryParse(posx_str, out posx);
                                                    int posy = 0;
                                                    String posy_str = node.GetAttribute("posY");
                                                    if (!String.IsNullOrEmpty(posy_str))
                                                        int.TryParse(posy_str, out posy);
                                                    posx = posx + diff_w;
                                                    posy = posy + diff_h;
                                                    node.SetAttribute("posX", posx.ToString());
                                                    node.SetAttribute("posY", posy.ToString());
                                                }

                                                node.SetAttribute("bg_height", target_h.ToString());
                                                node.SetAttribute("bg_width", target_w.ToString());

                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    { node.SetAttribute("portrait_order", r_index.ToString()); r_index++; }
                                                }
                                                break;
                                            }
                                        case "Scene":
                                            {
                                                // Scene starts from 70x70 and, unlike GenButton,
                                                // only a larger glyph changes that size.
                                                int h = 70;
                                                int w = 70;
                                                // Text defaults that name_option can change further
                                                // down.
                                                node.SetAttribute("text_position", "2");
                                                node.SetAttribute("multiline", "0");
                                                // default file
                                                node.RemoveAttribute("file_for_on");
                                                node.RemoveAttribute("file_for_off");
                                                node.RemoveAttribute("file_for_dimm");

                                                node.SetAttribute("obj_scale_policy", "0");
                                                
                                                String use_background_string1 = node.GetAttribute("use_background");
                                                bool use_background1 = false;
                                                if (!String.IsNullOrEmpty(use_background_string1))
                                                {
                                                    use_background_string1 = use_background_string1.ToLower();
                                                    if (use_background_string1 == "true" || use_background_string1 == "1")
                                                    {
                                                        use_background1 = true;
                                                    }
                                                }
                                                // Glyph colour: white with a background, #676767
                                                // without.
                                                Color textColour = color_text_hash;
                                                if (use_background1)
                                                {
                                                    textColour = Color.White;
                                                }

                                                ZalrizaIconFile img0 = null;
                                                int r_symb = -1;

                                                String imgres = node.GetAttribute("icon");
                                                if (!String.IsNullOrEmpty(imgres) && int.TryParse(imgres, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out r_symb))
                                                {
                                                    // Both branches pass the same code, so here 57344
                                                    // resolves to img_font1.svg, unlike in GenButton.
                                                    if (r_symb == 57344)
                                                    {
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57344, ref zalriza_icons, ref max_index, textColour);
                                                    }
                                                    else
                                                    {
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, r_symb, ref zalriza_icons, ref max_index, textColour);
                                                    }
                                                }

                                                node.RemoveAttribute("icon");

                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", img0.file_name);
                                                    node.SetAttribute("res_img_width_0", img0.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", img0.Height.ToString());
                                                    if (img0.Width > w)
                                                        w = img0.Width;
                                                    if (img0.Height > h)
                                                        h = img0.Height;
                                                }
                                                
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                int target_h = 80;
                                                int target_w = 80;
                                                if (use_background1)
                                                {
                                                    node.SetAttribute("bg_visible", "1");
                                                    if (w > target_w)
                                                    {
                                                        target_w = w;
                                                    }

                                                    if (h > target_h)
                                                    {
                                                        target_h = h;
                                                    }
                                                    if (is_app_comfort)
                                                    {
                                                        node.SetAttribute("bg_color", background_color_triplet);
                                                        node.SetAttribute("bg_opacity", "100");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "103,103,103");
                                                    }
                                                    else
                                                    {
                                                        node.SetAttribute("bg_color", "0,0,0");
                                                        node.SetAttribute("bg_opacity", "50");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "255,255,255");
                                                    }
                                                }
                                                else
                                                {
                                                    // Without a background only posX is centred and posY
                                                    // is left as it was, so a 70x70 scene moves 5 right
                                                    // and keeps its height.
                                                    node.SetAttribute("bg_visible", "0");
                                                    int diff_w = Math.Max(0, (int)((target_w - w) / 2.0));
                                                    int posx = 0;
                                                    String posx_str = node.GetAttribute("posX");
                                                    if (!String.IsNullOrEmpty(posx_str))
                                                        int.TryParse(posx_str, out posx);
                                                    posx = posx + diff_w;
                                                    node.SetAttribute("posX", posx.ToString());
                                                }

                                                node.SetAttribute("bg_height", target_h.ToString());
                                                node.SetAttribute("bg_width", target_w.ToString());
                                                // text_alignment 1 is written for every scene, with
                                                // or without a background.
                                                node.SetAttribute("text_alignment", "1");

                                                // name_option 0 puts the text at position 0, and 1
                                                // or 2 puts it at position 3. Any other number,
                                                // non-numeric text or a missing attribute keeps the
                                                // 2 set above. The attribute is removed in all
                                                // cases.
                                                String name_option_str = node.GetAttribute("name_option");
                                                node.RemoveAttribute("name_option");
                                                int name_option = 0;
                                                if (!String.IsNullOrEmpty(name_option_str))
                                                {
                                                    int.TryParse(name_option_str, out name_option);
                                                    if (name_option == 0)
                                                        node.SetAttribute("text_position", "0");
                                                    else if (name_option == 1 || name_option == 2)
                                                        node.SetAttribute("text_position", "3");
                                                }

                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    { node.SetAttribute("portrait_order", r_index.ToString()); r_index++; }
                                                }
                                                break;
                                            }
                                        case "Lamp":
                                            {
                                                // Lamp glyph handling draws one icon code twice: in
                                                // #f5b157 for slots 1 and 2, and in the
                                                // background-dependent colour for slot 0.
                                                node.RemoveAttribute("file_for_on");
                                                node.RemoveAttribute("file_for_off");
                                                node.RemoveAttribute("file_for_dimm");
                                                String sh = node.GetAttribute("has_time_schedule");
                                                if (!String.IsNullOrEmpty(sh))
                                                {
                                                    if (sh.ToLower() == "true" || sh=="1")
                                                    {
                                                        if (node.GetAttribute("chrono_type") == "1")
                                                        {
                                                            node.RemoveAttribute("has_time_schedule");
                                                            node.RemoveAttribute("chrono_type");
                                                            node.RemoveAttribute("chrono_index");
                                                            node.RemoveAttribute("calendar_index");
                                                        }
                                                        else
                                                        {
                                                            node.RemoveAttribute("chrono_type");
                                                            node.RemoveAttribute("calendar_index");
                                                        }
                                                    }
                                                }

                                                node.SetAttribute("obj_scale_policy", "0");

                                                String use_background_string = node.GetAttribute("use_background");
                                                bool use_background = false;
                                                if (!String.IsNullOrEmpty(use_background_string))
                                                {
                                                    use_background_string = use_background_string.ToLower();
                                                    if (use_background_string == "true" || use_background_string == "1")
                                                    {
                                                        use_background = true;
                                                    }
                                                }
                                                Color btnColor = color_text_hash;
                                                if (use_background)
                                                {
                                                    btnColor = Color.White;
                                                }

                                                ZalrizaIconFile img0 = null;
                                                ZalrizaIconFile img1 = null;
                                                int r_symb = -1;

                                                String icon_str = node.GetAttribute("icon");
                                                if (!String.IsNullOrEmpty(icon_str) && int.TryParse(icon_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out r_symb))
                                                {
                                                    // Code 57344 is a special case: the off-colour glyph
                                                    // keeps 57344, which is img_font1.svg, while the
                                                    // other uses 57345, which is img_font2.svg. Any
                                                    // other code uses the same glyph in both colours,
                                                    // giving two cache keys and two files.
                                                    if (r_symb == 57344)
                                                    {
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57344, ref zalriza_icons, ref max_index, color_off);
                                                        img1 = addZalrizaIconToResources(doc, ref resources, proj_dir, 57345, ref zalriza_icons, ref max_index, btnColor);
                                                    }
                                                    else
                                                    {
                                                        img0 = addZalrizaIconToResources(doc, ref resources, proj_dir, r_symb, ref zalriza_icons, ref max_index, color_off);
                                                        img1 = addZalrizaIconToResources(doc, ref resources, proj_dir, r_symb, ref zalriza_icons, ref max_index, btnColor);
                                                    }
                                                }
                                                node.RemoveAttribute("icon");

                                                int h = 0;
                                                int w = 0;

                                                if (img1 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_0", "1");
                                                    node.SetAttribute("res_img_0", img1.file_name);
                                                    node.SetAttribute("res_img_width_0", img1.Width.ToString());
                                                    node.SetAttribute("res_img_height_0", img1.Height.ToString());
                                                    if (img1.Width > w)
                                                    { w = img1.Width; }
                                                    if (img1.Height > h)
                                                    { h = img1.Height; }
                                                }
                                                if (img0 != null)
                                                {
                                                    node.SetAttribute("res_custom_img_1", "1");
                                                    node.SetAttribute("res_img_1", img0.file_name);
                                                    node.SetAttribute("res_img_width_1", img0.Width.ToString());
                                                    node.SetAttribute("res_img_height_1", img0.Height.ToString());
                                                    if (img0.Width > w)
                                                    { w = img0.Width; }
                                                    if (img0.Height > h)
                                                    { h = img0.Height; }

                                                    node.SetAttribute("res_custom_img_2", "1");
                                                    node.SetAttribute("res_img_2", img0.file_name);
                                                    node.SetAttribute("res_img_width_2", img0.Width.ToString());
                                                    node.SetAttribute("res_img_height_2", img0.Height.ToString());
                                                }

                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());

                                                int target_h = 80;
                                                int target_w = 80;
                                                if (use_background)
                                                {
                                                    node.SetAttribute("bg_visible", "1");
                                                    if (w > target_w)
                                                    {
                                                        target_w = w;
                                                    }

                                                    if (h > target_h)
                                                    {
                                                        target_h = h;
                                                    }
                                                    if (is_app_comfort)
                                                    {
                                                        node.SetAttribute("bg_color", background_color_triplet);
                                                        node.SetAttribute("bg_opacity", "100");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "103,103,103");
                                                    }
                                                    else
                                                    {
                                                        node.SetAttribute("bg_color", "0,0,0");
                                                        node.SetAttribute("bg_opacity", "50");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "255,255,255");
                                                    }
                                                }
                                                else
                                                {
                                                    node.SetAttribute("bg_visible", "0");
                                                    int diff_w = Math.Max(0, (int)((target_w - w) / 2.0));
                                                    int diff_h = Math.Max(0, (int)((target_h - h) / 2.0));
                                                    int posx = 0;
                                                    String posx_str = node.GetAttribute("posX");
                                                    if (!String.IsNullOrEmpty(posx_str))
                                                        int.TryParse(posx_str, out posx);
                                                    int posy = 0;
                                                    String posy_str = node.GetAttribute("posY");
                                                    if (!String.IsNullOrEmpty(posy_str))
                                                        int.TryParse(posy_str, out posy);
                                                    posx = posx + diff_w;
                                                    posy = posy + diff_h;
                                                    node.SetAttribute("posX", posx.ToString());
                                                    node.SetAttribute("posY", posy.ToString());
                                                }

                                                node.SetAttribute("bg_height", target_h.ToString());
                                                node.SetAttribute("bg_width", target_w.ToString());

                                                // Lamps with acc_type 6 also get slider_position 4;
                                                // other values leave it unset.
                                                String acc_type = node.GetAttribute("acc_type");
                                                if (!String.IsNullOrEmpty(acc_type) && acc_type == "6")
                                                {
                                                    node.SetAttribute("slider_position", "4");
                                                }

                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    { node.SetAttribute("portrait_order", r_index.ToString()); r_index++; }
                                                }
                                                break;
                                            }
                                        case "GenFeedback":
                                            {
                                                // GenFeedback: gr_type 0 sizes the widget from
                                                // per-state glyphs, and any other type sizes it from
                                                // the measured state text.
                                                int h = 0;
                                                int w = 0;
                                                // Target box used for type 0 only, following the
                                                // 80x80 rule.
                                                int target_h = 80;
                                                int target_w = 80;

                                                node.SetAttribute("obj_scale_policy", "0");

                                                String use_background_string = node.GetAttribute("use_background");
                                                bool use_background = false;
                                                if (!String.IsNullOrEmpty(use_background_string))
                                                {
                                                    if (use_background_string.ToLower() == "true" || use_background_string == "1")
                                                    {
                                                        use_background = true;
                                                    }
                                                }
                                                node.RemoveAttribute("use_background");
                                                node.SetAttribute("bg_visible", use_background ? "1" : "0");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");

                                                int gr = 0;
                                                String gr_str = node.GetAttribute("gr_type");
                                                if (!String.IsNullOrEmpty(gr_str))
                                                    int.TryParse(gr_str, out gr);

                                                XmlNode states = node["FeedbackStates"];
                                                if (states != null)
                                                {
                                                    foreach (XmlElement state in states.ChildNodes)
                                                    {
                                                        if (state.Name == "State")
                                                        {
                                                            // Each State gets its own background colour,
                                                            // defaulting to 20,74,129, and its own text colour,
                                                            // defaulting to white.
                                                            String state_bg_color = state.GetAttribute("bg_color");
                                                            if (String.IsNullOrEmpty(state_bg_color))
                                                                state_bg_color = "20,74,129";
                                                            String state_text_color = state.GetAttribute("text_color");
                                                            if (String.IsNullOrEmpty(state_text_color))
                                                                state_text_color = "255,255,255";
                                                            // The state's text colour also colours its glyph. A
                                                            // value that is not r,g,b throws and ends the import
                                                            // with the error result.
                                                            Color stateColour = colorFromCommaString(state_text_color);
                                                            node.RemoveAttribute("text_color");
                                                            node.RemoveAttribute("prefix_string");
                                                            // fit_always 0 is set on every State.
                                                            state.SetAttribute("fit_always", "0");

                                                            if (gr == 0)
                                                            {
                                                                ZalrizaIconFile state_icon = null;
                                                                int image_id = -1;
                                                                String icon_str = state.GetAttribute("icon");
                                                                // Type 0: the state's hex icon code is drawn in the
                                                                // state's text colour, and the widget size is the
                                                                // largest state glyph.
                                                                if (!String.IsNullOrEmpty(icon_str) && int.TryParse(icon_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out image_id))
                                                                    state_icon = addZalrizaIconToResources(doc, ref resources, proj_dir, image_id, ref zalriza_icons, ref max_index, stateColour);
                                                                node.RemoveAttribute("icon");

                                                                if (state_icon != null)
                                                                {
                                                                    state.SetAttribute("res_custom_img_0", "1");
                                                                    state.SetAttribute("res_img_0", state_icon.file_name);
                                                                    state.SetAttribute("res_img_width_0", state_icon.Width.ToString());
                                                                    state.SetAttribute("res_img_height_0", state_icon.Height.ToString());
                                                                    if (state_icon.Width > w)
                                                                        w = state_icon.Width;
                                                                    if (state_icon.Height > h)
                                                                        h = state_icon.Height;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Other types: width and height come from measuring
                                                                // the state text in Arial at text_size pixels.
                                                                // Measuring happens only when text_size is present,
                                                                // so a state without it adds nothing to the size.
                                                                String text = state.GetAttribute("text");
                                                                int text_size = 12;
                                                                String text_size_str = state.GetAttribute("text_size");
                                                                if (!String.IsNullOrEmpty(text_size_str))
                                                                {
                                                                    int.TryParse(text_size_str, out text_size);
                                                                    Size text_sz = TextRenderer.MeasureText(text, new Font("Arial", text_size, FontStyle.Regular, GraphicsUnit.Pixel));
                                                                    // The width is at least the font size, so a
                                                                    // one-character text at 20 pixels never counts as
                                                                    // narrower than 20.
                                                                    int text_w = Math.Max(text_size, text_sz.Width);
                                                                    if (text_w > w)
                                                                        w = text_w;
                                                                    if (text_sz.Height > h)
                                                                        h = text_sz.Height;
                                                                }
                                                            }

                                                            // State backgrounds follow the widget's background
                                                            // flag, with an opaque fill in the state colour and
                                                            // no radius or border.
                                                            state.SetAttribute("bg_visible", use_background ? "1" : "0");
                                                            state.SetAttribute("bg_radius", "0");
                                                            state.SetAttribute("bg_border_thickness", "0");
                                                            state.SetAttribute("bg_color", state_bg_color);
                                                            state.SetAttribute("bg_opacity", "100");
                                                            state.SetAttribute("bg_border_color", "103,103,103");
                                                        }
                                                    }
                                                }

                                                // Type 0 uses the 80x80 rule: the box grows to the
                                                // glyph with a background, and the glyph is centred
                                                // in 80x80 without one. Other types set obj and bg
                                                // exactly to the measured text, with no centring.
                                                if (gr == 0)
                                                {
                                                    if (use_background)
                                                    {
                                                        if (w > target_w)
                                                            target_w = w;
                                                        if (h > target_h)
                                                            target_h = h;
                                                    }
                                                    else
                                                    {
                                                        // Half the difference, clamped at 0, so a 40x40
                                                        // glyph moves 20 right and 20 down.
                                                        int diff_w = Math.Max(0, (int)((target_w - w) / 2.0));
                                                        int diff_h = Math.Max(0, (int)((target_h - h) / 2.0));
                                                        int posx = 0;
                                                        String posx_str = node.GetAttribute("posX");
                                                        if (!String.IsNullOrEmpty(posx_str))
                                                            int.TryParse(posx_str, out posx);
                                                        int posy = 0;
                                                        String posy_str = node.GetAttribute("posY");
                                                        if (!String.IsNullOrEmpty(posy_str))
                                                            int.TryParse(posy_str, out posy);
                                                        posx = posx + diff_w;
                                                        posy = posy + diff_h;
                                                        node.SetAttribute("posX", posx.ToString());
                                                        node.SetAttribute("posY", posy.ToString());
                                                    }
                                                    node.SetAttribute("obj_width", w.ToString());
                                                    node.SetAttribute("obj_height", h.ToString());
                                                    node.SetAttribute("bg_width", target_w.ToString());
                                                    node.SetAttribute("bg_height", target_h.ToString());
                                                }
                                                else
                                                {
                                                    node.SetAttribute("obj_width", w.ToString());
                                                    node.SetAttribute("obj_height", h.ToString());
                                                    node.SetAttribute("bg_width", w.ToString());
                                                    node.SetAttribute("bg_height", h.ToString());
                                                }

                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        case "AudiofyW":
                                            {
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    { node.SetAttribute("portrait_order", r_index.ToString()); r_index++; }
                                                }
                                                break;
                                            }
                                        case "Chart":
                                            {
                                                // Chart starts at 904x644 and folds a numeric scale
                                                // into the box: scale 150 gives 1356x966, and scale
                                                // is reset to 100. A missing or non-numeric scale
                                                // keeps 904x644 and leaves the scale attribute as it
                                                // was.
                                                int h = 644;
                                                int w = 904;

                                                node.RemoveAttribute("use_custom_graphic");
                                                node.RemoveAttribute("file_for_button_res");
                                                int scale = 100;
                                                string s_str = node.GetAttribute("scale");
                                                if (!string.IsNullOrEmpty(s_str) && int.TryParse(s_str, out scale))
                                                {
                                                    w = (int)Math.Round((double)w * (double)scale / 100.0);
                                                    h = (int)Math.Round((double)h * (double)scale / 100.0);
                                                    node.SetAttribute("scale", "100");
                                                }
                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        case "Meteo":
                                            {
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        case "Comfort":
                                            {
                                                // Comfort keeps a 120x85 box; unlike the classic
                                                // path, it sets no fan attributes or levels.
                                                int target_w = 120;
                                                int target_h = 85;

                                                node.RemoveAttribute("use_custom_graphic");
                                                node.RemoveAttribute("file_for_button_res");

                                                node.SetAttribute("obj_scale_policy", "0");

                                                // The background flag is read and removed as for
                                                // GenButton.
                                                String use_background_string = node.GetAttribute("use_background");
                                                node.RemoveAttribute("use_background");
                                                bool use_background = false;
                                                if (!String.IsNullOrEmpty(use_background_string))
                                                {
                                                    use_background_string = use_background_string.ToLower();
                                                    if (use_background_string == "true" || use_background_string == "1")
                                                    {
                                                        use_background = true;
                                                    }
                                                }
                                                node.SetAttribute("font-size", "12");
                                                node.SetAttribute("color", "255,255,255");
                                                node.SetAttribute("multiline", "0");

                                                node.SetAttribute("obj_width", target_w.ToString());
                                                node.SetAttribute("obj_height", target_h.ToString());

                                                // With a background, the 80x80 box grows to 120x85.
                                                // Without one, the difference is negative on both
                                                // axes, so the clamp gives no shift and the widget
                                                // stays where the 32-pixel move put it.
                                                int target_w_bkgd = 80;
                                                int target_h_bkgd = 80;
                                                if (use_background)
                                                {
                                                    node.SetAttribute("bg_visible", "1");
                                                    if (target_w > target_w_bkgd)
                                                        target_w_bkgd = target_w;
                                                    if (target_h > target_h_bkgd)
                                                        target_h_bkgd = target_h;
                                                    if (is_app_comfort)
                                                    {
                                                        node.SetAttribute("bg_color", background_color_triplet);
                                                        node.SetAttribute("bg_opacity", "100");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "103,103,103");
                                                    }
                                                    else
                                                    {
                                                        node.SetAttribute("bg_color", "0,0,0");
                                                        node.SetAttribute("bg_opacity", "50");
                                                        node.SetAttribute("bg_radius", "0");
                                                        node.SetAttribute("bg_border_thickness", "0");
                                                        node.SetAttribute("bg_border_color", "255,255,255");
                                                    }
                                                }
                                                else
                                                {
                                                    node.SetAttribute("bg_visible", "0");
                                                    int diff_w = Math.Max(0, (int)((target_w_bkgd - target_w) / 2.0));
                                                    int diff_h = Math.Max(0, (int)((target_h_bkgd - target_h) / 2.0));
                                                    int posx = 0;
                                                    String posx_str = node.GetAttribute("posX");
                                                    if (!String.IsNullOrEmpty(posx_str))
                                                        int.TryParse(posx_str, out posx);
                                                    int posy = 0;
                                                    String posy_str = node.GetAttribute("posY");
                                                    if (!String.IsNullOrEmpty(posy_str))
                                                        int.TryParse(posy_str, out posy);
                                                    posx = posx + diff_w;
                                                    posy = posy + diff_h;
                                                    node.SetAttribute("posX", posx.ToString());
                                                    node.SetAttribute("posY", posy.ToString());
                                                }

                                                node.SetAttribute("bg_height", target_h_bkgd.ToString());
                                                node.SetAttribute("bg_width", target_w_bkgd.ToString());

                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }

                                                break;
                                            }
                                        // Scritta widgets are kept as they are, apart from the
                                        // guid and the 32-pixel shift applied above.
                                        case "Scritta":
                                            {
                                                break;
                                            }
                                        // Cam sizes follow the same native_res rules as the
                                        // classic path, and the full-page camera is pinned at 0,0,
                                        // which cancels the shift.
                                        case "Cam":
                                            {
                                                int h = 0;
                                                int w = 0;
                                                String res_resolution = node.GetAttribute("native_res");
                                                if (!String.IsNullOrEmpty(res_resolution))
                                                {
                                                    int res = 0;
                                                    if (!int.TryParse(res_resolution, out res))
                                                        res = -1;
                                                    switch (res)
                                                    {
                                                        case 0: w = 320; h = 240; break;
                                                        case 1: w = 640; h = 480; break;
                                                        case 2:
                                                            {
                                                                w = 1024;
                                                                h = 703;
                                                                node.SetAttribute("posX", "0");
                                                                node.SetAttribute("posY", "0");
                                                                break;
                                                            }
                                                        default: break;
                                                    }
                                                }
                                                else
                                                {
                                                    node.SetAttribute("native_res", "0");
                                                    w = 320; h = 240;
                                                }

                                                node.SetAttribute("obj_width", w.ToString());
                                                node.SetAttribute("obj_height", h.ToString());
                                                node.SetAttribute("obj_scale_policy", "0");
                                                node.SetAttribute("bg_width", w.ToString());
                                                node.SetAttribute("bg_height", h.ToString());
                                                node.SetAttribute("bg_visible", "0");
                                                node.SetAttribute("bg_color", "0,0,0");
                                                node.SetAttribute("bg_opacity", "50");
                                                node.SetAttribute("bg_radius", "5");
                                                node.SetAttribute("bg_border_thickness", "1");
                                                node.SetAttribute("bg_border_color", "255,255,255");
                                                String sl = node.GetAttribute("show_in_list");
                                                if (!String.IsNullOrEmpty(sl))
                                                {
                                                    bool show_in_list = true;
                                                    if (bool.TryParse(sl, out show_in_list) && show_in_list)
                                                    {
                                                        node.SetAttribute("portrait_order", r_index.ToString());
                                                        r_index++;
                                                    }
                                                }
                                                break;
                                            }
                                        default:
                                            {
                                                // Unknown widget types are queued and removed after
                                                // the object's loop, as in the classic path.
                                                toRemove.Add(node);
                                                break;
                                            }
                                    }
                                }
                                foreach (var e in toRemove)
                                {
                                    obj.RemoveChild(e);
                                }
                                toRemove.Clear();

                                // When the user answered Yes, each object that had widgets gets a
                                // Scritta with an empty label and an opaque white 3000x1800
                                // background, locked and placed first.
                                if (addtextbackground)
                                {
                                    XmlElement scritta = obj.OwnerDocument.CreateElement("Scritta");
                                    scritta.SetAttribute("index", "0");
                                    scritta.SetAttribute("label", "");
                                    scritta.SetAttribute("scale", "100");
                                    scritta.SetAttribute("font-size", "12");
                                    scritta.SetAttribute("color", "255,255,255");                                    
                                    scritta.SetAttribute("locked", "True");
                                    scritta.SetAttribute("show_in_list", "True");
                                    scritta.SetAttribute("guid", IdentifierManager.GenerateID());

                                    // Placed at -1000,-500, the 3000x1800 box spans -1000 to 2000
                                    // horizontally and -500 to 1300 vertically, which covers the
                                    // whole 1024x703 page with margin.
                                    scritta.SetAttribute("posX", "-1000"); 
                                    scritta.SetAttribute("posY", "-500"); 

                                    scritta.SetAttribute("obj_width", "3000");
                                    scritta.SetAttribute("obj_height", "1800");
                                    scritta.SetAttribute("bg_width", "3000");
                                    scritta.SetAttribute("bg_height", "1800");
                                    scritta.SetAttribute("bg_visible", "1");
                                    scritta.SetAttribute("bg_color", "255,255,255");
                                    scritta.SetAttribute("bg_opacity", "100");
                                    scritta.SetAttribute("bg_radius", "0");
                                    scritta.SetAttribute("bg_border_thickness", "0");
                                    scritta.SetAttribute("bg_border_color", "255,255,255");


                                    // Inserted as the first child so that it comes before every
                                    // widget of the object. If every widget was removed, it is
                                    // appended as the only child.
                                    if (obj.ChildNodes.Count > 0)
                                    {
                                        obj.InsertBefore(scritta, obj.ChildNodes[0]);
                                    }
                                    else
                                    {
                                        obj.AppendChild(scritta);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }

            // The System pass matches the classic migration: ids are updated at three levels,
            // Scene entries are replaced by SceneV2 copies at the end, CalendarSwitch entries are
            // dropped, and errors for single entries are swallowed.
            if (system != null)
            {
                List<XmlElement> toRemove = new List<XmlElement>();
                List<XmlElement> toAdd = new List<XmlElement>();
                foreach (XmlElement node in system.ChildNodes)
                {
                    try
                    {
                        var attr = node.GetAttributeNode("command_id");
                        if (attr != null)
                        {
                            String cmid = attr.Value;
                            if (cmid.StartsWith("Scene||"))
                            {
                                cmid = cmid.Replace("Scene||", "SceneV2||");
                            }
                            node.SetAttribute("command_id", cmid);
                        }

                        foreach (XmlElement obj in node.ChildNodes)
                        {
                            attr = obj.GetAttributeNode("command_id");
                            if (attr != null)
                            {
                                String cmid = attr.Value;
                                if (cmid.StartsWith("Scene||"))
                                {
                                    cmid = cmid.Replace("Scene||", "SceneV2||");
                                }
                                obj.SetAttribute("command_id", cmid);
                            }

                            foreach (XmlElement o in obj.ChildNodes)
                            {
                                attr = o.GetAttributeNode("command_id");
                                if (attr != null)
                                {
                                    String cmid = attr.Value;
                                    if (cmid.StartsWith("Scene||"))
                                    {
                                        cmid = cmid.Replace("Scene||", "SceneV2||");
                                    }
                                    o.SetAttribute("command_id", cmid);
                                }
                            }

                        }
                        switch (node.Name)
                        {
                            case "Scene":
                                {
                                    XmlElement newnode = doc.CreateElement("SceneV2");
                                    foreach (XmlAttribute n_attr in node.Attributes)        // attributi
                                        newnode.SetAttribute(n_attr.Name, n_attr.Value);
                                    foreach (XmlElement n_node in node.ChildNodes)          // elementi
                                        newnode.AppendChild(n_node.CloneNode(true));
                                    toAdd.Add(newnode);
                                    toRemove.Add(node);
                                    break;
                                }
                            case "CalendarSwitch":
                                {
                                    toRemove.Add(node);
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                    catch
                    {
                    }
                }
                foreach (XmlElement node in toRemove)
                {
                    system.RemoveChild(node);
                }
                toRemove.Clear();
                foreach (XmlElement node in toAdd)
                {
                    system.AppendChild(node);
                }
                toAdd.Clear();
            }
            return true;
        }

        /// <summary>
        /// Runs the whole import and reports through e.Result: error, old_project_ok or
        /// old_project_fail, zalriza_project_ok or zalriza_project_fail, or nothing for a plain
        /// import, a missing cfg.xml or the reuse exit. Exceptions thrown anywhere in the body
        /// become error, so this handler lets none escape. The steps run in a fixed order: checks,
        /// temp folder reset, extraction, folder choice, file moves and then migration, which needs
        /// the files already in the project folder.
        /// </summary>
        private void WorkerInstance_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string extension = Path.GetExtension(FilePath);
                if (extension != ERG_EXTENSION && extension != TUP_EXTENSION && extension != THE_EXTENSION)
                {
                    e.Result = "error";
                    return;
                }

                // IsZipFile reads the file to test whether it is a zip archive. A file with a
                // valid extension but other content gets error before the temp folder is touched.
                if (!ZipFile.IsZipFile(FilePath))
                {
                    e.Result = "error";
                    return;
                }

                // Every import uses this same folder under TEMP, which is why leftovers from an
                // earlier import are cleared first. If TEMP is unset, the null value concatenates
                // as empty and the path becomes the separator followed by CfgUPTempDir.
                string tempDir = (Environment.GetEnvironmentVariable("TEMP")) + Path.DirectorySeparatorChar + "CfgUPTempDir";

                // Delete tempDir if it's already existing
                if (Directory.Exists(tempDir))
                {
                    try
                    {
                        // A recursive delete is tried in one step. If it throws, the fallback
                        // clears the read-only flag on top-level files, deletes them and the
                        // subfolders, and tries again. A failure inside the fallback reaches the
                        // outer catch and gives error.
                        Directory.Delete(tempDir, true);
                    }
                    catch
                    {
                        string[] files = Directory.GetFiles(tempDir);
                        foreach (string file in files)
                        {
                            FileInfo fileInfo = new FileInfo(file);
                            fileInfo.IsReadOnly = false;
                            File.Delete(file);
                        }

                        string[] directories = Directory.GetDirectories(tempDir);
                        foreach (string directory in directories)
                            Directory.Delete(directory, true);
                        Directory.Delete(tempDir, true);
                    }
                }

                // Recreated empty, so only this archive's entries end up in it.
                Directory.CreateDirectory(tempDir);

                // These flags record which password finally worked and choose the migration after
                // extraction. The classic flag is tested first when both are set.
                bool classic = false;
                bool zalriza = false;
                // An archive of any extension is first tried with the default password. The
                // classic and Zalriza flags record which password was used, and those flags later
                // choose the migration path.
                string password = StaticRes.ImportDefaultPassword;
                // An .erg starts with the ergo password and the classic flag, and a .the with the
                // zalriza password and flag. A .tup keeps the default password and sets no flag.
                if (extension == ERG_EXTENSION)
                {
                    password = StaticRes.ImportErgoPassword;
                    classic = true;
                }
                else
                if (extension == THE_EXTENSION)
                {
                    password = StaticRes.ImportZalrizaPassword;
                    zalriza = true;
                }

                // decompressione progetto
                using (ZipFile zipFile = ZipFile.Read(FilePath))
                {
                    // Extraction is repeated with the next password until it succeeds or every
                    // fallback has been tried.
                    bool retrypwd = true;
                    while (retrypwd)
                    {
                        try
                        {
                            // The password applies to every entry extracted after it is set, so
                            // each retry extracts all entries again.
                            zipFile.Password = password;
                            // Root prefix with exactly one trailing separator, for example
                            // C:\Temp\CfgUPTempDir\, so a sibling folder such as CfgUPTempDir2
                            // does not pass the prefix test.
                            string extractRoot = Path.GetFullPath(tempDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                            foreach (ZipEntry entry in zipFile.Entries)
                            {
                                string entryTarget = Path.GetFullPath(Path.Combine(tempDir, entry.FileName));
                                // An entry whose full path falls outside the temp folder, such as
                                // ..\cfg.xml, throws IOException. That is not a
                                // BadPasswordException, so it reaches the outer catch and the
                                // result is error.
                                if (!entryTarget.StartsWith(extractRoot, StringComparison.OrdinalIgnoreCase))
                                    throw new IOException("Archive entry is outside the extraction folder: " + entry.FileName);
                                // Overwriting silently lets a retry rewrite entries already
                                // written by an earlier attempt that failed partway.
                                entry.Extract(tempDir, ExtractExistingFileAction.OverwriteSilently);
                            }
                            retrypwd = false;
                        }
                        catch (BadPasswordException)
                        {
                            // Password fallback order: the extension's own password first, then
                            // the export password with the classic flag set, then the Zalriza
                            // password with the Zalriza flag set. Once both flags are set, the
                            // next bad password ends with "error".
                            if (!classic)
                            {
                                // For a .tup the order is default, export, zalriza. For an .erg it
                                // is ergo, then zalriza. For a .the it is zalriza, then export,
                                // and success with export leaves both flags set and sends the
                                // project down the classic branch.
                                password = StaticRes.ExportServerOnFilePassword;
                                classic = true;
                            }
                            else
                                if (!zalriza)
                            {
                                password = StaticRes.ImportZalrizaPassword;
                                zalriza = true;
                            }
                            else
                            {
                                // No password left: error is returned without touching the
                                // projects folder. Partly extracted files stay in the temp folder
                                // until the next import clears it.
                                e.Result = "error";
                                return;
                            }
                        }
                    }
                }

                // A project is recognised only by a cfg.xml at the archive root.
                string tempFilePath = tempDir + Path.DirectorySeparatorChar + "cfg.xml";

                // Without cfg.xml nothing is created and e.Result stays null, which the completion
                // handler reports as success with an empty project name.
                if (File.Exists(tempFilePath))
                {
                    XmlDocument projDoc = new XmlDocument();

                    // Malformed XML throws here and becomes error before any project folder is
                    // made.
                    projDoc.Load(tempFilePath);

                    ProjectName = projDoc.DocumentElement.Name;

                    // Used only for the reuse exit; the other branches build the same path by
                    // concatenation.
                    string projectFolderPath = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, ProjectName);

                    if (Directory.Exists(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory + Path.DirectorySeparatorChar + ProjectName))
                    {
                        // When the setting is OpenIfAlreadyExist and the import came from a .tup click,
                        // the worker cancels and exposes the existing folder instead of importing
                        // a copy.
                        if (ApplicationSettings.GetOnImportAction() == ApplicationSettings.OnImport.OpenIfAlreadyExist && IsOnTupClick)
                        {
                            ImportedProjectDirectory = projectFolderPath;
                            // Because the constructor enabled cancellation support, CancelAsync
                            // only sets the pending flag and does not throw, even when
                            // RunWorkerSync called DoWork directly. e.Cancel is not set, so the
                            // completion is not reported as cancelled.
                            WorkerInstance.CancelAsync();
                            return;
                        }

                        // With Villa and Villa1 taken, the loop stops at 2 and the project goes
                        // into Villa2; the number is appended with no separator.
                        int renameIndex = 1;
                        while (Directory.Exists(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory
                            + Path.DirectorySeparatorChar
                            + ProjectName
                            + renameIndex))
                        {
                            renameIndex++;
                        }

                        ImportedProjectDirectory = RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory + Path.DirectorySeparatorChar + ProjectName + renameIndex;
                    }
                    else
                    {
                        ImportedProjectDirectory = RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory
                            + Path.DirectorySeparatorChar
                            + ProjectName;
                    }
                    
                    // The folder was just found not to exist, so the later File.Copy calls without
                    // overwrite cannot collide with older files.
                    Directory.CreateDirectory(ImportedProjectDirectory);
                    
                    // Top-level files only. Each is copied and then deleted from temp, so the temp
                    // folder empties as the move goes on.
                    string[] files = Directory.GetFiles(tempDir);
                    foreach (string file in files)
                    {
                        string name = Path.GetFileName(file);
                        // Clearing the attributes first lets File.Delete remove files that were
                        // extracted as read-only.
                        File.SetAttributes(file, FileAttributes.Normal);
                        File.Copy(file, ImportedProjectDirectory + Path.DirectorySeparatorChar + name);
                        // cancella il file da temp!
                        File.Delete(file);
                    }
                    
                    // controlla se ci sono remotes da importare
                    string remotes = Path.Combine(tempDir, REMOTES_DIRECTORY);
                    // remotes, schemes and font_backup are each moved the same way, one level
                    // deep; files in their subfolders are not moved.
                    if (Directory.Exists(remotes))
                    {
                        string proj_remotes = Path.Combine(ImportedProjectDirectory, REMOTES_DIRECTORY);
                        Directory.CreateDirectory(proj_remotes);

                        files = Directory.GetFiles(remotes);
                        foreach (string file in files)
                        {
                            string name = Path.GetFileName(file);
                            File.SetAttributes(file, FileAttributes.Normal);
                            File.Copy(file, proj_remotes + Path.DirectorySeparatorChar + name);
                            // cancella il file da temp!
                            File.Delete(file);
                        }
                    }

                    // schemi di automazione
                    string schemes = Path.Combine(tempDir, SCHEMES_DIRECTORY);
                    if (Directory.Exists(schemes))
                    {
                        string proj_schemes = Path.Combine(ImportedProjectDirectory, SCHEMES_DIRECTORY);
                        Directory.CreateDirectory(proj_schemes);

                        files = Directory.GetFiles(schemes);
                        foreach (string file in files)
                        {
                            string name = Path.GetFileName(file);
                            File.SetAttributes(file, FileAttributes.Normal);
                            File.Copy(file, proj_schemes + Path.DirectorySeparatorChar + name);
                            // cancella il file da temp!
                            File.Delete(file);
                        }
                    }

                    // Font
                    string font = Path.Combine(tempDir, FONT_DIRECTORY);
                    if (Directory.Exists(font))
                    {
                        string proj_font = Path.Combine(ImportedProjectDirectory, FONT_DIRECTORY);
                        Directory.CreateDirectory(proj_font);

                        files = Directory.GetFiles(font);
                        foreach (string file in files)
                        {
                            string name = Path.GetFileName(file);
                            File.SetAttributes(file, FileAttributes.Normal);
                            File.Copy(file, proj_font + Path.DirectorySeparatorChar + name);
                            // cancella il file da temp!
                            File.Delete(file);
                        }
                    }

                    // backgrounds
                    string snpsts = Path.Combine(tempDir, "snapshots");
                    // snapshots is copied with DirectoryCopy.CopyExecute instead of being moved,
                    // so its files stay in the temp folder until the next import clears it.
                    if (Directory.Exists(snpsts))
                    {
                        string proj_snpsts = Path.Combine(ImportedProjectDirectory, "snapshots");
                        DirectoryCopy.CopyExecute(snpsts, proj_snpsts, true, true, new string[0]);
                    }

                    // Migration runs only after the copies, because both migration methods read
                    // and write resources inside the project folder.
                    if (classic)
                    {
                        // A cfg.xml that already has the garvaVio attribute is treated as
                        // current-format even if it came through the classic password, and it is
                        // left unmigrated with no result set.
                        if (string.IsNullOrEmpty(projDoc.DocumentElement.GetAttribute("garvaVio")))
                        {
                            try
                            {
                                // The backup is the document as extracted, since no migration has
                                // run yet. A failed save is ignored and migration goes ahead.
                                projDoc.Save(ImportedProjectDirectory + Path.DirectorySeparatorChar + "cfg_backup.xml");
                            }
                            catch
                            { }

                            // MigrateOldProject returns true whenever it returns. An exception
                            // inside it goes to the outer catch, which leaves the unmigrated
                            // cfg.xml and the backup in the project folder and reports error.
                            if (MigrateOldProject(projDoc, ImportedProjectDirectory))
                            {
                                e.Result = "old_project_ok";
                                // rimetti il file nel progetto con la versione corretta
                                projDoc.Save(ImportedProjectDirectory + Path.DirectorySeparatorChar + "cfg.xml");
                            }
                            else
                                e.Result = "old_project_fail";
                            // Returning here skips nothing of the copying, which is already done,
                            // but it keeps the Zalriza branch from running.
                            return;
                        }
                    } else
                    if (zalriza)
                    {
                        // Same rule as the classic branch: only a document without the garvaVio
                        // attribute is migrated.
                        if (string.IsNullOrEmpty(projDoc.DocumentElement.GetAttribute("garvaVio")))
                        {
                            try
                            {
                                projDoc.Save(ImportedProjectDirectory + Path.DirectorySeparatorChar + "cfg_backup.xml");
                            }
                            catch
                            { }

                            // The .the migration shows its dialogs at this point, so a run on a
                            // pool thread waits here until the user answers.
                            if (MigrateOldProjectZalriza(projDoc, ImportedProjectDirectory))
                            {
                                e.Result = "zalriza_project_ok";
                                // rimetti il file nel progetto con la versione corretta
                                projDoc.Save(ImportedProjectDirectory + Path.DirectorySeparatorChar + "cfg.xml");
                            }
                            else
                                e.Result = "zalriza_project_fail";
                            return;
                        }
                    }

                }//if (File.Exists(tempFilePath))
            }
            catch
            {
                // Any exception ends here with error, including one raised after the project
                // folder was created and filled; files already moved stay in the project folder.
                e.Result = "error";
            }
        }

        /// <summary>
        /// Turns e.Result into a message box unless message boxes were turned off. An error result
        /// shows the import-problem text, and any old_project or zalriza_project result shows the
        /// project name with the success text. A null result shows e.Error when one is present, and
        /// success otherwise.
        /// </summary>
        private void WorkerInstance_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!_showMessageBoxes)
                return;

            if (e.Result != null)
            {
                if (e.Result.ToString() == "error")
                {
                    MessageBox.Show(commonDefs.main_form, Properties.Resources.ProjectImportProblem + " " + Properties.Resources.ImportError, Properties.Resources.ImportExceptionCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                if (e.Result.ToString().Contains(("old_project")))
                {
                    MessageBox.Show(commonDefs.main_form, ProjectName + Properties.Resources.ImportSuccess, Properties.Resources.ImportSuccess, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                if (e.Result.ToString().Contains(("zalriza_project")))
                {
                    MessageBox.Show(commonDefs.main_form, ProjectName + Properties.Resources.ImportSuccess, Properties.Resources.ImportSuccess, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                // Only an exception that escaped DoWork fills e.Error. DoWork's body is wrapped in
                // a catch-all, and RunWorkerSync passes null.
                if (e.Error != null)
                {
                    MessageBox.Show(commonDefs.main_form, Properties.Resources.ImportError + e.Error.Message, Properties.Resources.ImportExceptionCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // This is also reached after a cancelled run that set no result, for example the
                // OpenIfAlreadyExist early exit.
                MessageBox.Show(commonDefs.main_form, ProjectName + Properties.Resources.ImportSuccess, Properties.Resources.ImportSuccess, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the import and then its completion handling on the calling thread, without the
        /// BackgroundWorker. Any migration dialogs and the result message box appear on that
        /// thread, and the call returns only after both handlers finish.
        /// </summary>
        public void RunWorkerSync()
        {
            // DoWork ignores e.Argument and reads FilePath, so the empty argument carries nothing.
            DoWorkEventArgs doWorkEventArgs = new DoWorkEventArgs(string.Empty);
            WorkerInstance_DoWork(WorkerInstance, doWorkEventArgs);

            // Built from DoWork's result, with no error and cancelled set to false in every case.
            RunWorkerCompletedEventArgs runWorkerCompEventArgs = new RunWorkerCompletedEventArgs(doWorkEventArgs.Result, null, false);
            WorkerInstance_RunWorkerCompleted(WorkerInstance, runWorkerCompEventArgs);
        }

        #endregion
    }
}
