/*
 * Builds and drives a grid with one row per tree node and one column per language, and keeps the
 * cells, the bound translatable components and the tree in step. The constructor creates the grid
 * and its columns from a LanguagesDataSet that stays in the grid's Tag. Rows are then added per
 * node, and SetDefaultDataGridViewControlEvents wires the handlers. Finished cell edits pass
 * through CellEndEdit into Set, which sends column 1 to key handling and language columns to
 * translation handling, asking the user when a key is shared with other components. The clipboard
 * cell, the find cursor and the last watched sibling collection are instance state shared across
 * calls. It also exports to and imports from a semicolon-separated CSV with quoted fields.
 */
using LordaLix.TranslatorTool.Culture;
using commComponents;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LordaLix.TranslatorTool.DataGridManager
{
    internal class DataGridController
    {
        /// <summary>
        /// Clone of the cell taken by Copy or Cut. It stays null until the first copy or cut, and
        /// SelectionChanged keeps Paste disabled while it is null.
        /// </summary>
        DataGridViewCell _editDataGridViewCellBuffer;
        /// <summary>
        /// Cell of the latest find match, set through SetLastFoundCell and reset by
        /// ClearFoundBuffer.
        /// </summary>
        DataGridViewCell _foundDataGridViewCellBuffer;
        /// <summary>
        /// First match of the current search run. It is assigned only while the last-match field is
        /// null, so later matches leave it alone until ClearFoundBuffer runs.
        /// </summary>
        DataGridViewCell _firstFoundDataGridViewCellBuffer;
        /// <summary>
        /// Index of the default language column. Columns 0 and 1 are the read-only type and label
        /// columns, so every language column has index 2 or more.
        /// </summary>
        const int DEFAULT_COLUMN_INDEX = 2;
        /// <summary>
        /// Header height floor in pixels. CreateDataGridView reapplies it after
        /// AutoResizeColumnHeadersHeight, because auto sizing may shrink the header.
        /// </summary>
        const int MINIMUM_COLUMN_HEADERS_HEIGHT = 36;
        /// <summary>
        /// Separator for both export and import. Quoting, unquoting and splitting all test against
        /// this same character.
        /// </summary>
        const char CSV_SEPARATOR = ';';
        internal const string EXPORT_FILTER = "CSV file (*.csv)|*.csv";

        /// <summary>
        /// Buffers the selected cell for a later Paste and may enable the Paste button.
        /// </summary>
        internal void Copy(DataGridViewCell selectedDataGridViewCell)
        {
            // Value is assigned explicitly on the clone, so Paste reads the text from the buffer
            // even after Cut empties the original cell.
            _editDataGridViewCellBuffer = (DataGridViewCell)selectedDataGridViewCell.Clone();
            _editDataGridViewCellBuffer.Value = selectedDataGridViewCell.Value;
            // Only switches Paste on, and only when exactly one cell is selected. Unlike
            // SelectionChanged, it does not check whether the column is a language column.
            if (PasteButton.Enabled == false)
            {
                PasteButton.Enabled = DataGridViewControl.SelectedCells.Count == 1;
            }
        }
        /// <summary>
        /// Buffers the cell like Copy, then empties the original through the grid's edit cycle.
        /// </summary>
        internal void Cut(DataGridViewCell selectedDataGridViewCell)
        {
            _editDataGridViewCellBuffer = (DataGridViewCell)selectedDataGridViewCell.Clone();
            _editDataGridViewCellBuffer.Value = selectedDataGridViewCell.Value;
            // The value is changed between BeginEdit and CommitEdit/EndEdit, so ending the edit
            // can raise CellEndEdit for the current cell. That handler then passes a real change
            // to Set, as if the text had been typed.
            DataGridViewControl.BeginEdit(false);
            selectedDataGridViewCell.Value = string.Empty;
            DataGridViewControl.CommitEdit(DataGridViewDataErrorContexts.Commit);
            DataGridViewControl.EndEdit();
        }
        /// <summary>
        /// Writes the buffered value into the cell through the same edit cycle as Cut, so the
        /// change can reach the component through CellEndEdit.
        /// </summary>
        internal void Paste(DataGridViewCell selectedDataGridViewCell)
        {
            DataGridViewControl.BeginEdit(false);
            // Needs a prior Copy or Cut, because the buffer is null before that. SelectionChanged
            // keeps the Paste button disabled in that state.
            selectedDataGridViewCell.Value = _editDataGridViewCellBuffer.Value;
            DataGridViewControl.CommitEdit(DataGridViewDataErrorContexts.Commit);
            DataGridViewControl.EndEdit();
        }
        /// <summary>
        /// Writes text into every selected cell whose row is not read-only, then routes each cell
        /// through Set. With several cells, a localized warning showing the count and text comes
        /// first, and the dialogResult handed to Set then decides, without further prompts, how
        /// shared keys are treated in SetValue. A single cell passes Ignore, so SetValue may still
        /// ask the user.
        /// </summary>
        internal void Replace(OnCellSelectionReplaceAction onCellSelectionReplaceAction, string text, DataGridViewSelectedCellCollection selectedDataGridViewCells)
        {
            int selectedDataGridViewCellsCount = selectedDataGridViewCells.Count;
            // look if there are any selected cells
            if (selectedDataGridViewCellsCount == 0) { return; }
            // default result to replace without asking
            DialogResult dialogResult = DialogResult.Ignore;
            // A confirmation message is shown only when more than one cell is selected. Cancel
            // stops the replacement. On OK, dialogResult stays Yes, so every cell is set without
            // a per-row prompt.
            if (selectedDataGridViewCellsCount > 1)
            {
                // Created only for the multi-cell case. The ReplaceValues branch releases its
                // resources after the dialog.
                ResourceManager resManager = new ResourceManager(typeof(Strings.Strings));
                if (onCellSelectionReplaceAction == OnCellSelectionReplaceAction.ReplaceKeys)
                {
                    dialogResult = DialogResult.Yes;
                    
                    string culturedMsg = resManager.GetString
                        (
                            "ReplaceKeysMessage",
                            Thread.CurrentThread.CurrentUICulture
                        );
                    // The row of the last selected cell supplies the tree node text shown in the
                    // key message.
                    TreeNodeBind treeNodeBind = (TreeNodeBind)selectedDataGridViewCells[selectedDataGridViewCellsCount - 1].OwningRow.Tag;
                    // Placeholders are {0} for the selected cell count, {1} for the new text and
                    // {2} for the node text. For example, 3 cells and the text Start give a
                    // message that shows 3 and Start.
                    culturedMsg = String.Format(culturedMsg, selectedDataGridViewCellsCount, text, treeNodeBind.TreeNode.Text);
                    string culturedCaption = resManager.GetString
                        (
                            "Warning",
                            Thread.CurrentThread.CurrentUICulture
                        );
                    if (MessageBox.Show(commonDefs.main_form, culturedMsg, culturedCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) { return; }
                }
                else if (onCellSelectionReplaceAction == OnCellSelectionReplaceAction.ReplaceValues)
                {
                    dialogResult = DialogResult.Yes;
                    string culturedMsg = resManager.GetString
                        (
                            "ReplaceValuesMessage",
                            Thread.CurrentThread.CurrentUICulture
                        );
                    culturedMsg = String.Format(culturedMsg, selectedDataGridViewCellsCount, text);
                    string culturedCaption = resManager.GetString
                        (
                            "Warning",
                            Thread.CurrentThread.CurrentUICulture
                        );
                    DialogResult confirmResult = MessageBox.Show(commonDefs.main_form, culturedMsg, culturedCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    resManager.ReleaseAllResources();
                    if (confirmResult == DialogResult.Cancel) { return; }
                }
            }
            // Each cell gets its value before Set runs, because SetKey and SetValue read the new
            // text back from the grid cell at the given column and row.
            for (int i = 0; i < selectedDataGridViewCellsCount; i++)
            {
                // Read-only rows have no component and are skipped.
                if (selectedDataGridViewCells[i].OwningRow.ReadOnly) { continue; }
                selectedDataGridViewCells[i].Value = text;
                // multipleItems is true whenever more than one cell was selected. This makes
                // SetKey skip its own dialog and take the answer as Yes.
                Set(selectedDataGridViewCells[i].ColumnIndex, selectedDataGridViewCells[i].RowIndex, selectedDataGridViewCellsCount > 1, dialogResult);
            }
        }
        /// <summary>
        /// Records a find match. While the last match is null, as after ClearFoundBuffer, the call
        /// also fixes the first match of the run.
        /// </summary>
        internal void SetLastFoundCell(DataGridViewCell dataGridViewCell)
        {
            if (_foundDataGridViewCellBuffer == null) _firstFoundDataGridViewCellBuffer = dataGridViewCell;
            _foundDataGridViewCellBuffer = dataGridViewCell;
        }
        /// <summary>
        /// Returns the first match of the run, or null when no run is active.
        /// </summary>
        internal DataGridViewCell GetFirstFoundCell()
        {
            // GET CACHED FIRST FOUND CELL
            DataGridViewCell ret = _firstFoundDataGridViewCellBuffer;
            return ret;
        }
        internal DataGridViewCell GetLastFoundCell()
        {
            // GET CACHED LAST FOUND CELL
            DataGridViewCell ret = _foundDataGridViewCellBuffer;
            return ret;
        }
        /// <summary>
        /// Clearing both fields means the next SetLastFoundCell starts a new run with a new first
        /// match.
        /// </summary>
        internal void ClearFoundBuffer()
        {
            _foundDataGridViewCellBuffer = null;
            _firstFoundDataGridViewCellBuffer = null;
        }

        /// <summary>
        /// The grid itself, with its LanguagesDataSet kept in Tag. Several methods cast that Tag
        /// back to LanguagesDataSet.
        /// </summary>
        internal DataGridView DataGridViewControl { get; private set; }
        Button CopyButton { get; }
        Button CutButton { get; }
        Button PasteButton { get; }
        Button ReplaceAllButton { get; }
        /// <summary>
        /// Owning form. When its Owner is a Form1, that form is marked modified and has its line
        /// trees renamed on default-language changes.
        /// </summary>
        TranslatorForm TranslatorForm { get; }

        /// <summary>
        /// Builds the grid from the data set and stores the toolbar buttons that the selection
        /// handler enables and disables.
        /// </summary>
        internal DataGridController(TranslatorForm owner, LanguagesDataSet languagesDataSet, Button copyButton, Button cutButton, Button pasteButton, Button replaceAllButton)
        {
            // The grid is built before the buttons are stored, and no events are hooked here.
            // SetDefaultDataGridViewControlEvents must be called afterwards, and it reads the
            // buttons.
            this.DataGridViewControl = this.CreateDataGridView(languagesDataSet);
            this.CopyButton = copyButton;
            this.CutButton = cutButton;
            this.PasteButton = pasteButton;
            this.ReplaceAllButton = replaceAllButton;
            this.TranslatorForm = owner;
        }

        /// <summary>
        /// Builds the grid and adds columns in a fixed order: type (0), label (1), the default
        /// language (2) if one is set, then each custom language. It assigns DataGridViewControl
        /// itself, because CreateDataGridViewColumn reads the data set from the grid's Tag while
        /// the columns are created.
        /// </summary>
        private DataGridView CreateDataGridView(LanguagesDataSet languagesDataSet)
        {
            DataGridViewControl = new DataGridView
            {
                Tag = languagesDataSet,
                AllowUserToAddRows = false,
                AllowUserToOrderColumns = false,
                BackgroundColor = Color.FromArgb(251, 251, 251),
                BorderStyle = BorderStyle.Fixed3D,
                CellBorderStyle = DataGridViewCellBorderStyle.Single,
                Dock = DockStyle.Fill,
                EnableHeadersVisualStyles = false,
                Font = new Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Regular),
                // HEADERS
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None,
                ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single,
                ColumnHeadersDefaultCellStyle = GetColumnHeadersDefaultCellStyle(),
                ColumnHeadersHeight = MINIMUM_COLUMN_HEADERS_HEIGHT,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                // ROWS
                AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None,
                RowsDefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter,
                    WrapMode = DataGridViewTriState.False,
                },
                RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
            };
            // Header texts come from the localized Strings resources for the current UI culture.
            ResourceManager resManager = new ResourceManager(typeof(Strings.Strings));
            // OBJECT TYPE COLUMN
            string culturedObjectTypeString = resManager.GetString
                (
                    "ObjectType",
                    Thread.CurrentThread.CurrentUICulture
                );

            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
            // The type and label columns get no language Tag. ContainsDataGridViewColumn skips
            // columns whose Tag is null.
            DataGridViewColumn col = this.CreateDataGridViewColumn(false, culturedObjectTypeString, true, null);
            cols.Add(col);
            // OBJECT LABEL COLUMN
            string culturedObjectLabelString = resManager.GetString
                (
                    "Label",
                    Thread.CurrentThread.CurrentUICulture
                );

            DataGridViewColumn col2 = this.CreateDataGridViewColumn(false, culturedObjectLabelString, true, null);
            cols.Add(col2);

            // DEFAULT LANGUAGES COLUMN
            if (languagesDataSet.DefaultLanguage != null)
            {
                // Passed with isCustomLanguage false, so it is not added to CustomLanguages. It
                // gets the default header style only if its IsDefault flag is true.
                DataGridViewColumn col3 = this.CreateDataGridViewColumn(false, languagesDataSet.DefaultLanguage.ToString(), false, languagesDataSet.DefaultLanguage);
                cols.Add(col3);
            }

            DataGridViewControl.Columns.AddRange(cols.ToArray());

            // CUSTOM LANGUAGES COLUMN
            if (languagesDataSet.CustomLanguages.Count > 0)
            {
                // Custom columns pass isCustomLanguage true. CreateDataGridViewColumn adds a
                // language to CustomLanguages only if Contains reports it absent, so languages
                // already listed are not added twice.
                List<DataGridViewColumn> colsCustom = new List<DataGridViewColumn>();
                foreach (AvailableLanguage l in languagesDataSet.CustomLanguages)
                {
                    DataGridViewColumn colCustom = this.CreateDataGridViewColumn(true, l.ToString(), false, l);
                    colsCustom.Add(colCustom);
                }
                DataGridViewControl.Columns.AddRange(colsCustom.ToArray());
            }

            // Fits the wrapped header texts. If the result ends below 36 pixels, the minimum is
            // restored.
            DataGridViewControl.AutoResizeColumnHeadersHeight();
            if (DataGridViewControl.ColumnHeadersHeight < MINIMUM_COLUMN_HEADERS_HEIGHT) DataGridViewControl.ColumnHeadersHeight = MINIMUM_COLUMN_HEADERS_HEIGHT;

            return DataGridViewControl;
        }
        private DataGridViewCell CreateDataGridViewCell(string cellText)
        {
            // Null text becomes empty, so every cell created here holds a string.
            if (cellText == null) { cellText = string.Empty; }

            DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell
            {
                Value = cellText
            };
            return dataGridViewCell;
        }
        /// <summary>
        /// Creates a non-sortable text column. A custom language column also registers its tag in
        /// the data set's CustomLanguages, read from the grid's Tag, so the grid must already
        /// exist. A tag flagged IsDefault gets the default header style.
        /// </summary>
        private DataGridViewColumn CreateDataGridViewColumn(bool isCustomLanguage, string header, bool readOnly, AvailableLanguage tag = null)
        {
            DataGridViewColumn returnDataGridViewColumn = new DataGridViewTextBoxColumn
            {
                HeaderText = header,
                ReadOnly = readOnly,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };

            if (tag != null) { returnDataGridViewColumn.Tag = tag; }
            if (isCustomLanguage)
            {
                LanguagesDataSet languagesDataSet = (LanguagesDataSet)DataGridViewControl.Tag;
                // Duplicates are decided by the list's Contains, using whatever equality
                // AvailableLanguage provides.
                if (languagesDataSet.CustomLanguages.Contains(tag) == false) languagesDataSet.CustomLanguages.Add(tag);
            }
            if (tag != null && tag.IsDefault == true)
            {
                returnDataGridViewColumn.HeaderCell.Style = this.GetDefaultLanguageHeaderCellStyle();
            }
            return returnDataGridViewColumn;
        }
        /// <summary>
        /// Returns false together with the existing column when a column of the same culture is
        /// present. Otherwise it appends a new custom column and returns true. Import relies on
        /// this so that a language in both the grid and the file gets no second column.
        /// </summary>
        internal bool TryCreateOrGetDataGridViewColumn(string header, bool readOnly, out DataGridViewColumn dataGridViewColumn, AvailableLanguage tag = null)
        {
            int index;
            if (ContainsDataGridViewColumn(tag, out index))
            {
                dataGridViewColumn = DataGridViewControl.Columns[index];
                return false;
            }
            else
            {
                dataGridViewColumn = CreateDataGridViewColumn(true, header, readOnly, tag);
                DataGridViewControl.Columns.Add(dataGridViewColumn);
                return true;
            }
        }
        /// <summary>
        /// Removes a language column. First every editable row's component gets an empty
        /// translation for that language, then the column is removed, then the language leaves the
        /// data set, as the default or as a custom language depending on its IsDefault flag.
        /// Nothing happens if no column of that culture exists.
        /// </summary>
        internal void CancelColumn(AvailableLanguage tag)
        {
            int dataGridViewColumnIndex;
            if (ContainsDataGridViewColumn(tag, out dataGridViewColumnIndex))
            {
                foreach (DataGridViewRow row in DataGridViewControl.Rows)
                {
                    if (row.ReadOnly == false)
                    {
                        TreeNodeBind tn = row.Tag as TreeNodeBind;
                        // Read-only rows have no component, so they are skipped. The tag's XML
                        // form is the name under which components store a translation.
                        tn.ITranslatableComponent.SetComponentTranslation(tag.ToXml(), string.Empty);
                    }
                }
                DataGridViewControl.Columns.RemoveAt(dataGridViewColumnIndex);
                if (tag.IsDefault == true)
                {
                    ((LanguagesDataSet)DataGridViewControl.Tag).DefaultLanguage = null;
                }
                else
                {
                    ((LanguagesDataSet)DataGridViewControl.Tag).CustomLanguages.Remove(tag);
                }
            }
        }
        /// <summary>
        /// Builds one row, 64 pixels high, for a tree node, fills its cells column by column, links
        /// row, component and node through one TreeNodeBind, and appends it. With canWorkUsingType
        /// true, the node's Tag must be the ITranslatableComponent. With false, the row is
        /// read-only and has no component.
        /// </summary>
        internal DataGridViewRow CreateAndAddDataGridViewRow(TreeNode treeNode, bool canWorkUsingType)
        {
            DataGridViewRow dataGridViewRow = new DataGridViewRow()
            {
                Height = 64,
            };
            // canWorkUsingType=true >>> (tn.ITranslatableComponent.GetName  GetAxisType  GetAxisLabel)
            // canWorkUsingType=false >>> (tn.Text)
            ITranslatableComponent iTranslatableComponent = null;
            if (canWorkUsingType)
            {
                // The cast needs the node's Tag to still hold the component. Further down, the Tag
                // is replaced with the TreeNodeBind.
                iTranslatableComponent = (ITranslatableComponent)treeNode.Tag;
            }
            else
            {
                dataGridViewRow.ReadOnly = true;
            }
            List<DataGridViewCell> cells = new List<DataGridViewCell>();
            foreach (DataGridViewColumn col in DataGridViewControl.Columns)
            {
                // Column position decides the content: column 0 holds the type label, column 1 the
                // component name, and columns 2 and up one translation each.
                if (col.Index == 0)
                {
                    
                    if (canWorkUsingType == true)
                    {
                        cells.Add(CreateDataGridViewCell(iTranslatableComponent.GetTypeLabel()));
                    }
                    else
                    {
                        cells.Add(CreateDataGridViewCell(TreeNodeBind.GetObjectTypeLabelFromTreeNodeText(treeNode.Text)));
                    }
                }
                else if (col.Index == 1)
                {
                    if (canWorkUsingType == true)
                    {
                        cells.Add(CreateDataGridViewCell(iTranslatableComponent.GetName()));
                    }
                    else
                    {
                        cells.Add(CreateDataGridViewCell(TreeNodeBind.GetObjectTypeLabelFromTreeNodeText(treeNode.Text)));
                    }
                }
                else
                {
                    AvailableLanguage availableLanguage = (AvailableLanguage)col.Tag;
                    string componentTranslation = string.Empty;
                    // For a read-only row the component is null, so result is null; a missing
                    // translation gives false. Both cases end up as empty cells, and so does a
                    // stored empty text.
                    bool? result = iTranslatableComponent?.TryGetComponentTranslation(availableLanguage.ToXml(), out componentTranslation);
                    if (result == true)
                    {
                        cells.Add(CreateDataGridViewCell(componentTranslation));
                    }
                    else if (result == false)
                    {
                        cells.Add(CreateDataGridViewCell(string.Empty));
                    }
                    else
                    {
                        cells.Add(CreateDataGridViewCell(string.Empty));
                    }
                }
            }
            // Cells are added in the same order as Columns, so cell i belongs to column i.
            dataGridViewRow.Cells.AddRange(cells.ToArray());

            TreeNodeBind treeNodeBind = new TreeNodeBind(dataGridViewRow, iTranslatableComponent, treeNode);
            dataGridViewRow.Tag = treeNodeBind;
            // The row and the node now point at the same bind, so either side can reach the other
            // and the component.
            treeNode.Tag = treeNodeBind;
            // Rows.Add returns the new index, and shading is applied after adding. Read-only rows
            // get a grey background, and editable rows at odd indexes, such as 1, 3 and 5, get
            // alice blue.
            int index = DataGridViewControl.Rows.Add(dataGridViewRow);

            if (dataGridViewRow.ReadOnly == true)
                dataGridViewRow.DefaultCellStyle.BackColor = SystemColors.ControlLight;
            else
            {
                if (index % 2 == 1)
                    dataGridViewRow.DefaultCellStyle.BackColor = Color.AliceBlue;
            }

            return dataGridViewRow;
        }

        /// <summary>
        /// Hooks the selection and edit handlers, then runs the selection handler once so the
        /// buttons and the tree match the starting selection.
        /// </summary>
        internal void SetDefaultDataGridViewControlEvents()
        {
            this.DataGridViewControl.SelectionChanged += DataGridViewControl_SelectionChanged;
            this.DataGridViewControl.CellBeginEdit += DataGridViewControl_CellBeginEdit;
            this.DataGridViewControl.CellEndEdit += DataGridViewControl_CellEndEdit;
            DataGridViewControl_SelectionChanged(this, null);
        }
        /// <summary>
        /// TryFindValueCell uses this to clear the selection without the handler clearing the
        /// tree's selected node. Switching it back on also reruns the handler once to resync the
        /// buttons and the tree.
        /// </summary>
        internal void ToggleSelectionChangedEvent(bool status)
        {
            if (status == true)
            {
                this.DataGridViewControl.SelectionChanged += DataGridViewControl_SelectionChanged;
                DataGridViewControl_SelectionChanged(this, null);
            }
            else
            {
                this.DataGridViewControl.SelectionChanged -= DataGridViewControl_SelectionChanged;
            }
        }

        /// <summary>
        /// Sibling collection of the node last shown by Watch. It is null after WatchAll, so the
        /// next Watch rebuilds row visibility.
        /// </summary>
        TreeNodeCollection PreviousTreeNodeCollection { get; set; }
        /// <summary>
        /// Dispatches one changed cell. Column 1 is the key and goes to SetKey; every other column
        /// index goes to SetValue.
        /// </summary>
        internal void Set(int columnIndex, int rowIndex, bool multipleItems, DialogResult externalDialogResult)
        {
            if (columnIndex == 1)
            {
                SetKey(rowIndex, multipleItems);
            }
            else
            {
                SetValue(columnIndex, rowIndex, externalDialogResult);
            }

        }
        /// <summary>
        /// Applies a new key typed into column 1. It checks the key against the components in the
        /// tree and asks the user unless multipleItems is set. For a shared key, Yes adopts the
        /// other component's translations and No gives this row a generated unique key. For a
        /// unique key, No clears the row's translations first, and the typed key is stored in both
        /// cases.
        /// </summary>
        private void SetKey(int rowIndex, bool multipleItems)
        {
            const int columnIndex = 1;
            DataGridViewCell dataGridViewCell = this.DataGridViewControl[columnIndex, rowIndex];
            TreeNodeBind treeNodeBind = dataGridViewCell.OwningRow.Tag as TreeNodeBind;
            string newKey = dataGridViewCell.Value?.ToString();
            if (newKey == null) { newKey = string.Empty; }
            List<ITranslatableComponent> resultITranslatableComponents = new List<ITranslatableComponent>();
            List<TreeNodeBind> resultTreeNodeBinds = new List<TreeNodeBind>();
            // The check fills the two lists with matching components and binds. Only the first
            // matching component is used further on.
            bool isUnique = TranslatorStaticWorkload.IsKeyUniqueRecursvely(treeNodeBind.TreeNode.TreeView.Nodes, treeNodeBind.ITranslatableComponent, newKey, ref resultITranslatableComponents, ref resultTreeNodeBinds);

            DialogResult dialogRes;
            if (multipleItems == true)
            {
                // Several cells from Replace: no dialog is shown and the answer is Yes.
                dialogRes = DialogResult.Yes;
            }
            else
            {
                ResourceManager resManager = new ResourceManager(typeof(Strings.Strings));
                string strCaption = string.Empty;
                string strMessage = string.Empty;
                bool dialogResultRequired = true;
                if (isUnique == true)
                {
                    // IF YOU HAVE NO TRANSLATIONS THEN YOU DONT NEED CONFIRM 
                    dialogResultRequired = treeNodeBind.ITranslatableComponent.TryGetAllComponentTranslations(out Dictionary<string, string> translations);
                    // The translations dictionary is not used; only whether the call succeeds
                    // decides if a dialog is needed.
                    if (dialogResultRequired == true)
                    {
                        strCaption = resManager.GetString
                            (
                                "UniqueKeyCaption",
                                Thread.CurrentThread.CurrentUICulture
                            );
                        strMessage = resManager.GetString
                            (
                                "UniqueKeyMessage",
                                Thread.CurrentThread.CurrentUICulture
                            );
                    }
                }
                else
                {
                    // KEY WILL BE DUPLICATED SO NEED CONFIRM
                    strCaption = resManager.GetString
                        (
                            "DuplicatedKeyCaption",
                            Thread.CurrentThread.CurrentUICulture
                        );
                    strMessage = resManager.GetString
                        (
                            "DuplicatedKeyMessage",
                            Thread.CurrentThread.CurrentUICulture
                        );
                }
                // Formats {0} with the new key. For a unique key without translations both strings
                // stay empty and are never shown.
                resManager.ReleaseAllResources();
                strCaption = string.Format(strCaption, newKey);
                strMessage = string.Format(strMessage, newKey);
                if (dialogResultRequired == false)
                {
                    // IF KEY IS UNIQUE AND HAS NO TRANSLATIONS THEN YOU DONT NEED CONFIRM 
                    dialogRes = DialogResult.Yes;
                }
                else
                {
                    // CONFIRM WITH USER
                    dialogRes = MessageBox.Show(commonDefs.main_form, strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
            }
            if (isUnique == false)
            {
                if (dialogRes == DialogResult.Yes)
                {
                    // Yes on a shared key: for each language column, the row takes over the first
                    // matching component's translation where one exists, in both the cell and the
                    // component, and then stores the new key.
                    ITranslatableComponent resultITranslatableComponent = resultITranslatableComponents.FirstOrDefault();
                    treeNodeBind.UpdateTreeNodeText(newKey);
                    // Starts at 2 to skip the type and label cells. Each column's Tag is its
                    // language.
                    for (int i = 2; i < treeNodeBind.DataGridViewRow.Cells.Count; i++)
                    {
                        AvailableLanguage availableLanguage = (AvailableLanguage)treeNodeBind.DataGridViewRow.Cells[i].OwningColumn.Tag;
                        if (resultITranslatableComponent.TryGetComponentTranslation(availableLanguage.ToXml(), out string translationValue))
                        {
                            treeNodeBind.DataGridViewRow.Cells[i].Value = translationValue;
                            treeNodeBind.ITranslatableComponent.SetComponentTranslation(availableLanguage.ToXml(), translationValue);
                        }
                    }
                    treeNodeBind.ITranslatableComponent.SetTranslatorKey(false, newKey);
                }
                else
                {
                    // No on a shared key: the typed key is replaced, in the cell, the node text
                    // and the component, by the key GetUniqueKey derives from it, searched from
                    // the first root node.
                    string uniqueKey = TranslatorStaticWorkload.GetUniqueKey(newKey, treeNodeBind.TreeNode.TreeView.Nodes[0]);
                    dataGridViewCell.Value = uniqueKey;
                    treeNodeBind.UpdateTreeNodeText(uniqueKey);
                    treeNodeBind.ITranslatableComponent.SetTranslatorKey(!commonDefs.HasAppliedLanguage, uniqueKey);
                }
            }
            else
            {
                // Unique key: No clears the component's translations and empties every language
                // cell before the key is stored. Yes keeps them.
                if (dialogRes == DialogResult.No)
                {
                    treeNodeBind.ITranslatableComponent.ClearTranslations();
                    for (int i = 2; i < treeNodeBind.DataGridViewRow.Cells.Count; i++)
                    {
                        treeNodeBind.DataGridViewRow.Cells[i].Value = string.Empty;
                    }
                }
                treeNodeBind.UpdateTreeNodeText(newKey);
                // The first SetTranslatorKey argument is false only for Yes while a language is
                // applied. Every other combination passes true.
                if (dialogRes == DialogResult.Yes && commonDefs.HasAppliedLanguage)
                    treeNodeBind.ITranslatableComponent.SetTranslatorKey(false, newKey);
                else if (dialogRes == DialogResult.No && commonDefs.HasAppliedLanguage)
                    treeNodeBind.ITranslatableComponent.SetTranslatorKey(true, newKey);
                else
                {
                    treeNodeBind.ITranslatableComponent.SetTranslatorKey(true, newKey);
                }
            }
            // Reached on every path, once the component has been updated.
            commonDefs.RefreshDelegate();
        }
        /// <summary>
        /// Stores an edited translation. The row's key from column 1 is checked against the tree.
        /// If the check reports it unique, only this component changes. Otherwise Yes writes the
        /// text to this component and to every sharing component and its cell, and No moves this
        /// row to a new unique key before storing the text.
        /// </summary>
        private void SetValue(int columnIndex, int rowIndex, DialogResult externalDialogResult)
        {
            DataGridViewCell newCell = this.DataGridViewControl[columnIndex, rowIndex];
            
            DataGridViewRow owningRow = newCell.OwningRow;
            AvailableLanguage availableLanguage = (AvailableLanguage)newCell.OwningColumn.Tag;
            TreeNodeBind treeNodeBind = ((TreeNodeBind)owningRow.Tag);
            // May be null for a cell that never held a value. It is passed on unchanged to
            // SetComponentTranslation.
            string newTranslation = newCell.Value?.ToString();
            // USE KEY TO SEARCH IN ALL KEYS FOR DUPLICATES TO UPDATE THEM
            List<ITranslatableComponent> resultITranslatableComponents = new List<ITranslatableComponent>();
            List<TreeNodeBind> resultTreeNodeBinds = new List<TreeNodeBind>();
            bool withoutAdvice = TranslatorStaticWorkload.IsKeyUniqueRecursvely(treeNodeBind.TreeNode.TreeView.Nodes, treeNodeBind.ITranslatableComponent, owningRow.Cells[1].Value?.ToString(), ref resultITranslatableComponents, ref resultTreeNodeBinds);

            if (withoutAdvice == true)
            {
                treeNodeBind.ITranslatableComponent.SetComponentTranslation(availableLanguage.ToXml(), newTranslation);
            }
            else
            {
                // CONFIRM DIALOG RESULT
                DialogResult diaRes;
                // CONFIRM UPDATES
                if (externalDialogResult == DialogResult.Ignore)
                {
                    // Ignore means the caller gave no answer, so the user is asked. Replace passes
                    // Yes when several cells were changed.
                    ResourceManager resManager = new ResourceManager(typeof(Strings.Strings));
                    string culturedMsg = resManager.GetString
                        (
                            "MismatchMessage",
                            Thread.CurrentThread.CurrentUICulture
                        );
                    // Placeholders are {0} for the language name, {1} for the shared key and {2}
                    // for the new text, shown as '' when empty.
                    culturedMsg = String.Format(culturedMsg, availableLanguage.ToString(), owningRow.Cells[1].Value?.ToString(), string.IsNullOrEmpty(newTranslation) ? "''" : newTranslation);
                    string culturedCaption = resManager.GetString
                        (
                            "MismatchCaption",
                            Thread.CurrentThread.CurrentUICulture
                        );
                    resManager.ReleaseAllResources();
                    diaRes = MessageBox.Show(commonDefs.main_form, culturedMsg, culturedCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                else
                {
                    diaRes = externalDialogResult;
                }
                if (diaRes == DialogResult.Yes)
                {
                    // SET GENERATION RESULT IN SELF
                    treeNodeBind.ITranslatableComponent.SetComponentTranslation(availableLanguage.ToXml(), newTranslation);
                    // SET GENERATION RESULTS IN OTHERS WITH SAME KEY
                    foreach (TreeNodeBind bind in resultTreeNodeBinds)
                    {
                        bind.ITranslatableComponent.SetComponentTranslation(availableLanguage.ToXml(), newTranslation);
                        // The same column index in the other rows holds the same language, since
                        // all rows share the grid's columns.
                        bind.DataGridViewRow.Cells[columnIndex].Value = newTranslation;
                    }
                }
                else
                {
                    // Only this row is renamed. The other rows keep the old key and their texts.
                    string uniqueKey = TranslatorStaticWorkload.GetUniqueKey(owningRow.Cells[1].Value?.ToString(), treeNodeBind.TreeNode.TreeView.Nodes[0]);
                    owningRow.Cells[1].Value = uniqueKey;
                    treeNodeBind.UpdateTreeNodeText(uniqueKey);
                    treeNodeBind.ITranslatableComponent.SetComponentTranslation(availableLanguage.ToXml(), newTranslation);
                    if (commonDefs.HasAppliedLanguage)
                    {
                        treeNodeBind.ITranslatableComponent.SetTranslatorKey(false, uniqueKey);
                    }
                    else
                    {
                        treeNodeBind.ITranslatableComponent.SetTranslatorKey(true, uniqueKey);
                    }
                }
            }
            commonDefs.RefreshDelegate();
        }
        /// <summary>
        /// Makes an existing language column the default. The data set is updated, blank cells in
        /// that column get the text from column 1, each editable row's key becomes that column's
        /// text, the owner project is marked modified, and the column moves to index 2 unless it is
        /// already there. Nothing happens if no column has that culture.
        /// </summary>
        internal void SetDataGridDefaultLanguage(AvailableLanguage toSetNewDefaultLanguage)
        {
            // SET NEW DEFAULT LANGUAGE
            if (ContainsDataGridViewColumn(toSetNewDefaultLanguage, out int dataGridViewColumnIndex))
            {
                ((LanguagesDataSet)DataGridViewControl.Tag).UpdateDefaultLanguage(toSetNewDefaultLanguage);
                // Column 1 has no language Tag, so only the chosen language is written to the
                // components.
                this.CopyByDataGridViewColumn(dataGridViewColumnIndex, 1);
                // Runs before the swap, while the index still points at the chosen column.
                this.UpdateComponentKeysToNewDefaultLanguage(dataGridViewColumnIndex);
                Form1 form1 = this.TranslatorForm?.Owner as Form1;
                form1?.MarkProjectAsModified();
                // Index 2 is already the default position, so only the header style changes.
                if (dataGridViewColumnIndex > DEFAULT_COLUMN_INDEX)
                {                    
                    SwapWithDefaultDataGridViewColumn(dataGridViewColumnIndex);
                }
                else
                {
                    // IF DATA GRID VIEW COLUMN IS DEFAULT LANGUAGE THEN CHANGE HEADER STYLE TO DEFAULT LANGUAGE HEADER STYLE
                    DataGridViewControl.Columns[DEFAULT_COLUMN_INDEX].HeaderCell.Style = this.GetDefaultLanguageHeaderCellStyle();
                }
            }
        }
        /// <summary>
        /// Clears the default language in the data set and turns its column into an ordinary one.
        /// The column gets a plain header and, as its Tag, a new non-default AvailableLanguage
        /// built from the same LCID. The column stays where it is.
        /// </summary>
        internal void RemoveDataGridDefaultLanguage()
        {
            LanguagesDataSet languagesDataSet = (LanguagesDataSet)DataGridViewControl.Tag;
            if (languagesDataSet.DefaultLanguage != null)
            {
                AvailableLanguage defaultAvailableLanguage = languagesDataSet.DefaultLanguage;
                // SET DEFAULT LANGUAGE AS NULL ON LANGUAGE DATASET
                languagesDataSet.RemoveDefaultLanguage();
                // GET DEFAULT COLUMN AND REMOVE DEFAULT LANGUAGE FLAG
                if (ContainsDataGridViewColumn(defaultAvailableLanguage, out int index))
                {

                    DataGridViewColumn dataGridViewColumn = DataGridViewControl.Columns[index];
                    dataGridViewColumn.HeaderCell.Style = null;
                    dataGridViewColumn.Tag = new AvailableLanguage(false, defaultAvailableLanguage.CultureInfo.LCID);
                }

                Form1 form1 = this.TranslatorForm?.Owner as Form1;
                form1?.MarkProjectAsModified();
            }
        }
        /// <summary>
        /// Shows only the rows whose nodes are siblings of treeNode and selects that node's row.
        /// When the siblings are the same collection as last time, visibility is left alone and
        /// only the row's cell in the current column is selected. treeNode needs a parent, since
        /// its Parent.Nodes is read.
        /// </summary>
        internal void Watch(TreeNode treeNode)
        {
            if (PreviousTreeNodeCollection == treeNode.Parent.Nodes)
            {
                // THIS CAN WORKS ONLY IN NODES OF THE SAME DEPTH
                TreeNodeBind tnb = (TreeNodeBind)treeNode.Tag;
                if (tnb.DataGridViewRow.DataGridView.CurrentCell != null)
                    tnb.DataGridViewRow.Cells[tnb.DataGridViewRow.DataGridView.CurrentCell.ColumnIndex].Selected = true;
            }
            else
            {
                DataGridViewControl.ClearSelection();
                TreeNodeCollection siblings = treeNode.Parent.Nodes;

                // The current column is kept so the selection stays in the same language across
                // nodes. With no current cell, column 0 is used.
                int currentCellColumnIndex = -1;
                if (DataGridViewControl.CurrentCell == null)
                {
                    currentCellColumnIndex = 0;
                }
                else
                {
                    currentCellColumnIndex = DataGridViewControl.CurrentCell.ColumnIndex;
                }
                foreach (DataGridViewRow row in DataGridViewControl.Rows)
                {
                    TreeNodeBind tnb = (TreeNodeBind)row.Tag;
                    bool isSibling = siblings.Contains(tnb.TreeNode);
                    row.Visible = isSibling;
                    if (isSibling == true && treeNode == tnb.TreeNode)
                    {
                        // Scrolls only when the row is off screen.
                        if (!row.Displayed)
                        {
                            DataGridViewControl.FirstDisplayedScrollingRowIndex = row.Index;
                        }
                        if (currentCellColumnIndex > -1) { row.Cells[currentCellColumnIndex].Selected = true; }
                    }
                }
                // Remembered so the next call for a sibling takes the short branch.
                PreviousTreeNodeCollection = siblings;
            }
        }
        /// <summary>
        /// Shows every row and forgets the remembered siblings, so the next Watch recomputes
        /// visibility.
        /// </summary>
        internal void WatchAll()
        {
            foreach (DataGridViewRow row in DataGridViewControl.Rows)
            {
                row.Visible = true;
            }
            PreviousTreeNodeCollection = null;
        }
        /// <summary>
        /// Recomputes the button states from the selection and syncs the tree's selected node with
        /// it. Copy needs exactly one cell. Cut and Paste also need that cell in a language column,
        /// at index 2 or more, and Paste also needs a buffered cell. Replace All is enabled only
        /// when no selected cell is in column 0 or 1; its Tag then becomes ReplaceValues.
        /// </summary>
        internal void DataGridViewControl_SelectionChanged(object sender, EventArgs e)
        {
            int selectedCellCount = DataGridViewControl.SelectedCells.Count;

            CopyButton.Enabled = selectedCellCount == 1;
            CutButton.Enabled = selectedCellCount == 1;
            if (CutButton.Enabled == true)
            {
                // CutButton SHOULD BE DISABLED IF COLUMN COLLECTION INDEX <= 1, == THEY ARE NOT AVAILABLE TO BE CUTTED
                CutButton.Enabled = DataGridViewControl.SelectedCells[0].OwningColumn.Index > 1;
            }

            PasteButton.Enabled = selectedCellCount == 1 && _editDataGridViewCellBuffer != null;
            if (PasteButton.Enabled == true)
            {
                // PasteButton SHOULD BE DISABLED IF COLUMN COLLECTION INDEX <= 1, == THEY ARE NOT AVAILABLE TO BE PASTED
                PasteButton.Enabled = DataGridViewControl.SelectedCells[0].OwningColumn.Index > 1;
            }

            if (selectedCellCount > 0)
            {
                bool hasKeyColumn = false;
                bool hasValueColumn = false;
                foreach (DataGridViewCell cell in DataGridViewControl.SelectedCells)
                {
                    if (cell.ColumnIndex == 0 || cell.ColumnIndex == 1)
                    {
                        hasKeyColumn = true;
                    }
                    if (cell.ColumnIndex > 1)
                    {
                        hasValueColumn = true;
                    }
                }
                // Any type or label cell in the selection disables Replace All, even when language
                // cells are selected too. For example, cells in columns 1 and 3 give None.
                if (hasKeyColumn == true)
                {
                    ReplaceAllButton.Enabled = false;
                    ReplaceAllButton.Tag = OnCellSelectionReplaceAction.None;
                }
                else if (hasValueColumn == true)
                {
                    ReplaceAllButton.Enabled = true;
                    ReplaceAllButton.Tag = OnCellSelectionReplaceAction.ReplaceValues;
                }
                else
                {
                    ReplaceAllButton.Enabled = false;
                    ReplaceAllButton.Tag = OnCellSelectionReplaceAction.None;
                }
            }
            else
            {
                ReplaceAllButton.Enabled = false;
                ReplaceAllButton.Tag = OnCellSelectionReplaceAction.None;
            }

            // With nothing selected, the first row's bind is used only to reach the TreeView and
            // clear its selected node.
            if (selectedCellCount == 0)
            {
                // CLEAR SELECTION EVENTS
                TreeNodeBind fakeSelectedTreeNodeBind = (TreeNodeBind)DataGridViewControl.Rows[0].Tag;
                fakeSelectedTreeNodeBind.TreeNode.TreeView.SelectedNode = null;
            }
            else if (selectedCellCount == 1)
            {
                // NODE SELECTION CHANGE BY DATAGRID
                TreeNodeBind selectedTreeNodeBind = (TreeNodeBind)DataGridViewControl.SelectedCells[0].OwningRow.Tag;
                if (selectedTreeNodeBind.TreeNode.TreeView.SelectedNode != selectedTreeNodeBind.TreeNode)
                {
                    // IF USER SELECTS ONLY A ONLY ONE ROW THEN TreeNode WILL BECOME SELECTED VIA CODE
                    selectedTreeNodeBind.TreeNode.TreeView.SelectedNode = selectedTreeNodeBind.TreeNode;
                }
            }
            else
            {
                // NODE SELECTION CHANGE BY DATAGRID
                TreeNodeBind selectedTreeNodeBind = (TreeNodeBind)DataGridViewControl.SelectedCells[selectedCellCount - 1].OwningRow.Tag;
                // With several cells, the row of the last cell in SelectedCells drives the tree
                // selection, and the tree is set only when it differs.
                if (selectedTreeNodeBind.TreeNode.TreeView.SelectedNode != selectedTreeNodeBind.TreeNode)
                {
                    // IF USER SELECTS ONLY A ONLY ONE ROW THEN TreeNode WILL BECOME SELECTED VIA CODE
                    selectedTreeNodeBind.TreeNode.TreeView.SelectedNode = selectedTreeNodeBind.TreeNode;
                }
            }

            DataGridViewControl.Refresh();
        }
        /// <summary>
        /// Stores the text the cell had when editing began, as a string or null, in the cell's Tag.
        /// </summary>
        private void DataGridViewControl_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell currentCell = this.DataGridViewControl[e.ColumnIndex, e.RowIndex];
            currentCell.Tag = currentCell.Value?.ToString();
        }
        /// <summary>
        /// Decides whether an edit changed anything before calling Set. For column 1 the new text
        /// is compared with the component's name; for a language column, with the stored
        /// translation, or with empty text when none is stored. Equal text returns without calling
        /// Set. Set receives Ignore, so SetValue may ask the user.
        /// </summary>
        private void DataGridViewControl_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell = this.DataGridViewControl[e.ColumnIndex, e.RowIndex];
            string newCurrentCellText;
            if (currentCell.Value == null)
                newCurrentCellText = string.Empty;
            else
                newCurrentCellText = currentCell.Value.ToString();
            if (e.ColumnIndex == 1)
            {
                // GetName gives the component's current key, so an unchanged key never reaches
                // SetKey's dialog.
                TreeNodeBind tnb = this.DataGridViewControl.Rows[e.RowIndex].Tag as TreeNodeBind;
                string previousName = tnb.ITranslatableComponent.GetName();
                if (previousName == newCurrentCellText) return;
            }
            else
            {
                object tag = this.DataGridViewControl.Columns[e.ColumnIndex].Tag;
                // Columns without a language Tag, such as column 0, are never passed on.
                if (tag == null) return;
                AvailableLanguage al = (AvailableLanguage)tag;
                TreeNodeBind tnb = this.DataGridViewControl.Rows[e.RowIndex].Tag as TreeNodeBind;
                bool canGet = tnb.ITranslatableComponent.TryGetComponentTranslation(al.ToXml(), out string translationValue);
                if (canGet == true)
                {
                    if (newCurrentCellText == translationValue) return;
                }
                else
                {
                    // With no stored translation, an empty edit is also treated as no change.
                    if (newCurrentCellText == string.Empty) return;
                }
            }
            this.Set(e.ColumnIndex, e.RowIndex, false, DialogResult.Ignore);
        }

        #region UI THINGS
        /// <summary>
        /// Each header field ends with the separator: TYPE; then LABEL; then the XML form of each
        /// language, in column order.
        /// </summary>
        string GetExportHeaderCell(DataGridViewColumn dataGridViewColumn)
        {
            if (dataGridViewColumn.Index == 0)
            {
                // Argument {1} is the text and {0} the separator, so the result is for example
                // TYPE;.
                return string.Format("{1}{0}", CSV_SEPARATOR, "TYPE");
            }
            else if (dataGridViewColumn.Index == 1)
            {
                return string.Format("{1}{0}", CSV_SEPARATOR, "LABEL");
            }
            else
            {
                return string.Format("{1}{0}", CSV_SEPARATOR, ((AvailableLanguage)dataGridViewColumn.Tag).ToXml());
            }
        }
        /// <summary>
        /// Builds the first CSV line from all columns, followed by a line break.
        /// </summary>
        StringBuilder GetExportDataFromDataGridViewHeader()
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataGridViewColumn dataGridViewColumn in DataGridViewControl.Columns)
            {
                sb.Append(GetExportHeaderCell(dataGridViewColumn));
            }
            sb.AppendLine();
            return sb;
        }
        string GetExportDataCell(DataGridViewCell dataGridViewCell, ITranslatableComponent iTranslatableComponent)
        {
            // Column 0 exports the invariant type label instead of the displayed text, so files
            // can be imported in any UI culture. Every field ends with ';', including the last
            // one, and a newline follows the last column. A text holding ';', a quote or a line
            // break is quoted, so the import reads it back as one field.
            string cSVItem = dataGridViewCell.ColumnIndex == 0 ? iTranslatableComponent.GetInvariantTypeLabel() + CSV_SEPARATOR : QuoteCsvField(dataGridViewCell.Value == null ? string.Empty : dataGridViewCell.Value.ToString()) + CSV_SEPARATOR;
            // Only the last column adds a line break, so each exported row is one line unless a
            // quoted field contains a break.
            if (dataGridViewCell.ColumnIndex == DataGridViewControl.Columns.Count - 1) cSVItem += Environment.NewLine;
            return cSVItem;
        }
        /// <summary>
        /// Quotes only when needed. A text containing the separator, a double quote, CR or LF is
        /// wrapped in double quotes with inner quotes doubled, so a;b becomes "a;b" and say "hi"
        /// becomes "say ""hi""".
        /// </summary>
        static string QuoteCsvField(string value)
        {
            return value.IndexOfAny(new[] { CSV_SEPARATOR, '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
        /// <summary>
        /// Reverses QuoteCsvField. A field that starts and ends with a double quote loses them and
        /// its doubled quotes become single. Anything else, including a lone quote character, is
        /// returned unchanged.
        /// </summary>
        static string UnquoteCsvField(string field)
        {
            return field.Length > 1 && field[0] == '"' && field[field.Length - 1] == '"' ? field.Substring(1, field.Length - 2).Replace("\"\"", "\"") : field;
        }
        /// <summary>
        /// Splits CSV text at each separator that is outside a quoted field. A quote opens a field
        /// only at its start, and "" inside it stands for one quote. The quotes are kept, so a
        /// record split at its line breaks can be split again into its fields.
        /// </summary>
        static List<string> SplitOutsideQuotes(string text, char separator)
        {
            List<string> parts = new List<string>();
            bool quoted = false;
            int start = 0;
            // Trace on a;"b;c";d: the separator at position 1 ends a; the quote at 2 follows a
            // separator and opens a field; the separator inside it is ignored; the quote at 6 is
            // not doubled and closes it; the separator at 7 ends "b;c"; d is added after the loop.
            for (int i = 0; i < text.Length; i++)
            {
                // The opening test looks for ';' or a line feed before the quote, whatever
                // separator is passed. So the same quote rules hold when the file is first split
                // into records at line feeds and then each record into fields.
                if (quoted && text[i] == '"')
                {
                    // A doubled quote inside a field is skipped as text. Any other quote closes
                    // the field.
                    if (i + 1 < text.Length && text[i + 1] == '"') i++;
                    else quoted = false;
                }
                else if (!quoted && text[i] == '"' && (i == 0 || text[i - 1] == CSV_SEPARATOR || text[i - 1] == '\n')) quoted = true;
                else if (!quoted && text[i] == separator)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            // The text after the last separator is always added. Text ending in a separator
            // therefore yields a final empty part, and empty text yields one empty part.
            parts.Add(text.Substring(start));
            return parts;
        }
        /// <summary>
        /// Writes the header plus one line per editable row; read-only rows are left out. An
        /// existing file is deleted first, then the text is written as UTF-8. A failure in either
        /// step returns false with a message naming the path.
        /// </summary>
        internal bool TryExport(string outputFilePath, out string errorMessage)
        {
            errorMessage = string.Empty;
            System.Text.StringBuilder exportData = this.GetExportDataFromDataGridViewHeader();
            foreach (DataGridViewRow row in DataGridViewControl.Rows)
            {
                if (row.ReadOnly == false)
                {
                    // Editable rows have a component, which supplies the invariant type label for
                    // column 0.
                    ITranslatableComponent iTranslatableComponent = ((TreeNodeBind)row.Tag).ITranslatableComponent;
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        exportData.Append(this.GetExportDataCell(cell, iTranslatableComponent));
                    }
                }
            }
            try
            {
                // Delete and write are caught separately, so the message tells which step failed.
                if (File.Exists(outputFilePath)) File.Delete(outputFilePath);
            }
            catch (System.Exception)
            {
                errorMessage = "Export process cannot proceed because file " + outputFilePath + " is locked by another process.";
                return false;
            }
            try
            {
                // Encoding.UTF8 makes WriteAllText emit a byte order mark. ReadAllText in
                // TryImport, given UTF-8, drops it again, so the first header field reads back as
                // TYPE.
                File.WriteAllText(outputFilePath, exportData.ToString(), System.Text.Encoding.UTF8);
            }
            catch (System.Exception)
            {
                errorMessage = "Export process cannot be completed because file " + outputFilePath + " is locked by another process.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the header and makes one slot per field after TYPE and LABEL. For a header
        /// TYPE;LABEL;n;abc; the parameters are TYPE, LABEL, n and abc, which gives two slots: slot
        /// 0 holds a language built from n if that works, and slot 1 stays null. Returns true when
        /// at least one slot holds a language; resume collects the LCIDs that failed.
        /// </summary>
        bool TryGetImportLanguagesFromFileHeader(string header, out AvailableLanguage[] availableLanguage, out string resume)
        {
            // PARAMETERS MUST HAVE LENGTH EQUAL TO 2
            availableLanguage = new AvailableLanguage[0];
            resume = string.Empty;
            string[] importParameters = this.GetImportParameters(header);
            //  REMOVE LCIDS SECTION
            if (importParameters.Length > 0)
            {
                availableLanguage = new AvailableLanguage[importParameters.Length - 2];
                for (int availableLanguageCounter = 0; availableLanguageCounter < availableLanguage.Length; availableLanguageCounter++)
                {
                    // Fields that are not integers leave a null slot. LCIDs that cannot be created
                    // are added to resume. Both are skipped when data fields are mapped.
                    if (int.TryParse(importParameters[availableLanguageCounter + 2], out int languageLCID))
                    {
                        try
                        {
                            // THIS RISES EXCEPTION IF IT IS NOT POSSIBLE TO CREATE A CulturalInfo OBJECT USING INDICATED LCID 💫
                            AvailableLanguage readerAvailableLanguage = new AvailableLanguage(false, languageLCID);
                            availableLanguage[availableLanguageCounter] = readerAvailableLanguage;
                        }
                        catch
                        {
                            // Failed LCIDs are joined with ';', so two failures n and m give n;m;.
                            // TryImport later puts this into {0} of its error message.
                            resume += string.Format("{0};", languageLCID);
                        }
                    }
                }
            }
            // Null slots are kept so that data fields, mapped by position, stay aligned with the
            // header fields.
            return availableLanguage.Any(l => l != null);
        }
        /// <summary>
        /// Splits one line into unquoted fields and drops the last one, which is the empty field
        /// after the trailing separator that export writes. For example, TYPE;LABEL;x; gives TYPE,
        /// LABEL and x. The last field is dropped whatever it holds.
        /// </summary>
        string[] GetImportParameters(string currentLine)
        {

            // REMOVE EMPTY LAST SEPARATOR
            string[] availableLanguageOrSourceData = SplitOutsideQuotes(currentLine, CSV_SEPARATOR).Select(UnquoteCsvField).ToArray();
            string[] availableLanguageOrSourceDataWithEmptyLast = new string[availableLanguageOrSourceData.Length - 1];
            for (int i = 0; i < availableLanguageOrSourceDataWithEmptyLast.Length; i++)
            {
                // availableLanguageOrSourceData[0] - Control Label
                // availableLanguageOrSourceData[1] - Default Literal Label
                // availableLanguageOrSourceData[2..>] - All Language or Source Data Labels
                availableLanguageOrSourceDataWithEmptyLast[i] = availableLanguageOrSourceData[i];
            }
            return availableLanguageOrSourceDataWithEmptyLast;
        }
        /// <summary>
        /// Maps one data record's fields to the header languages by position.
        /// </summary>
        Dictionary<AvailableLanguage, string> GetImportSoruceData(AvailableLanguage[] inputLanguages, string[] inputParams)
        {
            Dictionary<AvailableLanguage, string> sourceData = new Dictionary<AvailableLanguage, string>();
            // Field i maps to language i-2. Fields past the header or under an unusable language
            // are skipped. A duplicate language makes Dictionary.Add throw.
            for (int i = 2; i < inputParams.Length; i++)
            {
                string sourceDataItem = inputParams[i];
                int inputLanguagesIndex = i - 2;

                // Break rather than continue, because once past the header's languages no later
                // field can match.
                if (inputLanguagesIndex >= inputLanguages.Length) { break; }
                AvailableLanguage availableLanguage = inputLanguages[inputLanguagesIndex];
                if (availableLanguage == null) { continue; }
                // Empty fields are stored as empty strings, not skipped.
                sourceData.Add(availableLanguage, sourceDataItem);
            }
            return sourceData;
        }
        /// <summary>
        /// Reads the whole file as UTF-8, splits it into records outside quotes and drops blank
        /// ones. It reads the languages from the first record, groups the rest by type, adds any
        /// missing language columns, then writes matching translations into the cells and
        /// components of editable rows. Returns false with a localized message if reading fails,
        /// the file is empty or no header language is usable.
        /// </summary>
        internal bool TryImport(string inputFilePath, out string errorMessage)
        {
            ResourceManager resManager = new ResourceManager(typeof(Strings.Strings));
            errorMessage = string.Empty;

            IEnumerable<string> importedLines = null;
            int lineCounter = -1;
            try
            {
                if (File.Exists(inputFilePath))
                {
                    // A line break inside a quoted field stays in that field.
                    importedLines = SplitOutsideQuotes(File.ReadAllText(inputFilePath, Encoding.UTF8), '\n').Select(l => l.TrimEnd('\r'));
                    // Whitespace-only records are removed, so blank lines do not count in
                    // lineCounter.
                    importedLines = importedLines.Where(l => !string.IsNullOrWhiteSpace(l));
                    // Counts the records, header included, so data records have indexes 1 to
                    // lineCounter - 1.
                    lineCounter = importedLines.Count();
                    if (lineCounter == 0)
                        throw new Exception(resManager.GetString
                        (
                        "EmptyFile",
                        Thread.CurrentThread.CurrentUICulture
                        )
                        );
                }
            }
            catch (Exception ex)
            {
                // The message is formatted with the path, then the exception's own message is
                // appended on a new line, including the EmptyFile text thrown for an empty file.
                errorMessage = string.Format
                    (
                        resManager.GetString
                        (
                            "ReadingImportFileException",
                            Thread.CurrentThread.CurrentUICulture
                        ),
                    inputFilePath);
                errorMessage += Environment.NewLine + ex.Message;
                resManager.ReleaseAllResources();
                return false;
            }

            AvailableLanguage[] availableLanguages;
            string resume;
            // Element 0 is the header record.
            if (this.TryGetImportLanguagesFromFileHeader(importedLines.ElementAtOrDefault(0), out availableLanguages, out resume) == false)
            {
                errorMessage = string.Format
                    (
                        resManager.GetString
                        (
                            "ReadingImportFileException",
                            Thread.CurrentThread.CurrentUICulture
                        ),
                    inputFilePath);
                errorMessage += Environment.NewLine + resManager.GetString
                (
                    "UnknowLanguages",
                    Thread.CurrentThread.CurrentUICulture
                );
                // Fills {0} of the combined message with the failed LCIDs from resume.
                errorMessage = string.Format(errorMessage, resume);
                resManager.ReleaseAllResources();
                return false;
            }
            resManager.ReleaseAllResources();

            // IMPORT DATA COLLECTOR { KEY = TYPE, { KEY = LABEL, VALUE = {LANGUAGE, TRANSLATION} } }
            Dictionary<string, List<Dictionary<string, ImportDataCollector>>> importDataCollectors = new Dictionary<string, List<Dictionary<string, ImportDataCollector>>>();

            for (int lineIndex = 1; lineIndex < lineCounter; lineIndex++)
            {
                string[] importParameters = this.GetImportParameters(importedLines.ElementAtOrDefault(lineIndex));
                // Records with fewer than two fields are ignored.
                if (importParameters.Length >= 2)
                {
                    string type = importParameters[0];
                    string label = importParameters[1];
                    // IMPORT DATA COLLECTOR { KEY = LABEL, VALUE = {LANGUAGE, TRANSLATION} }
                    Dictionary<string, ImportDataCollector> importDataCollector = new Dictionary<string, ImportDataCollector>();
                    Dictionary<AvailableLanguage, string> sourceData = this.GetImportSoruceData(availableLanguages,importParameters);
                    // Each record becomes its own one-entry dictionary keyed by label, so two
                    // records with the same type and label both remain in the list.
                    ImportDataCollector importDataCollectorVal = new ImportDataCollector(label, sourceData);
                    importDataCollector.Add(label, importDataCollectorVal);
                    // Grouping by type lets the row loop look only at the records of the row's own
                    // invariant type.
                    if (importDataCollectors.ContainsKey(type))
                    {
                        importDataCollectors[type].Add(importDataCollector);
                    }
                    else
                    {
                        importDataCollectors.Add(type, new List<Dictionary<string, ImportDataCollector>>());
                        importDataCollectors[type].Add(importDataCollector);
                    }
                }

            }

            // INSERT NEW COLUMNS FOR ".csv" LANGUAGES
            foreach (AvailableLanguage availableLanguage in availableLanguages)
            {
                // Null slots from unusable header fields get no column.
                if (availableLanguage == null) { continue; }
                // Existing columns are reused and the return value is ignored. Adding a column
                // gives every existing row an empty cell for it, which the loop after this can
                // fill.
                this.TryCreateOrGetDataGridViewColumn(availableLanguage.ToString(), false, out var dataGridViewColumn, availableLanguage);
            }
            // SET IMPORTED TRANSLATIONS WHERE APLICABLE
            foreach (DataGridViewRow dataGridViewRow in DataGridViewControl.Rows)
            {
                if (dataGridViewRow.ReadOnly == false)
                {
                    // Rows are matched by the invariant type label, the same one export writes in
                    // column 0, so files match whatever the UI culture.
                    string rowType = ((TreeNodeBind)dataGridViewRow.Tag).ITranslatableComponent.GetInvariantTypeLabel();
                    if (importDataCollectors.ContainsKey(rowType))
                    {
                        List<Dictionary<string, ImportDataCollector>> typeCompilation = importDataCollectors[rowType];
                        // The label from column 1 is passed to TryGetData together with the
                        // language; whether a record applies is decided there.
                        string rowLabel = dataGridViewRow.Cells[1].Value?.ToString();
                        foreach (Dictionary<string, ImportDataCollector> importCompilation in typeCompilation)
                        {
                            foreach (KeyValuePair<string, ImportDataCollector> compilation in importCompilation)
                            {
                                for (int cell = 2; cell < dataGridViewRow.Cells.Count; cell++)
                                {
                                    DataGridViewCell dataGridViewCell = dataGridViewRow.Cells[cell];
                                    AvailableLanguage availableLanguage = (AvailableLanguage)dataGridViewCell.OwningColumn.Tag;
                                    // If several records yield data for the same cell, the later
                                    // one in file order overwrites the earlier.
                                    if (compilation.Value.TryGetData(availableLanguage, rowLabel, out string translation))
                                    {
                                        dataGridViewCell.Value = translation;
                                        ((TreeNodeBind)dataGridViewRow.Tag).ITranslatableComponent.SetComponentTranslation(availableLanguage.ToXml(), translation);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            // Returns true even when no row matched any record.
            return true;
        }
        // WORKLORD
        private bool ContainsDataGridViewColumn(AvailableLanguage tag, out int dataGridViewColumnIndex)
        {
            // Returns the index of the first column whose language's CultureInfo is == to the
            // tag's. Columns 0 and 1 have no Tag and are skipped. Returns -1 and false when
            // nothing matches.
            foreach (DataGridViewColumn col in DataGridViewControl.Columns)
            {
                if (col.Tag != null && ((AvailableLanguage)col.Tag).CultureInfo == tag.CultureInfo)
                {
                    dataGridViewColumnIndex = col.Index;
                    return true;
                }
            }
            dataGridViewColumnIndex = -1;
            return false;
        }
        /// <summary>
        /// For each row, fills the target cell from the source cell only where the target is empty,
        /// and stores that text on the component under the target language. Read-only rows have a
        /// null component, so only their cell changes.
        /// </summary>
        private void CopyByDataGridViewColumn(int targetDataGridViewColumnIndex, int sourceDataGridViewColumnIndex)
        {
            foreach (DataGridViewRow row in DataGridViewControl.Rows)
            {
                // COPY VALUES TO ALTERNATIVE LANGUAGE FROM LABEL COLUMN (INDEX 1 OF COLUMN)
                DataGridViewCell targetDataGridViewCell = DataGridViewControl[targetDataGridViewColumnIndex, row.Index];
                DataGridViewCell sourceDataGridViewCell = DataGridViewControl[sourceDataGridViewColumnIndex, row.Index];
                AvailableLanguage oldAvailableLanguage = (AvailableLanguage)sourceDataGridViewCell.OwningColumn.Tag;
                TreeNodeBind treeNodeBind = (TreeNodeBind)row.Tag;
                if (string.IsNullOrEmpty(targetDataGridViewCell.Value?.ToString()))
                {
                    targetDataGridViewCell.Value = sourceDataGridViewCell.Value;
                    AvailableLanguage newAvailableLanguage = (AvailableLanguage)targetDataGridViewCell.OwningColumn.Tag;
                    treeNodeBind.ITranslatableComponent?.SetComponentTranslation(newAvailableLanguage.ToXml(), targetDataGridViewCell.Value?.ToString());
                }
                // When the source column has a language Tag, the source text is also stored under
                // that language. Column 1 has none, so this step is skipped when copying labels.
                if (oldAvailableLanguage != null)
                {
                    treeNodeBind.ITranslatableComponent?.SetComponentTranslation(oldAvailableLanguage.ToXml(), sourceDataGridViewCell.Value?.ToString());
                }
            }
        }
        /// <summary>
        /// Searches visible rows from startRowIndex for the first cell that contains text, ignoring
        /// case, or, when text is empty, for the first empty cell. In the start row the search
        /// begins after startColumnIndexOfRow; later rows start at column 0. A hit is selected,
        /// scrolled into view and recorded; with no hit, the run's first match is selected again.
        /// Returns whether a new hit was found.
        /// </summary>
        internal bool TryFindValueCell(string text, int startRowIndex, int startColumnIndexOfRow)
        {
            DataGridViewCell foundCell = null;
            bool aNotherCellWasExplicitlySelected = false;
            int rowCount = this.DataGridViewControl.Rows.Count;
            int rowPartialIterator = 0;
            // FIND NEXT VISIBLE DataGridViewRow
            for (rowPartialIterator = startRowIndex; rowPartialIterator < rowCount; rowPartialIterator++)
            {
                DataGridViewRow dataGridViewRow = this.DataGridViewControl.Rows[rowPartialIterator];
                if (dataGridViewRow.Visible == true)
                {
                    int dataGridViewCellIterator = 0;
                    if (startRowIndex == rowPartialIterator)
                    {
                        // Only the start row skips up to and including the start column. For
                        // example, starting at row 3, column 2 searches row 3 from column 3.
                        dataGridViewCellIterator = startColumnIndexOfRow + 1;
                    }

                    for (; dataGridViewCellIterator < dataGridViewRow.Cells.Count; dataGridViewCellIterator++)
                    {
                        DataGridViewCell cell = dataGridViewRow.Cells[dataGridViewCellIterator];
                        string cellText = cell.Value?.ToString();
                        if (cellText == null) cellText = string.Empty;
                        bool foundResult = false;
                        if (text == string.Empty)
                        {
                            foundResult = cellText == text;
                        }
                        else
                        {
                            // OrdinalIgnoreCase gives a culture-independent, case-insensitive
                            // substring test.
                            foundResult = cellText.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
                        }
                        if (foundResult)
                        {
                            foundCell = cell;
                            aNotherCellWasExplicitlySelected = true;
                            break;
                        }
                    }
                    if (aNotherCellWasExplicitlySelected) break;
                }
            }
            if (aNotherCellWasExplicitlySelected == true)
            {
                if (this.DataGridViewControl.SelectedCells.Count > 0)
                {
                    // The handler is detached while clearing, so the empty selection does not
                    // clear the tree's selected node.
                    this.ToggleSelectionChangedEvent(false);
                    this.DataGridViewControl.ClearSelection();
                    this.ToggleSelectionChangedEvent(true);
                }
                // Selecting the cell with the handler attached again updates the buttons and the
                // tree for the found row.
                foundCell.Selected = true;
                if (foundCell.Displayed == false)
                {
                    this.DataGridViewControl.FirstDisplayedScrollingRowIndex = foundCell.OwningRow.Index;
                }
                this.SetLastFoundCell(foundCell);
            }
            else
            {
                // No hit: fall back to the first match of this run, if there is one.
                DataGridViewCell lastCell = this.GetFirstFoundCell();
                if (lastCell != null)
                {
                    if (this.DataGridViewControl.SelectedCells.Count > 0)
                    {
                        this.DataGridViewControl.ClearSelection();
                    }
                    lastCell.Selected = true;
                    // The first match is recorded again only when it is in a visible but
                    // scrolled-away row. In other cases it is still selected.
                    if (lastCell.Displayed == false && lastCell.OwningRow.Visible == true)
                    {
                        if (!lastCell.OwningRow.Displayed)
                        {
                            this.DataGridViewControl.FirstDisplayedScrollingRowIndex = lastCell.OwningRow.Index;
                        }
                        this.SetLastFoundCell(lastCell);
                    }
                }
            }
            // The loop index equals the row count only when no hit was found, because a hit breaks
            // out early. In that case the last found cell becomes the first row's first cell.
            if (rowPartialIterator == rowCount)
            {
                this.SetLastFoundCell(this.DataGridViewControl.Rows[0].Cells[0]);
            }
            return aNotherCellWasExplicitlySelected;
        }
        /// <summary>
        /// Moves the chosen column to index 2. Both columns are removed; the old default is
        /// inserted at the chosen index, or appended if that index is now past the end; then the
        /// chosen column is inserted at 2, and header styles and display indexes are set. For
        /// example, choosing index 3 out of 4 columns leaves 2 after removal, 3 &gt; 2 appends the
        /// old default, and the chosen column goes to index 2.
        /// </summary>
        private void SwapWithDefaultDataGridViewColumn(int toSwapColumnIndex)
        {
            // SWAP SELECTED LANGUAGE WITH DEFAULT LANGUAGE
            DataGridViewColumn toSwapColumn = DataGridViewControl.Columns[toSwapColumnIndex];
            DataGridViewColumn defaultColumn = DataGridViewControl.Columns[DEFAULT_COLUMN_INDEX];
            DataGridViewControl.Columns.Remove(toSwapColumn);
            DataGridViewControl.Columns.Remove(defaultColumn);

            if (toSwapColumnIndex > DataGridViewControl.Columns.Count)
            {
                DataGridViewControl.Columns.Add(defaultColumn);
            }
            else
            {

                DataGridViewControl.Columns.Insert(toSwapColumnIndex, defaultColumn);
            }
            DataGridViewControl.Columns.Insert(DEFAULT_COLUMN_INDEX, toSwapColumn);
            // After the move, the default header style sits only on the column at index 2.
            defaultColumn.HeaderCell.Style = null;
            toSwapColumn.HeaderCell.Style = this.GetDefaultLanguageHeaderCellStyle();
            toSwapColumn.DisplayIndex = DEFAULT_COLUMN_INDEX;
            defaultColumn.DisplayIndex = toSwapColumnIndex;

            // re-mapping data grid cells
            string oldValueTag = ((AvailableLanguage)DataGridViewControl.Columns[DEFAULT_COLUMN_INDEX].Tag).ToXml();
            string newValueTag = ((AvailableLanguage)DataGridViewControl.Columns[toSwapColumnIndex].Tag).ToXml();
            foreach (DataGridViewRow row in DataGridViewControl.Rows)
            {
                TreeNodeBind treeNodeBind = (TreeNodeBind)row.Tag;
                // Read-only rows show the label parsed from the node text under the default
                // language and nothing in the other cell. Editable rows take each cell's text from
                // the component, and a cell stays as it is when no translation is stored.
                if (row.ReadOnly)
                {
                    DataGridViewControl[DEFAULT_COLUMN_INDEX, row.Index].Value = TreeNodeBind.GetObjectLabelFromTreeNodeText(treeNodeBind.TreeNode.Text);
                    DataGridViewControl[toSwapColumnIndex, row.Index].Value = string.Empty;
                }
                else
                {
                    DataGridViewCell oldValueCell = DataGridViewControl[DEFAULT_COLUMN_INDEX, row.Index];
                    if (treeNodeBind.ITranslatableComponent.TryGetComponentTranslation(oldValueTag, out string oldValueTranslation))
                    {
                        oldValueCell.Value = oldValueTranslation;
                    }
                    DataGridViewCell newValueCell = DataGridViewControl[toSwapColumnIndex, row.Index];
                    if (treeNodeBind.ITranslatableComponent.TryGetComponentTranslation(newValueTag, out string newValueTranslation))
                    {
                        newValueCell.Value = newValueTranslation;
                    }
                }
            }
        }
        /// <summary>
        /// For each editable row whose cell in the new default column is not empty, that text
        /// becomes the key. It is written to column 1, to the component through
        /// SetTranslatorKey(true, ...) and to the tree node text. Rows with an empty cell keep
        /// their key.
        /// </summary>
        private void UpdateComponentKeysToNewDefaultLanguage(int newDefaultLangColumnIndex)
        {
            Form1 form1 = this.TranslatorForm?.Owner as Form1;
            foreach (DataGridViewRow row in DataGridViewControl.Rows)
            {
                if (row.ReadOnly == false)
                {
                    TreeNodeBind tnb = row.Tag as TreeNodeBind;
                    if(tnb != null)
                    {
                        string cellValue = DataGridViewControl[newDefaultLangColumnIndex, row.Index].Value?.ToString();
                        if(!string.IsNullOrEmpty(cellValue))
                        {
                            DataGridViewControl[1, row.Index].Value = cellValue;
                            tnb.ITranslatableComponent?.SetTranslatorKey(true, cellValue);
                            tnb.UpdateTreeNodeText(cellValue);
                            if(form1 != null && tnb.TreeNode != null)
                            {

                                // Nodes in the owner's two line trees with the same Name are
                                // renamed. The text before the first '-' is kept, followed by '- '
                                // and the new key, so 'L1 - Old' with key New becomes 'L1 - New'.
                                string lineName = tnb.TreeNode.Name;
                                if(!string.IsNullOrEmpty(lineName))
                                {
                                    // UPDATE LINE NODES IF NEEDED
                                    TreeNode[] proLineTreeViewNodes = form1.proLineTreeView.Nodes.Find(lineName, true);
                                    foreach(TreeNode proTreeNode in proLineTreeViewNodes)
                                    {
                                        // Split always yields at least one part, so a text without
                                        // '-' keeps its whole text before the appended key.
                                        string previousText = proTreeNode.Text.Split('-').FirstOrDefault();
                                        if(previousText != null)
                                        {
                                            proTreeNode.Text = previousText + "- " + cellValue;
                                        }
                                    }
                                    TreeNode[] trendLineTreeViewNodes = form1.trendLineTreeView.Nodes.Find(lineName, true);
                                    foreach(TreeNode trendTreeNode in trendLineTreeViewNodes)
                                    {
                                        string previousText = trendTreeNode.Text.Split('-').FirstOrDefault();
                                        if(previousText != null)
                                        {
                                            trendTreeNode.Text = previousText + "- " + cellValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new style object on every call, so no two callers share one instance.
        /// </summary>
        internal DataGridViewCellStyle GetColumnHeadersDefaultCellStyle()
        {
            return new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = SystemColors.Control,
                Font = new Font("Segoe UI", 11.75F, System.Drawing.FontStyle.Regular),
                WrapMode = DataGridViewTriState.True
            };
        }
        /// <summary>
        /// Differs from the normal header style only in its Info background colour, which marks the
        /// default language column. A new instance is returned on every call.
        /// </summary>
        internal DataGridViewCellStyle GetDefaultLanguageHeaderCellStyle()
        {
            return new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = SystemColors.Info,
                Font = new Font("Segoe UI", 11.75F, System.Drawing.FontStyle.Regular),
                WrapMode = DataGridViewTriState.True
            };
        }
        #endregion
    }
}
