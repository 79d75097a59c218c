/*
 * Shows a modal progress dialog that sends a configuration file through a CfgUploader, either to a
 * local server or to the cloud. Each Start method starts the upload and then blocks in ShowDialog.
 * The uploader reports back through UploadStatusChanged, and every UI update first checks
 * InvokeRequired so that it runs on the form's thread. Status updates move the progress bar and
 * the label, and the final ones call SetError or SetResultOk. Those two swap the picture for one
 * that matches the server type, enable the close button, delete the uploaded file and set
 * uploadSuccess, which the local upload returns.
 */
using ProjectManager.Business;
using commComponents;
using ServerMgr;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Utils;

namespace LordaLix
{
    public partial class IntUploadForm : Form
    {

        /// <summary>
        /// Created and subscribed in the constructor, so the handler is attached before either
        /// Start method can begin an upload.
        /// </summary>
        CfgUploader uploader;
        sysComponents.SysComp sysObj;
        bool is_cloud;
        /// <summary>
        /// Path of the file being sent; SetError and SetResultOk delete it once an outcome is
        /// known.
        /// </summary>
        string file_to_upload;
        /// <summary>
        /// Set only by the cloud upload; button1_Click uses it to tell a running cloud upload from
        /// a finished or local one.
        /// </summary>
        System.Threading.Thread cloud_uploader;
        /// <summary>
        /// Written only by SetError and SetResultOk and read after ShowDialog returns, so it stays
        /// false if neither of them ran.
        /// </summary>
        bool uploadSuccess;

        /// <summary>
        /// Parameterless delegate that both SetError and SetResultOk use to call themselves again
        /// on the UI thread.
        /// </summary>
        private delegate void ErrorDelegate();
        private delegate void ShowConnectionDialogDelegate(string client_ip);
        private delegate void SetCurrentPercentageDelegate(double percentage);
        private delegate void WriteMessageDelForUpload(string msg, int phase, TimeSpan remainig);

        public IntUploadForm(sysComponents.SysComp sys, bool _is_cloud)
        {
            uploader = new CfgUploader();
            uploader.UploadStatusChanged += uploader_UploadStatusChanged;
            InitializeComponent();

            // The font is replaced only when Arial Unicode MS is present, keeping its size;
            // otherwise the designer font stays.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
                this.Font = new Font("Arial Unicode MS", this.Font.Size);

            Utilities.UpdateFont(this);

            sysObj = sys;
            is_cloud = _is_cloud;
            // A local upload shows a picture that matches the server hardware and puts the IP
            // address in the caption; a type with no case gets a generic picture.
            if (!is_cloud)
            {

                switch (sys.server_type)
                {

                    case ServerSerialHelper.ServerType.THX_COMPACT:
                    case ServerSerialHelper.ServerType.THX_COMPACT_HW_1_1:
                        pictureBox1.Image = LordaLix.Properties.Resources.compact_upload;
                        break;
                    case ServerSerialHelper.ServerType.THX_MICRO:
                        pictureBox1.Image = LordaLix.Properties.Resources.micro_upload;
                        break;
                    case ServerSerialHelper.ServerType.THX_BRIDGE:
                    case ServerSerialHelper.ServerType.THX_PROFESSIONAL:
                        pictureBox1.Image = LordaLix.Properties.Resources.rack_upload;
                        break;
                    case ServerSerialHelper.ServerType.THX_TOUCH_PANEL:
                        pictureBox1.Image = LordaLix.Properties.Resources.touch_upload;
                        break;
                    case ServerSerialHelper.ServerType.THX_BRICKBOX:
                        pictureBox1.Image = LordaLix.Properties.Resources.brickbox_upload;
                        break;
                    default:
                        pictureBox1.Image = Properties.MyResources.downloading;
                        break;
                }




                this.Text = Properties.MyResources.Upload + sysObj.local_IP_addr;

                label1.Text = Properties.MyResources.Upload + sysObj.local_IP_addr;
            }
            else
            {
                pictureBox1.Image = LordaLix.Properties.Resources.upload_doing;
                this.Text = Properties.MyResources.upload_cloud;
                label1.Text = Properties.MyResources.upload_cloud;
            }

            // The bar stays hidden until the first progress value arrives. The button stays
            // disabled until an outcome or the cloud start enables it, and because the designer
            // turns the control box off, the dialog cannot be closed before then.
            uploadBar.Visible = false;
            button1.Enabled = false;
        }

