/*
 * User control that pairs an owner-drawn list of CustomFontStyle items with a type-ahead text box.
 * InitializeFontStyles fills the list and selects the first entry. Each selection change copies
 * the name into the text box unless the user is typing there, and raises SelectedFontStyleChanged
 * with the inner ListBox as sender. A letter or digit pressed in the list moves focus to the text
 * box, and its text then selects and scrolls to the first style name that starts with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace CustomFontDialog
{
    public partial class StyleList : UserControl
    {
       /// <summary>
       /// Native call used only by txtStyle_TextChanged, which sends a message to the list's window
       /// after a type-ahead match.
       /// </summary>
       [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private extern static IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);

        public event EventHandler SelectedFontStyleChanged;

        public StyleList()
        {
            InitializeComponent();
            lstStyle.SelectedIndexChanged += new EventHandler(lstStyle_SelectedIndexChanged);
        }




        #region Public Methods

        /// <summary>
        /// f_style must be non-null and hold at least one entry, because setting SelectedIndex to 0
        /// on an empty list throws. Clear resets the selection, so selecting index 0 always changes
        /// it and raises SelectedFontStyleChanged.
        /// </summary>
        public void InitializeFontStyles(List<CustomFontStyle> f_style)
        {
            this.lstStyle.Items.Clear();

            foreach (CustomFontStyle fs in f_style)
            {
                
                this.lstStyle.Items.Add( fs );
            }

            this.lstStyle.SelectedIndex = 0;
        }

        public CustomFontStyle SelectedStyle
        {
            get
            {
                if (lstStyle.SelectedItem != null)
                    return (CustomFontStyle)lstStyle.SelectedItem;
                else
                    return null;
            }

            // A style whose name matches none of the items gives index -1, which clears the
            // selection.
            set
            {
                if (value == null)
                    lstStyle.ClearSelected();
                else
                    

                    lstStyle.SelectedIndex = IndexOf(value);
            }
        }

        /// <summary>
        /// Names are matched ignoring case. The first matching item is selected, and no match
        /// leaves the current selection as it is.
        /// </summary>
        public void SetStyle(string name)
        {

            for (int i = 0; i <= lstStyle.Items.Count - 1; i++)
            {
                if (string.Compare(((CustomFontStyle)lstStyle.Items[i]).Name,name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                  
                    lstStyle.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike SetStyle, this compares names exactly, case included, and returns -1 when none
        /// match.
        /// </summary>
        public int IndexOf(CustomFontStyle fs)
        {
            for (int i = 0; i <= lstStyle.Items.Count - 1; i++)
            {
                if (((CustomFontStyle)lstStyle.Items[i]).Name  == fs.Name)
                {
                    
                    return i;
                }
            }
            return -1; 
        }

        #endregion
        #region Events

        private void lstStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
           
            e.DrawBackground();
            // An empty list still gets a draw call with index -1, so only the background is drawn.
            if (e.Index < 0)
                return;
            CustomFontStyle s = (CustomFontStyle)lstStyle.Items[e.Index];
            Font itemFont = new Font("Arial", 8);

            string strName = s.Name;
            // Empty names come from single-family files, and the label is built from the flags:
            // Bold with Italic gives the localized bold and italic words, each after a space.
            if (strName=="")
            {
                if (s.Bold)
                {

                    strName = strName + " " + CustomFontDialog.Resources.FontStrings.bold;

                }
                if (s.Italic)
                {
                    strName = strName + " " + CustomFontDialog.Resources.FontStrings.italic;
                }

                if (!s.Bold & !s.Italic)
                {
                    strName = strName + " " + CustomFontDialog.Resources.FontStrings.regular;

                }
            }
            e.Graphics.DrawString(strName, itemFont, Brushes.Black, e.Bounds,
                StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        private void lstStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstStyle.SelectedItem != null)
            {
                // While the user types in the text box, its text is left alone, so the selection
                // the typing drives does not overwrite what was typed.
                if (!this.txtStyle.Focused)
                {
                    CustomFontStyle s = (CustomFontStyle)lstStyle.SelectedItem;
                    this.txtStyle.Text = s.Name;
                }
                // Raised only for a non-null selection, so clearing the selection raises no event
                // from here.
                if (SelectedFontStyleChanged != null)
                    SelectedFontStyleChanged(this.lstStyle, new EventArgs());
            }
        }

        private void txtStyle_TextChanged(object sender, EventArgs e)
        {
            // Text set in code while the box lacks focus starts no search, so the copy made in
            // lstStyle_SelectedIndexChanged does not loop back here.
            if (!this.txtStyle.Focused)
                return;

            for (int i = 0; i <= lstStyle.Items.Count - 1; i++)
            {
                // Prefix match that ignores case under the current culture. Empty text matches the
                // first item, and an empty style name matches only empty text.
                if (((CustomFontStyle)lstStyle.Items[i]).Name.StartsWith(this.txtStyle.Text, true, null))
                {
                  
                    lstStyle.SelectedIndex = i;
                    // The selected index goes in the high 16 bits with 4 in the low bits, e.g.
                    // index 3 gives 0x30004.
                    uint w = (uint)((this.lstStyle.SelectedIndex << 16) | 0x0004);
                    SendMessage(this.lstStyle.Handle, 0x0115, w, 0);
                    return;
                }
            }
        }

        private void txtStyle_MouseClick(object sender, MouseEventArgs e)
        {
            this.txtStyle.SelectAll();
        }

      

        private void lstStyle_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue is cast straight to a char, so letter keys give upper-case letters such as
            // A for key value 65.
            if (char.IsLetterOrDigit((char)e.KeyValue))
            {
                txtStyle.Focus();
                // The box already has focus when this text is set, so txtStyle_TextChanged runs
                // the search for this first character. The caret is then placed after it so that
                // further typing appends.
                txtStyle.Text = ((char)e.KeyValue).ToString();
                txtStyle.SelectionStart = 1;   
            }

        }

     
        #endregion

        private void StyleList_Load(object sender, EventArgs e)
        {
            // The list starts as the active control, so the first keystrokes reach
            // lstStyle_KeyDown.
            this.ActiveControl = this.lstStyle;
        }

        private void txtStyle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                txtStyle.Text = this.lstStyle.SelectedItem.ToString();
              
            }
        }

     

    }
}
