/*
 * Builds a one-row grid for editing a single translatable component's translation key and its text
 * in each project language. AfterInitializeComponent makes the columns from the project-language
 * delegate and fills the row from the component's stored translations. Language columns carry
 * their AvailableLanguage in Tag, and both Refresh and DataGridView_CellEndEdit read it back from
 * there. A key edit goes through TranslatorStaticWorkload.SetKey and then reloads the language
 * cells. A language edit goes through SetValue, which also updates the other components that share
 * the key.
 */
using LordaLix.TranslatorTool.Culture;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using commComponents;

namespace LordaLix.TranslatorTool
{
    /// <summary>
    /// Single-row grid for one component. Column 0 holds its type and is read-only, column 1 holds
    /// its translation key, and then comes one column per project language, with the default
    /// language first.
    /// </summary>
    public class TranslatorDialog : Form
    {
        /// <summary>
        /// Used as the starting header height while no columns exist, and again as the floor after
        /// auto-sizing.
        /// </summary>
        private const int MINIMUM_COLUMN_HEADERS_HEIGHT = 36;

        private IContainer components;

        /// <summary>
        /// Holds exactly one row, whose Tag is the edited component that DataGridView_CellEndEdit
        /// reads back.
        /// </summary>
        private DataGridView dataGridView;

        /// <summary>
        /// Builds only the designer layout, with no columns or row, so the grid stays hidden.
        /// </summary>
        public TranslatorDialog()
            : base()
        {
            InitializeComponent();
        }

        public TranslatorDialog(ITranslatableComponent iTranslatableComponent)
            : this()
        {
            // Runs after InitializeComponent because it configures the grid that
            // InitializeComponent creates.
            AfterInitializeComponent(iTranslatableComponent);
        }

