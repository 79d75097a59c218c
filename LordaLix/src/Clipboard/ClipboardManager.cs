/*
 * Keeps two lists of copied UI content: live entries held for the session in a hidden temp folder,
 * and archived entries kept under local application data and read back through SQLiteBridge. Each
 * TryAddLiveItem overload turns objects and groups, a page or popup, or a function into one
 * ClipboardArchive XML text, with a ClipboardItems section and an optional Resources section. It
 * hashes that text into an id, then either inserts a new entry with a screenshot at index 0 or
 * moves the matching entry to the top. TryAddLiveItemToArchive copies a live entry into the
 * database and the archive list. GetObjectsBuffer turns an entry's stored XML back into new
 * objects according to its level. Both folders are static and shared by all instances, and the
 * constructor prepares them before opening the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using ListViewItem = System.Windows.Forms.ListViewItem;
using LordaLix;
using LordaLix.Properties;
using UIComponents;
using Utils;
using UIComponents.UIGroups;
using ProjectManager.Business;
using calnoRel;

namespace LordaLix.Clipboard
{
    public class ClipboardManager
    {
        private const string KNX_TMP_DIR = "FenritorConfiguratorUp";
        private const string KNX_DIR = "GarvaVioCfg";
        /// <summary>
        /// Last folder segment used by both the live and the archived locations.
        /// </summary>
        private const string ARCHIVE_CLIP_DIR = "e90619765b20fd63390b992cc68c6069";

        /// <summary>
        /// Cached folder info, created on the first read of the properties below; being static,
        /// every ClipboardManager instance uses the same two folders.
        /// </summary>
        private static DirectoryInfo _liveClipboardsDirectory;
        private static DirectoryInfo _archivedClipboardDirectory;

        /// <summary>
        /// Keyed by XML element name; each value is an object[] whose first element is the Type to
        /// build, as read in getNewEmptyObjFromXml.
        /// </summary>
        private Hashtable _AvailableUITypes { get; }
        /// <summary>
        /// Same layout as _AvailableUITypes, consulted only when a name is not found there.
        /// </summary>
        private Hashtable _AvailableWidgetsUITypes { get; }

        private QElrivexAx _QElrivexAx { get; }

        public delegate XmlNode getResourceByIndexDelegate(string image);
        /// <summary>
        /// Maps an image reference to the XML node copied into a Resources section, so it must be
        /// assigned before any TryAddLiveItem call that collects resources.
        /// </summary>
        internal getResourceByIndexDelegate getResourceByImageRef;

        internal SQLiteBridge _SqlHelper { get; }

        /// <summary>
        /// Session location under the system temp path, combined from KNX_TMP_DIR and
        /// ARCHIVE_CLIP_DIR.
        /// </summary>
        internal static DirectoryInfo _LiveClipboardsDirectory
        {
            get
            {
                if (_liveClipboardsDirectory == null)
                    _liveClipboardsDirectory = new DirectoryInfo(Path.Combine(Path.GetTempPath(), KNX_TMP_DIR, ARCHIVE_CLIP_DIR));
                return _liveClipboardsDirectory;
            }
        }

        /// <summary>
        /// Persistent location under the user's local application data folder; it is passed to
        /// SQLiteBridge and holds one subfolder per archived item id, which RemoveArchiveItem
        /// deletes.
        /// </summary>
        internal static DirectoryInfo _ArchivedClipboardsDirectory
        {
            get
            {
                if (_archivedClipboardDirectory == null)
                    _archivedClipboardDirectory = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), KNX_DIR, ARCHIVE_CLIP_DIR));
                return _archivedClipboardDirectory;
            }
        }

        /// <summary>
        /// Set to true by every TryAddLiveItem overload, including when the content was already
        /// present; nothing in this class resets it.
        /// </summary>
        internal bool SomethingToPaste { get; private set; }
        internal List<ClipboardLiveItem> ClipboardLiveItems { get; private set; }
        internal List<ClipboardArchivedItem> ClipboardArchivedItems { get; private set; }
        

        /// <summary>
        /// New entries are inserted at index 0 and repeats are swapped to index 0, so this is the
        /// most recently copied entry, or null when the list is empty.
        /// </summary>
        internal IClipboardItem LastClipboardItem
        {
            get
            {
                var s = ClipboardLiveItems.FirstOrDefault();
                return s;
            }
        }

        /// <summary>
        /// Stores the given list itself rather than a copy, so later changes made through either
        /// reference affect both.
        /// </summary>
        internal void setClipboardLiveItemsList(List<ClipboardLiveItem> new_list)
        {
            ClipboardLiveItems = new_list;
        }

        
        /// <summary>
        /// The two tables are kept as given, so entries added to them later are seen by the lookup
        /// methods.
        /// </summary>
        internal ClipboardManager(
            ref Hashtable availableUITypes,
            ref Hashtable availableWidgetsUITypes,
            QElrivexAx qelrivex
            )
        {
            this._AvailableUITypes = availableUITypes;
            this._AvailableWidgetsUITypes = availableWidgetsUITypes;
            this._QElrivexAx = qelrivex;
            // Folders are prepared before SQLiteBridge receives the archive path, so the archive
            // folder exists on a first run.
            InitDirectories();
            _SqlHelper = new SQLiteBridge(_ArchivedClipboardsDirectory.FullName);
            // Live entries start empty in each session, while archived entries are read back from
            // the database.
            ClipboardLiveItems = new List<ClipboardLiveItem>();
            ClipboardArchivedItems = new List<ClipboardArchivedItem>(_SqlHelper.ReadAll(_ArchivedClipboardsDirectory.FullName, false));
        }


        /// <summary>
        /// The Hidden attribute is applied to the live folder on every call, but to the archive
        /// folder only when it is first created.
        /// </summary>
        private void InitDirectories()
        {
            // Destroy does nothing while there are no live items.
            Destroy();

            // Create does nothing when the folder already exists.
            _LiveClipboardsDirectory.Create();
            _LiveClipboardsDirectory.Attributes = FileAttributes.Directory | FileAttributes.Hidden;

            if (!_ArchivedClipboardsDirectory.Exists)
            {
                _ArchivedClipboardsDirectory.Create();
                // Mono keeps the state that Exists read until the folder info is refreshed.
                _ArchivedClipboardsDirectory.Refresh();
                _ArchivedClipboardsDirectory.Attributes = FileAttributes.Directory | FileAttributes.Hidden;
            }
        }

        /// <summary>
        /// The old list is cleared first, so any other holder of that list reference also sees it
        /// emptied; a new list is then built from the database.
        /// </summary>
        internal void ReloadArchiveFromDB()
        {
            ClipboardArchivedItems.Clear();
            ClipboardArchivedItems = new List<ClipboardArchivedItem>(_SqlHelper.ReadAll(_ArchivedClipboardsDirectory.FullName, false));
        }

        /// <summary>
        /// Disposes every live item's image and then deletes the whole live folder recursively; it
        /// returns early when the list is null or empty, leaving the folder as it is.
        /// </summary>
        internal void Destroy()
        {
            if (Directory.Exists(_LiveClipboardsDirectory.FullName))
            {
                if (ClipboardLiveItems == null || ClipboardLiveItems?.Count == 0)
                    return;
                foreach (var item in ClipboardLiveItems)
                {
                    item.Image?.Dispose();
                }
                try
                {
                    _LiveClipboardsDirectory.Delete(true);
                }
                catch
                {
                    if (Debugger.IsAttached == true)
                        MessageBox.Show(commonDefs.main_form, "Exception removing CLIPBOARD TEMPORANY DIR.");
                }
            }
        }

        /// <summary>
        /// LoadXml throws XmlException when the built text is not well formed.
        /// </summary>
        internal XmlDocument GetDocument(StringBuilder plainTextXml)
        {
            var result = new XmlDocument();
            result.LoadXml(plainTextXml.ToString());
            return result;
        }

        /// <summary>
        /// Identity depends on content: the id is the Utilities.MD5c value of the full XML text, so
        /// two copies producing identical text share one id. The search is linear and stops at the
        /// first match. On a miss foundItem is null and foundIndex is -1, while md5c is always set
        /// so the caller can use it as the new id.
        /// </summary>
        internal bool ContainsLiveItem(string ownXml, out string md5c, out ClipboardLiveItem foundItem, out int foundIndex)
        {
            md5c = Utilities.MD5c(ownXml);
            var id = md5c;
            var ret = false;
            for (int i = 0; i < ClipboardLiveItems.Count; i++)
            {
                if (ClipboardLiveItems[i].Id == id)
                {
                    ret = true;
                    foundItem = ClipboardLiveItems[i];
                    foundIndex = i;
                    return ret;
                }
            }
            foundItem = null;
            foundIndex = -1;
            return ret;
        }

        /// <summary>
        /// Only reports whether a first live entry exists; no list is changed.
        /// </summary>
        internal bool RepopulateBuffer()
        {
            if (ClipboardLiveItems.FirstOrDefault() == null)
                return false;
            return true;
        }

        /// <summary>
        /// Exchanges two positions, which moves the previous top entry into the repeat's old slot
        /// when called with 0. Example: with [A, B, C], SwapLive(0, 2) gives [C, B, A]. An index
        /// outside the list still throws on the assignment lines.
        /// </summary>
        internal void SwapLive(int firstIndex, int secondIndex)
        {
            var firstItem = ClipboardLiveItems.ElementAtOrDefault(firstIndex);
            var secondItem = ClipboardLiveItems.ElementAtOrDefault(secondIndex);
            ClipboardLiveItems[firstIndex] = secondItem;
            ClipboardLiveItems[secondIndex] = firstItem;
        }

        /// <summary>
        /// Disposes both images; the database row and the folder named after the item id are
        /// removed only if the item was actually in the list.
        /// </summary>
        internal void RemoveArchiveItem(ClipboardArchivedItem obj_to_delete)
        {
            obj_to_delete.ImageLittle.Dispose(); //Dispose the image from the memory
            obj_to_delete.Image.Dispose(); //Dispose the image from the memory
            if (ClipboardArchivedItems.Remove(obj_to_delete))
            {
                _SqlHelper.RemoveItem(obj_to_delete);
                GC.WaitForPendingFinalizers();
                GC.Collect();

                // The folder is emptied from the bottom up: subfolders recursively, then files,
                // then the folder itself. Directory.Delete without the recursive flag throws on a
                // folder that is not empty.
                string file = Path.Combine(_ArchivedClipboardsDirectory.FullName, obj_to_delete.Id);

                foreach (string directory in Directory.GetDirectories(file, "*", SearchOption.TopDirectoryOnly))
                    Directory.Delete(directory, true);

                foreach (string directory in Directory.GetFiles(file))
                    File.Delete(directory);

                Directory.Delete(file);

            }

        }

        /// <summary>
        /// Walks the items, then the groups, appending each name plus '+' to compositeName and
        /// collecting image resources keyed by imgRef; the first resource seen for a key is kept.
        /// Item description XML is appended only when isPage is false, while group XML is appended
        /// in both cases. Objects inside groups add resources but no names or XML. A null groups
        /// array counts as empty.
        /// </summary>
        private Dictionary<string, UIGraphicState> GetResourcesAndPopulateStrings(bool isPage, ref StringBuilder compositeName, ref StringBuilder plainTextXml, UIflashObj[] items, UIGroup[] groups)
        {
            //extract resources ref and composite name
            Dictionary<string, UIGraphicState> usedResources = new Dictionary<string, UIGraphicState>();
            foreach (var uiObject in items)
            {
                //extract composite name
                compositeName = compositeName.Append(uiObject._name + "+");

                //custom all cases
                if (!isPage)
                    plainTextXml.AppendLine(uiObject.getDescriptionXml());

                //extract ImageRef
                List<UIGraphicState> used_res = uiObject.getUsedResourcesAsList();
                if (used_res != null && used_res.Count() > 0)
                {
                    foreach(var res in used_res)
                    {
                        if (!usedResources.ContainsKey(res.imgRef))
                            usedResources.Add(res.imgRef, res);
                    }
                }
            }
            foreach (var groupObject in groups ?? new UIGroup[0])
            {
                //extract composite name
                compositeName = compositeName.Append(groupObject.Name + "+");
                plainTextXml.AppendLine(groupObject.GetXmlString());

                var internal_obj = groupObject.GetObjectsInGroup();
                foreach(var internal_obj_group in internal_obj)
                {
                    //extract ImageRef
                    List<UIGraphicState> used_res = internal_obj_group.getUsedResourcesAsList();
                    if (used_res != null && used_res.Count() > 0)
                    {
                        foreach (var res in used_res)
                        {
                            if (!usedResources.ContainsKey(res.imgRef))
                                usedResources.Add(res.imgRef, res);
                        }
                    }
                }
            }

            return usedResources;
        }
        /// <summary>
        /// Picks an unused temp file name tmp&lt;n&gt;.png with n from 0 to 99998, for example
        /// tmp4821.png, retrying while that name exists. It then has _QElrivexAx capture into it
        /// with false as the second argument. The name is returned even when no file was written.
        /// </summary>
        internal string GetScreenshot()
        {
            Random random = new Random();
            // GetTempPath ends with a directory separator, so plain concatenation gives a file
            // inside the temp folder.
            var filenameLowestCommonValue = Path.GetTempPath() + "tmp"; // TEMP
            string filename = null;
            do
            {
                int randomNumber = random.Next(0, 99999);
                filename = filenameLowestCommonValue + randomNumber.ToString() + ".png"; // TEMP
            }
            while (File.Exists(filename));
            this._QElrivexAx.captureScreenToFile(filename, false);
            if (!File.Exists(filename) && Debugger.IsAttached == true)
                MessageBox.Show(commonDefs.main_form, "Screenshot: " + filename + " does not exist", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return filename;
        }

        /// <summary>
        /// Same as GetScreenshot except that true is passed to captureScreenToFile.
        /// </summary>
        internal string GetScreenshotComplete()
        {
            Random random = new Random();
            var filenameLowestCommonValue = Path.GetTempPath() + "tmp"; // TEMP
            string filename = null;
            do
            {
                int randomNumber = random.Next(0, 99999);
                filename = filenameLowestCommonValue + randomNumber.ToString() + ".png"; // TEMP
            }
            while (File.Exists(filename));
            this._QElrivexAx.captureScreenToFile(filename, true);
            if (!File.Exists(filename) && Debugger.IsAttached == true)
                MessageBox.Show(commonDefs.main_form, "Screenshot: " + filename + " does not exist", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return filename;
        }

        /// <summary>
        /// Builds the ClipboardArchive text for loose objects and groups. A Resources section is
        /// added only when a non-empty image reference was found. compositeName is filled in place,
        /// so the caller's builder ends up holding the joined names.
        /// </summary>
        internal StringBuilder GetUniquePlainTextXml(StringBuilder compositeName, out Dictionary<string, UIGraphicState> usedResources, UIflashObj[] items, UIGroup[] groups = null)
        {
            //build plainTextXml
            var plainTextXml = new StringBuilder(@"<ClipboardArchive>");
            plainTextXml.AppendLine(@"<ClipboardItems>");
            usedResources = GetResourcesAndPopulateStrings(false, ref compositeName, ref plainTextXml, items, groups);
            plainTextXml.AppendLine(@"</ClipboardItems>");
            // Drops the trailing '+': names a and b become a+b+ and then a+b. With no items and no
            // groups the builder is empty and Remove throws ArgumentOutOfRangeException, so at
            // least one is needed.
            compositeName = compositeName.Remove(compositeName.Length - 1, 1);
            // Entries with an empty key are left out of the Resources section but are still
            // returned in usedResources.
            var resources = usedResources.Where(r => r.Key != string.Empty);
            if (resources.Count() > 0)
            {
                plainTextXml.AppendLine(@"<Resources>");
                foreach (var res in resources)
                {
                    // Each node looked up here must be non-null, since OuterXml is read without a
                    // check.
                    var imageNode = getResourceByImageRef(res.Value.imgRef);
                    plainTextXml.AppendLine(imageNode.OuterXml);
                }
                plainTextXml.AppendLine(@"</Resources>");
            }
            plainTextXml.AppendLine(@"</ClipboardArchive>");
            return plainTextXml;
        }


        /// <summary>
        /// Returns true when a new live entry was created and put first, telling the caller to
        /// write it to the database. Returns false when identical content already exists; that
        /// entry is moved to the top and returned instead. A screenshot is taken only for new
        /// entries.
        /// </summary>
        internal bool TryAddLiveItem(out ClipboardLiveItem clipboardLiveItem, out StringBuilder plainTextXml, UIflashObj[] items, UIGroup[] groups = null)
        {
            SomethingToPaste = true;
            StringBuilder compositeName = new StringBuilder();
            Dictionary<string, UIGraphicState> used_res;

            plainTextXml = GetUniquePlainTextXml(compositeName, out used_res, items, groups);


            // id is the content hash computed inside ContainsLiveItem and becomes the new entry's
            // Id.
            if (!ContainsLiveItem(plainTextXml.ToString(), out string id, out ClipboardLiveItem item, out int index))
            {
                var plainTextXmlXmlDoc = GetDocument(plainTextXml);
                clipboardLiveItem = new ClipboardLiveItem(id, compositeName.ToString(), GetScreenshot(), plainTextXmlXmlDoc, ClipboardLiveItem.ObjectLevel.OBJECT, used_res, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
                clipboardLiveItem.Store(true);
                ClipboardLiveItems.Insert(0, clipboardLiveItem);
                return true; //write db the new object
            }
            else
            {
                //move on top the item still not wrote into db
                SwapLive(0, index);
                clipboardLiveItem = item;
                return false; //don't touch db, item already present
            }
        }

        /// <summary>
        /// For a page or popup, the page node goes into ClipboardItems as it is. Item XML is not
        /// added again because isPage is true, though group XML still is. The collected names are
        /// then replaced by a page or popup label.
        /// </summary>
        internal bool TryAddLiveItem(out ClipboardLiveItem clipboardLiveItem, Pagina_class page, UIflashObj[] items, UIGroup[] groups)
        {
            SomethingToPaste = true;
            StringBuilder compositeName = new StringBuilder();
            StringBuilder plainTextXml = new StringBuilder(@"<ClipboardArchive>");

            //first the page xml node
            plainTextXml.AppendLine(@"<ClipboardItems>");
            plainTextXml.AppendLine(page.my_node.OuterXml);
            plainTextXml.AppendLine(@"</ClipboardItems>");

            Dictionary<string, UIGraphicState> used_res = GetResourcesAndPopulateStrings(true, ref compositeName, ref plainTextXml, items, groups);

            //calculate page name
            if (page.GetType() == typeof(Pagina_class))
            {
                compositeName = new StringBuilder(Properties.MyResources.Page_description + " - " + page.name);
            }
            else
            {
                compositeName = new StringBuilder(Properties.MyResources.Popup_description + " - " + ((PopupItem)page).name);
            }

            // Unlike GetUniquePlainTextXml, empty keys are not filtered here, and nodes the
            // delegate returns as null are skipped.
            if (used_res.Count() > 0) //page resources
            {
                plainTextXml.AppendLine(@"<Resources>");
                foreach (var res in used_res)
                {
                    var imageNode = getResourceByImageRef(res.Value.imgRef);
                    if (imageNode != null) plainTextXml.AppendLine(imageNode.OuterXml);
                }
                plainTextXml.AppendLine(@"</Resources>");
            }
            plainTextXml.AppendLine(@"</ClipboardArchive>");

            if (!ContainsLiveItem(plainTextXml.ToString(), out string id, out ClipboardLiveItem item, out int index))
            {
                var plainTextXmlXmlDoc = GetDocument(plainTextXml);
                clipboardLiveItem = new ClipboardLiveItem(id, compositeName.ToString(), GetScreenshot(), plainTextXmlXmlDoc, ClipboardLiveItem.ObjectLevel.PAGE, used_res, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
                clipboardLiveItem.Store(true);
                ClipboardLiveItems.Insert(0, clipboardLiveItem);

                return true; //write db the new object
            }
            else
            {
                //move on top the item still not wrote into db
                SwapLive(0, index);
                clipboardLiveItem = item;
                return false; //don't touch db, item already present
            }
        }

        /// <summary>
        /// For a function, one ClipboardArchive holds the function node, then the group XML from
        /// every page, then one Resources section merged across all pages.
        /// </summary>
        internal bool TryAddLiveItem(out ClipboardLiveItem clipboardLiveItem, FunctionBaseClass function, Dictionary<Pagina_class, Tuple<UIflashObj[], UIGroup[]>> pages)
        {
            SomethingToPaste = true;
            StringBuilder compositeName = new StringBuilder();
            StringBuilder plainTextXml = new StringBuilder(@"<ClipboardArchive>");

            //first the function xml node
            plainTextXml.AppendLine(@"<ClipboardItems>");
            plainTextXml.AppendLine(function.my_node.OuterXml);
            plainTextXml.AppendLine(@"</ClipboardItems>");

            Dictionary<string, UIGraphicState> used_res = new Dictionary<string, UIGraphicState>();
            // A later page's resource is added only when its key is new, so the first page using
            // an image reference supplies its entry.
            foreach (KeyValuePair<Pagina_class, Tuple<UIflashObj[], UIGroup[]>> pageRes in pages)
            {
                var tmpRes = GetResourcesAndPopulateStrings(true, ref compositeName, ref plainTextXml, pageRes.Value.Item1, pageRes.Value.Item2);
                foreach (var res in tmpRes)
                {
                    if (!used_res.ContainsKey(res.Key))
                        used_res.Add(res.Key, res.Value);
                }
            }

            if (used_res.Count() > 0) //page resources
            {
                plainTextXml.AppendLine(@"<Resources>");
                foreach (var res in used_res)
                {
                    var imageNode = getResourceByImageRef(res.Value.imgRef);
                    if (imageNode != null) plainTextXml.AppendLine(imageNode.OuterXml);
                }
                plainTextXml.AppendLine(@"</Resources>");
            }
            plainTextXml.AppendLine(@"</ClipboardArchive>");

            //calculate function name
            if (function.GetType() == typeof(Function_class))
            {
                compositeName = new StringBuilder(Properties.MyResources.Function_description + " - " + function.name);
            }
            else
            {
                compositeName = new StringBuilder(((TrendLine)function).ProductType.ToString() + " - " + function.name);
            }




            // Same add-or-move-to-top rule as the other overloads, with level FUNCTION.
            if (!ContainsLiveItem(plainTextXml.ToString(), out string id, out ClipboardLiveItem item, out int index))
            {
                var plainTextXmlXmlDoc = GetDocument(plainTextXml);
                clipboardLiveItem = new ClipboardLiveItem(id, compositeName.ToString(), GetScreenshot(), plainTextXmlXmlDoc, ClipboardLiveItem.ObjectLevel.FUNCTION, used_res, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
                clipboardLiveItem.Store(true);
                ClipboardLiveItems.Insert(0, clipboardLiveItem);

                return true; //write db the new object
            }
            else
            {
                //move on top the item still not wrote into db
                SwapLive(0, index);
                clipboardLiveItem = item;
                return false; //don't touch db, item already present
            }
        }
        /// <summary>
        /// Checks the database, not ClipboardArchivedItems, for the id. For a new id it builds the
        /// archived item from the live one and lets it store its data. It then writes the row with
        /// the live XML and puts the item first in the list. Otherwise it returns false and a null
        /// item.
        /// </summary>
        internal bool TryAddLiveItemToArchive(ClipboardLiveItem clipboardLiveItem, out ClipboardArchivedItem clipboardArchivedItem)
        {
            if (!_SqlHelper.ExistItem(clipboardLiveItem.Id))
            {
                clipboardArchivedItem = new ClipboardArchivedItem(clipboardLiveItem);
                clipboardArchivedItem.Store(clipboardLiveItem);
                _SqlHelper.WriteItem(clipboardArchivedItem, clipboardLiveItem.OwnXml);
                ClipboardArchivedItems.Insert(0, clipboardArchivedItem);
                return true; //write db the new object
            }
            else
            {
                //don't touch db, item already present
                clipboardArchivedItem = null;
                return false; 
            }
        }

        /// <summary>
        /// Finds the first entry with the same Id, removes it and returns its former index, or
        /// returns -1 when none matches.
        /// </summary>
        internal int RemoveLiveItem(ClipboardLiveItem existingItem)
        {
            int foundIndex = -1;
            for (int i = 0; i < ClipboardLiveItems.Count; i++)
            {
                if (ClipboardLiveItems[i].Id == existingItem.Id)
                {
                    ClipboardLiveItems.Remove(existingItem);
                    foundIndex = i;
                    break;
                }
            }
            return foundIndex;
        }

        /// <summary>
        /// Looks the element name up in _AvailableUITypes first and then in
        /// _AvailableWidgetsUITypes. It builds the registered type through its public parameterless
        /// constructor and attaches the element as my_node. Unknown names give null. The type must
        /// have such a constructor and be a UIflashObj, or the call throws.
        /// </summary>
        public object getNewEmptyObjFromXml(XmlElement xmlElement)
        {
            if (_AvailableUITypes.ContainsKey(xmlElement.Name))
            {
                UIflashObj new_obj = (UIflashObj)(((Type)((object[])_AvailableUITypes[xmlElement.Name])[0])).GetConstructor(new Type[] { }).Invoke(new object[] { });
                new_obj.my_node = xmlElement;
                return new_obj;
            }
            else
            if (_AvailableWidgetsUITypes.ContainsKey(xmlElement.Name))
            {
                UIflashObj new_obj = (UIflashObj)(((Type)((object[])_AvailableWidgetsUITypes[xmlElement.Name])[0])).GetConstructor(new Type[] { }).Invoke(new object[] { });
                new_obj.my_node = xmlElement;
                return new_obj;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Same lookup order as getNewEmptyObjFromXml, but returns the registered Type without
        /// creating an object.
        /// </summary>
        public Type getObjTypeFromXml(XmlElement xmlElement)
        {
            if (_AvailableUITypes.ContainsKey(xmlElement.Name))
            {
                Type new_obj = ((Type)((object[])_AvailableUITypes[xmlElement.Name])[0]);
                return new_obj;
            }
            else
            if (_AvailableWidgetsUITypes.ContainsKey(xmlElement.Name))
            {
                Type new_obj = ((Type)((object[])_AvailableWidgetsUITypes[xmlElement.Name])[0]);
                return new_obj;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the children of the first child of the document's first node, which for texts
        /// built here is ClipboardItems inside ClipboardArchive. Known element names become UI
        /// objects and UIGroup elements become groups; anything else is skipped.
        /// </summary>
        internal IEnumerable<object> GetUIObjects(ClipboardLiveItem clipboardLiveItem)
        {
            var resultList = new List<object>();
            foreach (XmlElement xmlElement in clipboardLiveItem.OwnXml.ChildNodes[0].ChildNodes[0])
            {
                UIflashObj uiObj = (UIflashObj)getNewEmptyObjFromXml(xmlElement);
                if (uiObj != null)
                {
                    resultList.Add(uiObj);
                    continue;
                }
                if (xmlElement.Name == "UIGroup")
                {
                    // commonDefs.main_form must be a Form1, or this cast throws.
                    var uiGroup = new UIGroup(((Form1)commonDefs.main_form).UIGroupManager);
                    uiGroup.SetGroupXmlNode(xmlElement);
                    resultList.Add(uiGroup);
                }
            }
            return resultList;
        }
        /// <summary>
        /// Returns null when the document lacks ClipboardArchive or ClipboardItems. A Device
        /// element means a TrendLine; otherwise a Function_class is made, and its my_node is null
        /// when no Function element exists.
        /// </summary>
        internal InterfaceFunction GetFunction(ClipboardLiveItem clipboardLiveItem)
        {
            InterfaceFunction functionResult = null;
            if (clipboardLiveItem.OwnXml.ChildNodes.Count > 0 &&
                clipboardLiveItem.OwnXml["ClipboardArchive"] != null &&
                clipboardLiveItem.OwnXml["ClipboardArchive"]["ClipboardItems"] != null)
            {
                if (clipboardLiveItem.OwnXml["ClipboardArchive"]["ClipboardItems"]["Device"] != null)
                {
                    functionResult = new TrendLine();
                    functionResult.my_node = clipboardLiveItem.OwnXml["ClipboardArchive"]["ClipboardItems"]["Device"];
                }
                else
                {
                    functionResult = new Function_class();
                    functionResult.my_node = clipboardLiveItem.OwnXml["ClipboardArchive"]["ClipboardItems"]["Function"];
                }

            }
            return functionResult;
        }


        /// <summary>
        /// A missing Page element means a popup: a new popup from popupItemManager gets the Popup
        /// element, which may be null. Otherwise a Pagina_class gets the Page element. Returns null
        /// when the wrapper elements are missing.
        /// </summary>
        internal InterfaceContainer GetPage(ClipboardLiveItem clipboardLiveItem, PopupItemManager popupItemManager)
        {

            InterfaceContainer pageResult = null;
            if (clipboardLiveItem.OwnXml.ChildNodes.Count > 0 &&
                clipboardLiveItem.OwnXml["ClipboardArchive"] != null &&
                clipboardLiveItem.OwnXml["ClipboardArchive"]["ClipboardItems"] != null)
            {
                if (clipboardLiveItem.OwnXml["ClipboardArchive"]["ClipboardItems"]["Page"] is null)//It's a popup
                {
                    pageResult = popupItemManager.GetNewPopupInstance(null);
                    pageResult.my_node = clipboardLiveItem.OwnXml["ClipboardArchive"]["ClipboardItems"]["Popup"];
                }
                else //It's a page
                {
                    pageResult = new Pagina_class();
                    pageResult.my_node = clipboardLiveItem.OwnXml["ClipboardArchive"]["ClipboardItems"]["Page"];
                }
            }
            return pageResult;
        }

        /// <summary>
        /// Empties and recreates an import_tmp folder, then extracts only the zip entries whose
        /// first path segment is not an id already in the database. Returns false when at least one
        /// entry was skipped for that reason. Extracted content is not added to the lists or the
        /// database here.
        /// </summary>
        internal bool Import(string zipFile)
        {

            bool result = true;
            DirectoryInfo tmpClipboardDir = new DirectoryInfo(Path.Combine(Path.GetTempPath(), KNX_TMP_DIR, "import_tmp"));
            if (tmpClipboardDir.Exists)
            {
                // Each subfolder has every file beneath it deleted before its own non-recursive
                // Delete, which throws if a nested folder still remains, so the reversed order of
                // the listing matters.
                foreach (DirectoryInfo subDir in tmpClipboardDir.GetDirectories("*", SearchOption.AllDirectories).Reverse())
                {
                    foreach (FileInfo file in subDir.GetFiles("*", SearchOption.AllDirectories))
                    {
                        file.Delete();
                    }
                    subDir.Delete();
                }
                foreach (FileInfo file in tmpClipboardDir.GetFiles("*.*", SearchOption.TopDirectoryOnly))
                {
                    file.Delete();
                }
                tmpClipboardDir.Delete();
            }
            // Refresh updates the cached state after Create, as for the archive folder in
            // InitDirectories.
            tmpClipboardDir.Create();
            tmpClipboardDir.Refresh();

            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(zipFile))
            {
                foreach (var ze in zip.Entries)
                {
                    //e90619765b20fd63390b992cc68c6069/08b30c9c74af6974282aab825a5c23f3
                    string parentZipDir = ze.FileName.Split('/').ElementAtOrDefault(0);
                    if (_SqlHelper.ExistItem(parentZipDir, ""))
                    {
                        result = false;
                        continue;
                    }
                    else ze.Extract(tmpClipboardDir.FullName);
                }
            }
            return result;
        }




        /// <summary>
        /// Rebuilds pasteable objects from a live entry according to its level: one function, one
        /// page or popup, or the list of UI objects and groups. A null entry gives an empty list.
        /// The single FUNCTION or PAGE element can itself be null when the XML lacks the expected
        /// nodes.
        /// </summary>
        internal List<Object> GetObjectsBuffer(ClipboardLiveItem clipboardLiveItem, PopupItemManager popupItemManager)
        {
            List<Object> result = new List<Object>();
            if (clipboardLiveItem != null)
            {
                switch (clipboardLiveItem.LevelType)
                {
                    case ClipboardLiveItem.ObjectLevel.FUNCTION:
                        result.Add(GetFunction(clipboardLiveItem));
                        break;
                    case ClipboardLiveItem.ObjectLevel.PAGE:
                        result.Add(GetPage(clipboardLiveItem, popupItemManager));
                        break;
                    case ClipboardLiveItem.ObjectLevel.OBJECT:
                        result.AddRange(GetUIObjects(clipboardLiveItem));
                        break;
                }
            }
            return result;
        }
    }
}
