/*
 * Represents a clipboard entry in the live clipboard folder,
 * ClipboardManager._LiveClipboardsDirectory/<Id>, holding its XML, a capture.png preview and a
 * resources subfolder. The plain constructor only records data: Image stays null, and ImageLittle
 * returns null, until Store saves the XML, copies the preview into the folder and loads it. The
 * constructor taking an archived item runs Store and then copies the archived resource files, so
 * archive copies overwrite any that StoreResources pulled from the current project.
 * ContainsResources is read from the XML on first use and cached. ImageLittle scales the preview
 * into a 140x100 box and overlays a search icon when the original was at least that big.
 */
namespace LordaLix.Clipboard
{
    using commComponents;
    using Utils;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Xml;

    internal class ClipboardLiveItem : IClipboardItem
    {
        /// <summary>
        /// Preview file name inside the live item folder, used by Store as the copy target.
        /// </summary>
        private const string _CAPTURE = "capture.png";

        private DirectoryInfo _itemDirectoryInfo;
        private DirectoryInfo _itemResourceDirectoryInfo;
        private Image _image;
        /// <summary>
        /// Null until ContainsResources is first read, then cached for the item's lifetime.
        /// </summary>
        private bool? _containsResources;
        private bool? needPopUp;

        public string Id { get; }
        public DirectoryInfo ItemDirectoryInfo
        {
            get
            {
                // Created on first read, so Store's Exists check normally passes; Id must already
                // be set, since Path.Combine throws on null.
                if (_itemDirectoryInfo == null)
                {
                    this._itemDirectoryInfo = new DirectoryInfo(Path.Combine(ClipboardManager._LiveClipboardsDirectory.FullName, this.Id));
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
                    // Reading this also creates the item folder through ItemDirectoryInfo.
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
        public string ImagePath { get; set; }
        public Image Image
        {
            get { return _image; }
            // Private, so only Store assigns the image. It saves the image to ImagePath only when
            // no file exists there; any save failure, including a null or unwritable ImagePath, is
            // swallowed and the in-memory image is kept.
            private set
            {
                _image = value;

                if (!File.Exists(ImagePath))
                {

                    try
                    {
                        this._image.Save(ImagePath);

                    } catch { }
                }
            }
        }
        public Image ImageLittle 
        { 
            get
            {
                if(Image != null)
                {
                    Image _image = this.Image;
                    Size newSize;

                    // Same 140x100 fit as the archived item. Example: 100x200 gives height 2 and
                    // width about 0.71, so the else branch divides by 2 for 50x100 and NeedPopUp
                    // becomes true.
                    double aspectHeight = _image.Height / (double)100;
                    double aspectWidth = _image.Width / (double)140;

                    if (aspectHeight < aspectWidth)
                    {
                        newSize = new Size((int)Math.Round(_image.Width / aspectWidth), (int)Math.Round(_image.Height / aspectWidth));
                        needPopUp = !(aspectWidth < 1);
                    }
                    else
                    {
                        newSize = new Size((int)Math.Round(_image.Width / aspectHeight), (int)Math.Round(_image.Height / aspectHeight));
                        needPopUp = !(aspectHeight < 1);
                    }

                    // The scaled copy is a new bitmap, so the overlay below never marks the stored
                    // Image.
                    _image = new Bitmap(_image, newSize);
                   

                    // Only images that reached or exceeded the box on their limiting side get the
                    // icon; an image exactly at the box keeps its size and still gets it.
                    if (needPopUp == true)
                    {
                        this.GetCopositeImage(ref _image);
                    }
    
                    return _image;
                }
                return null;
                
            }
        }
        /// <summary>
        /// Draws the Search_16x resource at (2,2) onto the given image in place; the reference
        /// itself is not replaced.
        /// </summary>
        private void GetCopositeImage(ref Image image)
        {
            using (Graphics gr = Graphics.FromImage(image))
            {
                gr.DrawImage(Properties.Resources.Search_16x, new Point(2, 2));
                gr.Save();
            }
        }
        public string Name { get; }
        public string MembershipProject { get; set; }
        public XmlDocument OwnXml { get; }
        public bool? ContainsResources
        {
            get
            {
                if (!this._containsResources.HasValue)
                {
                    // True when the XML holds at least one Resources element anywhere in the
                    // document; a null OwnXml throws here.
                    this._containsResources = this.OwnXml.GetElementsByTagName("Resources").Count > 0;
                }
                return this._containsResources;
            }
        }
        public ClipboardLiveItem.ObjectLevel LevelType { get; private set; }
        public bool? NeedPopUp => needPopUp;
        public Dictionary<string, UIGraphicState> UsedResources { get; private set; }

        /// <summary>
        /// Records data only; nothing is written and Image stays null until Store runs.
        /// </summary>
        internal ClipboardLiveItem(string id, string name, string imagePath, XmlDocument ownXml, ClipboardLiveItem.ObjectLevel objType, Dictionary<string, UIGraphicState> resources, string project)
        {
            this.ImagePath = imagePath;
            this.Id = id;
            this.Name = name;
            this.OwnXml = ownXml;
            this.MembershipProject = project;
            this.LevelType = objType;
            this.UsedResources = resources;
        }
        /// <summary>
        /// MembershipProject is left null rather than taken from the archive. Id and OwnXml are set
        /// before Store because it writes &lt;Id&gt;.xml from OwnXml, and Store(false) leaves the
        /// archive's image file in place.
        /// </summary>
        internal ClipboardLiveItem(ClipboardArchivedItem clipboardArchiveItem, XmlDocument ownXml)
        {

            this.ImagePath = clipboardArchiveItem.ImagePath;
            this.Id = clipboardArchiveItem.Id;
            this.MembershipProject = default;
            this.Name = clipboardArchiveItem.Name;
            this.LevelType = clipboardArchiveItem.LevelType;
            this.OwnXml = ownXml;
            this.UsedResources = clipboardArchiveItem.UsedResources;
            this.Store(false);
            this.DataFromArchiveToLive(clipboardArchiveItem);
        }

        // Methods
        public void Store(bool delete_old)
        {
            // When delete_old is true the source image is removed after a successful copy, so the
            // preview moves instead of being duplicated.
            if (this.ItemDirectoryInfo.Exists)
            {
                var fileName = String.Concat(this.Id, ".xml");
                var fullFileName = Path.Combine(this.ItemDirectoryInfo.FullName, fileName);
                this.OwnXml.Save(fullFileName);

                if (File.Exists(this.ImagePath))
                {
                    if(Image != null)
                    {
                        // Null on the first Store of an item built by the plain constructor, hence
                        // the check before disposing.
                        this.Image.Dispose();
                    }

                    var fullImageName = Path.Combine(this.ItemDirectoryInfo.FullName, _CAPTURE);
                    
                    try
                    {
                        // The target is cleared first because File.Copy below runs without
                        // overwrite; if this deletion fails the copy throws, copied stays false
                        // and ImagePath keeps pointing at the source.
                        if (File.Exists(fullImageName))
                        {
                            File.Delete(fullImageName);
                        }
                    }
                    catch { }

                    bool copied = false;
                    try
                    {
                        File.Copy(this.ImagePath, fullImageName);
                        copied = true;
                    }
                    catch { }

                    try
                    {
                        // The source is removed only after a confirmed copy, so a failed copy
                        // never loses the preview.
                        if (delete_old && copied)
                        {
                            File.Delete(this.ImagePath);
                        }
                    }
                    catch { }

                    // ImagePath is updated to the copy, when it succeeded, before Image is set, so
                    // the setter checks that file, finds it present and does not save over it.
                    if (copied)
                    {
                        this.ImagePath = fullImageName;
                    }
                    this.Image = Utilities.ReadImage(this.ImagePath);
                }
                else
                {
                    // No source image: the bundled placeholder is used, and the setter tries to
                    // write it to ImagePath, ignoring failures.
                    this.Image = Properties.Resources.no_preview;
                }

                this.StoreResources();
            }
        }
        /// <summary>
        /// Copies each used resource, by imgRef, from the currently loaded project directory into
        /// this item's resources folder, overwriting; absent source files are skipped silently.
        /// </summary>
        internal void StoreResources()
        {
            foreach(var item in UsedResources.Values)
            {
                var resourceFileName = item.imgRef;
                var fullResourceFileName = Path.Combine(ItemResourceDirectoryInfo.FullName, resourceFileName);

                var fullResourceFileNameOrig = String.Format("{0}{1}{2}", ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, Path.DirectorySeparatorChar, resourceFileName);

                if (File.Exists(fullResourceFileNameOrig))
                {
                    File.Copy(fullResourceFileNameOrig, fullResourceFileName, true);
                }
            }
        }

        /// <summary>
        /// Copies each used resource from the archived item's resources folder, creating that
        /// folder if absent, into this one, overwriting; missing sources are skipped. Run after
        /// Store in the archive constructor, so archive copies win over project copies.
        /// </summary>
        internal void DataFromArchiveToLive(ClipboardArchivedItem clipboardArchivedItem)
        {
            foreach(var item in clipboardArchivedItem.UsedResources.Values)
            {
                var resourceFile = item.imgRef;
                var resourceSourceFileName = Path.Combine(clipboardArchivedItem.ItemResourceDirectoryInfo.FullName, resourceFile);
                var resourceTargetFileName = Path.Combine(ItemResourceDirectoryInfo.FullName, resourceFile);


                if (File.Exists(resourceSourceFileName))
                {
                    File.Copy(resourceSourceFileName, resourceTargetFileName, true);
                }
            }
        }

        /// <summary>
        /// Level of the copied object, carried unchanged between live and archived items through
        /// LevelType.
        /// </summary>
        public enum ObjectLevel
        {
            FUNCTION,
            PAGE,
            OBJECT
        }
    }
}
