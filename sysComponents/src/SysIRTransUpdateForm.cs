using System;
using System.Windows.Forms;

namespace sysComponents
{
    /// <summary>
    /// Asks whether a remote definition file that differs from the project's copy is copied into
    /// the project; the answer can be kept for the files that follow.
    /// </summary>
    public class SysIRTransUpdateForm : Form
    {
        /// <summary>
        /// Both are set only when the form closes.
        /// </summary>
        public bool action_yes;
        public bool same_action;

        private readonly Label _text = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };
        private readonly CheckBox _same = new CheckBox { Dock = DockStyle.Bottom, Text = "Same action for the next files", Padding = new Padding(8, 0, 0, 0) };

        public SysIRTransUpdateForm()
        {
            Text = Resources.SysIRTrans.updatingRemoteDefinitions;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(400, 150);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            Button no = new Button { Text = "No", DialogResult = DialogResult.No };
            Button yes = new Button { Text = "Yes", DialogResult = DialogResult.Yes };
            // The RightToLeft flow puts No at the right edge and Yes to its left.
            buttons.Controls.Add(no);
            buttons.Controls.Add(yes);
            // The label is added first so that, in WinForms docking, it fills what the bottom
            // check box and buttons leave.
            Controls.Add(_text);
            Controls.Add(_same);
            Controls.Add(buttons);
            // Enter answers Yes and Esc answers No.
            AcceptButton = yes;
            CancelButton = no;
        }

        public void setFileName(string file_name)
        {
            _text.Text = Resources.SysIRTrans.fileNotMatchText + " " + file_name + Environment.NewLine + Resources.SysIRTrans.fileNotMatchQuestion;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closing by the title bar gives Cancel, which counts as No.
            action_yes = DialogResult == DialogResult.Yes;
            same_action = _same.Checked;
            base.OnFormClosed(e);
        }
    }
}