        /// <summary>
        /// status holds, in order, the phase (int), a percentage (int), a flag (bool), a message
        /// resource key and, optionally, the remaining time (TimeSpan).
        /// </summary>
        private void uploader_UploadStatusChanged(object sender, object[] status)
        {
            try
            {
                bool hasError = (Boolean)status[2];
                int securityPercent = (Int32)status[1];
                int phase = (Int32)status[0];
                TimeSpan remaningTime = TimeSpan.Zero;


                // Element 4 is read only when present; otherwise the remaining time stays zero and
                // WriteMessage falls back to the resource text.
                if (status.Length > 4)
                {
                    remaningTime = (TimeSpan)status[4];
                }
                // When the flag is false, a percentage of exactly 100 routes to SetError, and
                // otherwise phase 1 moves the bar. When the flag is true, only phase 2 routes to
                // SetResultOk.
                if (!hasError)
                {
                    if (securityPercent == 100)
                    {
                        SetError();
                    }
                    else if (phase == 1)
                        SetCurrentPercentage((Int32)status[1]);
                }
                else
                {
                    if (phase == 2)
                        SetResultOk();
                }

                // The label is updated after the state change, for every status, including the
                // final ones.
                WriteMessage(status[3].ToString(), phase, remaningTime);
            }
            catch
            {
                // An array that is too short or has an element of an unexpected type lands here
                // and ends the dialog in the error state.
                SetError();
            }

        }

