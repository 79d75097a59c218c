/*
 * Shows font families in an owner-drawn list grouped under up to three header rows, with a text
 * box above it for typing a name. InitializeFontFamilies fills the list once, and the selection
 * then flows both ways. Picking a row copies its name into the box and raises
 * SelectedFontFamilyChanged. Typing in the box selects the first family whose name starts with the
 * text. The box's focus state decides which direction is active, so a change in one control does
 * not feed back into the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace CustomFontDialog {
    public class FamilyList : System.Windows.Forms.UserControl {
        /// <summary>
        /// Used only by txtFamily_TextChanged to scroll the list to the row it has just selected.
        /// </summary>
        [DllImport("User32")]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, UInt32 wParam, UInt32 lParam);

        /// <summary>
        /// Raised with lstFamily, not this control, as the sender, and raised only when a non-null
        /// item is selected.
        /// </summary>
        public event EventHandler SelectedFontFamilyChanged;

        public FamilyList() {
            InitializeComponent();

            // Wired here rather than in InitializeComponent, after lstFamily exists.
            this.lstFamily.SelectedIndexChanged += new System.EventHandler(this.lstFamily_SelectedIndexChanged);
        }

        #region Public Members

        /// <summary>
        /// Headers are appended in the order USED, IMPORTED, SYSTEM, and the list is not cleared
        /// first. Each Used or Imported font is inserted right after its header, so those groups
        /// come out in reverse input order: Used fonts A then B give USED, B, A. Unused fonts are
        /// appended after SYSTEM in input order.
        /// </summary>
        public void InitializeFontFamilies(List<CustomFontFamily> installedFonts) {
            if (this.AnyUsedFont(installedFonts)) {
                this.lstFamily.Items.Add("USED");
            }

            if (this.AnyImportedFont(installedFonts)) {
                this.lstFamily.Items.Add("IMPORTED");
            }

            // Always add the SYSTEM option
            this.lstFamily.Items.Add("SYSTEM");
            foreach (CustomFontFamily f in installedFonts) {
                // Indices are looked up again on every pass because each insert shifts the headers
                // that follow it.
                int usedFontIndex = this.lstFamily.Items.IndexOf("USED");
                int importedFontIndex = this.lstFamily.Items.IndexOf("IMPORTED");
                int appFontIndex = this.lstFamily.Items.IndexOf("SYSTEM");

                switch (f.Status) {
                    case FontStatus.Used:
                        if (usedFontIndex != -1) {
                            this.lstFamily.Items.Insert(usedFontIndex + 1, f);
                        } else {
                            this.lstFamily.Items.Add(f);
                        }
                        break;
                    case FontStatus.Imported:
                        if (importedFontIndex != -1) {
                            this.lstFamily.Items.Insert(importedFontIndex + 1, f);
                        } else {
                            this.lstFamily.Items.Add(f);
                        }
                        break;
                    case FontStatus.Unused:
                        this.lstFamily.Items.Add(f);
                        break;
                }
            }
        }

        private bool AnyUsedFont(List<CustomFontFamily> installedFonts) {
            return installedFonts.Any(f => f.Status == FontStatus.Used);
        }

        private bool AnyImportedFont(List<CustomFontFamily> installedFonts) {
            return installedFonts.Any(f => f.Status == FontStatus.Imported);
        }

        /// <summary>
        /// The getter returns null when nothing is selected or when a header string is selected,
        /// because the as cast yields null for strings. The setter with a family not in the list
        /// sets SelectedIndex to -1, which clears the selection.
        /// </summary>
        public CustomFontFamily SelectedFamily {
            get {
                if (this.lstFamily.SelectedItem != null) {
                    return this.lstFamily.SelectedItem as CustomFontFamily;
                }
                return null;
            }
            set {
                if (value == null) {
                    this.lstFamily.ClearSelected();
                    return;
                }

                this.lstFamily.SelectedIndex = this.IndexOf(value);
            }
        }

        /// <summary>
        /// Skips header rows and matches the name case-insensitively, taking the first hit. If
        /// nothing matches, the selection is left as it was. Setting SelectedIndex goes through
        /// lstFamily_SelectedIndexChanged like a click would.
        /// </summary>
        public void SetFamily(string name) {
            for (int i = 0; i < this.lstFamily.Items.Count; i++) {
                if (this.lstFamily.Items[i].ToString() != "USED" && this.lstFamily.Items[i].ToString() != "IMPORTED" && this.lstFamily.Items[i].ToString() != "SYSTEM") {
                    if (string.Compare((this.lstFamily.Items[i] as CustomFontFamily).Family.Name, name, StringComparison.OrdinalIgnoreCase) == 0) {
                        this.lstFamily.SelectedIndex = i;
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// Matches by exact, case-sensitive family name, and ff must not be null. Header rows are
        /// skipped because the as cast gives null for them.
        /// </summary>
        public int IndexOf(CustomFontFamily ff) {
            for (int i = 0; i < this.lstFamily.Items.Count; i++) {
                CustomFontFamily family = this.lstFamily.Items[i] as CustomFontFamily;
                if (family != null && family.Family.Name == ff.Family.Name) {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Converts a target row height in pixels into a point size. Example: em 2048, ascent 1854,
        /// descent 434 gives a ratio of 2048/2288 ≈ 0.895. With 28 px that is 28 × 0.895 × 0.95 ≈
        /// 23.8 px, and at 96 dpi 23.8 × 72 / 96 ≈ 17.9 pt.
        /// </summary>
        private static float FitPointSize(Graphics g, FontFamily fam, FontStyle style, float targetPx) {
            int emHeight = fam.GetEmHeight(style);
            int ascent = fam.GetCellAscent(style);
            int descent = fam.GetCellDescent(style);
            float dpi = g.DpiY;

            float emPerCellUnit = (float)emHeight / (ascent + descent);
            float emPx = targetPx * emPerCellUnit * 0.95f;
            return emPx * 72f / dpi;
        }

        private void lstFamily_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
            // DrawItem can fire with index -1, for example when the list is empty.
            if (e.Index < 0) {
                return;
            }

            e.DrawBackground();

            Graphics g = e.Graphics;
            // Inflate shrinks only the width, so with ItemHeight 30 the height stays 30 and
            // targetHeight below is 28.
            Rectangle textArea = Rectangle.Inflate(e.Bounds, -2, 0);

            // ---------- 1. Header rows ------------------------------
            object item = this.lstFamily.Items[e.Index];
            if (item is string && ((string)item == "USED" || (string)item == "IMPORTED" || (string)item == "SYSTEM")) {
                using (var hdrBrush = new SolidBrush(Color.LightBlue)) {
                    g.FillRectangle(hdrBrush, textArea);
                }

                string label = (string)item == "USED" ? Resources.FontStrings.app : (string)item == "IMPORTED" ? Resources.FontStrings.unsupported : Resources.FontStrings.system;

                using (var hdrFont = new Font(this.Font, FontStyle.Bold)) {
                    TextRenderer.DrawText(g,
                                          label,
                                          hdrFont,
                                          textArea,
                                          Color.Black,
                                          TextFormatFlags.EndEllipsis |
                                          TextFormatFlags.NoPrefix |          // "&" shows as "&"
                                          TextFormatFlags.VerticalCenter);
                }
            } // ---------- 2. Normal font rows -------------------------
            else {
                // current font data
                CustomFontFamily ffam = (CustomFontFamily)item;
                FontFamily fam = ffam.Family;
                FontStyle st = FontStyle.Regular;

                Font rowFont;
                try {
                // choose pt that yields approximately item height
                float targetHeight = textArea.Height - 2;      // keep some padding
                float ptForHeight = FitPointSize(g, fam, st, (int)targetHeight);
                // The 17.9 pt from the example above would be drawn at 12 pt.
                ptForHeight = Math.Min(ptForHeight, 12);             // obey 12 pt cap
                rowFont = new Font(fam, ptForHeight, st, GraphicsUnit.Point);
                } catch (ArgumentException) {
                    // Under mono a family loaded from a file cannot draw: the list's font stands in.
                    rowFont = new Font(this.Font, st);
                }

                using (rowFont) {
                    // Selected rows use the highlight text colour so the name stays readable on
                    // the highlight background drawn by DrawBackground.
                    Color col = ((e.State & DrawItemState.Selected) != 0) ? SystemColors.HighlightText : e.ForeColor;

                    TextRenderer.DrawText(
                        g,
                        fam.Name,
                        rowFont,
                        textArea,
                        col,
                        TextFormatFlags.EndEllipsis |
                        TextFormatFlags.NoPrefix |
                        TextFormatFlags.NoPadding |
                        TextFormatFlags.VerticalCenter);
                }
            }

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// While the text box has focus the user is typing, so its text is not overwritten, and the
        /// header check is skipped too. A header selected then still raises the event.
        /// </summary>
        private void lstFamily_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.lstFamily.SelectedItem != null) {
                if (!this.txtFamily.Focused) {
                    if (this.lstFamily.SelectedItem.ToString() == "USED") {
                        return;
                    } else if (this.lstFamily.SelectedItem.ToString() == "IMPORTED") {
                        return;
                    } else if (this.lstFamily.SelectedItem.ToString() == "SYSTEM") {
                        return;
                    }
                    CustomFontFamily ff = (CustomFontFamily)this.lstFamily.SelectedItem;
                    this.txtFamily.Text = ff.Family.Name;

                }
                if (this.SelectedFontFamilyChanged != null) {
                    this.SelectedFontFamilyChanged(this.lstFamily, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Searching only while the box is focused keeps text set by lstFamily_SelectedIndexChanged
        /// from starting a search. Empty text matches every name, so clearing the box selects the
        /// first family row.
        /// </summary>
        private void txtFamily_TextChanged(object sender, EventArgs e) {
            if (!this.txtFamily.Focused) {
                return;
            }

            for (int i = 0; i < this.lstFamily.Items.Count; i++) {
                if (this.lstFamily.Items[i] is CustomFontFamily && (this.lstFamily.Items[i] as CustomFontFamily).Family.Name.StartsWith(this.txtFamily.Text, true, null)) {
                    this.lstFamily.SelectedIndex = i;
                    // Packs the selected index into the high 16 bits and 4 into the low 16 bits.
                    // Index 7 gives 7 × 65536 + 4 = 458756.
                    uint wParam = (uint)(this.lstFamily.SelectedIndex << 16 | 4);
                    SendMessage(this.lstFamily.Handle, 277, wParam, 0);
                    return;
                }
            }
        }

        private void txtFamily_MouseClick(object sender, MouseEventArgs e) {
            this.txtFamily.SelectAll();
        }

        private void lstFamily_KeyDown(object sender, KeyEventArgs e) {
            // KeyValue gives the upper-case code for letter keys, which does not matter because
            // the prefix search ignores case.
            if (Char.IsLetterOrDigit((char)e.KeyValue)) {
                // Focus must move before Text is set so txtFamily_TextChanged sees the box focused
                // and searches.
                this.txtFamily.Focus();
                this.txtFamily.Text = ((char)e.KeyValue).ToString();
                // Puts the caret after the typed character so further keys extend the search text.
                this.txtFamily.SelectionStart = 1;
            }
        }

        private void FamilyList_Load(object sender, EventArgs e) {            
            // Gives the list initial focus so typed letters reach lstFamily_KeyDown.
            this.ActiveControl = this.lstFamily;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are docked in reverse of the order they were added, so txtFamily takes the top
        /// 20 px and lstFamily fills the rest. OwnerDrawFixed with ItemHeight 30 routes all
        /// painting through lstFamily_DrawItem.
        /// </summary>
        private void InitializeComponent() {
            this.lstFamily = new ListBox();
            this.txtFamily = new TextBox();
            this.SuspendLayout();            
            this.lstFamily.BorderStyle = BorderStyle.FixedSingle;
            this.lstFamily.Dock = DockStyle.Fill;
            this.lstFamily.DrawMode = DrawMode.OwnerDrawFixed;
            this.lstFamily.IntegralHeight = false;
            this.lstFamily.ItemHeight = 30;
            this.lstFamily.Location = new System.Drawing.Point(0, 20);
            this.lstFamily.Name = "lstFamily";
            this.lstFamily.Size = new System.Drawing.Size(220, 287);
            this.lstFamily.TabIndex = 0;
            this.lstFamily.TabStop = false;
            this.lstFamily.UseTabStops = false;            
            this.lstFamily.DrawItem += new DrawItemEventHandler(this.lstFamily_DrawItem);            
            this.lstFamily.KeyDown += new KeyEventHandler(this.lstFamily_KeyDown);            
            this.txtFamily.Dock = DockStyle.Top;
            this.txtFamily.Location = new System.Drawing.Point(0, 0);
            this.txtFamily.Name = "txtFamily";
            this.txtFamily.Size = new System.Drawing.Size(220, 20);
            this.txtFamily.TabIndex = 0;
            this.txtFamily.TabStop = false;            
            this.txtFamily.MouseClick += new MouseEventHandler(this.txtFamily_MouseClick);
            this.txtFamily.TextChanged += new EventHandler(this.txtFamily_TextChanged);            
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.lstFamily);
            this.Controls.Add(this.txtFamily);
            this.Name = "FamilyList";            
            this.Size = new Size(220, 307);            
            this.Load += new EventHandler(this.FamilyList_Load);            
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }

        private IContainer components;
        private ListBox lstFamily;
        private TextBox txtFamily;

        #endregion
    }
}
