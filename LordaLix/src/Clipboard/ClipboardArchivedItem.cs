/*
 * Represents a clipboard entry kept in an archive folder named after its Id under
 * ClipboardManager._ArchivedClipboardsDirectory, with a "resources" subfolder and a capture.png
 * preview. Folders are created lazily the first time their properties are read, and the Image
 * setter writes capture.png only when none exists yet. Store takes a live item and saves its XML
 * as <Id>.xml, then copies its preview image and then its resource files into this folder. Export
 * copies the folder's top-level files into a temporary directory, adding the resources when the
 * item has any. ImageLittle scales the preview into a 140x100 box and records in NeedPopUp whether
 * the full image was at least that big.
 */
namespace LordaLix.Clipboard   
{
    using commComponents;
    using Utils;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    internal class ClipboardArchivedItem : IClipboardItem
    {
        /// <summary>
        /// Preview file name inside the item folder, read by the Image getter and written by its
        /// setter and by Store.
        /// </summary>
        private const string _CAPTURE = "capture.png";
        private DirectoryInfo _itemDirectoryInfo;
        private DirectoryInfo _itemResourceDirectoryInfo;
        private Image _image;
        /// <summary>
        /// Stays null until ImageLittle runs with an image, then true when the image reached or
        /// exceeded the 140x100 box on its limiting side.
        /// </summary>
        private bool? needPopUp;

        public string Id { get; }
        public DirectoryInfo ItemDirectoryInfo
        {
            get
            {
                // Built once and cached; creating the folder on first read lets later writes into
                // it skip any existence check, and Refresh updates the cached Exists flag after
                // Create.
                if (_itemDirectoryInfo == null)
                {
                    // Path.Combine throws on a null Id, so the constructors assign Id before
                    // Image, whose setter reads this property.
                    this._itemDirectoryInfo = new DirectoryInfo(Path.Combine(ClipboardManager._ArchivedClipboardsDirectory.FullName, this.Id));
                    if (!_itemDirectoryInfo.Exists)
                    {
                        this._itemDirectoryInfo.Create();
                        this._itemDirectoryInfo.Refresh();
                    }
                }
                return this._itemDirectoryInfo;
            }
        }
        public DirectoryInfo ItemResourceDirectoryInfo
        {
            get
            {
                if (_itemResourceDirectoryInfo == null)
                {
                    // Reading this also creates the item folder itself through ItemDirectoryInfo.
                    _itemResourceDirectoryInfo = new DirectoryInfo(Path.Combine(this.ItemDirectoryInfo.FullName, "resources"));
                    if (!_itemResourceDirectoryInfo.Exists)
                    {
                        this._itemResourceDirectoryInfo.Create();
                        this._itemResourceDirectoryInfo.Refresh();
                    }
                }
                return this._itemResourceDirectoryInfo;
            }
        }
        public Image Image
        {
            get
            {
                // Loads capture.png lazily when no image is held yet; if the file is missing the
                // getter returns null.
                if(_image == null && File.Exists(Path.Combine(ItemDirectoryInfo.FullName, _CAPTURE)))
                {
                    _image = Utilities.ReadImage(Path.Combine(ItemDirectoryInfo.FullName, _CAPTURE));
                }
                return _image;
            }
            set
            {
                // An existing capture.png is never overwritten here, only the in-memory image
                // changes; Store relies on this when it assigns the image read back from the file
                // it just copied.
                _image = value;

                if (!File.Exists(Path.Combine(ItemDirectoryInfo.FullName, _CAPTURE)))
                {
                    this._image.Save(Path.Combine(ItemDirectoryInfo.FullName, _CAPTURE));
                }
            }
        }
        public Image ImageLittle
        {
            get
            {
                if (_image != null)
                {
                    Image _image = this._image;
                    Size newSize;

                    // Scale factors against a 140x100 box; the larger one is the limiting side.
                    // Example: 280x100 gives height 1 and width 2, so both sides divide by 2 for
                    // 140x50 and NeedPopUp becomes true.
                    double aspectHeight = _image.Height / (double)100;
                    double aspectWidth = _image.Width / (double)140;

                    if (aspectHeight < aspectWidth)
                    {
                        newSize = new Size((int)Math.Round(_image.Width / aspectWidth), (int)Math.Round(_image.Height / aspectWidth));
                        needPopUp = !(aspectWidth < 1);
                    }
                    else
                    {
                        // Equal factors land here too. Smaller images are enlarged: 70x50 gives
                        // 0.5 on both sides, becomes 140x100, and NeedPopUp is false.
                        newSize = new Size((int)Math.Round(_image.Width / aspectHeight), (int)Math.Round(_image.Height / aspectHeight));
                        needPopUp = !(aspectHeight < 1);
                    }

                    // A new Bitmap is built on each call; the cached _image is left untouched.
                    _image = new Bitmap(_image, newSize);

                    return _image;
                }
                return null;
            }
        }  
        public DateTime Date { get; }
        /// <summary>
        /// Date on one line and time on the next; a default Date yields an empty string.
        /// </summary>
        public string DateToString { get { if (this.Date != default(DateTime)) return new StringBuilder().AppendLine(this.Date.ToShortDateString()).Append(this.Date.ToShortTimeString()).ToString(); else return string.Empty; } }  
        public string Name { get; set; }
        public string Description { get; set; }
        public string MembershipProject { get; set; }
        public bool? ContainsResources { get; set; }
        public ClipboardLiveItem.ObjectLevel LevelType { get; private set; }
        public string ImagePath { get; set; }
        public bool? NeedPopUp => needPopUp;
        public Dictionary<string, UIGraphicState> UsedResources { get; private set; }

        /// <summary>
        /// Id is set before Image because the Image setter reads ItemDirectoryInfo, which creates
        /// the archive folder; when imagePath has no file the bundled no_preview image is used and
        /// saved as capture.png if that file doesn't exist.
        /// </summary>
        internal ClipboardArchivedItem(string id, string imagePath, DateTime dateTime, string name, string description, ClipboardLiveItem.ObjectLevel objLevel, Dictionary<string, UIGraphicState> usedResources)
        {
            this.ImagePath = imagePath;
            this.Id = id;
            this.Image = (File.Exists(this.ImagePath) ? Utilities.ReadImage(this.ImagePath) : Properties.Resources.no_preview);
            this.Date = dateTime;
            this.Name = name;
            this.Description = description;
            this.UsedResources = usedResources;
            this.LevelType = objLevel;
            // Derived from the dictionary count, so an empty dictionary gives false; a null
            // usedResources throws NullReferenceException here.
            this.ContainsResources = this.UsedResources.Count > 0;
        }
        /// <summary>
        /// Copies an item for archiving, stamping the current time and an empty description.
        /// </summary>
        internal ClipboardArchivedItem(IClipboardItem iClipboardItem)
        {
            this.ContainsResources = iClipboardItem.ContainsResources;
            this.Date = DateTime.Now;
            this.Description = String.Empty;
            this.Id = iClipboardItem.Id;
            this.ImagePath = iClipboardItem.ImagePath;
            this.Image = (File.Exists(this.ImagePath) ? Utilities.ReadImage(this.ImagePath) : Properties.Resources.no_preview);
            this.Name = iClipboardItem.Name;
            this.MembershipProject = iClipboardItem.MembershipProject;
            this.UsedResources = iClipboardItem.UsedResources;
            this.LevelType = iClipboardItem.LevelType;
            // The final ContainsResources reflects only the resource count, whatever value the
            // source item reported.
            this.ContainsResources = this.UsedResources.Count > 0;
        }

        /// <summary>
        /// Order matters: the XML is written first, then the preview, then the resources.
        /// </summary>
        public void Store(ClipboardLiveItem clipboardLiveItem)
        {
            if (this.ItemDirectoryInfo.Exists)
            {
                var fileName = String.Concat(this.Id, ".xml");
                var fullFileName = Path.Combine(this.ItemDirectoryInfo.FullName, fileName);
                clipboardLiveItem.OwnXml.Save(fullFileName);


                if (File.Exists(this.ImagePath))
                {
                    // The image about to be replaced is disposed first; the copy overwrites any
                    // existing capture.png, and since that file then exists the Image setter below
                    // does not save over it.
                    this.Image.Dispose();

                    var fullImageName = Path.Combine(this.ItemDirectoryInfo.FullName, _CAPTURE);
                    File.Copy(this.ImagePath, fullImageName, true);

                    this.Image = Utilities.ReadImage(fullImageName);
                    // From here on ImagePath and capture.png name the same file inside the archive
                    // folder.
                    this.ImagePath = fullImageName;
                }

                this.ResourcesFromLiveToArchive(clipboardLiveItem);
            }
        }
      
        /// <summary>
        /// Copies each used resource, by its imgRef name, from the live item's resources folder
        /// into this one, overwriting; missing source files are skipped silently, and both
        /// resources folders are created by their getters if absent.
        /// </summary>
        internal void ResourcesFromLiveToArchive(ClipboardLiveItem clipboardLiveItem)
        {
            foreach (var item in UsedResources.Values)
            {
                var resourceFileName = item.imgRef;
                var fullResourceFileName = Path.Combine(ItemResourceDirectoryInfo.FullName, resourceFileName);

                var fullResourceFileNameOrig = String.Format("{0}{1}{2}", clipboardLiveItem.ItemResourceDirectoryInfo.FullName, Path.DirectorySeparatorChar, resourceFileName);

                if (File.Exists(fullResourceFileNameOrig))
                {
                    File.Copy(fullResourceFileNameOrig, fullResourceFileName, true);
                }
            }
        }
        /// <summary>
        /// Copies only the top-level files of sourceDirectory into a subfolder of tempDirectory
        /// with the same name; subfolders are not walked, which is why resources are copied
        /// separately.
        /// </summary>
        internal void Export(string tempDirectory, string sourceDirectory)
        {
            var files = Directory.GetFiles(sourceDirectory, "*.*", SearchOption.TopDirectoryOnly);

            var tmpDirectoryInfo = Directory.CreateDirectory(Path.Combine(tempDirectory, new DirectoryInfo(sourceDirectory).Name));

            foreach(var file in files)
            {
                var fi = new FileInfo(file);
                var trgFileName = Path.Combine(tmpDirectoryInfo.FullName, fi.Name);
                File.Copy(file, trgFileName, true);
            }
            // A null ContainsResources counts as having no resources.
            if(ContainsResources == true)
            {
                ExportResources(tmpDirectoryInfo.FullName);
            }
        }
        /// <summary>
        /// Copies every file in the resources folder, not only those listed in UsedResources, into
        /// a resources subfolder of the export copy.
        /// </summary>
        private void ExportResources(string tmpDirectory)
        {
            var rscTmpDirectoryInfo = Directory.CreateDirectory(Path.Combine(tmpDirectory,"resources"));
            foreach(var file in this.ItemResourceDirectoryInfo.GetFiles())
            {
                    var trgFileName = Path.Combine(rscTmpDirectoryInfo.FullName, file.Name);
                    File.Copy(file.FullName, trgFileName, true);
            }

        }
    }
}
