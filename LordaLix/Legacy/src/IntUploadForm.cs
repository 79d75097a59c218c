/*
 * Shows a modal dialog that tracks a configuration upload, either to a server at its local IP
 * address or to the cloud, driven by status events from a CfgUploader. The constructor picks the
 * picture and caption from the server type or from cloud mode. StartUpload or StartUploadCloud
 * starts the transfer and then blocks in ShowDialog. Each status event is decoded in
 * uploader_UploadStatusChanged and routed to SetCurrentPercentage, SetError or SetResultOk, then
 * to WriteMessage; each of these moves onto the UI thread when needed. An error or success ends by
 * deleting the transferred file if it still exists and enabling the button that closes the form or
 * aborts the cloud thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using commComponents;
using sysComponents;
using System.Threading;
using System.IO;

namespace LordaLix
{
    /// <summary>
    /// Panel that displays the status of the upload
    /// </summary>
    public class IntUploadForm : Form
    {
        /// <summary>
        /// Parameterless delegate used to re-invoke both SetError and SetResultOk on the UI thread.
        /// </summary>
        delegate void ErrorDelegate();
        delegate void SetCurrentPercentageDelegate(double percentage);
        delegate void ShowConnectionDialogDelegate(string client_ip);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar uploadBar;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Raises UploadStatusChanged with an object array that uploader_UploadStatusChanged
        /// decodes, and returns the thread of a cloud upload.
        /// </summary>
        private CfgUploader uploader;
        private SysComp sysObj;
        private bool is_cloud;
        /// <summary>
        /// Path given to the last StartUpload or StartUploadCloud call; SetError and SetResultOk
        /// delete it once the upload ends.
        /// </summary>
        private string file_to_upload;
        /// <summary>
        /// Set only by StartUploadCloud, so for local uploads it stays null and button1_Click
        /// simply closes the form instead of offering to abort.
        /// </summary>
        private Thread cloud_uploader;
        private delegate void WriteMessageDelForUpload(string msg, int phase, TimeSpan remainig);

        /// <summary>
        /// Releases the resources used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IntUploadForm));
            this.uploadBar = new System.Windows.Forms.ProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // uploadBar
            // 
            resources.ApplyResources(this.uploadBar, "uploadBar");
            this.uploadBar.Name = "uploadBar";
            this.uploadBar.Step = 20;
            this.uploadBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // IntUploadForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.uploadBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "IntUploadForm";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes the interface
        /// </summary>
        public IntUploadForm(SysComp sys, bool _is_cloud)
        {
            uploader = new CfgUploader();
            uploader.UploadStatusChanged += new CfgUploader.UploadStatusChangedEventHandler(uploader_UploadStatusChanged);
            InitializeComponent();

            // Arial Unicode MS replaces the form font only when it is installed, keeping the
            // current size.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
                this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);

            Utilities.UpdateFont(this);

            sysObj = sys;
            is_cloud = _is_cloud;

            // Local uploads pick a device picture from the server type; 18CH and 36CH share the
            // rack image, and any other type falls back to a generic one. Cloud uploads use one
            // picture. SetError and SetResultOk repeat the same mapping with their own images.
            if (!is_cloud)
            {
                switch (sys.server_type)
                {
                    case SysServerType.SYSSERVER_COMPACT:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.compact_upload;
                        break;
                    case SysServerType.SYSSERVER_MICRO:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.micro_upload;
                        break;
                    case SysServerType.SYSSERVER_18CH:
                    case SysServerType.SYSSERVER_36CH:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.rack_upload;
                        break;
                    case SysServerType.SYSSERVER_TOUCH:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.touch_upload;
                        break;
                    case SysServerType.SYSSERVER_BRICKBOX:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.brickbox_upload;
                        break;
                    default:
                        this.pictureBox1.Image = LordaLix.Properties.MyResources.downloading;
                        break;
                }

                // Caption and label both read the Upload text followed by the server's local IP
                // address until WriteMessage overwrites the label.
                this.Text = LordaLix.Properties.MyResources.Upload + sysObj.local_IP_addr;
                this.label1.Text = LordaLix.Properties.MyResources.Upload + sysObj.local_IP_addr;
            }
            else
            {
                this.pictureBox1.Image = LordaLix.Properties.Resources.upload_doing;
                this.Text = LordaLix.Properties.MyResources.upload_cloud;
                this.label1.Text = LordaLix.Properties.MyResources.upload_cloud;
            }
            // The bar stays hidden until the first percentage update, and the button stays
            // disabled until a final state or a cloud start enables it.
            uploadBar.Visible = false;
            button1.Enabled = false;
        }

        /// <summary>
        /// Status layout: [0] phase, [1] progress, [2] ok flag, [3] resource name of the message,
        /// [4] optional remaining time. For example, { 1, 40, false, key, 00:03:10 } moves the bar
        /// to 40 and shows 03:10. { x, 100, false, key } shows the error state, and { 2, n, true,
        /// key } shows success.
        /// </summary>
        private void uploader_UploadStatusChanged(object sender, object[] status)
        {
            try
            {
                bool isStatusOk = (bool)status[2];
                int progress = (int)status[1];
                int phase = (int)status[0];
                TimeSpan remaining = TimeSpan.Zero;
                // Without a fifth element the remaining time stays zero, and WriteMessage falls
                // back to the resource message.
                if (status.Length > 4)
                    remaining = (TimeSpan)status[4];
                if (!isStatusOk)
                {
                    if (progress == 100) SetError();
                    else if (phase == 1) SetCurrentPercentage((int)status[1]);
                }
                else if (phase == 2) SetResultOk();

                // The message is written after the state change, so a final error or success still
                // updates the label.
                WriteMessage(status[3].ToString(), phase, remaining);
            }
            catch
            {
                // A malformed array, such as a missing element or a failed cast, is shown as a
                // failed upload, which also deletes the file.
                SetError();
            }
        }

        private void WriteMessage(string message, int phase, TimeSpan remaining)
        {
            // Off the UI thread this re-enters itself through Invoke, which waits until the UI
            // thread has finished the update.
            if (label1.InvokeRequired)
                label1.Invoke(new WriteMessageDelForUpload(WriteMessage), message, phase, remaining);    // forces the thread execution on the UI
            else
            {
                // Only the Minutes and Seconds components are shown, zero-padded: a remaining time
                // of 00:02:05 becomes 02:05.
                if ((phase == 1) && (remaining != TimeSpan.Zero)) {
                    label1.Text = LordaLix.Properties.MyResources.Uploading_with_time + remaining.Minutes.ToString("D2") + ":" + remaining.Seconds.ToString("D2");
                } else {
                    // Otherwise the message is a resource name, looked up in
                    // Properties.MyResources for the current thread's culture, so callers must
                    // pass a key and not display text.
                    ResourceManager rm = new ResourceManager(this.GetType().Namespace + ".Properties.MyResources", Assembly.GetExecutingAssembly());
                    label1.Text = rm.GetString(message, Thread.CurrentThread.CurrentCulture);
                }
            }
        }

        /// <summary>
        /// Starts the upload of the file to the server and shows the dialog
        /// </summary>
        /// <param name="filename">The file to upload</param>
        public void StartUpload(string filename)
        {
            button1.Enabled = false;
            file_to_upload = filename;
            // Local uploads go over HTTP to port 5051 of the server's local address, using the
            // service account and the server's service password. ShowDialog then blocks the caller
            // until the form closes. With ControlBox off, the button enabled by SetError or
            // SetResultOk is the way out.
            uploader.UploadFile("http://" + sysObj.local_IP_addr + ":5051", filename, "service", sysObj.service_pass);
            this.ShowDialog();
        }

        /// <summary>
        /// Gestisce l'upload cloud di un file di configurazione
        /// </summary>
        /// <param name="filename">File da caricare</param>
        /// <param name="users">Sessioni da aggiornare (se presenti)</param>
        public void StartUploadCloud(string filename, Dictionary<string, string> users)
        {
            // The button is enabled at once so that the running thread returned by UploadFileCloud
            // can be aborted; server_upload is sent as "1" or "0".
            button1.Enabled = true;
            file_to_upload = filename;
            cloud_uploader = uploader.UploadFileCloud(filename, sysObj.server_serial, sysObj.cloud_pass, users, sysObj.server_upload ? "1" : "0");
            this.ShowDialog();
        }

        /// <summary>
        /// Changes the interface to an error interface
        /// </summary>
        public void SetError()
        {
            // changes to potentially visible control from a thread that did not create them
            if (this.InvokeRequired)
            {
                // Invoke runs SetError synchronously on the UI thread, and the return keeps this
                // call from touching controls off that thread.
                this.Invoke(new ErrorDelegate(SetError));

                return;
            }

            if (!is_cloud) {
                switch (sysObj.server_type) {
                    case SysServerType.SYSSERVER_COMPACT:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.compact_error;
                        break;
                    case SysServerType.SYSSERVER_MICRO:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.micro_error;
                        break;
                    case SysServerType.SYSSERVER_18CH:
                    case SysServerType.SYSSERVER_36CH:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.rack_error;
                        break;
                    case SysServerType.SYSSERVER_TOUCH:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.touch_error;
                        break;
                    case SysServerType.SYSSERVER_BRICKBOX:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.brickbox_error;
                        break;
                    default:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.Alarm_Error;
                        break;
                }
            } else
                this.pictureBox1.Image = LordaLix.Properties.Resources.upload_fail;

            uploadBar.Visible = false;
            button1.Enabled = true;

            // cancella il file trasportato
            if (File.Exists(file_to_upload))
            {
                // A failed delete is swallowed so the error display still completes.
                try { File.Delete(file_to_upload); }
                catch { }
            }
        }

        /// <summary>
        /// Shows a positive status
        /// </summary>
        public void SetResultOk()
        {
            // changes to potentially visible control from a thread that did not create them
            if (this.InvokeRequired)
            {
                this.Invoke(new ErrorDelegate(SetResultOk));

                return;
            }

            if (!is_cloud)
            {
                switch (sysObj.server_type)
                {
                    case SysServerType.SYSSERVER_COMPACT:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.compact_done;
                        break;
                    case SysServerType.SYSSERVER_MICRO:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.micro_done;
                        break;
                    case SysServerType.SYSSERVER_18CH:
                    case SysServerType.SYSSERVER_36CH:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.rack_done;
                        break;
                    case SysServerType.SYSSERVER_TOUCH:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.touch_done;
                        break;
                    case SysServerType.SYSSERVER_BRICKBOX:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.brickbox_done;
                        break;
                    default:
                        this.pictureBox1.Image = LordaLix.Properties.Resources.Alarm_Ok;
                        break;
                }
            }
            else
                this.pictureBox1.Image = LordaLix.Properties.Resources.upload_ok;

            // Same end state as SetError: the bar is hidden and the button is enabled so the form
            // can be closed.
            uploadBar.Visible = false;
            button1.Enabled = true;

            // cancella il file trasportato
            if (File.Exists(file_to_upload))
            {
                File.Delete(file_to_upload);
            }
        }

        /// <summary>
        /// Sets the current upload percentage
        /// </summary>
        /// <param name="perc">The percentage</param>
        public void SetCurrentPercentage(double perc)
        {
            // changes to potentially visible control from a thread that did not create them
            if (uploadBar.InvokeRequired)
            {
                uploadBar.Invoke(new SetCurrentPercentageDelegate(SetCurrentPercentage), perc);
                return;
            }

            // Clamps the percentage into 0 to 100 and truncates the fraction: -5 gives 0, 42.7
            // gives 42 and 130 gives 100. NaN fails the first test and gives 0.
            int val = 0;
            if (perc > 0)
            {
                if (perc < 100) val = (int)perc;
                else val = 100;
            }

            // The first update makes the bar visible; later ones only move it.
            uploadBar.Visible = true;
            uploadBar.Value = val;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Three cases. With no cloud thread (a local upload) the form closes. With a live
            // cloud thread the user is asked before aborting and the form stays open. With a
            // finished cloud thread the form closes.
            if(cloud_uploader != null)
                if (cloud_uploader.IsAlive)
                {
                    if (MessageBox.Show("Do you want to interrupt the upload process?", "Abort upload?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Exceptions from Thread.Abort are swallowed, and the form stays open
                        // after an abort.
                        try 
                        { cloud_uploader.Abort(); }
                        catch { }
                    }
                }
                else
                {
                    Close();
                }
            else
                Close();
        }
    }
}
