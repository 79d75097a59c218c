/*
 * Edits the grid layout settings (rows, columns and row and column spacing) stored through
 * ApplicationSettings, and can suggest rows and columns for a set of objects. The caller supplies
 * the object count and sizes with SetContext; the advice button uses them to pick a column count
 * that follows the container's aspect ratio, limited by how many cells fit. If the user accepts,
 * the advice is written into the text boxes. The fill-page check box disables the spacing boxes
 * and shows or hides the advice row. Showing or hiding that row moves the other controls by a
 * fixed offset and pins the window size. OK writes the parsed values back to ApplicationSettings.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace commComponents
{
    public partial class ArrangeObjInTableUI : Form
    {
        // Istanza statica del ResourceManager per l'accesso alle stringhe localizzate
        private static readonly ResourceManager _resourceManager = new ResourceManager(typeof(ArrangeObjInTableUI));
        /// <summary>
        /// This field and the size fields below are set only by SetContext. While the count or
        /// container width is still zero, the advice button reports insufficient data.
        /// </summary>
        private int _count;
        private int _maxW;
        private int _maxH;
        private int _containerW;
        private int _containerH;
        /// <summary>
        /// Pixels by which the input controls and the window height move when the advice label and
        /// button are shown or hidden.
        /// </summary>
        private const int LayoutShiftOffset = 34;
        private int _maxIconW;
        private int _maxIconH;
        /// <summary>
        /// Text that does not parse falls back to 1 for rows and columns and to 20 for spacing.
        /// Parsed numbers, including zero or negative ones, are returned as they are.
        /// </summary>
        public int Rows { get { return int.TryParse(textBoxNRows.Text, out int r) ? r : 1; } }
        public int Cols { get { return int.TryParse(textBoxNCol.Text, out int c) ? c : 1; } }
        public int RowSpacing { get { return int.TryParse(textBoxRowsSpace.Text, out int s) ? s : 20; } }
        public int ColSpacing { get { return int.TryParse(textBoxColSpace.Text, out int s) ? s : 20; } }
        public bool FillPage { get { return checkBoxFillPage.Checked; } }
        public bool PortraitOrder { get { return checkBoxPortraitOrder.Checked; } }

        public ArrangeObjInTableUI()
        {
            // Must come first, because the text boxes and check boxes read below are created
            // there. The later forced UpdateLayoutState call applies the starting layout even when
            // no change is detected.
            InitializeComponent();
            // Carica i valori dalle variabili di configurazione
            textBoxNRows.Text = ApplicationSettings.GetGridLayoutValue(ApplicationSettings.GridRowsXmlAttributeName, 0).ToString();
            textBoxNCol.Text = ApplicationSettings.GetGridLayoutValue(ApplicationSettings.GridColsXmlAttributeName, 4).ToString();
            textBoxRowsSpace.Text = ApplicationSettings.GetGridLayoutValue(ApplicationSettings.GridVSpacingXmlAttributeName, 10).ToString();
            textBoxColSpace.Text = ApplicationSettings.GetGridLayoutValue(ApplicationSettings.GridHSpacingXmlAttributeName, 10).ToString();
            // Inizializza lo stato degli spacing e la dimensione della finestra
            UpdateSpacingEnabledState();
            // Imposta lo stato iniziale della finestra (non riduce se checkbox è cliccata)
            UpdateLayoutState(checkBoxFillPage.Checked, true);
        }

        /// <summary>
        /// Tracks whether the controls currently sit in the shifted-down position. Because it
        /// starts true, the constructor's forced call with the check box unchecked moves the
        /// controls up by 34 and shrinks the window.
        /// </summary>
        private bool _isLayoutExpanded = true; // Assume true at start

        /// <summary>
        /// Without force, the method returns when the requested state is already in place.
        /// Otherwise MinimumSize and MaximumSize are cleared so that Height can change. For
        /// example, going from expanded to collapsed gives a shift of -34: every listed control
        /// moves up 34, the window loses 34 pixels of height, and the size is then pinned.
        /// </summary>
        private void UpdateLayoutState(bool expand, bool force = false)
        {
            if (!force && _isLayoutExpanded == expand) return;
            this.MinimumSize = Size.Empty;
            this.MaximumSize = Size.Empty;
            int shift = expand ? LayoutShiftOffset : -LayoutShiftOffset;
            // A forced call that matches the current state only syncs the visibility of the advice
            // label and button. It returns before re-pinning, so the size limits are left empty.
            if (force && expand == _isLayoutExpanded)
            {
                labelAdvice.Visible = expand;
                buttonAdvice.Visible = expand;
                return;
            }
            labelAdvice.Visible = expand;
            buttonAdvice.Visible = expand;
            Control[] controls = { labelNRows, textBoxNRows, labelNCol, textBoxNCol, labelRowsSpace, textBoxRowsSpace, labelColSpace, textBoxColSpace, buttonOk };
            foreach (var c in controls) { c.Top += shift; }
            this.Height += shift;
            _isLayoutExpanded = expand;
            // Equal minimum and maximum sizes keep the user from resizing the window.
            this.MinimumSize = new Size(this.Width, this.Height);
            this.MaximumSize = new Size(this.Width, this.Height);
        }

        private void UpdateSpacingEnabledState()
        {
            // The disabled boxes keep their text, and OK still reads and saves it.
            bool enabled = !checkBoxFillPage.Checked;
            textBoxRowsSpace.Enabled = enabled;
            textBoxColSpace.Enabled = enabled;
            textBoxRowsSpace.BackColor = enabled ? Color.White : Color.LightGray;
            textBoxColSpace.BackColor = enabled ? Color.White : Color.LightGray;
        }

        /// <summary>
        /// Imposta il contesto per il calcolo del consiglio sul layout (numero oggetti, dimensioni oggetti, dimensioni container).
        /// </summary>
        public void SetContext(int count, int maxW, int maxH, int containerW, int containerH, int maxIconW = 60, int maxIconH = 60)
        {
            // When not passed, the icon sizes default to 60, and the advice uses them when fill
            // page is off.
            _count = count;
            _maxW = maxW;
            _maxH = maxH;
            _containerW = containerW;
            _containerH = containerH;
            _maxIconW = maxIconW;
            _maxIconH = maxIconH;
            // Aggiorna la label del numero di oggetti
            string labelText = string.Format(_resourceManager.GetString("SelectedItemsText") ?? "Selected items: {0}", count);
            // Only the label update is marshalled to the UI thread; the fields above are assigned
            // on the calling thread.
            if (labelNselElem.InvokeRequired)
            {
                labelNselElem.Invoke(new System.Action(() => labelNselElem.Text = labelText));
            }
            else
            {
                labelNselElem.Text = labelText;
            }
        }

        /// <summary>
        /// SetGridLayoutValues takes horizontal spacing before vertical spacing, hence ColSpacing
        /// before RowSpacing.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Salva i valori nelle variabili di configurazione
            ApplicationSettings.SetGridLayoutValues(
                Rows,
                Cols,
                ColSpacing,  // horizontal spacing
                RowSpacing   // vertical spacing
            );
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonAdvice_Click(object sender, EventArgs e)
        {
            // A zero count or width means SetContext was not called or got empty data. A height
            // that is zero or negative is rejected next, because the column formula divides by it.
            if (_count == 0 || _containerW == 0)
            {
                string errorMsg = _resourceManager.GetString("InsufficientDataMessage") ?? "Insufficient data to provide advice. Select objects first and ensure the page has valid dimensions.";
                string errorTitle = _resourceManager.GetString("WarningTitle") ?? "Warning";
                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Controllo per divisore per zero nel layout
            if (_containerH <= 0)
            {
                string errorMsg = _resourceManager.GetString("InvalidContainerHeightMessage") ?? "Container height cannot be zero.";
                string errorTitle = _resourceManager.GetString("ErrorTitle") ?? "Error";
                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // With fill page on, each cell is the largest object with no gap. Otherwise each cell
            // is the icon size plus a 10 px gap.
            int spacing = FillPage ? 0 : 10;
            int itemW = FillPage ? _maxW : _maxIconW;
            int itemH = FillPage ? _maxH : _maxIconH;
            int cellW = itemW + spacing;
            int cellH = itemH + spacing;

            // Calcola massimo consentito per riga e colonna in base ai limiti pagina
            int maxCols = FillPage ? Math.Max(1, _containerW / Math.Max(1, itemW)) : Math.Max(1, (_containerW - itemW) / cellW + 1);
            // Without fill page, the first item needs only itemH and each further one adds cellH,
            // and the column limit above works the same way. For example, height 500, icon 60 and
            // gap 10 give (500-60)/70+1 = 7 rows. Both limits are at least 1.
            int maxRows = FillPage ? Math.Max(1, _containerH / Math.Max(1, itemH)) : Math.Max(1, (_containerH - itemH) / cellH + 1);

            // Calcola cols ideale dalla formula (cols proporzionale ai limiti pagina)
            int cols = (int)Math.Max(1, Math.Round(Math.Sqrt((double)_count * _containerW / _containerH)));
            // The column count is the square root of count times the width-to-height ratio,
            // rounded and then capped. For example, 12 items in an 800x600 container give sqrt(16)
            // = 4 columns and 3 rows.
            cols = Math.Min(cols, maxCols);

            // Verifica che rows non superi il massimo
            int rows = (int)Math.Ceiling((double)_count / cols);
            // When the rows exceed the limit and more columns fit, the columns are raised to
            // ceil(count/maxRows), capped at maxCols, and the rows are recomputed. For example, 30
            // items with maxRows 4 give 8 columns and 4 rows. If count exceeds maxRows times
            // maxCols, the rows still exceed the limit.
            if (rows > maxRows && cols < maxCols)
            {
                cols = Math.Min(maxCols, (int)Math.Ceiling((double)_count / maxRows));
                rows = (int)Math.Ceiling((double)_count / cols);
            }

            // Calcolo dimensioni stimate con formula geometrica rispettando FillPage
            int estimatedW, estimatedH;
            // With fill page on, the estimate is the whole container. Otherwise it spans (cols-1)
            // cells plus one largest object. For example, 4 columns with 70 px cells and _maxW 60
            // give 270.
            if (FillPage)
            {
                estimatedW = _containerW;
                estimatedH = _containerH;
            }
            else
            {
                estimatedW = (cols - 1) * cellW + _maxW;
                estimatedH = (rows - 1) * cellH + _maxH;
            }

            // Messaggio in inglese (aggiornabile con traduzioni via resx)
            string template = _resourceManager.GetString("AdviceMessageTemplate") ?? "Advice for layout that respects page limits ({0}x{1}):\\n\\nRows: {2}\\nColumns: {3}\\nSpacing: {4}px\\n\\nEstimated size: {5}x{6}\\n\\nApply these values?";
            // Literal backslash-n sequences in the template become real newlines. Placeholders 0
            // to 6 are container width and height, rows, columns, spacing and estimated width and
            // height.
            string msg = string.Format(template.Replace("\\n", "\n"),
                _containerW, _containerH,
                rows, cols,
                spacing,
                estimatedW, estimatedH);

            string title = _resourceManager.GetString("LayoutAdviceTitle") ?? "Layout Advice";
            // Only Yes writes the advice, and both spacing boxes get the same value. Nothing is
            // saved until OK is pressed.
            if (MessageBox.Show(this, msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                textBoxNRows.Text = rows.ToString();
                textBoxNCol.Text = cols.ToString();
                textBoxColSpace.Text = spacing.ToString();
                textBoxRowsSpace.Text = spacing.ToString();
            }
        }

        private void checkBoxFillPage_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshes the spacing boxes first, then shows or hides the advice row without
            // forcing, so a repeated state is ignored.
            UpdateSpacingEnabledState();
            UpdateLayoutState(checkBoxFillPage.Checked);
        }
    }
}
