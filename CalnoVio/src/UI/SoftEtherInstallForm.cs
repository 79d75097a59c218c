/*
 * Dialog that runs the VPN setup program on demand and reports whether the VPN components are then
 * present. An Install click switches the UI to busy and starts RunInstall on a pool thread.
 * RunInstall launches setup through VpnManager, waits for it to exit, judges success by
 * re-checking the components, and turns exceptions into messages. Report marshals the outcome to
 * the UI thread, where Finish updates the controls and Succeeded. OK closes with DialogResult.OK
 * whatever the outcome, so callers must read Succeeded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalnoVio.Localization;

namespace CalnoVio.UI
{
    public class SoftEtherInstallForm : Form
    {
        // Win32 error code returned by Process.Start when the user cancels the UAC prompt.
        private const int ERROR_CANCELLED = 1223;

        // True only when an install attempt completed AND re-detection confirmed a working VPN stack.
        private bool _succeeded = false;
        /// <summary>
        /// Read after the dialog closes; it stays false if Install was never clicked or the last
        /// attempt failed.
        /// </summary>
        public bool Succeeded => _succeeded;

        private System.ComponentModel.IContainer components;
        private Label lblStatus;
        private ProgressBar progressBar;
        private Button btnOk;
        private Button btnInstall;

        public SoftEtherInstallForm()
        {
            InitializeComponent();

            this.Text = Strings.SetupDlgTitle;
            lblStatus.Text = Strings.SetupPrompt;
            btnInstall.Text = Strings.Install;
            btnOk.Text = Strings.OK;

            // Initial UI state: idle, ready to start.
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Value = 0;
            btnInstall.Enabled = true;
            btnOk.Enabled = false;
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Disabling Install blocks a second concurrent run; only a failure in Finish
            // re-enables it.
            btnInstall.Enabled = false;
            lblStatus.Text = Strings.SetupInProgress;
            progressBar.Style = ProgressBarStyle.Marquee;

            // Runs off the UI thread because WaitForExit blocks; on the UI thread the window would
            // freeze until setup ends.
            Task.Run(() => RunInstall());
        }

        private void RunInstall()
        {
            bool ok = false;
            string message = null;
            try
            {
                Process proc = Elrivex.RemoteAPI.Core.VpnManager.LaunchSetup(null);

                proc.WaitForExit();

                // Success is decided by re-detecting the installed components, not by the exit code.
                ok = Elrivex.RemoteAPI.Core.VpnManager.IsSoftEtherInstalled()
                     && Elrivex.RemoteAPI.Core.VpnManager.IsVirtualNicCreated();

                // The exit code only feeds the message; it never decides success.
                if (!ok)
                    message = Strings.Format("SetupNotCompletedExitCode", proc.ExitCode);
            }
            catch (System.ComponentModel.Win32Exception ex) when (ex.NativeErrorCode == ERROR_CANCELLED)
            {
                // User cancelled the UAC prompt - not an error, just no install happened.
                ok = false;
                message = Strings.SetupCancelledUac;
            }
            catch (FileNotFoundException ex)
            {
                // The bundled installer could not be located on disk.
                ok = false;
                message = Strings.Format("SetupInstallerMissing", ex.Message);
            }
            catch (Exception ex)
            {
                ok = false;
                message = Strings.Format("SetupErrorGeneric", ex.Message);
            }

            // Every path, including each catch, reaches this call once with a message set unless
            // ok is true.
            Report(ok, message);
        }

        private void Report(bool ok, string message)
        {
            // If the form was closed during the install, the result is dropped. The catch absorbs
            // a BeginInvoke failure when the handle disappears between this check and the call.
            if (this.IsDisposed) return;
            try
            {
                this.BeginInvoke(new Action(() => Finish(ok, message)));
            }
            catch { }
        }

        private void Finish(bool ok, string message)
        {
            // Marquee style ignores Value, so the bar returns to Continuous before it is shown
            // full.
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Value = progressBar.Maximum;
            // On failure the message is always set by RunInstall; SetupFailed only covers a null
            // message.
            lblStatus.Text = ok ? Strings.SetupSuccess : (message ?? Strings.SetupFailed);
            btnOk.Enabled = true;

            // A failure path re-enables "Install" so the user can retry.
            _succeeded = ok;
            if (!ok) btnInstall.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The texts set here are replaced by localized strings in the constructor. Because btnOk
        /// carries DialogResult.OK, clicking it closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStatus = new Label();
            this.progressBar = new ProgressBar();
            this.btnOk = new Button();
            this.btnInstall = new Button();
            this.SuspendLayout();

            this.lblStatus.Location = new System.Drawing.Point(16, 18);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(372, 40);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.progressBar.Location = new System.Drawing.Point(19, 66);
            this.progressBar.MarqueeAnimationSpeed = 30;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(369, 23);
            this.progressBar.TabIndex = 1;

            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(307, 102);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(81, 27);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;

            this.btnInstall.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnInstall.Location = new System.Drawing.Point(214, 102);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(87, 27);
            this.btnInstall.TabIndex = 3;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(404, 142);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftEtherInstallForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CalnoVio Network Setup";
            this.ResumeLayout(false);
        }
    }
}
