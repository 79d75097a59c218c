using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>
    /// A drop-down list whose items carry a check box: the list opens under the box, and the box
    /// shows the checked items, or HeaderTitle while none is checked.
    /// </summary>
    public class CheckComboBox : ComboBox
    {
        /// <summary>
        /// CheckOnClick lets a single click toggle an item.
        /// </summary>
        private readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown { Padding = Padding.Empty };

        public string HeaderTitle { get; set; }

        public CheckedListBox.ObjectCollection CheckBoxItems => list.Items;

        public CheckedListBox.CheckedItemCollection CheckedItems => list.CheckedItems;

        public event ItemCheckEventHandler ItemCheck
        {
            add { list.ItemCheck += value; }
            remove { list.ItemCheck -= value; }
        }

        public CheckComboBox()
        {
            // AutoSize is off so the host keeps the size ShowList assigns.
            dropDown.Items.Add(new ToolStripControlHost(list) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false });
            // The box shows the new selection once the check has been applied.
            list.ItemCheck += (s, e) => BeginInvoke((Action)Invalidate);
        }

        public void SetItemChecked(int index, bool value)
        {
            list.SetItemChecked(index, value);
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_LBUTTONDOWN = 0x201, WM_LBUTTONDBLCLK = 0x203;
            // Swallowing these clicks keeps the native list from opening; the checked list is
            // shown instead.
            if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK)
            {
                ShowList();
                return;
            }
            base.WndProc(ref m);
        }

        private void ShowList()
        {
            if (!Enabled)
                return;
            // Shows between 1 and MaxDropDownItems rows plus 4 px. Example: 12 items,
            // MaxDropDownItems 8 and ItemHeight 16 give 8 × 16 + 4 = 132.
            int height = Math.Min(Math.Max(list.Items.Count, 1), MaxDropDownItems) * list.ItemHeight + 4;
            list.Size = new Size(Width, height);
            dropDown.Items[0].Size = list.Size;
            dropDown.Show(this, 0, Height);
            list.Focus();
        }

        /// <summary>
        /// Runs only when DrawMode is an owner-draw mode.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            string text = CheckedItems.Count > 0 ? string.Join(", ", CheckedItems.Cast<object>()) : HeaderTitle;
            TextRenderer.DrawText(e.Graphics, text ?? "", Font, e.Bounds, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
