using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MibeRa.Calculator.Parser;

namespace commComponents.Calculator
{
    /// <summary>
    /// Edits a calculator expression. The project's objects of <see cref="variable_type"/> are listed by
    /// name and a double click puts one into the formula; OK keeps the formula only when it parses.
    /// </summary>
    public partial class ExpressionEditor : Form
    {
        private readonly TextBox formulaBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, Font = new Font(FontFamily.GenericMonospace, 10f) };
        private readonly ListBox variablesList = new ListBox { Dock = DockStyle.Right, Width = 200 };
        private readonly Label errorLabel = new Label { Dock = DockStyle.Bottom, Height = 20, ForeColor = Color.DarkRed };
        private string initialText = string.Empty;

        /// <summary>The type of the objects an expression may name.</summary>
        public Type variable_type;
        public Token token;

        public ExpressionEditor()
        {
            Text = "Expression";
            Size = new Size(640, 360);
            StartPosition = FormStartPosition.CenterParent;
            // Inserts the chosen name at the caret, replacing any selected text.
            variablesList.DoubleClick += (sender, e) =>
            {
                if (variablesList.SelectedItem != null)
                    formulaBox.SelectedText = variablesList.SelectedItem.ToString();
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // This button has no DialogResult, so a click leaves the form open until Accept sets
            // one.
            Button ok = new Button { Text = "OK" };
            ok.Click += (sender, e) => Accept();
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            CancelButton = cancel;
            // Add order matters: WinForms docks the last-added control first. The buttons take the
            // bottom, the error label sits above them, the list takes the right side, and the Fill
            // box gets what remains.
            Controls.Add(formulaBox);
            Controls.Add(variablesList);
            Controls.Add(errorLabel);
            Controls.Add(buttons);
            FormClosing += ConfirmExit;
        }

        /// <summary>Shows the token's formula and the variables, then waits for the user.</summary>
        public void showMathDialog()
        {
            // Kept so ConfirmExit can tell whether the formula was edited.
            initialText = token?.RuleSyntax ?? string.Empty;
            formulaBox.Text = initialText;
            variablesList.Items.Clear();
            if (variable_type != null && commonDefs.privileges?.searchObjByType != null)
            {
                List<object> variables = commonDefs.privileges.searchObjByType(variable_type, true);
                if (variables != null)
                    foreach (object variable in variables)
                        variablesList.Items.Add(variable.GetType().GetProperty("name")?.GetValue(variable, null) ?? variable.ToString());
            }
            // Set only while the dialog is open; the finally clears it even if ShowDialog throws.
            commonDefs.expression_editor = this;
            try
            {
                ShowDialog(commonDefs.main_form);
            }
            finally
            {
                commonDefs.expression_editor = null;
            }
        }

        private void Accept()
        {
            try
            {
                // token is replaced only when the formula parses. On FormatException the message
                // is shown and the dialog stays open; other exceptions are not caught.
                token = new Token(formulaBox.Text);
            }
            catch (FormatException ex)
            {
                errorLabel.Text = ex.Message;
                return;
            }
            // Setting DialogResult closes the modal form, and ConfirmExit then lets it close
            // without asking.
            DialogResult = DialogResult.OK;
        }

        private void ConfirmExit(object sender, FormClosingEventArgs e)
        {
            // Asks only when leaving without OK after the text changed. Any answer but Yes keeps
            // the form open.
            if (DialogResult != DialogResult.OK && formulaBox.Text != initialText
                && MessageBox.Show(this, Resources.strings.ExpressionEditorExit, Resources.strings.ExpressionEditorExitCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
                e.Cancel = true;
        }
    }
}
