/*
 * Shows a yes/no confirmation dialog that lists warning and error lines, each with an icon, in an
 * owner-drawn list box. Callers add lines with setStartMessage, addWarning and addError before
 * showing it. The first error hides Yes and relabels No as OK, leaving No as the only result.
 * Either button closes the form with its DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Utils;

namespace commComponents
{
	public class PrivilegesMessage : Form
	{
		private ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private Button noBtn;
		private Button yesBtn;
		private Label testo;
        /// <summary>
        /// Set by the first addError, so the button change is made once.
        /// </summary>
        private bool error;
        /// <summary>
        /// Created in code rather than by the designer; its size follows the form through the
        /// SizeChanged handler.
        /// </summary>
        ErrorList list;

		public PrivilegesMessage ()
		{
            // Created before InitializeComponent, because applying the form's resources can raise
            // SizeChanged, and that handler resizes list.
            list = new ErrorList();
			InitializeComponent();
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS")) this.Font = new Font("Arial Unicode MS", this.Font.Size);
            Utilities.UpdateFont(this);
            list.imageList = imageList1;
            list.Location = new Point(15, 15);
            list.Size = new Size(480, 250);
            // Same font family as the form at a fixed 10.5 points.
            list.Font = new Font(this.Font.FontFamily.Name, 10.5f);
			list.HorizontalScrollbar = true;
			this.Controls.Add(list);
            testo.Text = commComponents.Resources.strings.Mess_Continue;
			this.Text = "Warning!";
        }

		public void setStartMessage(bool isUser, string name)
		{
			if (isUser)
			{
				// Adds a header line naming the user or group, ending in a colon, with the warning
				// icon.
				addWarning(commComponents.Resources.strings.Mess_Text_User + " " + name + ":");
			}
			else
			{
				addWarning(commComponents.Resources.strings.Mess_Text_Group + " " + name + ":");
            }
        }


        public void addWarning(string text)
        {
            // Image index 1 is Warning.ico and index 0 is Error.ico in imageList1.
            list.Items.Add(new ErrorListItem(text, 1));
        }
        public void addError(string text)
        {
            list.Items.Add(new ErrorListItem(text, 0));
			if (!error)
			{
				error = true;
                yesBtn.Visible = false;
                noBtn.Text = "OK";
			}
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrivilegesMessage));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.noBtn = new System.Windows.Forms.Button();
			this.yesBtn = new System.Windows.Forms.Button();
			this.testo = new System.Windows.Forms.Label();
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
			// testo
			// 
			resources.ApplyResources(this.testo, "testo");
			this.testo.Name = "testo";
			// 
			// PrivilegesMessage
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.testo);
			this.Controls.Add(this.yesBtn);
			this.Controls.Add(this.noBtn);
			this.Name = "PrivilegesMessage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeChanged += new System.EventHandler(this.PrivilegesMessage_SizeChanged);
			this.ResumeLayout(false);

		}
		#endregion

		private void PrivilegesMessage_SizeChanged(object sender, EventArgs e)
		{
            // Keeps fixed margins around the list. Example: a form 520 wide and 380 high gives a
            // list of 480 by 250, the size set in the constructor.
            list.Width = this.Width - 40;
            list.Height = this.Height - 130;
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

        #region Control classes
        /// <summary>
        /// Pairs a line of text with an icon index; -1 means no icon. ToString returns the text,
        /// which the list box falls back on when drawing fails.
        /// </summary>
        class ErrorListItem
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
            public override string ToString()
            {
                return _myText;
            }
        }

        class ErrorList : ListBox
        {
            private ImageList _myImageList;

            public ImageList imageList { get { return _myImageList; } set { _myImageList = value; } }

            public ErrorList() : base()
            {
                this.DrawMode = DrawMode.OwnerDrawFixed;
                // Fixed 20-pixel rows are required by OwnerDrawFixed.
                this.ItemHeight = 20;
            }

            /// <summary>
            /// Draws the icon at the row's left and shifts the text right by the icon width; items
            /// without an icon start at the left edge. Any exception inside the try, such as an
            /// item that is not an ErrorListItem, falls back to plain ToString text. The brush is
            /// disposed in finally whichever path runs.
            /// </summary>
            protected override void OnDrawItem(DrawItemEventArgs e)
            {
                e.DrawBackground();

                ErrorListItem item;
                Rectangle rect = e.Bounds;
                Size size = _myImageList.ImageSize;
                SolidBrush brush = new SolidBrush(e.ForeColor);

                try
                {
                    if (e.Index != -1)
                    {
                        item = (ErrorListItem)this.Items[e.Index];

                        if (item.ImageIndex != -1)
                        {
                            this.imageList.Draw(e.Graphics, rect.Left, rect.Top, item.ImageIndex);
                            e.Graphics.DrawString(item.Text, e.Font, brush, rect.Left + size.Width, rect.Top);
                        }
                        else
                        {
                            e.Graphics.DrawString(item.Text, e.Font, brush, rect.Left, rect.Top);
                        }
                    }
                }
                catch
                {
                    if (e.Index != -1)
                    {
                        e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, brush, rect.Left, rect.Top);
                    }
                    else
                    {
                        e.Graphics.DrawString(this.Text, e.Font, brush, rect.Left, rect.Top);
                    }
                }
                finally
                {
                    if (brush != null) { brush.Dispose(); }
                }

                base.OnDrawItem(e);
            }
        }
        #endregion
    }
}
