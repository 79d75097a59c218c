/*
 * Lets the user edit a dictionary of string keys and values as rows of a two-column grid and
 * returns the result through GetData. Construction runs InitializeComponent first, then loads the
 * entries, and attaches the edit handlers only after the rows are in place. Each edited cell is
 * checked as focus leaves it: blank text is refused, and so is a key that another row already
 * holds. Closing through OK or Cancel sets _validatedData and skips the confirmation that
 * OnClosing shows for any other close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace commComponents
{
    public class HeaderManager : Form
    {
        /// <summary>
        /// Raised when a cell enters edit mode and lowered when editing ends;
        /// DataGridView_CellValidating checks cells only while it is raised.
        /// </summary>
        private bool _editingCellFlag;
        /// <summary>
        /// Stays false until OK or Cancel is clicked, and while false every close request asks for
        /// confirmation.
        /// </summary>
        private bool _validatedData;

        private IContainer components = null;
        private DataGridView dataGridView;
        private Button btnCancel;
        private Button btnOK;
        private Button removeButton;
        private DataGridViewTextBoxColumn KeyColumn;
        private DataGridViewTextBoxColumn ValueColumn;

        private ResourceManager ResourceManager = new ResourceManager(typeof(commComponents.Resources.strings));

        // Constructor to prevent the creation without form
        private HeaderManager()
        {
            InitializeComponent();
        }

        // Constructor to prevent the creation without data
        public HeaderManager(Dictionary<string, string> dataSource)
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

        private void SetResources()
        {
        }

        /// <summary>
        /// Set the data grid table
        /// </summary>
        /// <param name="dataSource">Dictionary with the key/value to be represented</param>
        private void SetData(Dictionary<string, string> dataSource)
        {
            // Every entry becomes one row, key in column 0 and value in column 1, in the
            // dictionary's enumeration order.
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

            // The handlers are subscribed here, once per call, so calling SetData again would make
            // each edit event run its handler twice.
            this.AttachEvents();
        }

        /// <summary>
        /// Get the data edited by the user
        /// </summary>
        /// <returns>A dictionary with the user data</returns>
        public Dictionary<string, string> GetData()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            // Rows with a null key are skipped, so is a key already taken by an earlier row, and
            // so is a row whose value is null or empty; for rows ("x", "") then ("x", "5") the
            // result is {x: 5}.
            foreach (DataGridViewRow dataGridViewRow in this.dataGridView.Rows)
            {
                if (dataGridViewRow.Cells[0].Value != null)
                {
                    if (!result.ContainsKey(dataGridViewRow.Cells[0].Value.ToString()))
                    {
                        string value = dataGridViewRow.Cells[1].Value?.ToString();
                        if (!string.IsNullOrEmpty(value))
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
                    // A row counts once however many of its cells are selected, and the row for
                    // new entries is left out.
                    if (!distinctRows.Contains(cell.RowIndex) && !cell.OwningRow.IsNewRow)
                        distinctRows.Add(cell.RowIndex);
                }
                // Indices are sorted so the loop below can delete from the bottom up; for rows 0,
                // 2 and 4 it removes 4, then 2, then 0, and no pending index shifts.
                distinctRows = distinctRows.OrderBy(d => d).ToList();

                // The prompt shows the number of distinct rows; with none selected it shows 0 and
                // OK deletes nothing.
                if (MessageBox.Show(commonDefs.main_form, $"Would you like to delete {distinctRows.Count} entries?", "asdfasdfasdf", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    for (int i = distinctRows.Count - 1; i >= 0; i--)
                    {
                        this.dataGridView.Rows.RemoveAt(distinctRows[i]);
                    }
                }
            }
        }

        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Back and Delete reuse the button's confirmation path, which matters because
            // AllowUserToDeleteRows is false and the grid itself deletes nothing.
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
                if (string.IsNullOrWhiteSpace(e.FormattedValue?.ToString()))
                {
                    // Setting Cancel keeps the user in the cell; whitespace-only input counts as
                    // blank.
                    e.Cancel = true;
                    string message = this.ResourceManager.GetString("EmptyCellMessage", Thread.CurrentThread.CurrentUICulture);
                    string caption = this.ResourceManager.GetString("EmptyCellCaption", Thread.CurrentThread.CurrentUICulture);
                    MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Check duplicated keys
                bool duplicated = false;
                int index = -1;
                // For column 1 the condition is false from the start, so only key cells are
                // checked against the other rows, and the row being edited is skipped.
                for (int i = 0; e.ColumnIndex == 0 && i < this.dataGridView.Rows.Count; i++)
                {
                    if (i == e.RowIndex)
                    {
                        continue;
                    }

                    DataGridViewCell dataGridViewCell = this.dataGridView.Rows[i].Cells[0];
                    // The typed text is compared by ordinal equality with each stored key, so
                    // letter case matters.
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
            // Marking the data as validated makes OnClosing skip its prompt.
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
        /// A close that did not come through OK or Cancel is held until the user confirms;
        /// confirming returns DialogResult.OK.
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
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Declining keeps the form open and resets DialogResult to Cancel.
                    e.Cancel = true;
                    this.DialogResult = DialogResult.Cancel;
                }
            }

            // Runs on every close request, including one just cancelled above.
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
        /// KeyColumn is added before ValueColumn, which gives the column indices 0 and 1 used
        /// throughout; sizes, layout and default texts come from the form's resource file through
        /// ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HeaderManager));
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
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView, "dataGridView");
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
            // HeaderManager
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dataGridView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HeaderManager";
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
