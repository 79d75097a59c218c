/*
 * Runs a modal dialog where the user picks a function and names a new page, then asks
 * commonDefs.CreatePageHandler to create that page. The function list comes from
 * commonDefs.GetFunctionNamesDelegate and fills the combo box before anything is preselected.
 * After a successful creation, the chosen function and page name are exposed through the two
 * properties and DialogResult is set to OK. If creation fails, the dialog stays open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace commComponents
{
    public partial class AddPageUI : Form
    {
        /// <summary>
        /// Both stay null until creation succeeds, so callers should read them only after the
        /// dialog returns DialogResult.OK.
        /// </summary>
        public ComponentReference SelectedFunction { get; private set; }
        public string SelectedPage { get; private set; }

        public AddPageUI(ComponentReference initialFunction = null)
        {
            InitializeComponent();
            // Must run before the preselection loop, because that loop searches only the items
            // added here.
            LoadFunctions();

            // Seleziona la funzione se passata come parametro
            if (initialFunction != null)
            {
                for (int i = 0; i < comboBoxFunctions.Items.Count; i++)
                {
                    var item = comboBoxFunctions.Items[i] as ComponentReference;
                    // A match on either Guid or Name is enough, and the first such item in list
                    // order wins.
                    if (item != null && (item.Guid == initialFunction.Guid || item.Name == initialFunction.Name))
                    {
                        comboBoxFunctions.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Se non è stata selezionata nessuna funzione, seleziona la prima disponibile
            if (comboBoxFunctions.SelectedIndex < 0 && comboBoxFunctions.Items.Count > 0)
            {
                // With an empty list SelectedIndex stays -1, and confirming then only shows the
                // selection warning.
                comboBoxFunctions.SelectedIndex = 0;
            }

            // Proponi un nome di default
            textBoxNewPageName.Text = "New Ets page " + DateTime.Now.ToString("HH:mm");
        }

        private void LoadFunctions()
        {
            comboBoxFunctions.Items.Clear();
           

            if (commonDefs.GetFunctionNamesDelegate != null)
            {
                try
                {
                    // The delegate is invoked with no arguments, and its result is read as a
                    // dictionary of guid keys to display names. A result of any other type leaves
                    // the list empty.
                    var result = commonDefs.GetFunctionNamesDelegate.DynamicInvoke() as IDictionary;
                    if (result != null)
                    {
                        foreach (var key in result.Keys)
                        {
                            string guid = key?.ToString();
                            string name = result[key]?.ToString();

                            // Entries whose key or value is null or empty are skipped.
                            if (!string.IsNullOrEmpty(guid) && !string.IsNullOrEmpty(name))
                            {
                                comboBoxFunctions.Items.Add(new ComponentReference(name, guid));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is only written to the console, and the dialog opens with whatever
                    // was added before the failure.
                    Console.WriteLine("Error loading functions: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The function check, the name check and the creation run in this order, and each check
        /// returns early so the dialog stays open.
        /// </summary>
        private void buttonCreatePageFinal_Click(object sender, EventArgs e)
        {
            // Verifica che sia stata selezionata una funzione
            var selectedFunction = comboBoxFunctions.SelectedItem as ComponentReference;

            if (selectedFunction == null)
            {
                MessageBox.Show("Seleziona prima una funzione.", "Attenzione",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Verifica che il nome della pagina non sia vuoto
            string pageName = textBoxNewPageName.Text.Trim();
            // The text is trimmed first, so a name made only of spaces is rejected.
            if (string.IsNullOrEmpty(pageName))
            {
                MessageBox.Show("Inserisci un nome valido per la pagina.", "Attenzione",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Tenta la creazione della pagina con il delegato
            if (commonDefs.CreatePageHandler != null)
            {
                var function = selectedFunction;
                // Success means only that the handler returned non-null; the returned object
                // itself is discarded.
                bool success = commonDefs.CreatePageHandler(function, pageName) != null;

                if (success)
                {
                    SelectedFunction = selectedFunction;
                    SelectedPage = pageName;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show("Errore durante la creazione della pagina.", "Errore",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Leaves SelectedFunction and SelectedPage unset.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