        #region HELPER
        /// <summary>
        /// The project-language delegate returns whether languages are available, the default
        /// language XML value and the additional XML values. A default of -1 adds no default
        /// column. An untranslated cell shows the key for the default language and is empty
        /// otherwise. Header height is clamped up to 36 after auto-sizing. The form height is
        /// locked, and the form can only grow wider.
        /// </summary>
        private void AfterInitializeComponent(ITranslatableComponent iTranslatableComponent)
        {
            ResourceManager ressourceManager = new ResourceManager(typeof(Strings.Strings));

            #region DATAGRID STYLE
            dataGridView.Font = new Font("Segoe UI", 9.25f, FontStyle.Regular);
            dataGridView.ColumnHeadersDefaultCellStyle = GetColumnHeadersDefaultCellStyle();
            dataGridView.ColumnHeadersHeight = MINIMUM_COLUMN_HEADERS_HEIGHT;
            // No column is added yet: mono sizes the empty header row below the least height and throws.
            if (dataGridView.Columns.Count > 0)
                dataGridView.AutoResizeColumnHeadersHeight();
            if (dataGridView.ColumnHeadersHeight < MINIMUM_COLUMN_HEADERS_HEIGHT)
            {
                dataGridView.ColumnHeadersHeight = MINIMUM_COLUMN_HEADERS_HEIGHT;
            }
            #endregion DATAGRID STYLE

            List<DataGridViewColumn> dataGridViewColumns = new List<DataGridViewColumn>();

            #region TYPE LABEL - KEY COLUMNS
            string header = ressourceManager.GetString("ObjectType", Thread.CurrentThread.CurrentUICulture);
            dataGridViewColumns.Add(CreateDataGridViewColumn(false, header, true, null));

            header = ressourceManager.GetString("Label", Thread.CurrentThread.CurrentUICulture);
            dataGridViewColumns.Add(CreateDataGridViewColumn(false, header, false, null));
            ressourceManager.ReleaseAllResources();
            #endregion TYPE LABEL - KEY COLUMNS

            Tuple<bool, int, int[]> projectLanguagesMessage = (Tuple<bool, int, int[]>)commonDefs.TryGetProjectLanguagesDelegate.DynamicInvoke();

            // dumb : available language(s)
            if (projectLanguagesMessage.Item1)
            {
                int defaultLanguageXml = projectLanguagesMessage.Item2;
                int[] additionalLanguagesXml = projectLanguagesMessage.Item3;

                #region DEFAULT LANGUAGE COLUMN
                if (defaultLanguageXml != -1) // -1 is selectable by default, but languages are not availabe to be set. Non valid XML value.
                {
                    AvailableLanguage defaultLanguage = new AvailableLanguage(true, defaultLanguageXml);
                    dataGridViewColumns.Add(CreateDataGridViewColumn(true, defaultLanguage.ToString(), false, defaultLanguage));
                }
                #endregion DEFAULT LANGUAGE COLUMN

                #region ADDITIONNAL LANGUAGE COLUMN(S)
                if (additionalLanguagesXml.Length > 0)
                {
                    for (int i = 0; i < additionalLanguagesXml.Length; i++)
                    {
                        AvailableLanguage additionalLanguage = new AvailableLanguage(false, additionalLanguagesXml[i]);
                        dataGridViewColumns.Add(CreateDataGridViewColumn(false, additionalLanguage.ToString(), false, additionalLanguage));
                    }
                }
                #endregion ADDITIONNAL LANGUAGE COLUMN(S)
            }

            dataGridView.Columns.AddRange(dataGridViewColumns.ToArray());

            DataGridViewRow dataGridViewRow = new DataGridViewRow
            {
                Height = 32,
                Tag = iTranslatableComponent
            };

            List<DataGridViewCell> dataGridViewCells = new List<DataGridViewCell>
            {
                CreateDataGridViewCell(iTranslatableComponent.GetTypeLabel()),
                CreateDataGridViewCell(iTranslatableComponent.GetName())
            };

            for (int i = 2; i < dataGridViewColumns.Count; i++)
            {
                AvailableLanguage tag = (AvailableLanguage)dataGridViewColumns[i].Tag;

                if (iTranslatableComponent.TryGetComponentTranslation(tag.ToXml(), out string translation))
                {
                    dataGridViewCells.Add(CreateDataGridViewCell(translation));
                }
                else
                {
                    if (tag.ToXml() == projectLanguagesMessage.Item2.ToString()) // Default language translation is the localized label, if no translation has been found.
                    {
                        dataGridViewCells.Add(CreateDataGridViewCell(iTranslatableComponent.GetName()));
                    }
                    else
                    {
                        dataGridViewCells.Add(CreateDataGridViewCell(string.Empty)); // Default translation is empty for additional languages
                    }
                }
            }

            dataGridViewRow.Cells.AddRange(dataGridViewCells.ToArray());

            dataGridView.Rows.Add(dataGridViewRow);

            int dataGridViewWidthToSet = dataGridView.Width;
            int sumColumnsWidth = 0;
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                sumColumnsWidth += dataGridView.Columns[i].Width;
            }

            if (sumColumnsWidth < dataGridViewWidthToSet)
            {
                dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }

            dataGridView.Visible = true;

            MaximumSize = new Size(int.MaxValue, Height);
            MinimumSize = new Size(Size.Width, Height);
        }

