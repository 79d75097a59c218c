/*
 * Shows a fixed-size update window with a header, a page area and a bar of repair tools. The
 * constructor wraps the downloaded version info in a single Updater and binds it to the info page.
 * The download page is built on the first update request and bound to that same Updater, so both
 * pages share it. Pages are switched by toggling their visibility inside the host panel, not by
 * adding and removing them. The tool buttons change firewall, compatibility and registration
 * settings, and two of them can restart the application.
 */
using System;
using System.ComponentModel;
using Utils;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Reflection;
using commComponents;
using Pulsar.UI.Controls;
using LordaLix.Properties;

namespace LordaLix.Updater
{
    public class UpdatesForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel HeaderPanel;
        private Label HeaderCopyRight;
        private PictureBox HeaderLogo;
        private Panel PageHostPanel;
        private UpdateInfoPage InfoPage;
        /// <summary>
        /// Stays null until the first update request.
        /// </summary>
        private DownloadPage _DownloadPage;
        /// <summary>
        /// Readonly, so both pages are bound to the one instance created in the constructor.
        /// </summary>
        private readonly Updater _Updater;
        private FlowLayoutPanel ToolsFlowPanel;
        private Button FirewallButton;
        private Button ChangeDpiButton;
        private Button RepairAxButton;

        public UpdatesForm(string culture, DownloadedVersionInfo downloadedVersionInfo, Report reportNews)
        {
            // Must run first, because the controls used below are created here.
            InitializeComponent();
            _Updater = new Updater(downloadedVersionInfo);
            InfoPage.UpdateRequested += InfoPage_UpdateRequested;
            InfoPage.Bind(_Updater, reportNews, culture);

            // The resource text is a format string whose {0} takes the current year.
            HeaderCopyRight.Text = String.Format(HeaderCopyRight.Text, DateTime.Now.Year);

            if (_Updater.DownloadedVersionInfo.IsUpdateNeeded)
            {
                // The icon changes only when an update is pending; otherwise it stays as
                // InitializeComponent set it.
                Icon = MyResources.notifications_alert;
            }

            RefreshToolButtons();
            // Runs last so that every control created so far gets the chosen font.
            ApplyFont();
        }

