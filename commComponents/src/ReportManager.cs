/*
 * Fills an HTML report template with plant, location, user and server details and writes it to a
 * folder under the temp directory. An external html2pdf.exe, found next to the entry assembly,
 * then converts the report to a PDF. Both file names come from the plant and user name, passed
 * through a path validator; the PDF name is made by swapping the extension. The PDF at
 * ExportedFilePath acts as a cache: Export converts only when that file is absent and copies it to
 * any other requested path, and Clear deletes it. Both paths are computed on first use and then
 * kept.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using commComponents.Resources;

namespace commComponents
{
    public class ReportManager
    {
        /// <summary>
        /// Subfolder of the temp directory that holds both the HTML report and the PDF.
        /// </summary>
        private const string appDir = "FenritorConfiguratorUp";

        internal readonly UserObj user;
        internal readonly string plantName;
        internal readonly string location;
        private Process exportProcess;

        internal readonly string serverSerial;
        internal readonly string reportFile;
        internal readonly string exportedFile;

        private string _outputReportPath;
        private string _exportedReportPath;
        /// <summary>
        /// Uses the geocoder's formatted address when there is one. A location that
        /// TryParseLocation accepts gives an empty string, and any other value is returned
        /// unchanged.
        /// </summary>
        internal string FormattedLocation
        {
            get
            {
                string formattedLocation = UIGeocodeAutocompleteCity.GetFormattedAddress(location);
                if (!string.IsNullOrEmpty(formattedLocation))
                {
                    return formattedLocation;
                }
                string locNameFromLocString;
                double lat;
                double lon;
                if (UIGeocodeAutocompleteCity.TryParseLocation(location, out locNameFromLocString, out lat, out lon))
                {
                    return "";
                }
                return location;
            }
        }

        internal string OutputReportPath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_outputReportPath))
                {
                    // For example, plant "North" and user "op1" give
                    // %TEMP%\FenritorConfiguratorUp\North_op1.htm.
                    _outputReportPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), appDir, reportFile);
                }
                return (_outputReportPath);
            }
        }

        /// <summary>
        /// Same folder as the HTML report, with the PDF name; computed once and then reused.
        /// </summary>
        internal string ExportedFilePath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_exportedReportPath))
                {
                    _exportedReportPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), appDir, exportedFile);
                }
                return (_exportedReportPath);
            }
        }

        internal ReportManager(UserObj user, string plantName, string location, string serverSerial)
        {
            this.user = user;
            this.plantName = plantName;
            this.location = location;
            this.serverSerial = serverSerial;

            // For example, plant "North" and user "op1" give "North_op1.htm". TryValidate's out
            // value then overwrites this field.
            reportFile = $"{plantName}_{user.name}.htm";
            string message;
            new FileSystemFilePathValidator(false, false, this.reportFile, new char[0]).TryValidate(out reportFile, out message);

            // Replace changes every ".htm" in the name, so "North_op1.htm" becomes
            // "North_op1.pdf".
            exportedFile = reportFile.Replace(".htm", ".pdf");
        }

        internal void Generate()
        {
            // Each numbered placeholder is replaced wherever it appears. {7} gets the current
            // short date and time, and {9} the current year.
            string template = UserData.report_template;

            template = template.Replace("{0}", plantName);
            template = template.Replace("{1}", FormattedLocation);
            template = template.Replace("{3}", user.name);
            template = template.Replace("{4}", user.cloud_password);
            template = template.Replace("{5}", user.memberOf == null ? string.Empty : user.memberOf.name);
            template = template.Replace("{6}", user.ToQRCode(serverSerial));
            template = template.Replace("{7}", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            template = template.Replace("{8}", serverSerial);
            template = template.Replace("{9}", DateTime.Now.Year.ToString());

            if (File.Exists(OutputReportPath))
            {
                File.Delete(OutputReportPath);
            }

            // CreateDirectory makes the temp subfolder when it is missing and does nothing when it
            // already exists.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(OutputReportPath));
            File.WriteAllText(OutputReportPath, template);
        }

        /// <summary>
        /// Conversion runs only when no cached PDF exists. After Generate writes new content, Clear
        /// must run first, or the old PDF is reused. The export and the mail threads call it in
        /// turn, so one converter run fills the cache for both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal void Export(string moveFilePath)
        {
            if (!File.Exists(ExportedFilePath))
            {

                // The HTML path is given to the converter as a file URI. Both arguments are quoted
                // so paths with spaces stay whole.
                Uri uri = new Uri(OutputReportPath);
                string appPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

                string htmlRendererPath = System.IO.Path.Combine(appPath, "html2pdf.exe");
                exportProcess = new Process();

                exportProcess.StartInfo.FileName = htmlRendererPath;
                exportProcess.StartInfo.Arguments = "\"" + uri.AbsoluteUri + "\" \"" + ExportedFilePath + "\"";

                exportProcess.EnableRaisingEvents = true;

                exportProcess.Start();
                // Blocks the calling worker thread until the converter exits. If no PDF was
                // produced and a different target is requested, the File.Copy below throws, and
                // callers show that message.
                exportProcess.WaitForExit();
                exportProcess.Dispose();
            }

            // Mail passes ExportedFilePath itself, so no copy is made. Any other target is
            // overwritten if it exists.
            if (ExportedFilePath != moveFilePath)
            {
                File.Copy(ExportedFilePath, moveFilePath, true);
            }

        }

        /// <summary>
        /// Called when the report form closes, so the next Export runs the converter again.
        /// </summary>
        internal void Clear()
        {
            if (File.Exists(ExportedFilePath))
            {
                File.Delete(ExportedFilePath);
            }
        }
    }
}
