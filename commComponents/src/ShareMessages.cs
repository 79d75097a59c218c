using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>
    /// The messages an object shares, one text each. Nothing beyond the list is known of them.
    /// </summary>
    public class ShareMessages
    {
        public List<string> messages = new List<string>();

        public override string ToString()
        {
            return string.Join("; ", messages);
        }
    }

    /// <summary>Edits a copy of a ShareMessages value, one message a line.</summary>
    public class ShareMessagesEditorForm : Form
    {
        private readonly TextBox lines = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Dock = DockStyle.Fill };

        public ShareMessagesEditorForm(ShareMessages value)
        {
            Text = "Messages";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 220);
            lines.Lines = value?.messages.ToArray() ?? new string[0];
            Controls.Add(lines);
            MyTimeSpanEditorForm.AddOkCancel(this);
        }

        public void setTitle(string title)
        {
            Text = title;
        }

        public ShareMessages getNewValue()
        {
            return new ShareMessages { messages = lines.Lines.Where(l => !string.IsNullOrWhiteSpace(l)).ToList() };
        }
    }
}
