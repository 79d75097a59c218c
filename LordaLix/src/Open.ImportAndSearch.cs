/*
 * Handles the end of a background project import and lets the user search the project grid by
 * typing in a hint-labelled box or by pressing letter keys. The import result string chooses the
 * message, and a successful import reloads the list through init. Searching and key navigation
 * both work on the first-column cells of dataGridView1, through the Cells property. The RowsAdded
 * and RowsRemoved handlers mark that cached sequence for rebuilding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography;
using Ionic.Zip;
using commComponents;
using Utils;
using ProjectManager.Business;

namespace LordaLix
{
    public partial class Open : System.Windows.Forms.Form
    {
        /**
        * Metodo invocato dal thread in background che si occupa di importare il progetto
        * 
        */
        private void ImportBackWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

            // The wait dialog is closed first, so it is gone whatever outcome follows.
            wait.Close();
            // A non-null result string from a run without error picks the outcome; otherwise e.Error
            // is looked at. A result that matches none of the strings below shows nothing.
            if (e.Error == null && e.Result != null)
            {
                // "error" must match exactly, while the other results only need to contain their
                // marker.
                if (e.Result.ToString() == "error")
                {
                    MessageBox.Show(this, Properties.MyResources.Project_import_problem + " "
                        + Properties.MyResources.Import_error_1, Properties.MyResources.OpenForm_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (e.Result.ToString().Contains("old_project"))
                {
                    init();
                    // The old-project message is shown with an empty caption, unlike the other
                    // messages.
                    MessageBox.Show(this, project_Name + Properties.MyResources.Project_import_success, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (e.Result.ToString().Contains("zalriza_project"))
                {
                    init();
                    MessageBox.Show(this, project_Name + Properties.MyResources.Project_import_success, Properties.MyResources.OpenForm_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {

                if (e.Error != null)
                {
                    MessageBox.Show(this, Properties.MyResources.Project_import_problem + e.Error.Message, Properties.MyResources.OpenForm_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // A run with neither an error nor a result is treated as a success: the list
                    // is reloaded and scrolled so that the selected row is at the top.
                    init();
                    dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.SelectedRows[0].Index;
                    MessageBox.Show(this, project_Name + Properties.MyResources.Project_import_success, Properties.MyResources.OpenForm_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
        }

        //caricamento delle risorse
        private class ResDescriptor
        {
            public Size sz;
            public string filename;
        }

        //caricamento dati file Zalriza
        private class ZalrizaIconFile
        {
            /// <summary>
            /// Defaults: both indices start at 0 and standard_color starts true until set
            /// otherwise.
            /// </summary>
            public int res_index = 0;
            public int res_char = 0;
            public string color;
            public bool standard_color = true;
            public string file_name;
            public string source_full_file_name;
            public int Height, Width;

        }

        #region KeyDown_handling
        private void SearchTextBox_Enter(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Only the hint text itself is cleared, so any text the user typed is kept when the
            // box gets focus again.
            if (String.Compare(tb.Text, Properties.MyResources.SearchHint) == 0)
            {
                //esistono progetti con "Cerca..."
                tb.TextChanged -= new EventHandler(SearchTextBox_TextChanged);
                // TextChanged is detached around this assignment; an empty filter would otherwise
                // run and show every row.
                tb.Text = String.Empty;
                tb.TextChanged += new EventHandler(SearchTextBox_TextChanged);
                tb.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }
        private void SearchTextBox_Leave(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (String.IsNullOrWhiteSpace(tb.Text))
            {
                tb.TextChanged -= new EventHandler(SearchTextBox_TextChanged);
                // Detached again so the hint is not applied as a filter, which would hide every
                // row whose name lacks the hint.
                tb.Text = Properties.MyResources.SearchHint;
                tb.TextChanged += new EventHandler(SearchTextBox_TextChanged);
                tb.ForeColor = System.Drawing.SystemColors.WindowFrame;
            }
        }
        private void SearchTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;

            DataGridViewCell tmpFirst = null;

            foreach (var tmpCell in Cells)
            {
                // A row stays visible only if its first cell contains the typed text, ignoring
                // case and using the current culture; empty text matches every row.
                string currentValue = tmpCell.Value.ToString();

                bool match = System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(currentValue, tb.Text, System.Globalization.CompareOptions.IgnoreCase) >= 0;
                tmpCell.OwningRow.Visible = match;

                // Only the first matching row is selected, so the selection follows the filter as
                // the user types.
                if (tmpFirst == null)
                {
                    if (match)
                    {
                        tmpFirst = tmpCell;
                        tmpFirst.OwningRow.Selected = true;
                    }
                }
            }
        }
        private IEnumerable<DataGridViewCell> Cells
        {
            get
            {
                // _cells is a deferred LINQ query over the grid rows; it is rebuilt after rows are
                // added or removed.
                if (_cells == null || _rowsChanged)
                {
                    _cells = dataGridView1.Rows.OfType<DataGridViewRow>().Select(r => r.Cells[0]);
                    _rowsChanged = false;
                }

                return _cells;
            }
        }
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            _rowsChanged = true;
        }
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            _rowsChanged = true;
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are left unhandled unless the grid itself has focus.
            if (!dataGridView1.Focused)
            {
                e.Handled = false;
                return;
            }

            // Nothing happens if no row is visible or none is selected.
            if (Cells.Any(c => c.Visible))
            {
                var selectedCell = Cells.FirstOrDefault(r => r.Selected);

                if (selectedCell == null)
                    return;

                DataGridViewRow orow = selectedCell.OwningRow;


                dataGridView1.ClearSelection();

                bool found = false;

                // Looks for the next visible row below the current one whose first letter equals
                // the pressed key, ignoring case.
                foreach (var tmpCell in Cells)
                {
                    if (tmpCell.Visible && char.ToUpper(tmpCell.Value.ToString().ToCharArray()[0]) == Char.ToUpper((char)e.KeyValue))
                    {
                        if (!ReferenceEquals(orow, tmpCell.OwningRow) && tmpCell.OwningRow.Index > orow.Index)
                        {
                            found = true;
                            tmpCell.Selected = true;
                            break;
                        }
                    }
                }

                // If there is none, the search wraps to the first visible matching row. With rows
                // Alpha, Beta and Avon, pressing A on Avon goes back to Alpha. If nothing matches
                // at all, the original row is selected again.
                if (!found)
                {
                    string keyCharAsString = ((char)e.KeyValue).ToString();
                    DataGridViewCell nextCell = Cells.FirstOrDefault(c => c.Visible && c.Value.ToString().StartsWith(keyCharAsString, StringComparison.CurrentCultureIgnoreCase));

                    if (nextCell == null)
                    {
                        orow.Selected = true;
                        return;
                    }

                    nextCell.OwningRow.Selected = true;
                }
            }

        }
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click does the same as the Open button.
            OpenButton_Click(sender, e);
        }
        #endregion KeyDown_handling

    }
}
