/*
 * Shows a generated HTML report in an embedded browser and lets the user save it as a PDF or mail
 * it to recipients typed into a text box. Init must run after construction: it stores the user and
 * report manager, loads the report file and sets up the recipients hint and the network warning.
 * Export and mail each run on their own worker thread that calls ReportManager.Export, then return
 * to the UI thread through Invoke to update the status label, icon and buttons. Close requests are
 * always cancelled. The form is hidden only when neither worker thread is alive, and its placement
 * is saved so the Shown handler can restore it.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using commComponents.Resources;
using Newtonsoft.Json;

namespace commComponents
{
    public partial class ReportForm : Form
    {
        /// <summary>
        /// Set by Init; its name is passed to the mail sender.
        /// </summary>
        private UserObj User { get; set; }
        /// <summary>
        /// True while the text box shows the gray placeholder rather than user input, so gaining
        /// focus clears only the hint and never text the user typed.
        /// </summary>
        private bool hasHint = false;

        private ReportManager reportManager;
        /// <summary>
        /// Both thread handles are kept so FormClosing can refuse to hide the form while either one
        /// is still alive.
        /// </summary>
        private Thread mailThread;
        private Thread exportThread;

        private WinFactoryManager _winLocateManager;
        /// <summary>
        /// Created on first use and shared by FormClosing, which saves placement, and Shown, which
        /// restores it.
        /// </summary>
        internal WinFactoryManager WinLocateManager
        {
            get
            {
                if (_winLocateManager == null)
                {
                    _winLocateManager = new WinFactoryManager();
                }
                return (_winLocateManager);
            }
        }

        public ReportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The browser navigates to the manager's output path, so the HTML should already be
        /// written there, for example by ReportManager.Generate. Without network only mail is
        /// disabled, because PDF export runs a local converter.
        /// </summary>
        public void Init(UserObj user, ReportManager reportManager, bool isNetworkAvailable)
        {
            Text = strings.Report_Form_Title;
            this.User = user;
            this.reportManager = reportManager;
            reportContent.Navigate(new Uri(this.reportManager.OutputReportPath));

            SetHintOnRecipientsTextBox();
            SetWarningLabel(isNetworkAvailable);

            sendMailButton.Enabled = isNetworkAvailable;

            recipientsTextBox.GotFocus += RecipientsTextBox_GotFocus;
            recipientsTextBox.LostFocus += RecipientsTextBox_LostFocus;
            // Deleting the cached PDF on close means a later Export converts the current HTML
            // instead of reusing the old PDF.
            FormClosed += ReportForm_FormClosed;
        }

        private void ReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            reportManager.Clear();
        }

        private void SetHintOnRecipientsTextBox()
        {
            recipientsTextBox.Font = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Italic);
            recipientsTextBox.ForeColor = Color.Gray;
            recipientsTextBox.Text = strings.Report_Email_Hint;
            hasHint = true;
        }

        private void SetWarningLabel(bool isNetworkAvailable)
        {
            if (!isNetworkAvailable)
            {
                warningLabel.Text = strings.network_not_available;
            }
        }

        private void SetStandardStyleOnRecipientsTextBox()
        {
            recipientsTextBox.Font = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Regular);
            recipientsTextBox.ForeColor = Color.Black;
            recipientsTextBox.Text = string.Empty;
            hasHint = false;
        }

        private void RecipientsTextBox_GotFocus(object sender, EventArgs e)
        {
            if (hasHint)
            {
                SetStandardStyleOnRecipientsTextBox();
            }
        }

        private void RecipientsTextBox_LostFocus(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty and is replaced by the hint again.
            if (string.IsNullOrWhiteSpace(recipientsTextBox.Text))
            {
                SetHintOnRecipientsTextBox();
            }
        }

        /// <summary>
        /// A null or empty result means success; any other string is treated as the error and shown
        /// through the Report_Email_Failed format. In both cases the send button is enabled again.
        /// </summary>
        private Action OnSendMailCompletedAction(string result)
        {
            return new Action(() =>
            {
                if (string.IsNullOrEmpty(result))
                {
                    processLabel.Text = strings.Report_Email_Successfully_Sent;
                    processPictureBox.Image = Properties.Resources.Ok_16px;
                }
                else
                {
                    processLabel.Text = string.Format(strings.Report_Email_Failed, result);
                    processPictureBox.Image = Properties.Resources.Ko_16px;
                }
                processPictureBox.Visible = true;
                sendMailButton.Enabled = true;
            });
        }

        /// <summary>
        /// Handles success only; export failures are shown by the catch block in Export.
        /// </summary>
        private Action OnExportCompleted()
        {
            return new Action(() =>
            {
                processLabel.Text = strings.report_exported_message;
                processPictureBox.Image = Properties.Resources.Ok_16px;
                exportPdfButton.Enabled = true;
            });
        }

        private void sendMailButton_Click(object sender, EventArgs e)
        {
            // Disabled before the thread starts so a second click cannot start a parallel send;
            // the completion action enables it again.
            sendMailButton.Enabled = false;
            processLabel.Text = strings.Report_Email_Sending;
            mailThread = new Thread(new ThreadStart(() =>
            {
                SendMail();
            }));
            mailThread.Start();
        }

        private void exportPdfButton_Click(object sender, EventArgs e)
        {
            exportPdfButton.Enabled = false;
            processPictureBox.Visible = false;
            processLabel.Text = strings.Report_Exporting;

            // Suggests the manager's PDF name, e.g. "North_op1.pdf", in the desktop folder.
            SaveFileDialog ofd = new SaveFileDialog
            {
                FileName = reportManager.exportedFile,
                Filter = "PDF document (*.pdf)|*.pdf",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                Title = strings.export_file_dialog,
                ValidateNames = true
            };

            // On cancel no worker thread runs, so the label and button are reset here.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                Export(ofd.FileName);
            }
            else
            {
                processLabel.Text = string.Empty;
                exportPdfButton.Enabled = true;
            }

            ofd.Dispose();
        }

        private void Export(string customPath)
        {
            // Conversion and copy run off the UI thread. Invoke blocks the worker until the UI
            // thread has applied the update.
            exportThread = new Thread(new ThreadStart(() =>
            {
                try
                {
                    reportManager.Export(customPath);
                    Invoke(OnExportCompleted());
                }
                catch (Exception ex)
                {
                    // Any exception from conversion or copy shows its message with the failure
                    // icon and enables the button again.
                    Invoke(new Action(() =>
                    {
                        processLabel.Text = ex.Message;
                        processPictureBox.Image = Properties.Resources.Ko_16px;
                        processPictureBox.Visible = true;
                        exportPdfButton.Enabled = true;
                    }));
                }
            }));
            exportThread.Start();
        }

        private void SendMail()
        {
            Invoke(new Action(() =>
            {
                processPictureBox.Visible = false;
            }));
            try
            {
                // Passing the manager's own cache path makes Export skip the copy and leaves the
                // PDF where the mailer expects it. If conversion throws, the message is reported
                // as a mail failure and nothing is sent.
                reportManager.Export(reportManager.ExportedFilePath);
            }
            catch (Exception ex)
            {
                Invoke(OnSendMailCompletedAction(ex.Message));
                return;
            }
            // Controls belong to the UI thread, so the recipients text is read through Invoke.
            string manufacturedRecipients = (string)Invoke(new Func<string>(() => recipientsTextBox.Text));
            Utils.Postman postman = new Utils.Postman(User.name, reportManager.serverSerial, reportManager.plantName, reportManager.FormattedLocation, manufacturedRecipients, reportManager.user.cloud_password,
                (reportManager.user.memberOf == null ? string.Empty : reportManager.user.memberOf.name), reportManager.ExportedFilePath);

            // Post's return value goes straight to the completion action, which treats null or
            // empty as success.
            string sendError = postman.Post();
            Invoke(OnSendMailCompletedAction(sendError));
        }

        private void ReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (InvokeRequired)
            {
                ReportForm_FormClosing(sender, e);
            }
            // The form is reused rather than closed. It stays visible while export or mail is
            // running, so the workers' Invoke calls still reach a live form.
            e.Cancel = true;
            if (exportThread != null && exportThread.IsAlive)
            {
                return;
            }
            if (mailThread != null && mailThread.IsAlive) 
            {
                return;
            }
            processLabel.Text = string.Empty;
            // ToString() is the key under which the placement is saved, and Shown looks up the
            // same key.
            WinLocateManager.OnClosing(ToString(), this.Location, this.Size);
            Hide();
        }

        private void ReportForm_Shown(object sender, EventArgs e)
        {
            WinRegisty winRegisty;
            // Placement is restored only when a saved entry exists; otherwise the designer's
            // location and size stay.
            if (WinLocateManager.TryGetRegistry(ToString(), out winRegisty))
            {
                Locate(winRegisty);
            }
        }



        public void Locate(WinRegisty winLocation)
        {
            this.Location = winLocation.Location;
            this.Size = winLocation.Size;
        }
    }
}
