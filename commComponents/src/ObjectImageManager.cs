/*
 * Shows a list of UIGraphicState entries as thumbnails in a modal dialog, and provides two
 * property-grid type editors that open either that dialog or the shared commonDefs.image_editor.
 * The editors pass clones of the incoming states to the dialog through PopulateList and, after OK,
 * read them back with GetEditedList. Double-clicking a thumbnail opens the image editor on that
 * entry and redraws its thumbnail after OK. Thumbnails are built either from an image file
 * relative to the current project directory (SVG or raster) or from the IconSet resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using ComponentOwl.BetterListView; 
using System.Drawing.Imaging;
using System.Windows.Input;

using Svg;
using Utils;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;

namespace commComponents
{
    /// <summary>
    /// Modal picker whose result is only meaningful when ShowDialog returns OK, which only the OK
    /// button sets.
    /// </summary>
    public class ObjectImageManager : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button annullaButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows. Forms.Label label1;
        /// <summary>
        /// Each item's Tag holds its UIGraphicState and its Key holds its position in the list
        /// given to PopulateList.
        /// </summary>
        private BetterListView listView1;
        private BetterListViewColumnHeader betterListViewColumnHeader1;

        public ObjectImageManager()
        {
            this.InitializeComponent();
            this.listView1.ColorGridLines = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Clears the list, then adds one item per state. The item's image may be null, and its Tag
        /// is the state object itself, so later edits to that object are what GetEditedList
        /// returns.
        /// </summary>
        public void PopulateList(List<UIGraphicState> l)
        {
            listView1.Items.Clear();
            imageList1.Images.Clear();
            for (int i = 0; i < l.Count; i++)
            {
                UIGraphicState gs = l[i];
                BetterListViewItem item = new BetterListViewItem(GetBitmapForState(gs), gs.label);
                item.Key = i.ToString();
                item.Tag = gs;
                listView1.Items.Add(item);
            }
            // Sets the single column to the list width minus 5 pixels; listView1_SizeChanged
            // repeats this whenever the list is resized.
            listView1.Columns[0].Width = listView1.Width - 5;
        }

        /// <summary>
        /// Returns the Tag objects in current item order. These are the same instances passed to
        /// PopulateList, including any changed through the double-click editor.
        /// </summary>
        public List<UIGraphicState> GetEditedList()
        {
            List<UIGraphicState> obj_graphs = new List<UIGraphicState>();
            foreach (BetterListViewItem item in listView1.Items)
            {
                obj_graphs.Add((UIGraphicState)item.Tag);
            }
            return obj_graphs;
        }

        /// <summary>
        /// Returns null when imgRef is empty, when a custom file does not exist, when a resource is
        /// not found, or when loading a resource throws. Custom images are read from
        /// curr_project_dir joined with imgRef.
        /// </summary>
        private Bitmap GetBitmapForState(UIGraphicState s)
        {
            if (s.imgRef != "") {
                if (s.hasCustomImg) {
                    string full_img_path = commonDefs.curr_project_dir + Path.DirectorySeparatorChar + s.imgRef;
                    Bitmap bmp = null;
                    if (File.Exists(full_img_path)) {
                        // Names ending in "svg" are rendered as vector images, and every other
                        // file goes through the raster branch below.
                        if (s.imgRef.EndsWith("svg")) {
                            SvgDocument svg = SvgDocument.Open(full_img_path);
                            if (svg.Height > imageList1.ImageSize.Height) {
                                svg.Width = (int)(svg.Width / svg.Height * imageList1.ImageSize.Height);
                                svg.Height = imageList1.ImageSize.Height;
                            }
                            // The SVG is drawn at 64×64, which matches the list's 64×64 tile size.
                            svg.Width = 64; svg.Height = 64;
                            bmp = svg.Draw();
                        }
                        else {
                            bmp = new Bitmap(Utilities.ReadImage(full_img_path));
                            // Keeps the aspect ratio with the longer side at 64. For 200×100,
                            // height becomes 100/200*64 = 32 and width 64. For 100×300, width
                            // becomes 21.33, which is cut to 21, with height 64. A square image
                            // takes the else branch and becomes 64×64. Math.Max keeps a very thin
                            // side at 1 pixel at least, so 1000×5 gives 0.32, raised to 1.
                            double width = bmp.Width, height = bmp.Height;
                            if (width > height) {
                                height = height / width * 64;
                                height = Math.Max(1, height);
                                width = 64;
                            }
                            else {
                                width = width / height * 64;
                                width = Math.Max(1, width);
                                height = 64;
                            }
                            // Draws the source into a new bitmap of the computed size using
                            // bicubic interpolation. That scaled copy becomes the returned image.
                            Bitmap z = new Bitmap((int)width, (int)height);
                            using (Graphics gx = Graphics.FromImage(z)) {
                                gx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                gx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                gx.DrawImage(bmp, 0, 0, (int)width, (int)height);
                            }
                            bmp = z;
                        }
                    }
                    return bmp;
                }
                else {
                    try { 
                        // Without a custom image, imgRef is a resource name in IconSet whose data
                        // is read as SVG bytes. Any exception during lookup, cast or parse returns
                        // null.
                        object img_data = Resources.IconSet.ResourceManager.GetObject(s.imgRef);
                        if (img_data != null) {
                            SvgDocument svg = SvgDocument.Open<SvgDocument>(new MemoryStream((byte[])img_data));
                            if (svg.Height > imageList1.ImageSize.Height) {
                                svg.Width = (int)(svg.Width / svg.Height * imageList1.ImageSize.Height);
                                svg.Height = imageList1.ImageSize.Height;
                            }
                            svg.Width = 64; svg.Height = 64;
                            return svg.Draw();
                        }
                        else {
                            return null;
                        }
                    }
                    catch (Exception) { return null; }
                }
            }
            else { 
                return null;
            }
        }

        /// <summary>
        /// Only this handler sets DialogResult.OK, which is what the editors check before using
        /// GetEditedList.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return Cancel, so callers keep
        /// their original value.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Acts only when the item under the cursor is the first selected item. It passes the Tag
        /// state itself, not a copy, to the image editor and, after OK, rebuilds the thumbnail from
        /// that same object. Both branches do the same work; the first runs it through Invoke when
        /// the editor reports InvokeRequired.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (listView1.SelectedItems.Count > 0) { 
                BetterListViewItem obj = listView1.GetItemAt(e.Location.X, e.Location.Y);
                if (obj == listView1.SelectedItems[0]) {
                    UIGraphicState s = (UIGraphicState)obj.Tag;
                    if (commonDefs.image_editor.InvokeRequired)
                        commonDefs.image_editor.Invoke((MethodInvoker)(() => {
                            commonDefs.image_editor.SetStateRef(s);
                            if (commonDefs.image_editor.ShowDialog() == DialogResult.OK) { 
                                Bitmap bmp = GetBitmapForState(s);
                                obj.Image = bmp;
                                listView1.Update();
                            }
                        }));
                    else {
                        commonDefs.image_editor.SetStateRef(s);
                        if (commonDefs.image_editor.ShowDialog() == DialogResult.OK) { 
                            Bitmap bmp = GetBitmapForState(s);
                            obj.Image = bmp;
                            listView1.Update();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the single column filling the list's width.
        /// </summary>
        private void listView1_SizeChanged(object sender, EventArgs e)
        {
            listView1.Columns[0].Width = listView1.Width - 5;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectImageManager));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.annullaButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listView1 = new BetterListView();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // annullaButton
            // 
            resources.ApplyResources(this.annullaButton, "annullaButton");
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.UseVisualStyleBackColor = true;
            this.annullaButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.BackColor = System.Drawing.Color.DimGray;
            this.listView1.BackgroundImage = global::commComponents.Properties.Resources.Transparency200b;
            this.listView1.BackgroundImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.listView1.BackgroundImageOpacity = ((byte)(64));
            this.listView1.Columns.Add((ComponentOwl.BetterListView.BetterListViewColumnHeader)(resources.GetObject("listView1.Columns")));

            this.listView1.ForeColorItems = System.Drawing.Color.White;
            this.listView1.GroupHeaderBehavior = ((ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior)(12));
            this.listView1.Name = "listView1";
            this.listView1.TileSize = new System.Drawing.Size(64, 64);
            this.listView1.SizeChanged += new System.EventHandler(this.listView1_SizeChanged);
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // ObjectImageManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.annullaButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectImageManager";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Modal property-grid editor for a List&lt;UIGraphicState&gt; value. It also handles the case
    /// where several selected objects share the property.
    /// </summary>
    public class ObjImageEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // A null value, or one whose runtime type is named MultiMergeCollection, is handled by
            // the reflection branch further down.
            if (value != null && value.GetType().Name.ToString() != "MultiMergeCollection")
            {
                List<UIGraphicState> graphics = (List<UIGraphicState>)value;
                // With exactly one entry, the shared image editor edits a clone and, after OK, the
                // value becomes a new one-element list holding refState. With zero or several
                // entries, the list dialog is used instead.
                if (graphics.Count == 1) {
                    UIGraphicState gs = graphics[0];
                    commonDefs.image_editor.SetStateRef(gs.Clone());
                    if (commonDefs.image_editor.ShowDialog() == DialogResult.OK) {
                        value = new List<UIGraphicState>() { commonDefs.image_editor.refState };
                    }
                }
                else {
                    ObjectImageManager mgr = new ObjectImageManager();
                    mgr.StartPosition = FormStartPosition.CenterScreen;
                    List<UIGraphicState> obj_gs = new List<UIGraphicState>();
                    foreach (UIGraphicState gs in graphics) obj_gs.Add(gs.Clone());
                    mgr.PopulateList(obj_gs);
                    if (mgr.ShowDialog() == DialogResult.OK) {
                        // edit i objects nelle liste
                        value = mgr.GetEditedList();
                    }
                }
            }
            else { // multi objects
                // Reads the OwnerGrid property from the provider through reflection to reach the
                // PropertyGrid, then takes the list from the first selected object's "Graphic"
                // property, using an empty list if that property is null.
                PropertyGrid propertyGrid = (PropertyGrid)provider.GetType()
                    .GetProperty("OwnerGrid", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                    .GetValue(provider, null);

                object selectedObj = propertyGrid.SelectedObject;

                List<UIGraphicState> obj_graphs = new List<UIGraphicState>();
                object graphics = selectedObj.GetType().GetProperty("Graphic").GetValue(selectedObj, null);
                if (graphics != null)
                { 
                    obj_graphs = (List<UIGraphicState>)graphics;
                }

                ObjectImageManager mgr = new ObjectImageManager();
                List<UIGraphicState> obj_gs = new List<UIGraphicState>();
                foreach (UIGraphicState gs in obj_graphs) obj_gs.Add(gs.Clone());
                mgr.PopulateList(obj_gs);
                // On cancel, returns the incoming value unchanged and leaves all selected objects
                // untouched.
                if (mgr.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    // edit i objects nelle liste
                    value = mgr.GetEditedList();
                }
                else return value;

                ICollection selectedObjects = propertyGrid.SelectedObjects;

                foreach (Object obj in selectedObjects)
                {
                    // Calls the Graphic setter on every selected object with the same list
                    // instance, so after this loop they all share one list.
                    obj.GetType().GetMethod("set_Graphic").Invoke(obj, new object[] { value });
                }

            }

            return value;
        }
    }

    /// <summary>
    /// Modal editor for a single UIGraphicState. It edits a clone and returns refState after OK, or
    /// the original value otherwise.
    /// </summary>
    public class SingleObjImageEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            UIGraphicState graph = (UIGraphicState)value;
            commonDefs.image_editor.SetStateRef(graph.Clone());
            if (commonDefs.image_editor.ShowDialog() == DialogResult.OK)
            {
                value = commonDefs.image_editor.refState;
            }
            return value;
        }
    }
}
