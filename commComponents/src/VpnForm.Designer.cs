using System;
using System.Drawing;
using System.Windows.Forms;
using commComponents.Resources;

namespace commComponents
{
    partial class VpnForm
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tlpRoot;
        private Panel pnlHeader;
        private Label lblTitle;
        private Label lblStatusBadge;
        private Panel pnlStatusRow;
        private TableLayoutPanel tlpStatusRow;
        private Label lblStatusCaption;
        private Label lblStatusValue;
        private Panel pnlControls;
        private Label lblHubCaption;
        private Panel pnlComboBorder;
        private ComboBox cmbHub;
        private FlowLayoutPanel flpButtons;
        private Button btnConnect;
        private Button btnDisconnect;
        private Panel pnlIpDetails;
        private TableLayoutPanel tlpIp;
        private Label lblIpCaption;
        private Label lblIp;
        private Label lblServerIpCaption;
        private Label lblServerIp;
        private Label lblLogCaption;
        private TextBox txtLog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VpnForm));
            this.tlpRoot = new TableLayoutPanel();
            this.pnlHeader = new Panel();
            this.lblTitle = new Label();
            this.lblStatusBadge = new Label();
            this.pnlStatusRow = new Panel();
            this.tlpStatusRow = new TableLayoutPanel();
            this.lblStatusCaption = new Label();
            this.lblStatusValue = new Label();
            this.pnlControls = new Panel();
            this.flpButtons = new FlowLayoutPanel();
            this.btnConnect = new Button();
            this.btnDisconnect = new Button();
            this.pnlComboBorder = new Panel();
            this.cmbHub = new ComboBox();
            this.lblHubCaption = new Label();
            this.pnlIpDetails = new Panel();
            this.tlpIp = new TableLayoutPanel();
            this.lblIpCaption = new Label();
            this.lblIp = new Label();
            this.lblServerIpCaption = new Label();
            this.lblServerIp = new Label();
            this.lblLogCaption = new Label();
            this.txtLog = new TextBox();

            this.tlpRoot.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlStatusRow.SuspendLayout();
            this.tlpStatusRow.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.pnlComboBorder.SuspendLayout();
            this.pnlIpDetails.SuspendLayout();
            this.tlpIp.SuspendLayout();
            this.SuspendLayout();

            // ---- Root layout: stacked regions ----
            resources.ApplyResources(this.tlpRoot, "tlpRoot");
            this.tlpRoot.BackColor = Color.White;
            this.tlpRoot.Controls.Add(this.pnlHeader, 0, 0);
            this.tlpRoot.Controls.Add(this.pnlStatusRow, 0, 1);
            this.tlpRoot.Controls.Add(this.pnlControls, 0, 2);
            this.tlpRoot.Controls.Add(this.pnlIpDetails, 0, 3);
            this.tlpRoot.Controls.Add(this.lblLogCaption, 0, 4);
            this.tlpRoot.Controls.Add(this.txtLog, 0, 5);
            this.tlpRoot.Name = "tlpRoot";

            // ---- Header: title left, status badge right ----
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Controls.Add(this.lblStatusBadge);
            this.pnlHeader.Name = "pnlHeader";

            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = CTextPrimary;
            this.lblTitle.Name = "lblTitle";

            resources.ApplyResources(this.lblStatusBadge, "lblStatusBadge");
            this.lblStatusBadge.ForeColor = CBadgeMuted;
            this.lblStatusBadge.Name = "lblStatusBadge";

            // ---- Status row ----
            resources.ApplyResources(this.pnlStatusRow, "pnlStatusRow");
            this.pnlStatusRow.BackColor = Color.White;
            this.pnlStatusRow.Controls.Add(this.tlpStatusRow);
            this.pnlStatusRow.Name = "pnlStatusRow";
            this.pnlStatusRow.Paint += new PaintEventHandler(this.pnlStatusRow_Paint);

            resources.ApplyResources(this.tlpStatusRow, "tlpStatusRow");
            this.tlpStatusRow.Controls.Add(this.lblStatusCaption, 0, 0);
            this.tlpStatusRow.Controls.Add(this.lblStatusValue, 1, 0);
            this.tlpStatusRow.Name = "tlpStatusRow";

            resources.ApplyResources(this.lblStatusCaption, "lblStatusCaption");
            this.lblStatusCaption.ForeColor = CBadgeMuted;
            this.lblStatusCaption.Name = "lblStatusCaption";

            resources.ApplyResources(this.lblStatusValue, "lblStatusValue");
            this.lblStatusValue.ForeColor = CBadgeMuted;
            this.lblStatusValue.Name = "lblStatusValue";

            // ---- Controls block: hub combo + Connect / Disconnect ----
            resources.ApplyResources(this.pnlControls, "pnlControls");
            this.pnlControls.BackColor = Color.White;
            this.pnlControls.Controls.Add(this.flpButtons);
            this.pnlControls.Controls.Add(this.pnlComboBorder);
            this.pnlControls.Controls.Add(this.lblHubCaption);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Paint += new PaintEventHandler(this.pnlControls_Paint);

            resources.ApplyResources(this.flpButtons, "flpButtons");
            this.flpButtons.Controls.Add(this.btnConnect);
            this.flpButtons.Controls.Add(this.btnDisconnect);
            this.flpButtons.Name = "flpButtons";

            this.btnConnect.BackColor = CBadgeAccent;
            this.btnConnect.Cursor = Cursors.Hand;
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.FlatAppearance.BorderSize = 0;
            this.btnConnect.ForeColor = Color.White;
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.Click += new EventHandler(this.btnConnect_Click);

            this.btnDisconnect.BackColor = CBadgeDanger;
            this.btnDisconnect.Cursor = Cursors.Hand;
            resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
            this.btnDisconnect.FlatAppearance.BorderSize = 0;
            this.btnDisconnect.ForeColor = Color.White;
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.UseVisualStyleBackColor = false;
            this.btnDisconnect.Click += new EventHandler(this.btnDisconnect_Click);

            this.pnlComboBorder.BackColor = CCardBorder;
            this.pnlComboBorder.Controls.Add(this.cmbHub);
            resources.ApplyResources(this.pnlComboBorder, "pnlComboBorder");
            this.pnlComboBorder.Name = "pnlComboBorder";
            this.pnlComboBorder.MouseEnter += new EventHandler(this.pnlComboBorder_MouseEnter);
            this.pnlComboBorder.MouseLeave += new EventHandler(this.pnlComboBorder_MouseLeave);

            this.cmbHub.BackColor = Color.White;
            resources.ApplyResources(this.cmbHub, "cmbHub");
            this.cmbHub.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbHub.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHub.FormattingEnabled = true;
            this.cmbHub.Name = "cmbHub";
            this.cmbHub.DrawItem += new DrawItemEventHandler(this.cmbHub_DrawItem);
            this.cmbHub.SelectedIndexChanged += new EventHandler(this.cmbHub_SelectedIndexChanged);
            this.cmbHub.MouseEnter += new EventHandler(this.cmbHub_MouseEnter);
            this.cmbHub.MouseLeave += new EventHandler(this.cmbHub_MouseLeave);

            resources.ApplyResources(this.lblHubCaption, "lblHubCaption");
            this.lblHubCaption.ForeColor = CBadgeMuted;
            this.lblHubCaption.Name = "lblHubCaption";

            // ---- Collapsible IP details panel ----
            resources.ApplyResources(this.pnlIpDetails, "pnlIpDetails");
            this.pnlIpDetails.BackColor = Color.White;
            this.pnlIpDetails.Controls.Add(this.tlpIp);
            this.pnlIpDetails.Name = "pnlIpDetails";
            this.pnlIpDetails.Paint += new PaintEventHandler(this.pnlIpDetails_Paint);

            resources.ApplyResources(this.tlpIp, "tlpIp");
            this.tlpIp.Controls.Add(this.lblServerIpCaption, 0, 0);
            this.tlpIp.Controls.Add(this.lblServerIp, 1, 0);
            this.tlpIp.Controls.Add(this.lblIpCaption, 0, 1);
            this.tlpIp.Controls.Add(this.lblIp, 1, 1);
            this.tlpIp.Name = "tlpIp";

            resources.ApplyResources(this.lblIpCaption, "lblIpCaption");
            this.lblIpCaption.ForeColor = CBadgeMuted;
            this.lblIpCaption.Name = "lblIpCaption";

            resources.ApplyResources(this.lblIp, "lblIp");
            this.lblIp.ForeColor = CTextPrimary;
            this.lblIp.Name = "lblIp";

            resources.ApplyResources(this.lblServerIpCaption, "lblServerIpCaption");
            this.lblServerIpCaption.ForeColor = CBadgeMuted;
            this.lblServerIpCaption.Name = "lblServerIpCaption";

            resources.ApplyResources(this.lblServerIp, "lblServerIp");
            this.lblServerIp.ForeColor = CTextPrimary;
            this.lblServerIp.Name = "lblServerIp";

            // ---- Event log ----
            resources.ApplyResources(this.lblLogCaption, "lblLogCaption");
            this.lblLogCaption.ForeColor = CBadgeMuted;
            this.lblLogCaption.Name = "lblLogCaption";

            this.txtLog.BackColor = Color.FromArgb(245, 245, 247);
            this.txtLog.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtLog, "txtLog");
            this.txtLog.ForeColor = Color.FromArgb(40, 40, 40);
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.TabStop = false;

            // ---- Form frame ----
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tlpRoot);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VpnForm";
            this.Load += new EventHandler(this.VpnForm_Load);

            this.tlpRoot.ResumeLayout(false);
            this.tlpRoot.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlStatusRow.ResumeLayout(false);
            this.pnlStatusRow.PerformLayout();
            this.tlpStatusRow.ResumeLayout(false);
            this.tlpStatusRow.PerformLayout();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.pnlComboBorder.ResumeLayout(false);
            this.pnlIpDetails.ResumeLayout(false);
            this.pnlIpDetails.PerformLayout();
            this.tlpIp.ResumeLayout(false);
            this.tlpIp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
