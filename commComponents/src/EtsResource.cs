/*
 * Keeps the path of a chosen database file and lets the user pick it with an open-file dialog.
 * ShowDialog builds the filter list, offering KNX project, CSV and ESF files when knxproj is
 * allowed and only CSV and ESF otherwise. On OK it stores the picked path in SelectedFileName. A
 * .knxproj pick is first passed to the static ConvertKnxprojCallback when one is set, and the path
 * that callback returns is stored instead. ToString gives back the stored path.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using LordaLix;
using System.Security.Policy;
using System.IO;

namespace commComponents
{
    public class EtsResource
    {
        /// <summary>
        /// Starts empty, so ToString returns "" until a file is picked or passed to the
        /// constructor.
        /// </summary>
        public string SelectedFileName { get; set; } = string.Empty;

        // Default constructor
        public EtsResource()
        {
        }

        // Parameterized constructor
        public EtsResource(string selectedFileName)
        {
            SelectedFileName = selectedFileName;
        }

        /// <summary>
        /// Static, so one registered converter applies to every instance. It receives the picked
        /// .knxproj path and returns the path to keep. When it is null, the .knxproj path is stored
        /// as picked.
        /// </summary>
        public static Func<string, string> ConvertKnxprojCallback { get; set; }

        public DialogResult ShowDialog(bool allowKnxproj = true)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "*.csv";

            if (allowKnxproj)
                openFileDialog.Filter = $"{Resources.strings.File_database} (*.knxproj;*.knx;*.csv;*.esf)|*.knxproj;*.knx;*.csv;*.esf|" +
                    $"{Resources.strings.File_database_knx} (*.knxproj;*.knx)|*.knxproj;*.knx|" +
                    $"{Resources.strings.File_database_csv} (*.csv)|*.csv|" +
                    $"{Resources.strings.File_database_esf} (*.esf)|*.esf|" +
                    $"{Resources.strings.Tutti_i_file} (*.*)|*.*";
            else
                openFileDialog.Filter = $"{Resources.strings.File_database_csv} (*.csv;*.esf)|*.csv;*.esf|" +
                    $"{Resources.strings.File_database_csv} (*.csv)|*.csv|" +
                    $"{Resources.strings.File_database_esf} (*.esf)|*.esf";

            openFileDialog.Title = Resources.strings.File_database_caption;
            DialogResult result = openFileDialog.ShowDialog();

            // Only OK changes SelectedFileName; any other result keeps the previous path and is
            // returned as is.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                string filePath = openFileDialog.FileName;

                // ToLower makes the check case-insensitive, so "Plan.KNXPROJ" also goes to the
                // converter, while .knx files are stored as picked.
                if (Path.GetExtension(filePath).ToLower() == ".knxproj")
                {
                    // Convert only if a callback is registered
                    if (ConvertKnxprojCallback != null)
                    {
                        try
                        {
                            SelectedFileName = ConvertKnxprojCallback(filePath);
                        }
                        catch (Exception ex)
                        {
                            // A converter exception is shown to the user and reported as Cancel,
                            // even though the dialog returned OK, and SelectedFileName keeps its
                            // previous value.
                            MessageBox.Show(ex.Message, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        SelectedFileName = filePath;
                    }
                }
                else
                {
                    SelectedFileName = filePath;
                }
            }

            return result;
        }

        public override string ToString()
        {
            return this.SelectedFileName;
        }
    }
}
