/*
 * Shows a fixed dialog that lists license warnings and errors, one line each with an icon, and
 * offers Yes and No until the first entry is added. Callers add entries through addWarning or
 * addError; the first one hides Yes and relabels No as OK, which still sets DialogResult.No when
 * clicked. Each entry is an ErrorListItem, and the owner-drawn ErrorList draws it with the icon
 * from imageList1 chosen by the item's ImageIndex.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Utils;

namespace commComponents
{
    public class LicenseMessage : System.Windows.Forms.Form
    {

        #region Form
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button noBtn;
        private System.Windows.Forms.Button yesBtn;

        /// <summary>
        /// Set by the first entry of either kind and never cleared.
        /// </summary>
        private bool error = false;
        private commComponents.LicenseMessage.ErrorList list;

        public LicenseMessage()
        {
            // The list must exist before InitializeComponent, because LicenseMessage_SizeChanged
            // dereferences it on any resize.
            list = new LicenseMessage.ErrorList();

            InitializeComponent();

            // Arial Unicode MS is used when installed, at the current size; the list then takes
            // this font family at 10.5 points.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS")) {
                Font = new
                Font("Arial Unicode MS", Font.Size);
            }
            Utilities.UpdateFont(this);

            // The list draws its icons from this image list, where index 0 holds Error.ico and
            // index 1 holds Warning.ico.
            list.imageList = imageList1;
            list.Location = new System.Drawing.Point(15, 15);
            list.Size = new Size(890, 270);
            list.Font = new System.Drawing.Font(this.Font.FontFamily.Name, 10.5f);
            list.HorizontalScrollbar = true;
            this.Controls.Add(list);
            this.Text = "Warning!";
        }
        public void addWarning(string text)
        {
            // Index 1 picks the warning icon.
            list.Items.Add(new ErrorListItem(text, 1));
            // Only the first entry switches the buttons; later calls just add lines.
            if (error == false)
            {
                error = true;
                this.yesBtn.Visible = false;
                this.noBtn.Text = "OK";
            }
        }

        public void addError(string text)
        {
            // Index 0 picks the error icon; apart from that this matches addWarning.
            list.Items.Add(new ErrorListItem(text, 0));
            if (error == false)
            {
                error = true;
                this.yesBtn.Visible = false;
                this.noBtn.Text = "OK";
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseMessage));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.noBtn = new System.Windows.Forms.Button();
            this.yesBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Error.ico");
            this.imageList1.Images.SetKeyName(1, "Warning.ico");
            // 
            // noBtn
            // 
            resources.ApplyResources(this.noBtn, "noBtn");
            this.noBtn.Name = "noBtn";
            this.noBtn.UseVisualStyleBackColor = true;
            this.noBtn.Click += new System.EventHandler(this.noBtn_Click);
            // 
            // yesBtn
            // 
            resources.ApplyResources(this.yesBtn, "yesBtn");
            this.yesBtn.Name = "yesBtn";
            this.yesBtn.UseVisualStyleBackColor = true;
            this.yesBtn.Click += new System.EventHandler(this.yesBtn_Click);
            // 
            // LicenseMessage
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.yesBtn);
            this.Controls.Add(this.noBtn);
            this.Name = "LicenseMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeChanged += new System.EventHandler(this.LicenseMessage_SizeChanged);
            this.ResumeLayout(false);

        }

        private void LicenseMessage_SizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the list 40 pixels narrower and 100 pixels shorter than the form whenever the
            // form is resized.
            list.Width = this.Width - 40;
            list.Height = this.Height - 100;
        }
        private void yesBtn_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void noBtn_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }
        #endregion

        #region Class errorList
        /// <summary>
        /// One list row: a message and an image index, where -1 means no icon.
        /// </summary>
        private class ErrorListItem
        {
            private string _myText;
            private int _myImageIndex;

            public string Text
            {
                get { return _myText; }
                set { _myText = value; }
            }

            public int ImageIndex
            {
                get { return _myImageIndex; }
                set { _myImageIndex = value; }
            }
            public ErrorListItem(string text, int index)
            {
                _myText = text;
                _myImageIndex = index;
            }

            public ErrorListItem(string text) : this(text, -1) { }
            public ErrorListItem() : this("") { }
            /// <summary>
            /// The catch path in OnDrawItem draws ToString, so returning the text keeps the message
            /// visible there.
            /// </summary>
            public override string ToString()
            {
                return _myText;
            }
        }

        private class ErrorList : ListBox
        {
            private System.Windows.Forms.ImageList _myImageList;
            public System.Windows.Forms.ImageList imageList
            {
                get { return _myImageList; }
                set { _myImageList = value; }
            }
            public ErrorList()
                : base()
            {
                // Fixed owner drawing with 20-pixel rows, so OnDrawItem paints every row.
                this.DrawMode = DrawMode.OwnerDrawFixed;
                this.ItemHeight = 20;
            }


            protected override void OnDrawItem(DrawItemEventArgs e)
            {

                e.DrawBackground();
                commComponents.LicenseMessage.ErrorListItem item;
                Rectangle itemRectangle;
                Size imageSize;

                itemRectangle = e.Bounds;
                imageSize = _myImageList.ImageSize;
                using (SolidBrush sb = new SolidBrush(e.ForeColor))
                {
                    try
                    {
                        if (e.Index != -1)
                        {
                            item = (ErrorListItem)this.Items[e.Index];
                            if (item.ImageIndex != -1)
                            {
                                imageList.Draw(e.Graphics, itemRectangle.Left, itemRectangle.Top, item.ImageIndex);
                                // The text starts after the icon's width, level with the top of
                                // the row.
                                e.Graphics.DrawString(item.Text, e.Font, sb, itemRectangle.Left + imageSize.Width, itemRectangle.Top);
                            }
                            else
                            {
                                e.Graphics.DrawString(item.Text, e.Font, sb, itemRectangle.Left, itemRectangle.Top);
                            }
                        }
                    }
                    catch
                    {
                        // If drawing fails, for example when an item is not an ErrorListItem, the
                        // row falls back to plain ToString text; an index of -1 draws the list's
                        // own Text.
                        if (e.Index != -1)
                        {
                            e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, sb, itemRectangle.Left, itemRectangle.Top);
                        }
                        else
                        {
                            e.Graphics.DrawString(this.Text, e.Font, sb, itemRectangle.Left, itemRectangle.Top);
                        }
                    }
                }
                base.OnDrawItem(e);
            }
        }
        #endregion


    }

}
