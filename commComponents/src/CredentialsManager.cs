/*
 * Shows a dictionary of string keys and values as a two-column grid the user can edit, and hands
 * the edited pairs back through GetData. The public constructor builds the controls, sets
 * localized texts, loads one row per entry and only then attaches the edit handlers.
 * _editingCellFlag is raised by CellBeginEdit and cleared by CellEndEdit, so blank cells and
 * repeated keys are rejected only in cells the user actually edited. The OK and Cancel buttons set
 * _validatedData so OnClosing closes without asking; any other way of closing asks the user to
 * confirm first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace commComponents
{
    public class CredentialsManager : Form
    {
        /// <summary>
        /// True between CellBeginEdit and CellEndEdit; CellValidating also fires when focus merely
        /// leaves a cell, and this flag keeps that case unchecked.
        /// </summary>
        private bool _editingCellFlag;
        private bool _validatedData;

        private IContainer components = null;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn KeyColumn;
        private DataGridViewTextBoxColumn ValueColumn;
        private Button btnCancel;
        private Button btnOK;
        private Button removeButton;

        private ResourceManager ResourceManager = new ResourceManager(typeof(commComponents.Resources.strings));
        // Constructor to prevent the creation without form
        private CredentialsManager()
        {
            InitializeComponent();
        }
        // Constructor to prevent the creation without data
        public CredentialsManager(Dictionary<string, string> dataSource)
            : this()
        {
            // Setup the local form logic
            AfterInitializeComponent(dataSource);
        }
        /// <summary>
        /// Setup the form logic in the rigth order
        /// </summary>
        /// <param name="dataSource">Data source</param>
        private void AfterInitializeComponent(Dictionary<string, string> dataSource)
        {
            SetResources();
            SetData(dataSource);
        }
        /// <summary>
        /// Set the form translatable texts from the resource file
        /// </summary>
        private void SetResources()
        {
            this.Text = ResourceManager.GetString(nameof(CredentialsManager), Thread.CurrentThread.CurrentUICulture);
            // Indices 0 and 1 follow the order in which InitializeComponent adds KeyColumn and
            // ValueColumn, and these captions replace any header text applied from the form's
            // resource file.
            this.dataGridView.Columns[0].HeaderCell.Value = ResourceManager.GetString("Username", Thread.CurrentThread.CurrentUICulture);
            this.dataGridView.Columns[1].HeaderCell.Value = ResourceManager.GetString("Password", Thread.CurrentThread.CurrentUICulture);
            this.btnCancel.Text = ResourceManager.GetString(nameof(CancelButton), Thread.CurrentThread.CurrentUICulture);
        }
        /// <summary>
        /// Set the data grid table
        /// </summary>
        /// <param name="dataSource">Dictionary with the key/value to be represented</param>
        private void SetData(Dictionary<string, string> dataSource)
        {
            foreach (KeyValuePair<string, string> item in dataSource)
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                DataGridViewTextBoxCell keyColumn = new DataGridViewTextBoxCell();
                keyColumn.Value = item.Key;
                DataGridViewTextBoxCell valueColumn = new DataGridViewTextBoxCell();
                valueColumn.Value = item.Value;
                dataGridViewRow.Cells.AddRange(keyColumn, valueColumn);
                this.dataGridView.Rows.Add(dataGridViewRow);
            }
            // AttachEvents subscribes again on every call, so SetData must run only once per form
            // or each handler would fire twice per event.
            this.AttachEvents();
        }
        /// <summary>
        /// Get the data edited by the user
        /// </summary>
        /// <returns>A dictionary with the user data</returns>
        public Dictionary<string, string> GetData()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            // Rows are read in grid order and only the first non-empty value for a key is kept:
            // rows ("a", "") then ("a", "2") give {a: 2}, since the first row is skipped for its
            // empty value, while ("a", "1") then ("a", "2") give {a: 1}.
            foreach (DataGridViewRow dataGridViewRow in this.dataGridView.Rows)
            {
                if (dataGridViewRow.Cells[0].Value != null)
                {
                    if (!result.ContainsKey(dataGridViewRow.Cells[0].Value.ToString()))
                    {
                        string value = dataGridViewRow.Cells[1].Value?.ToString();
                        // A key without a value, such as a new row where only the key was typed,
                        // is left out of the result.
                        if (!String.IsNullOrEmpty(value))
                        {
                            result.Add(dataGridViewRow.Cells[0].Value.ToString(), dataGridViewRow.Cells[1].Value.ToString());
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Associate data grid events
        /// </summary>
        private void AttachEvents()
        {
            this.dataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(DataGridView_CellBeginEdit);
            this.dataGridView.CellValidating += new DataGridViewCellValidatingEventHandler(DataGridView_CellValidating);
            this.dataGridView.CellEndEdit += dataGridView_CellEndEdit;
        }
        private void dataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void removeButton_Click(object sender, EventArgs e)
        {
            if (this.dataGridView.SelectedCells != null)
            {
                List<int> distinctRows = new List<int>();

                foreach (DataGridViewCell cell in this.dataGridView.SelectedCells)
                {
                    // Several selected cells in one row count once, and the placeholder row for
                    // new entries is never counted.
                    if (!distinctRows.Contains(cell.RowIndex) && !cell.OwningRow.IsNewRow)
                        distinctRows.Add(cell.RowIndex);
                }
                // Removal runs from the highest index down: with rows 1 and 3 selected,
                // RemoveAt(3) runs before RemoveAt(1); removing row 1 first would shift old row 3
                // to index 2, and RemoveAt(3) would then hit the wrong row.
                distinctRows = distinctRows.OrderBy(d => d).ToList();

                if (MessageBox.Show(commonDefs.main_form, $"Would you like to delete {distinctRows.Count} entries?", "asdfasdfasdf", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    for (int i = distinctRows.Count-1; i >=0; i--)
                    {
                        this.dataGridView.Rows.RemoveAt(distinctRows[i]);
                    }
                }
            }
        }
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // The grid's own row deletion is turned off in InitializeComponent, so Back and Delete
            // go through the same confirmation as the remove button; passing null is fine because
            // that handler reads neither argument.
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                this.removeButton_Click(null, null);
            }
        }
        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            this._editingCellFlag = true;
        }
        private void DataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (_editingCellFlag)
            {
                // Check empty values
                if (String.IsNullOrWhiteSpace(e.FormattedValue?.ToString()))
                {
                    // Cancelling keeps focus in the edited cell until it holds non-blank text;
                    // whitespace-only text such as "  " is rejected just like "".
                    e.Cancel = true;
                    string message = this.ResourceManager.GetString("EmptyCellMessage", Thread.CurrentThread.CurrentUICulture);
                    string caption = this.ResourceManager.GetString("EmptyCellCaption", Thread.CurrentThread.CurrentUICulture);
                    MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Check duplicated keys
                bool duplicated = false;
                int index = -1;
                // Because the ColumnIndex test sits in the loop condition, the loop runs zero
                // times for value cells, so only keys must be unique; the edited row itself is
                // skipped so an unchanged key does not match itself.
                for (int i = 0; e.ColumnIndex == 0 && i < this.dataGridView.Rows.Count; i++)
                {
                    if (i == e.RowIndex)
                    {
                        continue;
                    }
                    DataGridViewCell dataGridViewCell = this.dataGridView.Rows[i].Cells[0];
                    // String equality is ordinal and case-sensitive, so "Admin" and "admin" may
                    // coexist; the placeholder row's null key never matches, since blank text was
                    // already rejected.
                    if (dataGridViewCell.Value?.ToString() == e.FormattedValue?.ToString())
                    {
                        duplicated = true;
                        index = dataGridViewCell.RowIndex;
                        break;
                    }
                }
                if (duplicated)
                {
                    e.Cancel = true;
                    string message = this.ResourceManager.GetString("DuplicatedUsernameMessage", Thread.CurrentThread.CurrentUICulture);
                    // The format receives the typed key as {0} and the zero-based index of the
                    // first matching row as {1}.
                    message = string.Format(message, e.FormattedValue, index++);
                    string caption = this.ResourceManager.GetString("DuplicatedUsernameCaption", Thread.CurrentThread.CurrentUICulture);
                    MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (_editingCellFlag)
            {
                _editingCellFlag = false;
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting _validatedData before Close lets OnClosing close the form without asking;
            // Cancel does the same, and the caller tells the two apart by DialogResult.
            _validatedData = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _validatedData = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Runs for every close request, so closes that bypass the two buttons, such as the
        /// title-bar close box, must be confirmed first.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Check if the form is being closed without data validation
            if (!this._validatedData)
            {
                string message = this.ResourceManager.GetString("CredentialsManagerConfirmMessage", Thread.CurrentThread.CurrentUICulture);
                string caption = this.ResourceManager.GetString("CredentialsManagerConfirmCaption", Thread.CurrentThread.CurrentUICulture);
                if (MessageBox.Show(this, message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    // The form can be closed
                    e.Cancel = false;
                    // Confirming gives the same DialogResult.OK as the OK button.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    e.Cancel = true;
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            this.ResourceManager.ReleaseAllResources();
            base.OnClosing(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Adds KeyColumn before ValueColumn, fixing the column indices 0 and 1 that every other
        /// method uses; sizes, layout and default texts come from the form's resource file through
        /// ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CredentialsManager));
            DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            this.dataGridView = new DataGridView();
            this.KeyColumn = new DataGridViewTextBoxColumn();
            this.ValueColumn = new DataGridViewTextBoxColumn();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.removeButton = new Button();
            ((ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = Color.WhiteSmoke;
            this.dataGridView.BorderStyle = BorderStyle.None;
            this.dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersCellStyle.BackColor = SystemColors.Control;
            columnHeadersCellStyle.Font = new Font("Arial Unicode MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.KeyColumn,
            this.ValueColumn});
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            rowsCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            rowsCellStyle.BackColor = Color.White;
            this.dataGridView.RowsDefaultCellStyle = rowsCellStyle;
            this.dataGridView.KeyDown += new KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.KeyPress += new KeyPressEventHandler(this.dataGridView_KeyPress);
            // 
            // KeyColumn
            // 
            resources.ApplyResources(this.KeyColumn, "KeyColumn");
            this.KeyColumn.Name = "KeyColumn";
            // 
            // ValueColumn
            // 
            resources.ApplyResources(this.ValueColumn, "ValueColumn");
            this.ValueColumn.Name = "ValueColumn";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Image = global::commComponents.Properties.Resources.Ko_16px;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Image = global::commComponents.Properties.Resources.Ok_16px;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = global::commComponents.Resources.strings.DataFormatEditor_Ok;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new EventHandler(this.removeButton_Click);
            // 
            // CredentialsManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dataGridView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CredentialsManager";
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
