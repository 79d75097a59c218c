/*
 * Renders SVG icon resources into a shared, sorted library of 64x64 list items, and shows them in
 * a tile list form where the user picks one. LoadImageLibrarySeparateThread starts the loader on a
 * background thread, once per process. The form constructor waits for that thread if it is still
 * running, then adds a copy of each library item to its list view. Clicking the item that is
 * already selected stores its image and key in selected_image and closes the form with
 * DialogResult.OK.
 */
using ComponentOwl.BetterListView;
using Zenbeto.HappyHome20;
using Svg;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace sysComponents
{
    public class SmartPlateIconSelector : Form
    {
        #region Fields

        /// <summary>
        /// Set only when a click lands on the selected item; until then it stays null.
        /// </summary>
        public SelectedImage selected_image;
        /// <summary>
        /// Keyed by the integer value of SmartPlateStandardIconEnum, so the list shows icons in
        /// enum order; shared by every form instance.
        /// </summary>
        public static SortedDictionary<Int32, BetterListViewItem> imageLibrary;
        /// <summary>
        /// Assigned once and never cleared, so LoadImageLibrarySeparateThread starts the loader at
        /// most once.
        /// </summary>
        public static Thread thloader;

        #endregion

        #region Constructors

        public SmartPlateIconSelector()
        {
            InitializeComponent();

            this.CreateControl();

            if (!this.IsHandleCreated)
                this.CreateHandle();

            // Waits for the loader so imageLibrary is fully built before it is read here.
            if (thloader != null && thloader.IsAlive)
                thloader.Join();

            drawImageLibrary();
        }

        #endregion

        #region Methods

        public static void LoadImageLibrarySeparateThread()
        {
            if (thloader == null)
            {
                thloader = new Thread(LoadImageLibrary);
                // Gives the loader the caller's cultures instead of the thread defaults.
                thloader.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                thloader.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thloader.Name = "T_LoadImageLibrary";
                thloader.Start();
            }
        }
        public static void LoadImageLibrary()
        {
            // Reads at most 2185 resource entries; any beyond that are ignored.
            Int32 capYet = 2185;
            var imageSet = Resources.SmartPlateIconSet.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true);
            var idEnum = imageSet.GetEnumerator();
            var enumList = new List<DictionaryEntry>();

            for (Int32 i = 0; idEnum.MoveNext() && i < capYet; i++)
            {
                enumList.Add(idEnum.Entry);
            }

            var resDict = new ConcurrentDictionary<int, BetterListViewItem>();
            imageLibrary = new SortedDictionary<int, BetterListViewItem>();
            // A blank placeholder is added first, and TryAdd keeps it even if a resource parses to
            // the same enum value.
            BetterListViewItem noIcon = new BetterListViewItem(new Bitmap(64, 64), "No icon");
            noIcon.ForeColor = System.Drawing.Color.Black;
            string noIconKey = SmartPlateStandardIconEnum.E_ICON_NO_ICON.ToString();
            noIcon.Key = noIconKey;
            noIcon.Name = noIconKey;
            noIcon.Tag = noIconKey;
            resDict.TryAdd((int)SmartPlateStandardIconEnum.E_ICON_NO_ICON, noIcon);
            foreach (var ie in enumList)
            {
                // A null key ends the whole load before the copy into imageLibrary, which then
                // stays empty.
                if (ie.Key == null)
                    return;
                var key = ie.Key.ToString();
                try
                {
                    var stream = new MemoryStream((Byte[])ie.Value);
                    var svgDocument = SvgDocument.Open<SvgDocument>(stream);

                    stream.Close();

                    svgDocument.Width = new SvgUnit(64);
                    svgDocument.Height = new SvgUnit(64);

                    // The display text drops the prefix and replaces underscores, e.g.
                    // "E_ICON_LIGHT_ON" becomes "LIGHT ON".
                    BetterListViewItem lvi = new BetterListViewItem(svgDocument.Draw(), key.Replace("E_ICON_", "").Replace("_", " "));
                    lvi.ForeColor = System.Drawing.Color.Black;
                    lvi.Key = key;
                    lvi.Name = key;
                    lvi.Tag = key;
                    // Enum.Parse throws for a key that is not an enum member, and a non-byte[]
                    // value fails the cast above; the catch skips that resource.
                    int iEnum = (int)(SmartPlateStandardIconEnum)Enum.Parse(typeof(SmartPlateStandardIconEnum), key);
                    resDict.TryAdd(iEnum, lvi);
                }
                catch { }
            }
            // Copies the collected items into the sorted dictionary, skipping keys it already
            // holds.
            foreach (var item in resDict)
            {
                var lve = item.Value;
                if (!imageLibrary.ContainsKey(item.Key))
                    imageLibrary.Add(item.Key, lve);
            }
        }
        private void drawImageLibrary()
        {
            listView1.BeginUpdate();
            try
            {
                foreach (var item in imageLibrary)
                {
                    // Adds clones rather than the shared library items, so each form gets its own
                    // item objects.
                    var lvItem = (BetterListViewItem)item.Value.Clone();
                    listView1.Items.Add(lvItem);
                }
            }
            catch { }
            listView1.EndUpdate();
        }

        private void selecteImage()
        {
            if (listView1.SelectedItems.Count > 0)
            {
                var lve = listView1.SelectedItems[0];
                // The key is the enum member name, not its integer value.
                selected_image = new SelectedImage(lve.Image, lve.Key.ToString());
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            // verifica anche che l'utente non abbia cliccato in qualche punto a caso all'interno della lista.
            if (listView1.SelectedItems.Count > 0)
            {
                // Compares the item under the cursor with the selection, so a click on empty space
                // does not close the dialog.
                if (listView1.GetItemAt(e.Location.X, e.Location.Y) == listView1.SelectedItems[0])
                {
                    selecteImage();
                }
            }
        }
        #endregion Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Attributes

        private System.ComponentModel.IContainer components;
        private BetterListView listView1;
        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartPlateIconSelector));
            this.listView1 = new ComponentOwl.BetterListView.BetterListView();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.BackgroundImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.listView1.BackgroundImageOpacity = ((byte)(64));
            this.listView1.ForeColorItems = System.Drawing.Color.White;
            this.listView1.GroupHeaderBehavior = ((ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior)(((ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior.MoveOnSelectionChanged | ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior.DrawNonVisibleBackground)
            | ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior.AbsolutePositionWhenScrolling)));
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = true;
            this.listView1.TileSize = new System.Drawing.Size(64, 64);
            this.listView1.View = ComponentOwl.BetterListView.BetterListViewView.Tile;
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            // 
            // SmartPlateIconSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.listView1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmartPlateIconSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.ResumeLayout(false);

        }
    }
    /// <summary>
    /// Holds the image and enum-name key that the selector returns.
    /// </summary>
    public class SelectedImage
    {
        #region Private Fields

        private System.Drawing.Image _image;
        private string _imageKey;

        #endregion

        public SelectedImage(System.Drawing.Image img, string key)
        {
            _image = img;
            _imageKey = key;
        }

        #region Public Properties

        public System.Drawing.Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public string ImageKey
        {
            get { return _imageKey; }
            set { _imageKey = value; }
        }
        #endregion
    }
}
