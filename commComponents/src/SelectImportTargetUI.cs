/*
 * Lets the user choose the function and page that an import should go to, or create a new page in
 * a chosen function. Both lists are filled by calling delegates held in commonDefs: loading the
 * functions and selecting one triggers the page load for that function. OK either returns the
 * chosen pair or calls CreatePageHandler to make a new page, and then puts the result in
 * SelectedFunction and SelectedPage with DialogResult OK. The new-page panel is shown or hidden by
 * resizing the form and moving the bottom buttons by the panel's height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>
    /// Dialogo mostrato quando si tenta di importare su una pagina piene di componenti e si deve selezionare un'altra pagina, oppure crearne una nuova nella funzione corrente.
    /// </summary>
    public class SelectImportTargetUI : Form
    {
        /// <summary>
        /// Supplies the optional "WarningText" and "Create" strings; when a key is missing, the
        /// English literals next to each lookup are used.
        /// </summary>
        private static readonly ResourceManager rm = new ResourceManager(typeof(SelectImportTargetUI));

        // --- PROPRIETÀ PUBBLICHE PER OTTENERE I RISULTATI ---
        public ComponentReference SelectedFunction { get; private set; }
        /// <summary>
        /// SelectedFunction and SelectedPage are set only just before the dialog closes with OK.
        /// </summary>
        public ComponentReference SelectedPage { get; private set; }

        // --- NUOVE VARIABILI PER IL RESPONSIVE DESIGN ---
        private int _originalFormHeight;
        /// <summary>
        /// Both fields come from the designer layout: with a designer height of 300 and a panel
        /// height of 80, the collapsed form is 220 high, the expanded form is 300 high, and the
        /// buttons move by 80.
        /// </summary>
        private int _shiftOffset;
        /// <summary>
        /// Kept so the OK caption can be restored after the Create caption was shown.
        /// </summary>
        private string _originalOkText;

        public SelectImportTargetUI(ComponentReference currentFunc, ComponentReference currentPage, int remainingCount)
        {
            // Must run first, because the following lines read the controls' designer sizes and
            // texts.
            InitializeComponent();

            // Salviamo lo stato originale
            _originalOkText = buttonOK.Text;
            // The panel height is measured before the form is shrunk, so both layout states use
            // the same offset.
            _shiftOffset = panelNewPage.Height;
            _originalFormHeight = this.Height - _shiftOffset; // Altezza base (senza pannello)

            // Forziamo lo stato iniziale e il layout
            this.Height = _originalFormHeight;
            panelNewPage.Visible = false;
            // The buttons start moved up by the offset to match the collapsed form. Every later
            // toggle moves them by exactly plus or minus the offset, so their positions stay
            // paired with the form height.
            ShiftBottomButtons(-_shiftOffset); // Nasconde i bottoni inferiori

            // Popoliamo il testo
            labelInstruction.Text = string.Format(
                labelInstruction.Text ?? "Page '{0}' is full. {1} items remaining.",
                currentPage?.Name ?? "?", remainingCount).Replace("\\n", "\n");

            // The instruction text from the resources serves as a format string, with {0} as the
            // page name and {1} as the remaining count. Literal "\n" sequences in it become line
            // breaks.
            LoadFunctions();

            // Pre-seleziona la funzione corrente
            if (currentFunc != null)
            {
                // The first item whose Guid or Name matches is chosen. Setting SelectedIndex
                // raises SelectedIndexChanged, which loads that function's pages.
                for (int i = 0; i < comboBoxFunctions.Items.Count; i++)
                {
                    if (comboBoxFunctions.Items[i] is ComponentReference item)
                    {
                        // Confronto per GUID oppure per Nome
                        if (item.Guid == currentFunc.Guid || item.Name == currentFunc.Name)
                        {
                            comboBoxFunctions.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            // Se non trovato, seleziona il primo
            if (comboBoxFunctions.SelectedIndex < 0 && comboBoxFunctions.Items.Count > 0)
            {
                // Falls back to the first function. With no functions, nothing is selected and the
                // page list stays empty.
                comboBoxFunctions.SelectedIndex = 0;
            }
        }

        #region Layout Helpers
        private void ShiftBottomButtons(int offset)
        {
            // Sposta i bottoni in basso dell'offset (negativo per salire, positivo per scendere)
            buttonOK.Top += offset;
            // Both bottom buttons move together so that they stay aligned.
            buttonAnnulla.Top += offset;
        }
        #endregion

        #region Logic

        private void LoadFunctions()
        {
            comboBoxFunctions.Items.Clear();
            // The delegate is expected to return an IDictionary of guid to name. Entries with an
            // empty guid or name are skipped, and any other return type leaves the list empty.
            if (commonDefs.GetFunctionNamesDelegate != null)
            {
                try
                {
                    var result = commonDefs.GetFunctionNamesDelegate.DynamicInvoke() as System.Collections.IDictionary;
                    if (result != null)
                    {
                        foreach (var key in result.Keys)
                        {
                            string guid = key?.ToString();
                            string name = result[key]?.ToString();
                            if (!string.IsNullOrEmpty(guid) && !string.IsNullOrEmpty(name))
                            {
                                comboBoxFunctions.Items.Add(new ComponentReference(name, guid));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only written to the console, so the combo keeps the items added
                    // before the failure.
                    Console.WriteLine("Error loading functions: " + ex.Message);
                }
            }
        }

        private void comboBoxFunctions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxFunctions.SelectedItem is ComponentReference selectedFunc)
            {
                // Each change of function clears the page list and reloads it.
                LoadPages(selectedFunc.Guid);
            }
            else
            {
                comboBoxPages.Items.Clear();
            }
        }

        private void LoadPages(string functionGuid)
        {
            comboBoxPages.Items.Clear();
            // An empty guid leaves the page list cleared.
            if (string.IsNullOrEmpty(functionGuid)) return;

            if (commonDefs.GetPagesByFunctionDelegate != null)
            {
                try
                {
                    // The result can be an IDictionary of guid to name, where null names are
                    // skipped and a null key gives an empty guid. It can also be a sequence of
                    // names only, which get an empty Guid.
                    object rawResult = commonDefs.GetPagesByFunctionDelegate.DynamicInvoke(functionGuid);

                    var dict = rawResult as System.Collections.IDictionary;
                    if (dict != null)
                    {
                        foreach (var key in dict.Keys)
                        {
                            var val = dict[key];
                            // Assicuriamoci che name non sia null
                            if (val != null)
                            {
                                string name = val.ToString();
                                string guid = key?.ToString() ?? string.Empty; // key può essere null teoricamente
                                comboBoxPages.Items.Add(new ComponentReference(name, guid));
                            }
                        }
                    }
                    else
                    {
                        var enumerable = rawResult as System.Collections.Generic.IEnumerable<string>;
                        if (enumerable != null)
                        {
                            foreach (string pageName in enumerable)
                            {
                                comboBoxPages.Items.Add(new ComponentReference(pageName, string.Empty));
                            }
                        }
                    }

                    if (comboBoxPages.Items.Count > 0)
                    {
                        // The first page is selected automatically, so OK can be used at once.
                        comboBoxPages.SelectedIndex = 0;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error loading pages: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Turns a string array or string sequence into a list. From an IDictionary it takes the
        /// non-null values as strings. It returns null for null input and an empty list for any
        /// other type.
        /// </summary>
        private List<string> ExtractNames(object raw)
        {
            if (raw == null) return null;
            // Convertiamo esplicitamente in IEnumerable<string> con ToList()
            if (raw is string[] strs) return strs.ToList();
            if (raw is IEnumerable<string> raw2) return raw2.ToList();

            var val = new List<string>();
            // Check for IDictionary (Common in plugin bridges)
            if (raw is System.Collections.IDictionary dict)
            {
                // Convert directly to List<string> assuming values are strings
                foreach (var key in dict.Keys)
                {
                    var value = dict[key];
                    if (value != null)
                    {
                        val.Add(value.ToString());
                    }
                }
            }
            return val;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // CASO 1: Creazione nuova pagina
            if (panelNewPage.Visible)
            {
                // A visible panel means create mode, which needs a selected function.
                if (!(comboBoxFunctions.SelectedItem is ComponentReference selectedFunc))
                {
                    MessageBox.Show("Seleziona prima una funzione.");
                    return;
                }

                // The name is trimmed, so a name of spaces only is rejected.
                string newPageName = textBoxNewPageName.Text.Trim();
                if (string.IsNullOrEmpty(newPageName))
                {
                    MessageBox.Show("Inserisci un nome valido per la pagina.");
                    return;
                }

                // With no handler set, the click does nothing and the dialog stays open.
                if (commonDefs.CreatePageHandler != null)
                {
                    var handler = commonDefs.CreatePageHandler;
                    // The handler returns a plain object, so its guid is read by reflection from a
                    // public "_guid" property or else a "guid" property. A missing or non-string
                    // value gives an empty guid.
                    object newPageObj = handler(selectedFunc, newPageName);

                    if (newPageObj != null)
                    {
                        string newGuid = string.Empty;
                        // Gestione GUID per oggetti generici (Plugin vs Server)
                        PropertyInfo guidProp = newPageObj.GetType().GetProperty("_guid") ?? newPageObj.GetType().GetProperty("guid");
                        newGuid = guidProp?.GetValue(newPageObj) as string ?? string.Empty;

                        SelectedFunction = selectedFunc;
                        SelectedPage = new ComponentReference(newPageName, newGuid);

                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("Errore durante la creazione della pagina.");
                    }
                }
            }
            // CASO 2: Selezione esistente
            else
            {
                // Both selections must be ComponentReference items, otherwise a warning is shown
                // and the dialog stays open.
                if (comboBoxFunctions.SelectedItem is ComponentReference selectedFunc &&
                    comboBoxPages.SelectedItem is ComponentReference selectedPage)
                {
                    SelectedFunction = selectedFunc;
                    SelectedPage = selectedPage;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show(rm.GetString("WarningText") ?? "Please select a valid function and page.", "Warning",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// In create mode, Cancel only collapses the panel back to selection mode and does not
        /// close the dialog.
        /// </summary>
        private void buttonAnnulla_Click(object sender, EventArgs e)
        {
            // Logica per tornare indietro dal pannello Crea Nuova
            if (panelNewPage.Visible)
            {
                panelNewPage.Visible = false;
                this.Height = _originalFormHeight;
                ShiftBottomButtons(-_shiftOffset); // Risale
                buttonOK.Text = _originalOkText;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        private void buttonNewPage_Click(object sender, EventArgs e)
        {
            if (!panelNewPage.Visible)
            {
                // APERTURA: Spostiamo giù i bottoni PRIMA di allungare la finestra
                ShiftBottomButtons(_shiftOffset);

                this.Height = _originalFormHeight + _shiftOffset;
                panelNewPage.Visible = true;

                // A default name is filled in and selected, so typing replaces it.
                textBoxNewPageName.Text = "New page ETS";
                textBoxNewPageName.Focus();
                textBoxNewPageName.SelectAll();

                // The OK button turns into the create action while the panel is open.
                buttonOK.Text = rm.GetString("Create") ?? "Create";
            }
            else
            {
                // CHIUSURA: Nascondiamo e accorciamo PRIMA di spostare i bottoni (visivamente non cambia nulla)
                panelNewPage.Visible = false;
                // Closing hides the panel and shrinks the form before moving the buttons back,
                // reversing the opening steps.
                this.Height = _originalFormHeight;

                // Riportiamo su i bottoni
                ShiftBottomButtons(-_shiftOffset);

                buttonOK.Text = _originalOkText;
            }
        }

        #endregion

        #region Designer Generated Code

        /// <summary>
        /// Disposed together with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelInstruction;
        private ComboBox comboBoxFunctions;
        private ComboBox comboBoxPages;
        private Label labelFunctions;
        private Label labelPages;
        private Button buttonOK;
        private Button buttonAnnulla;
        private Button buttonNewPage;
        private Panel panelNewPage;
        private TextBox textBoxNewPageName;
        private Label labelNewPage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies their localized texts, positions and sizes from the
        /// form's resources. The instruction label's text is later used as a format string, and the
        /// panel's height sets the layout offset.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectImportTargetUI));
            this.labelInstruction = new System.Windows.Forms.Label();
            this.comboBoxFunctions = new System.Windows.Forms.ComboBox();
            this.comboBoxPages = new System.Windows.Forms.ComboBox();
            this.labelFunctions = new System.Windows.Forms.Label();
            this.labelPages = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAnnulla = new System.Windows.Forms.Button();
            this.buttonNewPage = new System.Windows.Forms.Button();
            this.panelNewPage = new System.Windows.Forms.Panel();
            this.textBoxNewPageName = new System.Windows.Forms.TextBox();
            this.labelNewPage = new System.Windows.Forms.Label();
            this.panelNewPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInstruction
            // 
            resources.ApplyResources(this.labelInstruction, "labelInstruction");
            this.labelInstruction.Name = "labelInstruction";
            // 
            // comboBoxFunctions
            // 
            this.comboBoxFunctions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFunctions.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxFunctions, "comboBoxFunctions");
            this.comboBoxFunctions.Name = "comboBoxFunctions";
            this.comboBoxFunctions.SelectedIndexChanged += new System.EventHandler(this.comboBoxFunctions_SelectedIndexChanged);
            // 
            // comboBoxPages
            // 
            this.comboBoxPages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPages.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPages, "comboBoxPages");
            this.comboBoxPages.Name = "comboBoxPages";
            // 
            // labelFunctions
            // 
            resources.ApplyResources(this.labelFunctions, "labelFunctions");
            this.labelFunctions.Name = "labelFunctions";
            // 
            // labelPages
            // 
            resources.ApplyResources(this.labelPages, "labelPages");
            this.labelPages.Name = "labelPages";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAnnulla
            // 
            resources.ApplyResources(this.buttonAnnulla, "buttonAnnulla");
            this.buttonAnnulla.Name = "buttonAnnulla";
            this.buttonAnnulla.UseVisualStyleBackColor = true;
            this.buttonAnnulla.Click += new System.EventHandler(this.buttonAnnulla_Click);
            // 
            // buttonNewPage
            // 
            resources.ApplyResources(this.buttonNewPage, "buttonNewPage");
            this.buttonNewPage.Name = "buttonNewPage";
            this.buttonNewPage.UseVisualStyleBackColor = true;
            this.buttonNewPage.Click += new System.EventHandler(this.buttonNewPage_Click);
            // 
            // panelNewPage
            // 
            this.panelNewPage.Controls.Add(this.textBoxNewPageName);
            this.panelNewPage.Controls.Add(this.labelNewPage);
            resources.ApplyResources(this.panelNewPage, "panelNewPage");
            this.panelNewPage.Name = "panelNewPage";
            // 
            // textBoxNewPageName
            // 
            resources.ApplyResources(this.textBoxNewPageName, "textBoxNewPageName");
            this.textBoxNewPageName.Name = "textBoxNewPageName";
            // 
            // labelNewPage
            // 
            resources.ApplyResources(this.labelNewPage, "labelNewPage");
            this.labelNewPage.Name = "labelNewPage";
            // 
            // SelectImportTargetUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelNewPage);
            this.Controls.Add(this.buttonNewPage);
            this.Controls.Add(this.buttonAnnulla);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelPages);
            this.Controls.Add(this.labelFunctions);
            this.Controls.Add(this.comboBoxPages);
            this.Controls.Add(this.comboBoxFunctions);
            this.Controls.Add(this.labelInstruction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectImportTargetUI";
            this.panelNewPage.ResumeLayout(false);
            this.panelNewPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