        private void WriteMessage(string message, int phase, TimeSpan remaining)
        {
            // Invoke is synchronous, so the uploader's thread waits until the label has been
            // written on the UI thread.
            if (label1.InvokeRequired)
            {
                label1.Invoke(new WriteMessageDelForUpload(this.WriteMessage), message, phase, remaining);
                return;
            }
            else if (phase == 1 && remaining != TimeSpan.Zero)
            {
                // Only the minute and second components are shown, so 1 h 5 min 7 s appears as
                // "05:07".
                label1.Text = Properties.MyResources.Uploading_with_time + remaining.Minutes.ToString("D2") + ":" + remaining.Seconds.ToString("D2");
                return;
            }

            // Outside that case, the message is used as a key into the MyResources table and
            // resolved in the current thread's culture.
            System.Resources.ResourceManager res_man = new System.Resources.ResourceManager(this.GetType().Namespace + ".Properties.MyResources", System.Reflection.Assembly.GetExecutingAssembly());
            label1.Text = res_man.GetString(message, System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        public bool StartUploadAndShowDialog(string filename)
        {
            // Disabled so the user cannot close the dialog before the local upload reports an
            // outcome.
            button1.Enabled = false;
            file_to_upload = filename;
            string baseUri = EndpointResolver.GetBaseUriAsString(true);
            // The upload is started before ShowDialog, because ShowDialog does not return until
            // the form closes.
            uploader.UploadFile(baseUri, filename, "service", sysObj.service_pass);
            this.ShowDialog();

            // Reflects whichever of SetError or SetResultOk ran last.
            return uploadSuccess;
        }

        public void StartUploadCloudAndShowDialog(string filename, Dictionary<string, string> users)
        {
            // Enabled from the start so that the user can abort the cloud upload while it runs.
            button1.Enabled = true;
            file_to_upload = filename;
            // Keeps the returned thread so button1_Click can check whether it is alive and abort
            // it; the server_upload flag is sent as "1" or "0".
            cloud_uploader = uploader.UploadFileCloud(
                    filename, sysObj.server_serial,
                    sysObj.cloud_pass, users, sysObj.server_upload ? "1" : "0",
                    RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName,
                    RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash,
                    RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectTimestamp
                );
            this.ShowDialog();

        }


        public void SetError()
        {
            // Set before the thread check, so the value is already false on the calling thread
            // even before the UI work runs.
            uploadSuccess = false;
            if (this.InvokeRequired)
            {
                this.Invoke(new ErrorDelegate(SetError));
                return;
            }
            if (!is_cloud)
            {
                switch (sysObj.server_type)
                {

                    case ServerSerialHelper.ServerType.THX_COMPACT:
                    case ServerSerialHelper.ServerType.THX_COMPACT_HW_1_1:
                        pictureBox1.Image = LordaLix.Properties.Resources.compact_error;
                        break;
                    case ServerSerialHelper.ServerType.THX_MICRO:
                        pictureBox1.Image = LordaLix.Properties.Resources.micro_error;
                        break;
                    case ServerSerialHelper.ServerType.THX_BRIDGE:
                    case ServerSerialHelper.ServerType.THX_PROFESSIONAL:
                        pictureBox1.Image = LordaLix.Properties.Resources.rack_error;
                        break;
                    case ServerSerialHelper.ServerType.THX_TOUCH_PANEL:
                        pictureBox1.Image = LordaLix.Properties.Resources.touch_error;
                        break;
                    case ServerSerialHelper.ServerType.THX_BRICKBOX:
                        pictureBox1.Image = LordaLix.Properties.Resources.brickbox_error;
                        break;
                    default:
                        pictureBox1.Image = LordaLix.Properties.Resources.Alarm_Error;
                        break;
                }
            }
            else
            {
                pictureBox1.Image = LordaLix.Properties.Resources.upload_fail;
            }

            uploadBar.Visible = false;
            button1.Enabled = true;
            // Deletion is best effort; any exception from File.Delete is swallowed so the error
            // state is still shown.
            if (File.Exists(file_to_upload))
            {
                try
                {
                    File.Delete(file_to_upload);
                }
                catch
                {
                }
            }
        }

        public void SetResultOk()
        {
            // Set before the thread check, as in SetError, so StartUploadAndShowDialog returns
            // true after the dialog closes.
            uploadSuccess = true;
            if (this.InvokeRequired)
            {
                this.Invoke(new ErrorDelegate(SetResultOk));
                return;
            }
            if (!is_cloud)
            {
                switch (sysObj.server_type)
                {
                    case ServerSerialHelper.ServerType.THX_COMPACT:
                    case ServerSerialHelper.ServerType.THX_COMPACT_HW_1_1:
                        pictureBox1.Image = LordaLix.Properties.Resources.compact_done;
                        break;
                    case ServerSerialHelper.ServerType.THX_MICRO:
                        pictureBox1.Image = LordaLix.Properties.Resources.micro_done;
                        break;
                    case ServerSerialHelper.ServerType.THX_BRIDGE:
                    case ServerSerialHelper.ServerType.THX_PROFESSIONAL:
                        pictureBox1.Image = LordaLix.Properties.Resources.rack_done;
                        break;
                    case ServerSerialHelper.ServerType.THX_TOUCH_PANEL:
                        pictureBox1.Image = LordaLix.Properties.Resources.touch_done;
                        break;
                    case ServerSerialHelper.ServerType.THX_BRICKBOX:
                        pictureBox1.Image = LordaLix.Properties.Resources.brickbox_done;
                        break;

                    default:
                        pictureBox1.Image = LordaLix.Properties.Resources.Alarm_Ok;
                        break;
                }
            }
            else
            {
                pictureBox1.Image = LordaLix.Properties.Resources.upload_ok;
            }

            uploadBar.Visible = false;
            button1.Enabled = true;
            if (File.Exists(file_to_upload))
            {
                File.Delete(file_to_upload);
            }
        }

        public void SetCurrentPercentage(double perc)
        {
            if (uploadBar.InvokeRequired)
            {
                uploadBar.Invoke(new SetCurrentPercentageDelegate(SetCurrentPercentage), perc);
                return;
            }
            // Clamps the value to 0..100 and truncates it: -3 gives 0, 57.9 gives 57 and 120 gives
            // 100.
            int percInt = 0;
            if (perc > 0)
            {
                if (perc < 100)
                    percInt = (int)perc;
                else
                    percInt = 100;
            }
            // The bar is made visible on the first call, since the constructor hides it.
            uploadBar.Visible = true;
            uploadBar.Value = percInt;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // cloud_uploader is null for local uploads, so the button then only closes the form.
            if (cloud_uploader != null)
            {
                if (cloud_uploader.IsAlive)
                {
                    // The default button is No, so pressing Enter does not abort.
                    if (System.Windows.Forms.MessageBox.Show("Do you want to interrupt the upload process?",
                        "Abort upload?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        try
                        {
                            // After an abort the form stays open; a later click, once the thread
                            // is no longer alive, closes it. Exceptions from Abort are ignored.
                            cloud_uploader.Abort();
                        }
                        catch
                        {

                        }
                    }
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }
    }
}
