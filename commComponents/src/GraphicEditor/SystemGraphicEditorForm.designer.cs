namespace GraphicEditor
{
    partial class SystemGraphicEditorForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SystemGraphicEditorForm));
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
            this.productsUserControl = new global::Pulsar.Products.Controls.ProductsUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.serverTypePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // knxNetStateCheckBox
            // 
            this.knxNetStateCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)
                ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knxNetStateCheckBox.AutoSize = true;
            this.knxNetStateCheckBox.BackColor = System.Drawing.Color.White;
            this.knxNetStateCheckBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxNetStateCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))),
                ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.knxNetStateCheckBox.Location = new System.Drawing.Point(425, 600);
            this.knxNetStateCheckBox.Name = "knxNetStateCheckBox";
            this.knxNetStateCheckBox.Size = new System.Drawing.Size(133, 17);
            this.knxNetStateCheckBox.TabIndex = 60;
            this.knxNetStateCheckBox.Text = "KNXNET/IP Interface ";
            this.knxNetStateCheckBox.UseVisualStyleBackColor = false;
            // 
            // knxNetIpRouteCheckBox
            // 
            this.knxNetIpRouteCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)
                ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knxNetIpRouteCheckBox.AutoSize = true;
            this.knxNetIpRouteCheckBox.BackColor = System.Drawing.Color.White;
            this.knxNetIpRouteCheckBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxNetIpRouteCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), 
                ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.knxNetIpRouteCheckBox.Location = new System.Drawing.Point(425, 625);
            this.knxNetIpRouteCheckBox.Name = "knxNetIpRouteCheckBox";
            this.knxNetIpRouteCheckBox.Size = new System.Drawing.Size(117, 17);
            this.knxNetIpRouteCheckBox.TabIndex = 63;
            this.knxNetIpRouteCheckBox.Text = "KNXNET/IP Route";
            this.knxNetIpRouteCheckBox.UseVisualStyleBackColor = false;
            // 
            // knxNetDifferentIpCheckBox
            // 
            this.knxNetDifferentIpCheckBox.Anchor = 
                ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knxNetDifferentIpCheckBox.AutoSize = true;
            this.knxNetDifferentIpCheckBox.BackColor = System.Drawing.Color.White;
            this.knxNetDifferentIpCheckBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F,
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxNetDifferentIpCheckBox.ForeColor = 
                System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.knxNetDifferentIpCheckBox.Location = new System.Drawing.Point(425, 650);
            this.knxNetDifferentIpCheckBox.Name = "knxNetDifferentIpCheckBox";
            this.knxNetDifferentIpCheckBox.Size = new System.Drawing.Size(139, 17);
            this.knxNetDifferentIpCheckBox.TabIndex = 61;
            this.knxNetDifferentIpCheckBox.Text = "KNXNET/IP different IP";
            this.knxNetDifferentIpCheckBox.UseVisualStyleBackColor = false;
            // 
            // knxNetDifferentIpHostTextBox
            // 
            this.knxNetDifferentIpHostTextBox.Anchor 
                = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knxNetDifferentIpHostTextBox.BackColor = System.Drawing.Color.White;
            this.knxNetDifferentIpHostTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif",
                    8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxNetDifferentIpHostTextBox.ForeColor = 
                System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.knxNetDifferentIpHostTextBox.Location = new System.Drawing.Point(425, 675);
            this.knxNetDifferentIpHostTextBox.Name = "knxNetDifferentIpHostTextBox";
            this.knxNetDifferentIpHostTextBox.Size = new System.Drawing.Size(138, 20);
            this.knxNetDifferentIpHostTextBox.TabIndex = 62;
            this.knxNetDifferentIpHostTextBox.Text = "192.168.1.1";
            // 
            // knxAddressTextBox
            // 
            this.knxAddressTextBox.BackColor = System.Drawing.Color.White;
            this.knxAddressTextBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxAddressTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))),
                ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.knxAddressTextBox.Location = new System.Drawing.Point(282, 675);
            this.knxAddressTextBox.Name = "knxAddressTextBox";
            this.knxAddressTextBox.Size = new System.Drawing.Size(100, 20);
            this.knxAddressTextBox.TabIndex = 65;
            this.knxAddressTextBox.Text = "0.0.250";
            // 
            // knxAddressLabel
            // 
            this.knxAddressLabel.AutoSize = true;
            this.knxAddressLabel.BackColor = System.Drawing.Color.White;
            this.knxAddressLabel.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.knxAddressLabel.ForeColor = 
                System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.knxAddressLabel.Location = new System.Drawing.Point(282, 652);
            this.knxAddressLabel.Name = "knxAddressLabel";
            this.knxAddressLabel.Size = new System.Drawing.Size(69, 13);
            this.knxAddressLabel.TabIndex = 64;
            this.knxAddressLabel.Text = "KNX address";
            // 
            // serverPasswordTextBox
            // 
            this.serverPasswordTextBox.BackColor = System.Drawing.Color.White;
            this.serverPasswordTextBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverPasswordTextBox.ForeColor = 
                System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.serverPasswordTextBox.Location = new System.Drawing.Point(18, 573);
            this.serverPasswordTextBox.Name = "serverPasswordTextBox";
            this.serverPasswordTextBox.Size = new System.Drawing.Size(135, 20);
            this.serverPasswordTextBox.TabIndex = 71;
            this.serverPasswordTextBox.Text = "xxx";
            // 
            // serverSerialNumberTextBox
            // 
            this.serverSerialNumberTextBox.BackColor = System.Drawing.Color.White;
            this.serverSerialNumberTextBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverSerialNumberTextBox.ForeColor = 
                System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.serverSerialNumberTextBox.Location = new System.Drawing.Point(18, 529);
            this.serverSerialNumberTextBox.Name = "serverSerialNumberTextBox";
            this.serverSerialNumberTextBox.Size = new System.Drawing.Size(135, 20);
            this.serverSerialNumberTextBox.TabIndex = 69;
            this.serverSerialNumberTextBox.Text = "xxxx";
            // 
            // serverSerialLabel
            // 
            this.serverSerialLabel.AutoSize = true;
            this.serverSerialLabel.BackColor = System.Drawing.Color.White;
            this.serverSerialLabel.Font = new System.Drawing.Font("Microsoft Sans Serif",
                8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverSerialLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))),
                ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.serverSerialLabel.Location = new System.Drawing.Point(18, 511);
            this.serverSerialLabel.Name = "serverSerialLabel";
            this.serverSerialLabel.Size = new System.Drawing.Size(57, 13);
            this.serverSerialLabel.TabIndex = 68;
            this.serverSerialLabel.Text = "serv serial ";
            // 
            // serverPasswordLabel
            // 
            this.serverPasswordLabel.AutoSize = true;
            this.serverPasswordLabel.BackColor = System.Drawing.Color.White;
            this.serverPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 
                8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverPasswordLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), 
                ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.serverPasswordLabel.Location = new System.Drawing.Point(18, 556);
            this.serverPasswordLabel.Name = "serverPasswordLabel";
            this.serverPasswordLabel.Size = new System.Drawing.Size(66, 13);
            this.serverPasswordLabel.TabIndex = 70;
            this.serverPasswordLabel.Text = "serv passwd";
            // 
            // serverTypeComboBox
            // 
            this.serverTypeComboBox.BackColor = System.Drawing.SystemColors.Control;
            this.serverTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serverTypeComboBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverTypeComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), 
                ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.serverTypeComboBox.FormattingEnabled = true;
            this.serverTypeComboBox.Location = new System.Drawing.Point(18, 484);
            this.serverTypeComboBox.Name = "serverTypeComboBox";
            this.serverTypeComboBox.Size = new System.Drawing.Size(135, 21);
            this.serverTypeComboBox.TabIndex = 67;
            // 
            // serverTypeLabel
            // 
            this.serverTypeLabel.AutoSize = true;
            this.serverTypeLabel.BackColor = System.Drawing.Color.White;
            this.serverTypeLabel.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), 
                ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.serverTypeLabel.Location = new System.Drawing.Point(18, 466);
            this.serverTypeLabel.Name = "serverTypeLabel";
            this.serverTypeLabel.Size = new System.Drawing.Size(50, 13);
            this.serverTypeLabel.TabIndex = 66;
            this.serverTypeLabel.Text = "serv type";
            // 
            // externalIpTextBox
            // 
            this.externalIpTextBox.BackColor = System.Drawing.Color.White;
            this.externalIpTextBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                    System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.externalIpTextBox.ForeColor = 
                System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.externalIpTextBox.Location = new System.Drawing.Point(206, 296);
            this.externalIpTextBox.Name = "externalIpTextBox";
            this.externalIpTextBox.Size = new System.Drawing.Size(135, 20);
            this.externalIpTextBox.TabIndex = 73;
            this.externalIpTextBox.Text = "xxx";
            this.externalIpTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // externalIpLabel
            // 
            this.externalIpLabel.AutoSize = true;
            this.externalIpLabel.BackColor = System.Drawing.Color.White;
            this.externalIpLabel.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.externalIpLabel.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.externalIpLabel.Location = new System.Drawing.Point(221, 274);
            this.externalIpLabel.Name = "externalIpLabel";
            this.externalIpLabel.Size = new System.Drawing.Size(99, 13);
            this.externalIpLabel.TabIndex = 72;
            this.externalIpLabel.Text = "External IP Address";
            // 
            // cloudEnableCheckBox
            // 
            this.cloudEnableCheckBox.AutoSize = true;
            this.cloudEnableCheckBox.BackColor = System.Drawing.Color.White;
            this.cloudEnableCheckBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cloudEnableCheckBox.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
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
            this.automaticUpdateCheckBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.automaticUpdateCheckBox.ForeColor = 
                System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.automaticUpdateCheckBox.Location = new System.Drawing.Point(18, 263);
            this.automaticUpdateCheckBox.Name = "automaticUpdateCheckBox";
            this.automaticUpdateCheckBox.Size = new System.Drawing.Size(111, 17);
            this.automaticUpdateCheckBox.TabIndex = 82;
            this.automaticUpdateCheckBox.Text = "Automatic Update";
            this.automaticUpdateCheckBox.UseVisualStyleBackColor = false;
            // 
            // automaticAuthenticationCheckBox
            // 
            this.automaticAuthenticationCheckBox.AutoSize = true;
            this.automaticAuthenticationCheckBox.BackColor = System.Drawing.Color.White;
            this.automaticAuthenticationCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif",
                8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.automaticAuthenticationCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))),
                ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.automaticAuthenticationCheckBox.Location = new System.Drawing.Point(18, 288);
            this.automaticAuthenticationCheckBox.Name = "automaticAuthenticationCheckBox";
            this.automaticAuthenticationCheckBox.Size = new System.Drawing.Size(144, 17);
            this.automaticAuthenticationCheckBox.TabIndex = 81;
            this.automaticAuthenticationCheckBox.Text = "Automatic Authentication";
            this.automaticAuthenticationCheckBox.UseVisualStyleBackColor = false;
            // 
            // cloudConnectionPolicyLabel
            // 
            this.cloudConnectionPolicyLabel.AutoSize = true;
            this.cloudConnectionPolicyLabel.BackColor = System.Drawing.Color.White;
            this.cloudConnectionPolicyLabel.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cloudConnectionPolicyLabel.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.cloudConnectionPolicyLabel.Location = new System.Drawing.Point(18, 341);
            this.cloudConnectionPolicyLabel.Name = "cloudConnectionPolicyLabel";
            this.cloudConnectionPolicyLabel.Size = new System.Drawing.Size(141, 13);
            this.cloudConnectionPolicyLabel.TabIndex = 79;
            this.cloudConnectionPolicyLabel.Text = "cloudConnectionPolicyLabel";
            // 
            // cloudConnectionPolicyComboBox
            // 
            this.cloudConnectionPolicyComboBox.BackColor = System.Drawing.SystemColors.Control;
            this.cloudConnectionPolicyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cloudConnectionPolicyComboBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cloudConnectionPolicyComboBox.ForeColor = 
                System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.cloudConnectionPolicyComboBox.FormattingEnabled = true;
            this.cloudConnectionPolicyComboBox.Location = new System.Drawing.Point(18, 363);
            this.cloudConnectionPolicyComboBox.Name = "cloudConnectionPolicyComboBox";
            this.cloudConnectionPolicyComboBox.Size = new System.Drawing.Size(153, 21);
            this.cloudConnectionPolicyComboBox.TabIndex = 80;
            // 
            // automaticConnectionCheckBox
            // 
            this.automaticConnectionCheckBox.AutoSize = true;
            this.automaticConnectionCheckBox.BackColor = System.Drawing.Color.White;
            this.automaticConnectionCheckBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.automaticConnectionCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))),
                ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.automaticConnectionCheckBox.Location = new System.Drawing.Point(18, 313);
            this.automaticConnectionCheckBox.Name = "automaticConnectionCheckBox";
            this.automaticConnectionCheckBox.Size = new System.Drawing.Size(130, 17);
            this.automaticConnectionCheckBox.TabIndex = 77;
            this.automaticConnectionCheckBox.Text = "Automatic Connection";
            this.automaticConnectionCheckBox.UseVisualStyleBackColor = false;
            // 
            // localIpTextBox
            // 
            this.localIpTextBox.BackColor = System.Drawing.Color.White;
            this.localIpTextBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.localIpTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))),
                ((int)(((byte)(70)))), ((int)(((byte)(88)))));
            this.localIpTextBox.Location = new System.Drawing.Point(339, 529);
            this.localIpTextBox.Name = "localIpTextBox";
            this.localIpTextBox.Size = new System.Drawing.Size(135, 20);
            this.localIpTextBox.TabIndex = 84;
            this.localIpTextBox.Text = "xxx";
            // 
            // localIpLabel
            // 
            this.localIpLabel.AutoSize = true;
            this.localIpLabel.BackColor = System.Drawing.Color.White;
            this.localIpLabel.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, 
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.localIpLabel.ForeColor = 
                System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(88)))), ((int)(((byte)(110)))));
            this.localIpLabel.Location = new System.Drawing.Point(339, 511);
            this.localIpLabel.Name = "localIpLabel";
            this.localIpLabel.Size = new System.Drawing.Size(40, 13);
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
            this.backgroundPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("backgroundPictureBox.BackgroundImage")));
            this.backgroundPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.backgroundPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPictureBox.Location = new System.Drawing.Point(0, 0);
            this.backgroundPictureBox.Name = "backgroundPictureBox";
            this.backgroundPictureBox.Size = new System.Drawing.Size(633, 717);
            this.backgroundPictureBox.TabIndex = 7;
            this.backgroundPictureBox.TabStop = false;
            this.backgroundPictureBox.Click += new System.EventHandler(this.backgroundPictureBox_Click);
            // 
            // productsUserControl
            // 
            this.productsUserControl.Location = new System.Drawing.Point(633, 0);
            this.productsUserControl.MaximumSize = new System.Drawing.Size(300, 717);
            this.productsUserControl.MinimumSize = new System.Drawing.Size(300, 717);
            this.productsUserControl.Name = "productsUserControl";
            this.productsUserControl.Size = new System.Drawing.Size(300, 717);
            this.productsUserControl.TabIndex = 86;
            // 
            // SystemGraphicEditorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(633, 717);
            this.Controls.Add(this.productsUserControl);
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
            this.Text = "ElriVex UP Configurator - Editor grafico";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemGraphicEditorForm_FormClosing);
            this.Load += new System.EventHandler(this.SystemGraphicEditorForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.serverTypePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox backgroundPictureBox;
        private System.Windows.Forms.CheckBox knxNetStateCheckBox;
        private System.Windows.Forms.CheckBox knxNetIpRouteCheckBox;
        private System.Windows.Forms.CheckBox knxNetDifferentIpCheckBox;
        private System.Windows.Forms.TextBox knxNetDifferentIpHostTextBox;
        private System.Windows.Forms.TextBox knxAddressTextBox;
        private System.Windows.Forms.Label knxAddressLabel;
        private System.Windows.Forms.TextBox serverPasswordTextBox;
        private System.Windows.Forms.TextBox serverSerialNumberTextBox;
        private System.Windows.Forms.Label serverSerialLabel;
        private System.Windows.Forms.Label serverPasswordLabel;
        private System.Windows.Forms.ComboBox serverTypeComboBox;
        private System.Windows.Forms.Label serverTypeLabel;
        private System.Windows.Forms.TextBox externalIpTextBox;
        private System.Windows.Forms.Label externalIpLabel;
        private System.Windows.Forms.CheckBox cloudEnableCheckBox;
        private System.Windows.Forms.CheckBox automaticUpdateCheckBox;
        private System.Windows.Forms.CheckBox automaticAuthenticationCheckBox;
        private System.Windows.Forms.Label cloudConnectionPolicyLabel;
        private System.Windows.Forms.ComboBox cloudConnectionPolicyComboBox;
        private System.Windows.Forms.CheckBox automaticConnectionCheckBox;
        private System.Windows.Forms.TextBox localIpTextBox;
        private System.Windows.Forms.Label localIpLabel;
        private System.Windows.Forms.PictureBox serverTypePictureBox;
        private global::Pulsar.Products.Controls.ProductsUserControl productsUserControl;

    }
}
