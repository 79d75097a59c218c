/*
 * Edits a group's key/value parameters in a grid, applies each accepted change directly to the
 * GroupParameters object given to the constructor, and saves it with UpdateXml when the form
 * closes. Column 0 holds a status icon, column 1 the identifier and column 2 the value. Each edit
 * runs in three steps. CellBeginEdit remembers the old text and disables the add and delete
 * buttons. CellValidating checks the typed text and sets the cell's Tag to true for rejected or
 * false for accepted. CellEndEdit then writes the change only when that Tag is false. Row Tags
 * hold the row state, false for a valid green row and true for a new or invalid one, and
 * FormClosing checks them before the form may close.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using System.Text;
using UIComponents.UIGroups.Resources;

namespace UIComponents.UIGroups
{
    public partial class GroupParamitersForm : Form
    {
        #region Private Members

        /// <summary>
        /// Every add, rename, value change and delete made in the grid is applied to this object,
        /// and FormClosing saves it with UpdateXml.
        /// </summary>
        private GroupParameters _currentGroupParamiters;
        /// <summary>
        /// Cell text captured in CellBeginEdit, with null turned into an empty string.
        /// CellValidating and CellEndEdit compare against these snapshots to tell a new or
        /// unchanged entry from a real rename or value change.
        /// </summary>
        private string _beforeBeginEditParameterKey;
        private string _beforeBeginEditParameterValue;
        #endregion

        /// <summary>
        /// Reached only through constructor chaining, so the designer controls exist before the
        /// grid is filled.
        /// </summary>
        private GroupParamitersForm()
        {
            InitializeComponent();
        }
        public GroupParamitersForm(ref GroupParameters currentGroupParamiters):this()
        {
            InitializeParamitersForm(ref currentGroupParamiters);
        }

        #region Private Method 

        /// <summary>
        /// Carica i valori della collection Paramiters ed inizilizza il datagrid, quest'ultimo ha un campo immagine per distinquere tra i parametri esistenti o nuovi
        /// </summary>
        /// <param name="currentGroupParamiters"></param>
        private void InitializeParamitersForm(ref GroupParameters currentGroupParamiters)
        {
            _currentGroupParamiters = currentGroupParamiters;
            var paramiters = _currentGroupParamiters.GetKeyValuePairs();
            int count = paramiters.Count();
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    var row = new object[] { Resources.UIGroup.Key_16x_green, paramiters.ElementAt(i).Key, paramiters.ElementAt(i).Value };
                    ParamitersDataGridView.Rows.Add(row);
                    // Loaded pairs start out valid: both cell Tags and the row Tag are false, so
                    // UpdateImage and FormClosing treat them as accepted until an edit fails
                    // validation.
                    ParamitersDataGridView.Rows[i].Cells[1].Tag = ParamitersDataGridView.Rows[i].Cells[2].Tag = false;
                    ParamitersDataGridView.Rows[i].Tag = false;
                }
                // Puts the cursor on the first identifier cell. This is skipped when there are no
                // pairs, because row 0 would not exist.
                ParamitersDataGridView.CurrentCell = ParamitersDataGridView.Rows[0].Cells[1];
            }
        }
        
        /// <summary>
        /// Aggiorna l'immagine del campo datagridview a seconda del campo Tag per denotare i parametri nuovi
        /// </summary>
        /// <param name="rowIndex"></param>
        private void UpdateImage(int rowIndex)
        {
            var identifierCell = ParamitersDataGridView.Rows[rowIndex].Cells[1];
            var valueCell = ParamitersDataGridView.Rows[rowIndex].Cells[2];
            // Se il valore è corretto in tutti i campi delle celle ok
            if (identifierCell.Tag != null && valueCell.Tag != null && (bool)identifierCell.Tag == false && (bool)valueCell.Tag == false)
            {
                // The row turns green and the add and delete buttons come back only when both
                // cells have a Tag of false, not null. CellBeginEdit disabled the buttons, so they
                // stay off until an edit ends with both cells of its row valid.
                AddRowButton.Enabled = DeleteRowButton.Enabled = true;
                ParamitersDataGridView.Rows[rowIndex].Cells[0].Value = Resources.UIGroup.Key_16x_green;
                ParamitersDataGridView.Rows[rowIndex].Tag = false;
            }
            else // Parametro nuovo o non valido
                ParamitersDataGridView.Rows[rowIndex].Tag = true;
        }   
 
        #endregion
        
        #region Public Method 
       
        /// <summary>
        /// Restituisce la copia dell'oggetto contenente i parametri una volta chiuso la finestra di dialogo
        /// </summary>
       public GroupParameters GetCurrentGroupParameters()
       {
           // Returns the result of ShallowCopy on the edited parameters rather than the field
           // itself.
           return _currentGroupParamiters.ShallowCopy();
       }
        #endregion

        #region Events Handling
        
        /// <summary>
        /// Aggiunge una nuova riga al datagrid con l'immagine rossa per indicare che è un parametro nuovo
        /// </summary>
        private void AddRowButton_Click(object sender, EventArgs e)
        {
            var image = Resources.UIGroup.Key_16x_red;
            var index = ParamitersDataGridView.Rows.Add(new object[] { image });
            // The new row gets a red icon and a row Tag of true, while its cell Tags stay null, so
            // FormClosing counts it as unfinished until both of its cells validate.
            ParamitersDataGridView.Rows[index].Tag = true;
            ParamitersDataGridView.CurrentCell = ParamitersDataGridView.Rows[index].Cells[1];
            // BeginEdit(true) selects the cell text and opens the editor, which fires
            // CellBeginEdit and so disables both buttons.
            ParamitersDataGridView.BeginEdit(true);
        }
        
        /// <summary>
        /// Cancella la riga corrente dalla griglia e il parametro
        /// </summary>
        private void DeleteRowButton_Click(object sender, EventArgs e)
        {
            // The grid's MultiSelect setting is off, so the first selected cell decides which row
            // is deleted.
            if(ParamitersDataGridView.SelectedRows!=null && ParamitersDataGridView.SelectedCells.Count > 0)
            {
                var selectedRow = ParamitersDataGridView.SelectedCells[0].OwningRow; ;

                // The prompt shows the row's key and its 1-based position; for example, the third
                // row is shown as 3.
                string messageText = string.Format(UIComponents.UIGroups.Resources.UIGroup.DeleteRowPrompt, selectedRow.Cells[1].Value, selectedRow.Index + 1);
                if (MessageBox.Show(commonDefs.main_form, messageText, UIComponents.UIGroups.Resources.UIGroup.DeleteRow, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==  DialogResult.Yes)
                {
                    ParamitersDataGridView.Rows.Remove(selectedRow);
                    // The row leaves the grid first, and only a row that has a key also deletes a
                    // parameter, so a row whose key was never entered only disappears from the
                    // grid.
                    if (selectedRow.Cells[1].Value != null)
                        _currentGroupParamiters.DeleteParameter(selectedRow.Cells[1].Value.ToString());
                }
            }
        }
        
        /// <summary>
        /// Apre la pagina web nel RichTextBox
        /// </summary>
        private void HeaderDescriptionRichTextBox_LinkClicked(object sender, LinkClickedEventArgs e) =>
                System.Diagnostics.Process.Start(e.LinkText).Dispose();

        /// <summary>
        /// Salvo il contenuto della cella per validarlo successivamente ma solo se l'utente ha realmente modificato il valore della cella
        /// </summary>
        private void ParamitersDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A null cell becomes an empty string, so a new row's key reads as blank and
            // CellEndEdit adds the key instead of renaming one.
            var value = ParamitersDataGridView[e.ColumnIndex, e.RowIndex].Value == null ? string.Empty : ParamitersDataGridView[e.ColumnIndex, e.RowIndex].Value.ToString();
            // Any column other than the identifier column is saved as the value snapshot.
            if (e.ColumnIndex == 1)
                _beforeBeginEditParameterKey = value;
            else _beforeBeginEditParameterValue = value;

            // Both buttons stay disabled during the edit, and UpdateImage turns them back on once
            // the row is valid.
            AddRowButton.Enabled = DeleteRowButton.Enabled = false;
	    }
	    
	    /// <summary>
        /// Salvo i valori nella configurazione
        /// </summary>
	    private void ParamitersDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
	    {
	        // The cell Tag written by CellValidating chooses the path. False applies the edit to
	        // the parameters, null only refreshes the row state, and true (rejected) changes
	        // nothing.
	        var value = ParamitersDataGridView[e.ColumnIndex,e.RowIndex].Tag;
	        if (value!=null && !(bool)value)
	        {
                // Se è la colonna identifier
                if (e.ColumnIndex == 1)
                {
                    var identifier = ParamitersDataGridView[e.ColumnIndex, e.RowIndex].Value.ToString();
                    var currentValue = ParamitersDataGridView[2, e.RowIndex].Value == null ? string.Empty : ParamitersDataGridView[2, e.RowIndex].Value.ToString();
                    // A blank snapshot means the key is new, so the pair is added with the current
                    // value, or an empty string if there is none yet. Otherwise a changed key is
                    // renamed: editing 'a' to 'b' calls UpdateParameterKey('a', 'b', value), while
                    // retyping 'a' does nothing.
                    if (string.IsNullOrWhiteSpace(_beforeBeginEditParameterKey) == false)
                    {
                        if (_beforeBeginEditParameterKey != identifier)
                            _currentGroupParamiters.UpdateParameterKey(_beforeBeginEditParameterKey, identifier, currentValue);
                    }
                    else _currentGroupParamiters.AddParameter(identifier, currentValue);
                    // For a row added with AddRowButton, this first pass leaves the row red
                    // because the value cell's Tag is still null. The row turns green only after
                    // the value cell is also edited and validated.
                    UpdateImage(e.RowIndex);
                }
                
                // Se è la colonna value  
                if (e.ColumnIndex == 2)
                {  
                    var identifier = ParamitersDataGridView[1, e.RowIndex].Value?.ToString();
                    var value2 = ParamitersDataGridView[e.ColumnIndex, e.RowIndex].Value.ToString();
                    
                    // Validation rejects blank values, so the first value typed on a new row
                    // always differs from its empty snapshot and is written to the parameters.
                    if (identifier != null && _beforeBeginEditParameterValue != value2)
						_currentGroupParamiters.UpdateParameterValue(identifier, value2);
                    
					UpdateImage(e.RowIndex);
                }
	        }
            else if (value == null) // Nuova riga 
                UpdateImage(e.RowIndex);
		}

        private void ParamitersDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        
        /// <summary>
        /// Qui validiamo lo stato, se i parametri insiseriti sono validi oppure no 
        /// </summary>
        private void ParamitersDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var currentCell = ParamitersDataGridView[e.ColumnIndex, e.RowIndex];
            
			// Only cells that are really being edited are checked, so moving through the grid
			// without typing leaves the Tags unchanged.
			if (currentCell.IsInEditMode == false)
				return;
            
            // The header names the row by its 1-based number, and the error line for the
            // identifier or the value is added below it.
            var builder = new StringBuilder(string.Format(UIComponents.UIGroups.Resources.UIGroup.RowValidatingErrorHeader, currentCell.RowIndex + 1));
            var value = e.FormattedValue;
            // Identifier
            if (e.ColumnIndex == 1)
            {
                builder.AppendLine(UIComponents.UIGroups.Resources.UIGroup.ValidatingErrorOnIdentifier);
                if (value == null)
                {
                    MessageBox.Show(commonDefs.main_form, builder.ToString(), UIComponents.UIGroups.Resources.UIGroup.CellValidatingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On every failure the message is shown, the validation is cancelled so the
                    // cell keeps focus, and the editor reopens on the same cell. The Tag of true
                    // also makes CellEndEdit skip the cell and lets FormClosing warn about it.
                    e.Cancel = true;
                    ParamitersDataGridView.CurrentCell = ParamitersDataGridView.Rows[currentCell.RowIndex].Cells[1];
                    ParamitersDataGridView.BeginEdit(true);
                    currentCell.Tag = true;
                    return;
                }
                
                // Identifiers must not be blank and must not contain spaces; for example, 'max
                // speed' is rejected and 'max_speed' passes.
                var stringValue = value.ToString();
                // Non permettiamo spazi e stringhe vuote su identifier
                if (string.IsNullOrWhiteSpace(stringValue) || stringValue.Contains(' '.ToString()))
                {
                    MessageBox.Show(commonDefs.main_form, builder.ToString(), UIComponents.UIGroups.Resources.UIGroup.CellValidatingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    ParamitersDataGridView.CurrentCell = ParamitersDataGridView.Rows[currentCell.RowIndex].Cells[1];
                    ParamitersDataGridView.BeginEdit(true);
                    currentCell.Tag = true;
                    return;
                }
                
                // A key that already exists is refused unless it equals the key this cell held
                // before the edit, so confirming an unchanged key is not treated as a duplicate.
                if (_beforeBeginEditParameterKey != stringValue && _currentGroupParamiters.ExistKey(stringValue))
                {
                    MessageBox.Show(commonDefs.main_form, builder.ToString(), UIComponents.UIGroups.Resources.UIGroup.CellValidatingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    ParamitersDataGridView.CurrentCell = ParamitersDataGridView.Rows[currentCell.RowIndex].Cells[1];
                    ParamitersDataGridView.BeginEdit(true);
                    currentCell.Tag = true;
                    return;
                }

                // Marking the cell valid lets CellEndEdit commit the key.
                currentCell.Tag = false;
                return;
            }
            
            // Value
            builder.AppendLine(UIComponents.UIGroups.Resources.UIGroup.ValidatingErrorOnValue);
            // Every column other than the identifier column gets these value checks. Null or blank
            // text is refused, while any other text, spaces included, is accepted.
            if (value == null)
            {
                MessageBox.Show(commonDefs.main_form, builder.ToString(), UIComponents.UIGroups.Resources.UIGroup.CellValidatingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                ParamitersDataGridView.CurrentCell = ParamitersDataGridView.Rows[currentCell.RowIndex].Cells[2];
                ParamitersDataGridView.BeginEdit(true);
                currentCell.Tag = true;
            }
            else if (string.IsNullOrWhiteSpace(value.ToString()))
            {
                MessageBox.Show(commonDefs.main_form, builder.ToString(), UIComponents.UIGroups.Resources.UIGroup.CellValidatingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                ParamitersDataGridView.CurrentCell = ParamitersDataGridView.Rows[currentCell.RowIndex].Cells[2];
                ParamitersDataGridView.BeginEdit(true);
                currentCell.Tag = true;
            }
            else
                currentCell.Tag = false;
        }

        /// <summary>
        /// Intercettazione chiusura form
        /// </summary>
        private void GroupParamitersForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool error = false;
            // Rows with a null Tag are skipped, and a single row with a Tag of true (new or
            // invalid) is enough to ask the user.
            foreach (DataGridViewRow row in ParamitersDataGridView.Rows)
            {
                if (row.Tag == null)
                    continue;

                if ((bool)row.Tag)
                {
                    error = true;
                    break;
                }
            }
            // Answering No cancels the close so the rows can be corrected. Answering Yes, or
            // having no flagged rows, goes on to save.
            if (error && MessageBox.Show(commonDefs.main_form, Resources.UIGroup.FormClosingMessage, Resources.UIGroup.ParametersWindowTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            // UpdateXml runs on every close that is not cancelled here, so accepted edits are
            // saved even when some rows were left invalid.
            _currentGroupParamiters.UpdateXml();
        }

        #endregion
    }
}