        private DataGridViewCellStyle GetDefaultLanguageHeaderCellStyle()
        {
            return new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = SystemColors.Info,
                Font = new Font("Segoe UI", 11.75f, FontStyle.Regular),
                WrapMode = DataGridViewTriState.True,
            };
        }

        private DataGridViewCellStyle GetColumnHeadersDefaultCellStyle()
        {
            return new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = SystemColors.Control,
                Font = new Font("Segoe UI", 11.75f, FontStyle.Regular),
                WrapMode = DataGridViewTriState.True,
            };
        }

        private DataGridViewCell CreateDataGridViewCell(string cellText)
        {
            return new DataGridViewTextBoxCell
            {
                Value = cellText,
            };
        }

        private DataGridViewColumn CreateDataGridViewColumn(bool isDefaultLanguage, string header, bool readOnly, AvailableLanguage tag)
        {
            // Only the type column is created read-only.
            DataGridViewColumn dgc = new DataGridViewTextBoxColumn
            {
                ReadOnly = readOnly
            };

            // A null tag marks the type and key columns, which keep the given header and get no
            // Tag. For language columns the header argument is not used, and the text comes from
            // tag.ToString().
            if (tag == null)
            {
                dgc.HeaderText = header;
            }
            else
            {
                // beautify header
                string formatedHeader = tag.ToString();

                // Language columns carry their AvailableLanguage in Tag, which is cast for every
                // column from index 2 onward.
                dgc.Tag = tag;
                dgc.HeaderText = formatedHeader;
            }


            dgc.SortMode = DataGridViewColumnSortMode.NotSortable;

            if (isDefaultLanguage)
            {
                // Only the default-language header gets the Info background. The custom header
                // colour can show because InitializeComponent turns off EnableHeadersVisualStyles.
                dgc.HeaderCell.Style = GetDefaultLanguageHeaderCellStyle();
            }


            return dgc;
        }

        /// <summary>
        /// A null dictionary blanks every language cell. Otherwise only cells with a stored,
        /// differing translation are overwritten, and languages missing from the dictionary keep
        /// their current text.
        /// </summary>
        private void Refresh(DataGridViewRow dataGridViewRow, Dictionary<string, string> translations)
        {
            // With only the type and key columns there are no language cells to refresh.
            if (dataGridView.Columns.Count > 2)
            {
                for (int i = 2; i < dataGridView.Columns.Count; i++)
                {
                    if (translations == null)
                    {
                        dataGridViewRow.Cells[i].Value = string.Empty;
                    }
                    else
                    {
                        var language = (AvailableLanguage)dataGridView.Columns[i].Tag;

                        if (translations.TryGetValue(language.ToXml(), out string translation))
                        {
                            // A null cell Value compares as null, so any stored string, even an
                            // empty one, is written into it.
                            if (translation != dataGridViewRow.Cells[i].Value?.ToString())
                            {
                                dataGridViewRow.Cells[i].Value = translation;
                            }
                        }
                    }
                }
            }
        }
        #endregion HELPER

        #region EVENT
        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            object tag = dataGridView.Rows[e.RowIndex].Tag;
            // The as-cast yields null if the row Tag is not an ITranslatableComponent.
            ITranslatableComponent iTranslatableComponent = tag as ITranslatableComponent;

            // Null for the key column, which has no Tag, but that column returns before language
            // is used.
            var language = dataGridView.Columns[e.ColumnIndex].Tag as AvailableLanguage;
            string translatedLabel = dataGridView[e.ColumnIndex, e.RowIndex].Value?.ToString();
            // Column 0 is read-only and column 1 has no language tag, so every other edited column
            // maps to a language.
            if (e.ColumnIndex == 1) // Key column
            {
                // SetKey may prompt the user, changes the component's key and translations, and
                // refreshes the views before returning.
                string uniqueKey = TranslatorStaticWorkload.SetKey(iTranslatableComponent, translatedLabel);

                // The applied key differs from the typed one when a "(TKn)" suffix was added, and
                // the cell shows what was stored.
                if (uniqueKey != translatedLabel)
                {
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = uniqueKey;
                }

                // The key change may have copied or cleared translations, so every language cell
                // is reloaded. False passes null, which blanks them all.
                if (iTranslatableComponent.TryGetAllComponentTranslations(out Dictionary<string, string> translations))
                {
                    Refresh(dataGridView.Rows[e.RowIndex], translations);
                }
                else
                {
                    Refresh(dataGridView.Rows[e.RowIndex], null);
                }
                return;
            }

            // The column's own language is passed, so the text is stored for that column rather
            // than for the applied language. The component and any others sharing its key get the
            // new value.
            TranslatorStaticWorkload.SetValue(ref iTranslatableComponent, translatedLabel, language.ToXml());
        }
        #endregion EVENT

        #region SYSTEM UI
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid starts hidden and is shown only after its columns and row are built.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslatorDialog));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EnableHeadersVisualStyles = false;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView.RowHeadersWidth = 32;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView.Size = new System.Drawing.Size(784, 111);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.Visible = false;
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            // 
            // TranslatorDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(784, 111);
            this.Controls.Add(this.dataGridView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TranslatorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Display Translation";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion SYSTEM UI
    }
}
