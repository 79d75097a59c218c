namespace GraphicEditor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class SystemGraphicEditorForm : Form
    {
        private readonly Dictionary<String, PropertyDescriptor> _graphicProperties;
        private KnxBinder _knxSettings                          = null;
        private ServerBinder _serverSettings                    = null;
        private object _refInstance                             = null;

        private System.ComponentModel.IContainer components = null;

        private System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager(typeof(Properties.Resources));

        private SystemGraphicEditorForm()
        {
            this.InitializeComponent();
        }
        public SystemGraphicEditorForm(ref object instance, PropertyDescriptorCollection propertyDescriptorCollection):this()
        {
            this._refInstance = instance; //riferimento al locale dell'istanza appena ricevuta come parametro
            this._graphicProperties = this.GetGraphicProperties(propertyDescriptorCollection); //vedi sotto
            this.Bind(); //collega i controlli alle propietà dell'istanza appena ricevuta come parametro
        }

        private Dictionary<String, PropertyDescriptor> GetGraphicProperties(PropertyDescriptorCollection propertyDescriptorCollection)
        {
            return propertyDescriptorCollection
                    .OfType<PropertyDescriptor>()
                    .Where(p => p.Attributes[typeof(GraphicProperty)] != null)
                    .ToDictionary(k => k.Name, v => v);
        }

        private readonly Size _standardSize = new Size(649, 756);

        private readonly Size _expandedSize = new Size(950, 756);

        private void Bind()
        {
            this._knxSettings = new KnxBinder(this, ref this._refInstance);
            this._knxSettings.BindProperties(
                                            this._graphicProperties["knx_address"], ref this.knxAddressLabel, ref this.knxAddressTextBox,
                                             this._graphicProperties["knx_ip_use_different_host"], ref this.knxNetDifferentIpCheckBox,
                                             this._graphicProperties["knx_ip_host"], ref this.knxNetDifferentIpHostTextBox,
                                             this._graphicProperties["knx_ip_enable"], ref this.knxNetStateCheckBox,
                                             this._graphicProperties["knx_ip_route_enable"], ref this.knxNetIpRouteCheckBox
                );

            this._serverSettings = new ServerBinder(this, ref this._refInstance);
            this._serverSettings.BindProperties(
                                                this._graphicProperties["server_type"], ref this.serverTypeComboBox, ref this.serverTypeLabel,
                                                this._graphicProperties["server_serial"], ref this.serverSerialLabel, ref this.serverSerialNumberTextBox,
                                                this._graphicProperties["service_pass"], ref this.serverPasswordLabel, ref this.serverPasswordTextBox,
                                                this._graphicProperties["local_IP_addr"], ref this.localIpLabel, ref this.localIpTextBox,
                                                this._graphicProperties["IP_addr"], ref this.externalIpLabel, ref this.externalIpTextBox,
                                                this._graphicProperties["use_cloud"], ref this.cloudEnableCheckBox,
                                                this._graphicProperties["server_upload"], ref this.automaticUpdateCheckBox,
                                                this._graphicProperties["connection_aid"], ref this.automaticConnectionCheckBox,
                                                this._graphicProperties["auto_auth"], ref this.automaticAuthenticationCheckBox,
                                                this._graphicProperties["connection_policy"], ref this.cloudConnectionPolicyLabel, ref this.cloudConnectionPolicyComboBox
                 );

           
        }
        internal void ChangeBackground(Image image)
        {
            this.SuspendLayout();

            this.backgroundPictureBox.BackgroundImage = image;

            this.ResumeLayout();
        }
        internal void OnChangeEvent(Boolean condition, params String[] controlNames)
        {
            this.SuspendLayout();

            foreach (var controlName in controlNames)
            {
                var control = this.Controls[controlName];
                if (control == null)
                    continue;

                control.Visible = condition;
            }

            this.ResumeLayout();
        }

        private void backgroundPictureBox_Click(object sender, System.EventArgs e)
        {

        }

        private void SystemGraphicEditorForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemGraphicEditorForm));
            this.knxNetStateCheckBox = new System.Windows.Forms.CheckBox();
            this.knxNetIpRouteCheckBox = new System.Windows.Forms.CheckBox();
            this.knxNetDifferentIpCheckBox = new System.Windows.Forms.CheckBox();
            this.knxNetDifferentIpHostTextBox = new System.Windows.Forms.TextBox();
            this.knxAddressTextBox = new System.Windows.Forms.TextBox();
            this.knxAddressLabel = new System.Windows.Forms.Label();
            this.serverPasswordTextBox = new System.Windows.Forms.TextBox();
            this.serverSerialNumberTextBox = new System.Windows.Forms.TextBox();
            this.serverSerialLabel = new System.Windows.Forms.Label();
            this.serverPasswordLabel = new System.Windows.Forms.Label();
            this.serverTypeComboBox = new System.Windows.Forms.ComboBox();
            this.serverTypeLabel = new System.Windows.Forms.Label();
            this.externalIpTextBox = new System.Windows.Forms.TextBox();
            this.externalIpLabel = new System.Windows.Forms.Label();
            this.cloudEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.automaticUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.automaticAuthenticationCheckBox = new System.Windows.Forms.CheckBox();
            this.cloudConnectionPolicyLabel = new System.Windows.Forms.Label();
            this.cloudConnectionPolicyComboBox = new System.Windows.Forms.ComboBox();
            this.automaticConnectionCheckBox = new System.Windows.Forms.CheckBox();
            this.localIpTextBox = new System.Windows.Forms.TextBox();
            this.localIpLabel = new System.Windows.Forms.Label();
            this.serverTypePictureBox = new System.Windows.Forms.PictureBox();
            this.backgroundPictureBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.serverTypePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // knxNetStateCheckBox
            // 
            this.knxNetStateCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knxNetStateCheckBox.AutoSize = true;
            this.knxNetStateCheckBox.BackColor = System.Drawing.Color.White;
            this.knxNetStateCheckBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxNetStateCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.knxNetStateCheckBox.Location = new System.Drawing.Point(425, 598);
            this.knxNetStateCheckBox.Name = "knxNetStateCheckBox";
            this.knxNetStateCheckBox.Size = new System.Drawing.Size(132, 19);
            this.knxNetStateCheckBox.TabIndex = 60;
            this.knxNetStateCheckBox.Text = "KNXNET/IP Interface ";
            this.knxNetStateCheckBox.UseVisualStyleBackColor = false;
            // 
            // knxNetIpRouteCheckBox
            // 
            this.knxNetIpRouteCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knxNetIpRouteCheckBox.AutoSize = true;
            this.knxNetIpRouteCheckBox.BackColor = System.Drawing.Color.White;
            this.knxNetIpRouteCheckBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxNetIpRouteCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.knxNetIpRouteCheckBox.Location = new System.Drawing.Point(425, 623);
            this.knxNetIpRouteCheckBox.Name = "knxNetIpRouteCheckBox";
            this.knxNetIpRouteCheckBox.Size = new System.Drawing.Size(115, 19);
            this.knxNetIpRouteCheckBox.TabIndex = 63;
            this.knxNetIpRouteCheckBox.Text = "KNXNET/IP Route";
            this.knxNetIpRouteCheckBox.UseVisualStyleBackColor = false;
            // 
            // knxNetDifferentIpCheckBox
            // 
            this.knxNetDifferentIpCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knxNetDifferentIpCheckBox.AutoSize = true;
            this.knxNetDifferentIpCheckBox.BackColor = System.Drawing.Color.White;
            this.knxNetDifferentIpCheckBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxNetDifferentIpCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.knxNetDifferentIpCheckBox.Location = new System.Drawing.Point(425, 648);
            this.knxNetDifferentIpCheckBox.Name = "knxNetDifferentIpCheckBox";
            this.knxNetDifferentIpCheckBox.Size = new System.Drawing.Size(138, 19);
            this.knxNetDifferentIpCheckBox.TabIndex = 61;
            this.knxNetDifferentIpCheckBox.Text = "KNXNET/IP different IP";
            this.knxNetDifferentIpCheckBox.UseVisualStyleBackColor = false;
            // 
            // knxNetDifferentIpHostTextBox
            // 
            this.knxNetDifferentIpHostTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knxNetDifferentIpHostTextBox.BackColor = System.Drawing.Color.White;
            this.knxNetDifferentIpHostTextBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxNetDifferentIpHostTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.knxNetDifferentIpHostTextBox.Location = new System.Drawing.Point(425, 675);
            this.knxNetDifferentIpHostTextBox.Name = "knxNetDifferentIpHostTextBox";
            this.knxNetDifferentIpHostTextBox.Size = new System.Drawing.Size(138, 22);
            this.knxNetDifferentIpHostTextBox.TabIndex = 62;
            this.knxNetDifferentIpHostTextBox.Text = "192.168.1.1";
            // 
            // knxAddressTextBox
            // 
            this.knxAddressTextBox.BackColor = System.Drawing.Color.White;
            this.knxAddressTextBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxAddressTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.knxAddressTextBox.Location = new System.Drawing.Point(282, 675);
            this.knxAddressTextBox.Name = "knxAddressTextBox";
            this.knxAddressTextBox.Size = new System.Drawing.Size(100, 22);
            this.knxAddressTextBox.TabIndex = 65;
            this.knxAddressTextBox.Text = "0.0.250";
            // 
            // knxAddressLabel
            // 
            this.knxAddressLabel.AutoSize = true;
            this.knxAddressLabel.BackColor = System.Drawing.Color.White;
            this.knxAddressLabel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxAddressLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.knxAddressLabel.Location = new System.Drawing.Point(282, 652);
            this.knxAddressLabel.Name = "knxAddressLabel";
            this.knxAddressLabel.Size = new System.Drawing.Size(72, 15);
            this.knxAddressLabel.TabIndex = 64;
            this.knxAddressLabel.Text = "KNX address";
            // 
            // serverPasswordTextBox
            // 
            this.serverPasswordTextBox.BackColor = System.Drawing.Color.White;
            this.serverPasswordTextBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverPasswordTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.serverPasswordTextBox.Location = new System.Drawing.Point(18, 573);
            this.serverPasswordTextBox.Name = "serverPasswordTextBox";
            this.serverPasswordTextBox.Size = new System.Drawing.Size(135, 22);
            this.serverPasswordTextBox.TabIndex = 71;
            this.serverPasswordTextBox.Text = "xxx";
            // 
            // serverSerialNumberTextBox
            // 
            this.serverSerialNumberTextBox.BackColor = System.Drawing.Color.White;
            this.serverSerialNumberTextBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverSerialNumberTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.serverSerialNumberTextBox.Location = new System.Drawing.Point(18, 529);
            this.serverSerialNumberTextBox.Name = "serverSerialNumberTextBox";
            this.serverSerialNumberTextBox.Size = new System.Drawing.Size(135, 22);
            this.serverSerialNumberTextBox.TabIndex = 69;
            this.serverSerialNumberTextBox.Text = "xxxx";
            // 
            // serverSerialLabel
            // 
            this.serverSerialLabel.AutoSize = true;
            this.serverSerialLabel.BackColor = System.Drawing.Color.White;
            this.serverSerialLabel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.serverSerialLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.serverSerialLabel.Location = new System.Drawing.Point(18, 511);
            this.serverSerialLabel.Name = "serverSerialLabel";
            this.serverSerialLabel.Size = new System.Drawing.Size(61, 15);
            this.serverSerialLabel.TabIndex = 68;
            this.serverSerialLabel.Text = "serv serial ";
            // 
            // serverPasswordLabel
            // 
            this.serverPasswordLabel.AutoSize = true;
            this.serverPasswordLabel.BackColor = System.Drawing.Color.White;
            this.serverPasswordLabel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.serverPasswordLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.serverPasswordLabel.Location = new System.Drawing.Point(18, 556);
            this.serverPasswordLabel.Name = "serverPasswordLabel";
            this.serverPasswordLabel.Size = new System.Drawing.Size(70, 15);
            this.serverPasswordLabel.TabIndex = 70;
            this.serverPasswordLabel.Text = "serv passwd";
            // 
            // serverTypeComboBox
            // 
            this.serverTypeComboBox.BackColor = System.Drawing.SystemColors.Control;
            this.serverTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serverTypeComboBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverTypeComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.serverTypeComboBox.FormattingEnabled = true;
            this.serverTypeComboBox.Location = new System.Drawing.Point(18, 484);
            this.serverTypeComboBox.Name = "serverTypeComboBox";
            this.serverTypeComboBox.Size = new System.Drawing.Size(135, 23);
            this.serverTypeComboBox.TabIndex = 67;
            // 
            // serverTypeLabel
            // 
            this.serverTypeLabel.AutoSize = true;
            this.serverTypeLabel.BackColor = System.Drawing.Color.White;
            this.serverTypeLabel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.serverTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.serverTypeLabel.Location = new System.Drawing.Point(18, 466);
            this.serverTypeLabel.Name = "serverTypeLabel";
            this.serverTypeLabel.Size = new System.Drawing.Size(53, 15);
            this.serverTypeLabel.TabIndex = 66;
            this.serverTypeLabel.Text = "serv type";
            // 
            // externalIpTextBox
            // 
            this.externalIpTextBox.BackColor = System.Drawing.Color.White;
            this.externalIpTextBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.externalIpTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.externalIpTextBox.Location = new System.Drawing.Point(206, 296);
            this.externalIpTextBox.Name = "externalIpTextBox";
            this.externalIpTextBox.Size = new System.Drawing.Size(135, 22);
            this.externalIpTextBox.TabIndex = 73;
            this.externalIpTextBox.Text = "xxx";
            this.externalIpTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // externalIpLabel
            // 
            this.externalIpLabel.AutoSize = true;
            this.externalIpLabel.BackColor = System.Drawing.Color.White;
            this.externalIpLabel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.externalIpLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.externalIpLabel.Location = new System.Drawing.Point(221, 274);
            this.externalIpLabel.Name = "externalIpLabel";
            this.externalIpLabel.Size = new System.Drawing.Size(104, 15);
            this.externalIpLabel.TabIndex = 72;
            this.externalIpLabel.Text = "External IP Address";
            // 
            // cloudEnableCheckBox
            // 
            this.cloudEnableCheckBox.AutoSize = true;
            this.cloudEnableCheckBox.BackColor = System.Drawing.Color.White;
            this.cloudEnableCheckBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.cloudEnableCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.cloudEnableCheckBox.Location = new System.Drawing.Point(21, 145);
            this.cloudEnableCheckBox.Name = "cloudEnableCheckBox";
            this.cloudEnableCheckBox.Size = new System.Drawing.Size(15, 14);
            this.cloudEnableCheckBox.TabIndex = 78;
            this.cloudEnableCheckBox.UseVisualStyleBackColor = false;
            // 
            // automaticUpdateCheckBox
            // 
            this.automaticUpdateCheckBox.AutoSize = true;
            this.automaticUpdateCheckBox.BackColor = System.Drawing.Color.White;
            this.automaticUpdateCheckBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.automaticUpdateCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.automaticUpdateCheckBox.Location = new System.Drawing.Point(18, 263);
            this.automaticUpdateCheckBox.Name = "automaticUpdateCheckBox";
            this.automaticUpdateCheckBox.Size = new System.Drawing.Size(111, 19);
            this.automaticUpdateCheckBox.TabIndex = 82;
            this.automaticUpdateCheckBox.Text = "Automatic Update";
            this.automaticUpdateCheckBox.UseVisualStyleBackColor = false;
            // 
            // automaticAuthenticationCheckBox
            // 
            this.automaticAuthenticationCheckBox.AutoSize = true;
            this.automaticAuthenticationCheckBox.BackColor = System.Drawing.Color.White;
            this.automaticAuthenticationCheckBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.automaticAuthenticationCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.automaticAuthenticationCheckBox.Location = new System.Drawing.Point(18, 288);
            this.automaticAuthenticationCheckBox.Name = "automaticAuthenticationCheckBox";
            this.automaticAuthenticationCheckBox.Size = new System.Drawing.Size(144, 19);
            this.automaticAuthenticationCheckBox.TabIndex = 81;
            this.automaticAuthenticationCheckBox.Text = "Automatic Authentication";
            this.automaticAuthenticationCheckBox.UseVisualStyleBackColor = false;
            // 
            // cloudConnectionPolicyLabel
            // 
            this.cloudConnectionPolicyLabel.AutoSize = true;
            this.cloudConnectionPolicyLabel.BackColor = System.Drawing.Color.White;
            this.cloudConnectionPolicyLabel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.cloudConnectionPolicyLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.cloudConnectionPolicyLabel.Location = new System.Drawing.Point(18, 341);
            this.cloudConnectionPolicyLabel.Name = "cloudConnectionPolicyLabel";
            this.cloudConnectionPolicyLabel.Size = new System.Drawing.Size(143, 15);
            this.cloudConnectionPolicyLabel.TabIndex = 79;
            this.cloudConnectionPolicyLabel.Text = "cloudConnectionPolicyLabel";
            // 
            // cloudConnectionPolicyComboBox
            // 
            this.cloudConnectionPolicyComboBox.BackColor = System.Drawing.SystemColors.Control;
            this.cloudConnectionPolicyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cloudConnectionPolicyComboBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.cloudConnectionPolicyComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.cloudConnectionPolicyComboBox.FormattingEnabled = true;
            this.cloudConnectionPolicyComboBox.Location = new System.Drawing.Point(18, 363);
            this.cloudConnectionPolicyComboBox.Name = "cloudConnectionPolicyComboBox";
            this.cloudConnectionPolicyComboBox.Size = new System.Drawing.Size(153, 23);
            this.cloudConnectionPolicyComboBox.TabIndex = 80;
            // 
            // automaticConnectionCheckBox
            // 
            this.automaticConnectionCheckBox.AutoSize = true;
            this.automaticConnectionCheckBox.BackColor = System.Drawing.Color.White;
            this.automaticConnectionCheckBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.automaticConnectionCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.automaticConnectionCheckBox.Location = new System.Drawing.Point(18, 313);
            this.automaticConnectionCheckBox.Name = "automaticConnectionCheckBox";
            this.automaticConnectionCheckBox.Size = new System.Drawing.Size(131, 19);
            this.automaticConnectionCheckBox.TabIndex = 77;
            this.automaticConnectionCheckBox.Text = "Automatic Connection";
            this.automaticConnectionCheckBox.UseVisualStyleBackColor = false;
            // 
            // localIpTextBox
            // 
            this.localIpTextBox.BackColor = System.Drawing.Color.White;
            this.localIpTextBox.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.localIpTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.localIpTextBox.Location = new System.Drawing.Point(339, 529);
            this.localIpTextBox.Name = "localIpTextBox";
            this.localIpTextBox.Size = new System.Drawing.Size(135, 22);
            this.localIpTextBox.TabIndex = 84;
            this.localIpTextBox.Text = "xxx";
            // 
            // localIpLabel
            // 
            this.localIpLabel.AutoSize = true;
            this.localIpLabel.BackColor = System.Drawing.Color.White;
            this.localIpLabel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
            this.localIpLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.localIpLabel.Location = new System.Drawing.Point(339, 511);
            this.localIpLabel.Name = "localIpLabel";
            this.localIpLabel.Size = new System.Drawing.Size(40, 15);
            this.localIpLabel.TabIndex = 83;
            this.localIpLabel.Text = "local ip";
            // 
            // serverTypePictureBox
            // 
            this.serverTypePictureBox.BackColor = System.Drawing.Color.White;
            this.serverTypePictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("serverTypePictureBox.BackgroundImage")));
            this.serverTypePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.serverTypePictureBox.Location = new System.Drawing.Point(201, 466);
            this.serverTypePictureBox.Name = "serverTypePictureBox";
            this.serverTypePictureBox.Size = new System.Drawing.Size(130, 115);
            this.serverTypePictureBox.TabIndex = 85;
            this.serverTypePictureBox.TabStop = false;
            // 
            // backgroundPictureBox
            // 
            this.backgroundPictureBox.BackColor = System.Drawing.Color.White;
            this.backgroundPictureBox.BackgroundImage = global::GraphicEditor.Properties.Resources.local_remote_cloud;
            this.backgroundPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.backgroundPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPictureBox.Location = new System.Drawing.Point(0, 0);
            this.backgroundPictureBox.Name = "backgroundPictureBox";
            this.backgroundPictureBox.Size = new System.Drawing.Size(633, 717);
            this.backgroundPictureBox.TabIndex = 7;
            this.backgroundPictureBox.TabStop = false;
            this.backgroundPictureBox.Click += new System.EventHandler(this.backgroundPictureBox_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(591, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(42, 717);
            this.panel1.TabIndex = 86;
            // 
            // SystemGraphicEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(633, 717);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.serverTypePictureBox);
            this.Controls.Add(this.localIpTextBox);
            this.Controls.Add(this.localIpLabel);
            this.Controls.Add(this.cloudEnableCheckBox);
            this.Controls.Add(this.automaticUpdateCheckBox);
            this.Controls.Add(this.automaticAuthenticationCheckBox);
            this.Controls.Add(this.cloudConnectionPolicyLabel);
            this.Controls.Add(this.cloudConnectionPolicyComboBox);
            this.Controls.Add(this.automaticConnectionCheckBox);
            this.Controls.Add(this.externalIpTextBox);
            this.Controls.Add(this.externalIpLabel);
            this.Controls.Add(this.serverPasswordTextBox);
            this.Controls.Add(this.serverSerialNumberTextBox);
            this.Controls.Add(this.serverSerialLabel);
            this.Controls.Add(this.serverPasswordLabel);
            this.Controls.Add(this.serverTypeComboBox);
            this.Controls.Add(this.serverTypeLabel);
            this.Controls.Add(this.knxAddressTextBox);
            this.Controls.Add(this.knxAddressLabel);
            this.Controls.Add(this.knxNetStateCheckBox);
            this.Controls.Add(this.knxNetIpRouteCheckBox);
            this.Controls.Add(this.knxNetDifferentIpCheckBox);
            this.Controls.Add(this.knxNetDifferentIpHostTextBox);
            this.Controls.Add(this.backgroundPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(649, 756);
            this.MinimumSize = new System.Drawing.Size(649, 756);
            this.Name = "SystemGraphicEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GarvaVio Configurator - Graphic Editor";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemGraphicEditorForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.serverTypePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private CheckBox knxNetStateCheckBox;
        private CheckBox knxNetIpRouteCheckBox;
        private CheckBox knxNetDifferentIpCheckBox;
        private TextBox knxNetDifferentIpHostTextBox;
        private PictureBox backgroundPictureBox;
        private TextBox knxAddressTextBox;
        private Label knxAddressLabel;
        private TextBox serverPasswordTextBox;
        private TextBox serverSerialNumberTextBox;
        private Label serverSerialLabel;
        private Label serverPasswordLabel;
        private ComboBox serverTypeComboBox;
        private Label serverTypeLabel;
        private TextBox externalIpTextBox;
        private Label externalIpLabel;
        private CheckBox cloudEnableCheckBox;
        private CheckBox automaticUpdateCheckBox;
        private CheckBox automaticAuthenticationCheckBox;
        private Label cloudConnectionPolicyLabel;
        private ComboBox cloudConnectionPolicyComboBox;
        private CheckBox automaticConnectionCheckBox;
        private TextBox localIpTextBox;
        private Label localIpLabel;
        private PictureBox serverTypePictureBox;
        private Panel panel1;
    }
}