        private void ApplyFont() 
        {
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                // Keeps the current size and falls back to the existing font when this one is
                // missing.
                Font = new Font("Arial Unicode MS", Font.Size);
            }
            // Runs whether or not the font above was replaced.
            Utilities.OverwriteFontDeep(this);
        }

        private void RefreshToolButtons()
        {
            // The scaling and repair buttons show only when their fix applies; the firewall button
            // always shows.
            ChangeDpiButton.Visible = DpiManager.OverrideScalingRequired();
            var axManager = new AxRegistrationManager();
            RepairAxButton.Visible = !axManager.IsHealthy();
        }

        private void ShowPage(Control page)
        {
            // Layout is held while several pages change visibility, so the panel lays out once
            // when it resumes.
            PageHostPanel.SuspendLayout();
            foreach (Control c in PageHostPanel.Controls)
            {
                // Exactly one page stays visible; every other page is hidden.
                c.Visible = ReferenceEquals(c, page);
            }
            PageHostPanel.ResumeLayout(true);
        }

        private void InfoPage_UpdateRequested(object sender, EventArgs e)
        {
            // The download page is created once and reused; going back only hides it, so its state
            // survives switching pages.
            if (_DownloadPage == null)
            {
                _DownloadPage = new DownloadPage();
                _DownloadPage.Dock = DockStyle.Fill;
                _DownloadPage.BackRequested += DownloadPage_BackRequested;
                _DownloadPage.Bind(_Updater);
                PageHostPanel.Controls.Add(_DownloadPage);
                // Run again so the newly added page gets the form's font; the constructor's call
                // ran before the page existed.
                ApplyFont();
            }
            ShowPage(_DownloadPage);
        }

        private void DownloadPage_BackRequested(object sender, EventArgs e)
        {
            ShowPage(InfoPage);
        }

        private void FirewallButton_Click(object sender, EventArgs e)
        {
            FirewallManager firewallManager = new FirewallManager();//добавим папку для работы updater в файрвол
            // A message appears only when the call returns true; on false nothing is shown.
            if (firewallManager.TryAddFirewallExclusionAsAdmin())
            {
                MessageBox.Show(this, LordaLix.Properties.MyResources.SetFirewallMessage, "ElriVex Up Config - Firewall", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ChangeDpiButton_Click(object sender, EventArgs e)
        {
            var exeFilePath = Assembly.GetExecutingAssembly().Location;
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers"))
            {
                // If the key cannot be opened, nothing is written and no restart happens.
                if (key == null) return;
                // Windows reads this compatibility flag, keyed by the full executable path, only
                // when the process starts, so the restart below is needed for it to apply.
                key.SetValue(exeFilePath, "~DPIUNAWARE");
            }
            // Shows a wait dialog, blocks the UI thread for three seconds, then starts a new
            // process so the flag written above is read.
            new WaitDialog().Show();
            System.Threading.Thread.Sleep(3000);
            Application.Restart();
        }

        private void RepairAxButton_Click(object sender, EventArgs e)
        {
            // A fresh manager re-reads the registration state instead of relying on the check made
            // when the form opened.
            var axManager = new AxRegistrationManager();
            axManager.CleanUserRegistration();
            // Elevated machine registration is tried only when needed; health is rechecked after
            // both steps.
            if (axManager.MachineRegistrationNeedsRenew())
            {
                axManager.TryRegisterMachineAsAdmin();
            }
            if (axManager.IsHealthy())
            {
                // Once hidden, the button is not shown again, because visibility is only
                // re-evaluated in the constructor.
                RepairAxButton.Visible = false;
                var msg = LordaLix.Properties.MyResources.RepairAxSuccessMessage;
                // The restart is offered, not forced: answering No keeps the current process
                // running.
                if (MessageBox.Show(this, msg, "ElriVex Up Config", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    Application.Restart();
                }
            }
            else
            {
                var msg = LordaLix.Properties.MyResources.RepairAxErrorMessage;
                MessageBox.Show(this, msg, "ElriVex Up Config", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void UpdatesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The download page exists only after an update was requested, hence the null check.
            _DownloadPage?.CancelIfBusy();
        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, not when reached from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The page panel is added to the form before the tool bar and header, so it docks last and
        /// fills the space they leave. Equal minimum and maximum sizes of 920 by 515 keep the
        /// window from being resized.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdatesForm));
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.HeaderCopyRight = new System.Windows.Forms.Label();
            this.HeaderLogo = new System.Windows.Forms.PictureBox();
            this.PageHostPanel = new System.Windows.Forms.Panel();
            this.InfoPage = new LordaLix.Updater.UpdateInfoPage();
            this.ToolsFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.FirewallButton = new System.Windows.Forms.Button();
            this.ChangeDpiButton = new System.Windows.Forms.Button();
            this.RepairAxButton = new System.Windows.Forms.Button();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderLogo)).BeginInit();
            this.PageHostPanel.SuspendLayout();
            this.ToolsFlowPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.HeaderPanel.Controls.Add(this.HeaderCopyRight);
            this.HeaderPanel.Controls.Add(this.HeaderLogo);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(904, 103);
            this.HeaderPanel.TabIndex = 0;
            // 
            // HeaderCopyRight
            // 
            this.HeaderCopyRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            resources.ApplyResources(this.HeaderCopyRight, "HeaderCopyRight");
            this.HeaderCopyRight.AutoSize = true;
            this.HeaderCopyRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.HeaderCopyRight.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.HeaderCopyRight.Location = new System.Drawing.Point(581, 43);
            this.HeaderCopyRight.Name = "HeaderCopyRight";
            this.HeaderCopyRight.Size = new System.Drawing.Size(297, 13);
            this.HeaderCopyRight.TabIndex = 1;
            // 
            // HeaderLogo
            // 
            this.HeaderLogo.Image = global::LordaLix.Properties.Resources.logo;
            this.HeaderLogo.Location = new System.Drawing.Point(12, 12);
            this.HeaderLogo.Name = "HeaderLogo";
            this.HeaderLogo.Size = new System.Drawing.Size(267, 76);
            this.HeaderLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.HeaderLogo.TabIndex = 0;
            this.HeaderLogo.TabStop = false;
            // 
            // PageHostPanel
            // 
            this.PageHostPanel.Controls.Add(this.InfoPage);
            this.PageHostPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PageHostPanel.Location = new System.Drawing.Point(0, 103);
            this.PageHostPanel.Name = "PageHostPanel";
            this.PageHostPanel.Size = new System.Drawing.Size(904, 312);
            this.PageHostPanel.TabIndex = 1;
            // 
            // InfoPage
            // 
            this.InfoPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.InfoPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoPage.Location = new System.Drawing.Point(0, 0);
            this.InfoPage.Name = "InfoPage";
            this.InfoPage.Size = new System.Drawing.Size(904, 312);
            this.InfoPage.TabIndex = 0;
            // 
            // ToolsFlowPanel
            // 
            this.ToolsFlowPanel.AutoSize = true;
            this.ToolsFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ToolsFlowPanel.Controls.Add(this.FirewallButton);
            this.ToolsFlowPanel.Controls.Add(this.ChangeDpiButton);
            this.ToolsFlowPanel.Controls.Add(this.RepairAxButton);
            this.ToolsFlowPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ToolsFlowPanel.Location = new System.Drawing.Point(0, 415);
            this.ToolsFlowPanel.Name = "ToolsFlowPanel";
            this.ToolsFlowPanel.Padding = new System.Windows.Forms.Padding(21, 3, 21, 3);
            this.ToolsFlowPanel.Size = new System.Drawing.Size(904, 61);
            this.ToolsFlowPanel.TabIndex = 2;
            // 
            // FirewallButton
            // 
            resources.ApplyResources(this.FirewallButton, "FirewallButton");
            this.FirewallButton.AutoSize = true;
            this.FirewallButton.Image = global::LordaLix.Properties.Resources.connectivity;
            this.FirewallButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FirewallButton.Location = new System.Drawing.Point(24, 6);
            this.FirewallButton.MinimumSize = new System.Drawing.Size(138, 49);
            this.FirewallButton.Name = "FirewallButton";
            this.FirewallButton.Size = new System.Drawing.Size(160, 49);
            this.FirewallButton.TabIndex = 0;
            this.FirewallButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.FirewallButton.UseVisualStyleBackColor = true;
            this.FirewallButton.Click += new System.EventHandler(this.FirewallButton_Click);
            // 
            // ChangeDpiButton
            // 
            resources.ApplyResources(this.ChangeDpiButton, "ChangeDpiButton");
            this.ChangeDpiButton.AutoSize = true;
            this.ChangeDpiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ChangeDpiButton.Location = new System.Drawing.Point(190, 6);
            this.ChangeDpiButton.MinimumSize = new System.Drawing.Size(138, 49);
            this.ChangeDpiButton.Name = "ChangeDpiButton";
            this.ChangeDpiButton.Size = new System.Drawing.Size(160, 49);
            this.ChangeDpiButton.TabIndex = 1;
            this.ChangeDpiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ChangeDpiButton.UseVisualStyleBackColor = true;
            this.ChangeDpiButton.Click += new System.EventHandler(this.ChangeDpiButton_Click);
            // 
            // RepairAxButton
            // 
            resources.ApplyResources(this.RepairAxButton, "RepairAxButton");
            this.RepairAxButton.AutoSize = true;
            this.RepairAxButton.Image = global::LordaLix.Properties.Resources.security_shield;
            this.RepairAxButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RepairAxButton.Location = new System.Drawing.Point(356, 6);
            this.RepairAxButton.MinimumSize = new System.Drawing.Size(138, 49);
            this.RepairAxButton.Name = "RepairAxButton";
            this.RepairAxButton.Size = new System.Drawing.Size(160, 49);
            this.RepairAxButton.TabIndex = 2;
            this.RepairAxButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RepairAxButton.UseVisualStyleBackColor = true;
            this.RepairAxButton.Click += new System.EventHandler(this.RepairAxButton_Click);
            // 
            // UpdatesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(904, 476);
            this.Controls.Add(this.PageHostPanel);
            this.Controls.Add(this.ToolsFlowPanel);
            this.Controls.Add(this.HeaderPanel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(920, 515);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(920, 515);
            this.Name = "UpdatesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdatesForm_FormClosing);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderLogo)).EndInit();
            this.PageHostPanel.ResumeLayout(false);
            this.ToolsFlowPanel.ResumeLayout(false);
            this.ToolsFlowPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
