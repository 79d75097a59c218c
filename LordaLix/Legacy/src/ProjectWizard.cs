/*
 * Guides the user through up to six pages to define a new configuration and then creates it. The
 * pages collect a name, a server model and serial, local and external network settings, location
 * and coordinates, user privileges and a license. Each DrawStep method clears the body panel and
 * rebuilds one page, prefilling its controls from the wizard's fields. The matching CloseStep
 * method reads those controls back by Name into the same fields, so values survive moving between
 * pages. avanti_Click and indietro_Click move stepCount and pick the page, and going forward skips
 * the network and privileges pages for a BRICKBOX server. fine_Click creates the folder and index
 * entry, copies the collected values onto the main form's root system component, and closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Threading;
using commComponents;
using sysComponents;
using sysComponents.nodes;
using UIComponents.controls;

namespace LordaLix
{
    /// <summary>
    /// Each collected value lives in a field that uses an empty string, zero, null or
    /// SysServerType.UNDEFINED to mean not set. The Draw methods prefill a control only when its
    /// field is set, and fine_Click copies only set values onto the root component.
    /// </summary>
    public class ProjectWizard : Form
    {
        /// <summary>
        /// Validated, sanitized configuration name. Only CloseStep1 writes it, and only after every
        /// check passes. It is used as the folder name, the index label and the title of both
        /// editor dialogs.
        /// </summary>
        string nomeProgetto = "";
        Container components;
        /// <summary>
        /// Owner form that receives the new configuration in fine_Click, which updates its title,
        /// tree, current directory, workspace and root system node.
        /// </summary>
        Form1 mainForm;

        /// <summary>
        /// Public result of the wizard. CloseStep1 uses it as scratch space while checking the
        /// typed name, fine_Click sets it to the final name, and annulla_Click sets it to null.
        /// </summary>
        public string type;

        // Controlli step 1
        private SplitContainer splitContainer1;
        /// <summary>
        /// Area that every DrawStep method empties and refills. The CloseStep methods find inputs
        /// in it by control Name, so the names set in the Draw methods must match those lookups.
        /// </summary>
        private Panel bodyPan;
        private Label titolo;
        private Button indietro;
        private Button avanti;
        private Button fine;
        private Button annulla;
        private Button inizio;
        private TableLayoutPanel tableLayoutPanel1;
        // Numero pagina corrente
        int stepCount;
        // Informazioni per wizard
        SysServerType tipoServer;
        /// <summary>
        /// Serial number from page 2. An empty value is accepted after a warning.
        /// </summary>
        string numSerie;
        /// <summary>
        /// License built in the editor opened from page 6. It stays null until that editor returns
        /// OK.
        /// </summary>
        CfgLicense projLicense;
        /// <summary>
        /// Groups and users from the editor opened on page 5. btnUsers_Click creates the object the
        /// first time that editor is used.
        /// </summary>
        PrivilegesObj projPrivileges;

        // Network
        string extIPAddr;
        /// <summary>
        /// Address on the local network from page 3. An empty box leaves the previous value in
        /// place.
        /// </summary>
        string locIPAddr;
        /// <summary>
        /// External port, where 0 means unset. Page 3 fills in 7550 both when it is drawn and when
        /// its box is left empty.
        /// </summary>
        int extPort;
        // Geographic
        string location;
        /// <summary>
        /// Coordinates from page 4, where 0 means unset. A coordinate of exactly 0 is therefore
        /// neither shown again nor copied to the root component.
        /// </summary>
        double longitude;
        double latitude;
        /// <summary>
        /// Time server flag from page 4. Unlike the other values, fine_Click copies it even when it
        /// is false.
        /// </summary>
        bool timeServer;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="main">main form</param>
        public ProjectWizard(Form1 main)
        {
            mainForm = main;
            InitializeComponent();

            // Switches the form font to Arial Unicode MS, keeping the current size, only when that
            // font is installed. The Draw methods build every step font from Font.FontFamily, so
            // the chosen family carries into the page controls.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                Font = new Font("Arial Unicode MS", Font.Size);
            }
            Utilities.UpdateFont(this);

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Pulisce tutti i campi raccolti dal wizard
        /// </summary>
        private void ClearAllItems()
        {
            // Also empties the page area. stepCount and type are left untouched, so callers set
            // those themselves.
            bodyPan.Controls.Clear();
            nomeProgetto = "";
            // Values return to the not-set markers that the Draw methods and fine_Click test for.
            tipoServer = SysServerType.UNDEFINED;
            numSerie = "";
            projLicense = null;
            projPrivileges = null;
            extIPAddr = "";
            locIPAddr = "";
            extPort = 0;
            location = "";
            longitude = 0;
            latitude = 0;
            timeServer = false;
        }

        /// <summary>
        /// Primo passo del wizard: nome progetto
        /// </summary>
        public void DrawStep1()
        {
            // Page 1 can only go forward. Finish stays disabled until CloseStep1 has accepted a
            // name on the way to page 2.
            fine.Enabled = false;
            inizio.Enabled = false;
            indietro.Enabled = false;
            avanti.Enabled = true;

            // Resets the page counter so that the next avanti_Click validates this page with
            // CloseStep1.
            stepCount = 1;

            splitContainer1.Panel1.BackgroundImage = Properties.Resources.Esagono1;

            bodyPan.Controls.Clear();

            PictureBox ico = new PictureBox();
            ico.Image = Properties.Resources.Status_mail_task_icon;
            ico.Location = new Point(330, 40);
            ico.SizeMode = PictureBoxSizeMode.Zoom;
            ico.Size = new Size(150, 150);
            bodyPan.Controls.Add(ico);

            Label l = new Label();
            l.Name = "l_welcome";
            l.Text = Properties.MyResources.Wiz_welcome;
            l.Location = new Point(30, 110);
            l.Width = bodyPan.Width - 190;
            l.Height = 60;
            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            l = new Label();
            l.Name = "l_nomeProg";
            l.Text = Properties.MyResources.Wiz_nomeProg;
            l.Location = new Point(25, 282);
            l.Width = 105;

            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            TextBox txt = new TextBox();
            // The Name must stay "nomeProg", because CloseStep1 looks the box up by it.
            txt.Name = "nomeProg";
            txt.Location = new Point(130, 280);
            txt.Width = bodyPan.Width - 165;

            txt.Font = new Font(Font.FontFamily.Name, 10.5f);
            // Shows the last accepted name when coming back, otherwise a default. The default
            // passes CloseStep1 as "New_configuration" unless a folder or index entry with that
            // name already exists.
            if (nomeProgetto != "")
            {
                txt.Text = nomeProgetto;
            }
            else
            {
                txt.Text = "New configuration";
            }
            bodyPan.Controls.Add(txt);

        }

        /// <summary>
        /// Seconodo step del wizard
        /// </summary>
        public void DrawStep2()
        {
            bodyPan.Controls.Clear();

            splitContainer1.Panel1.BackgroundImage = Properties.Resources.Esagono2;

            Label l = new Label();
            l.Text = Properties.MyResources.Wiz_selType;
            l.Location = new Point(20, 10);
            l.Width = 400;
            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);
            PictureBox ico = new PictureBox();
            ico.Image = Properties.Resources.compact;
            ico.SizeMode = PictureBoxSizeMode.StretchImage;
            ico.Location = new Point(50, 25);
            ico.Size = new Size(120, 120);
            bodyPan.Controls.Add(ico);

            // All five radio buttons share bodyPan as parent, so checking one unchecks the others.
            // Their Names are the keys that CloseStep2 reads.
            RadioButton rb = new RadioButton();
            rb.Name = "Compact";
            rb.Text = "Compact";
            rb.Location = new Point(70, 140);
            rb.Size = new Size(100, 25);
            rb.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(rb);

            ico = new PictureBox();
            ico.Image = Properties.Resources.micro;
            ico.SizeMode = PictureBoxSizeMode.StretchImage;
            ico.Location = new Point(210, 25);
            ico.Size = new Size(120, 120);
            bodyPan.Controls.Add(ico);

            RadioButton rb2 = new RadioButton();
            rb2.Name = "Micro";
            rb2.Text = "Micro";
            rb2.Location = new Point(230, 140);
            rb2.Size = new Size(100, 25);
            rb2.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(rb2);

            ico = new PictureBox();
            ico.Image = Properties.Resources.touch;
            ico.SizeMode = PictureBoxSizeMode.StretchImage;
            ico.Location = new Point(365, 25);
            ico.Size = new Size(120, 120);
            bodyPan.Controls.Add(ico);

            RadioButton rb3 = new RadioButton();
            rb3.Name = "Envision";
            rb3.Text = "Envision";
            rb3.Location = new Point(390, 140);
            rb3.Size = new Size(100, 25);
            rb3.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(rb3);

            ico = new PictureBox();
            ico.Image = Properties.Resources.rack;
            ico.SizeMode = PictureBoxSizeMode.StretchImage;
            ico.Location = new Point(110, 180);
            ico.Size = new Size(120, 120);
            bodyPan.Controls.Add(ico);

            RadioButton rb4 = new RadioButton();
            rb4.Name = "Rack";
            rb4.Text = "Rack";
            rb4.Location = new Point(135, 180 + 115);
            rb4.Size = new Size(100, 25);
            rb4.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(rb4);

            ico = new PictureBox();
            ico.Image = Properties.Resources.brickbox;
            ico.SizeMode = PictureBoxSizeMode.StretchImage;
            ico.Location = new Point(280, 180);
            ico.Size = new Size(120, 120);
            bodyPan.Controls.Add(ico);

            RadioButton rb5 = new RadioButton();
            rb5.Name = "Brickbox";
            rb5.Text = "Brickbox";
            rb5.Location = new Point(280, 180 + 115);
            rb5.Size = new Size(120, 25);
            rb5.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(rb5);

            // Preselects the model saved earlier with the same name-to-type pairs as CloseStep2:
            // Compact is EXTEND3, Micro is EXTEND3L, Envision is ENVISION, Rack is RACKMOUNT and
            // Brickbox is BRICKBOX. With UNDEFINED no button is checked.
            if (tipoServer == SysServerType.EXTEND3)
            {
                rb.Checked = true;
            }
            else if (tipoServer == SysServerType.EXTEND3L)
            {
                rb2.Checked = true;
            }
            else if (tipoServer == SysServerType.ENVISION)
            {
                rb3.Checked = true;
            }
            else if (tipoServer == SysServerType.RACKMOUNT)
            {
                rb4.Checked = true;
            }
            else if (tipoServer == SysServerType.BRICKBOX)
            {
                rb5.Checked = true;
            }
            // Each radio button overlaps the icon added before it. The top icons reach y=145 while
            // their buttons start at y=140, and the bottom icons reach y=300 against buttons at
            // y=295. Raising the buttons draws them over the images.
            rb.BringToFront();
            rb2.BringToFront();
            rb3.BringToFront();
            rb4.BringToFront();
            rb5.BringToFront();

            l = new Label();
            l.Name = "l_numSerie";
            l.Text = Properties.MyResources.Wiz_serialNum;
            l.Location = new Point(30, 342);
            l.Width = 180;
            l.TextAlign = ContentAlignment.MiddleRight;
            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            TextBox txt = new TextBox();
            txt.Name = "numSerie";
            txt.Location = new Point(220, 340);
            txt.Width = 180;

            txt.Font = new Font(Font.FontFamily.Name, 10.5f);
            // An empty saved serial leaves the box blank rather than showing a default.
            if (numSerie != "")
            {
                txt.Text = numSerie;
            }
            bodyPan.Controls.Add(txt);
        }

        /// <summary>
        /// Terzo step del wizard
        /// </summary>
        public void DrawStep3()
        {
            // Network page. A BRICKBOX project never reaches it going forward, because
            // avanti_Click jumps from page 2 to page 4.
            bodyPan.Controls.Clear();

            splitContainer1.Panel1.BackgroundImage = Properties.Resources.Esagono3;

            PictureBox ico = new PictureBox();
            ico.Image = Properties.Resources.Mimetypes_application_x_smb_workgroup_icon;
            ico.Location = new Point(330, 40);
            ico.SizeMode = PictureBoxSizeMode.Zoom;
            ico.Size = new Size(150, 150);
            bodyPan.Controls.Add(ico);

            Label l = new Label();
            l.Text = Properties.MyResources.Wiz_network;
            l.Location = new Point(30, 110);
            l.Width = 300;
            l.Height = 40;
            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            l = new Label();
            l.Text = Properties.MyResources.Wiz_remLink;
            l.Location = new Point(30, 290);
            l.Width = 200;

            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            l = new Label();
            l.Text = Properties.MyResources.Wiz_extAddr;
            l.Location = new Point(30, 290 + 33);
            l.Width = 115;

            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            // The box names ext_ip_addr, ext_port and loc_ip_addr are the keys that CloseStep3
            // reads.
            TextBox txt = new TextBox();
            txt.Name = "ext_ip_addr";
            txt.Location = new Point(145, 290 + 30);
            txt.Width = 150;

            txt.Font = new Font(Font.FontFamily.Name, 10.5f);
            if (extIPAddr != "")
            {
                txt.Text = extIPAddr;
            }
            bodyPan.Controls.Add(txt);

            l = new Label();
            l.Text = Properties.MyResources.Wiz_extAddrPort;
            l.Location = new Point(350, 290 + 33);
            l.Width = 50;

            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            txt = new TextBox();
            txt.Name = "ext_port";
            txt.Location = new Point(400, 290 + 30);
            txt.Width = 60;

            txt.Font = new Font(Font.FontFamily.Name, 10.5f);
            // Shows 7550 when no port has been saved yet, the same value CloseStep3 stores for an
            // empty box.
            if (extPort != 0)
            {
                txt.Text = extPort.ToString();
            }
            else
            {
                txt.Text = "7550";
            }
            bodyPan.Controls.Add(txt);

            // The local-address block is placed above the remote one, at y=210 to 240 against
            // y=290 to 320.
            l = new Label();
            l.Text = Properties.MyResources.Wiz_locLink;
            l.Location = new Point(30, 180 + 30 );
            l.Width = 200;

            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            l = new Label();
            l.Text = Properties.MyResources.Wiz_locAddr;
            l.Location = new Point(30, 180 + 60 + 3);
            l.Width = 115;
            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            txt = new TextBox();
            txt.Name = "loc_ip_addr";
            txt.Location = new Point(145, 180 + 60);
            txt.Width = 150;

            txt.Font = new Font(Font.FontFamily.Name, 10.5f);
            if (locIPAddr != "")
            {
                txt.Text = locIPAddr;
            }
            bodyPan.Controls.Add(txt);
        }

        /// <summary>
        /// Quarto step del wizard
        /// </summary>
        public void DrawStep4()
        {
            // Geographic page. The names location, latitude, longitude and time_server are the
            // keys that CloseStep4 reads.
            bodyPan.Controls.Clear();
            
            splitContainer1.Panel1.BackgroundImage = Properties.Resources.Esagono4;

            PictureBox ico = new PictureBox();
            ico.Image = Properties.Resources.Apps_preferences_system_time_icon;
            ico.Location = new Point(330, 40);
            ico.SizeMode = PictureBoxSizeMode.Zoom;
            ico.Size = new Size(150, 150);

            bodyPan.Controls.Add(ico);

            Label l = new Label();
            l.Text = Properties.MyResources.Wiz_geo;
            l.Location = new Point(30, 110);
            l.Width = 300;
            l.Height = 80;
            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            l = new Label();
            l.Text = Properties.MyResources.Wiz_location;
            l.Location = new Point(30, 243);
            l.Width = 70;

            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            TextBox t = new TextBox();
            t.Name = "location";
            t.Location = new Point(110, 240);
            t.Width = 250;

            t.Font = new Font(Font.FontFamily.Name, 10.5f);
            if (location != "")
            {
                t.Text = location;
            }
            bodyPan.Controls.Add(t);

            l = new Label();
            l.Text = Properties.MyResources.Wiz_latitude;
            l.Location = new Point(30, 283);
            l.Width = 70;
            
            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            t = new TextBox();
            t.Name = "latitude";
            t.Location = new Point(110, 280);
            t.Width = 110;

            t.Font = new Font(Font.FontFamily.Name, 10.5f);
            // Saved coordinates are shown with ToString in the current culture. CloseStep4 turns
            // dots into commas before parsing them back.
            if (latitude != 0)
            {
                t.Text = latitude.ToString();
            }
            bodyPan.Controls.Add(t);

            l = new Label();
            l.Text = Properties.MyResources.Wiz_longitude;
            l.Location = new Point(270, 283);
            l.Width = 80;

            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            t = new TextBox();
            t.Name = "longitude";
            t.Location = new Point(360, 280);
            t.Width = 110;

            t.Font = new Font(Font.FontFamily.Name, 10.5f);
            if (longitude != 0)
            {
                t.Text = longitude.ToString();
            }
            bodyPan.Controls.Add(t);
            
            CheckBox c = new CheckBox();
            c.Name = "time_server";
            c.Text = Properties.MyResources.Wiz_timeServer;
            c.Location = new Point(30, 320);
            c.Width = 350;

            c.Font = new Font(Font.FontFamily.Name, 10.5f);
            // The checkbox always mirrors the saved flag, which starts false after ClearAllItems.
            c.Checked = timeServer;
            bodyPan.Controls.Add(c);
        }

        /// <summary>
        /// Quinto step del wizard: Impostazioni privilegi utenti
        /// </summary>
        public void DrawStep5()
        {
            // Privileges page. btnUsers_Click also redraws it after its editor closes, so the tree
            // is rebuilt from projPrivileges every time.
            splitContainer1.Panel1.BackgroundImage = Properties.Resources.Esagono5;

            bodyPan.Controls.Clear();

            Label l = new Label();
            l.Text = Properties.MyResources.Wiz_selUser;
            l.Location = new Point(20, 20);
            l.Width = 450;
            l.Font = new Font(Font.FontFamily.Name, 10.5f);
            bodyPan.Controls.Add(l);

            // Image 0 is used for group nodes and image 1 for user nodes.
            ImageList imgList = new ImageList();
            imgList.Images.Add(Properties.Resources.Users);
            imgList.Images.Add(Properties.Resources.User_blue);

            TreeView treeView1 = new TreeView();
            treeView1.ImageList = imgList;
            treeView1.Location = new Point(20, 50);
            treeView1.Size = new Size(350, 300);

            treeView1.Font = new Font(Font.FontFamily.Name, 10.5f);
            // Without privileges the tree stays empty until the editor creates them.
            if (projPrivileges != null)
            {
                treeView1.Nodes.Clear();
                TreeNode node, nodeRadice;
                // Each group becomes a top node tagged with its GroupObj, with the entries of its
                // users_list as children.
                foreach (GroupObj group in projPrivileges.groups)
                {
                    node = new TreeNode(group.name);
                    node.ImageIndex = 0;
                    node.Tag = group;
                    treeView1.Nodes.Add(node);

                    foreach (UserObj dep_user in group.users_list)
                    {
                        nodeRadice = new TreeNode(dep_user.name);
                        nodeRadice.ImageIndex = 1;
                        node.Nodes.Add(nodeRadice);
                    }
                }
                int i;
                TreeNode nodeGen;
                // Users whose memberOf is null go under one untagged top node. The loop looks for
                // the first top node with a null Tag, and if it runs to the end (i equals Count)
                // one is appended. All group nodes are added first, so the untagged node is always
                // last and Nodes[Count - 1] is it. For example, groups A and B fill nodes 0 and 1,
                // the first ungrouped user adds node 2, and later users find it at i = 2.
                foreach (UserObj gen_user in projPrivileges.users)
                {
                    if (gen_user.memberOf == null)
                    {
                        for (i = 0; i < treeView1.Nodes.Count; i++)
                        {
                            if (treeView1.Nodes[i].Tag == null)
                            {
                                break;
                            }
                        }
                        if (i == treeView1.Nodes.Count)
                        {
                            treeView1.Nodes.Add(new TreeNode(Properties.MyResources.Wiz_user_wo_group));
                        }
                        nodeGen = new TreeNode(gen_user.name);
                        nodeGen.ImageIndex = 1;
                        treeView1.Nodes[treeView1.Nodes.Count - 1].Nodes.Add(nodeGen);
                    }
                }
            }
            treeView1.ExpandAll();
            bodyPan.Controls.Add(treeView1);

            // Opens the group and user editor through btnUsers_Click.
            Button btn = new Button();
            btn.Text = Properties.MyResources.Wiz_editLicense;
            btn.Click += new System.EventHandler(btnUsers_Click);
            btn.Location = new Point(390, 50);
            btn.Size = new Size(90, 30);
            bodyPan.Controls.Add(btn);
            PictureBox ico = new PictureBox();
            ico.Image = Properties.Resources.users128;
            ico.Location = new Point(400, 270);
            ico.SizeMode = PictureBoxSizeMode.Zoom;
            ico.Size = new Size(70, 70);
            bodyPan.Controls.Add(ico);
        }

        /// <summary>
        /// Sesto passo: configurazione licenze
        /// </summary>
        public void DrawStep6()
        {
            // License page. btn_Click also redraws it after its editor returns OK.
            bodyPan.Controls.Clear();

            splitContainer1.Panel1.BackgroundImage = Properties.Resources.Esagono6;

            Label l = new Label();
            l.Text = Properties.MyResources.Wiz_selLic;
            l.Location = new Point(20, 20);
            l.Width = 450;
            l.Font = new Font(Font.FontFamily.Name, 10.5f);

            bodyPan.Controls.Add(l);
            ListBox f = new ListBox();
            f.Location = new Point(20, 50);
            f.Size = new Size(350, 300);

            f.Font = new Font(Font.FontFamily.Name, 10.5f);
            // With no license yet the list stays empty.
            if (projLicense != null)
            {
                f.Items.Add(Properties.MyResources.Wiz_numCli + " " + projLicense.clientNumber.ToString());
                f.Items.Add("");
                f.Items.Add(Properties.MyResources.Wiz_selLicense);
                // A full package is listed with both of its sub-items indented below it. Otherwise
                // only the sub-licenses that are set appear, at the first level. For example, a
                // license with only UPSW1.2 shows just the UPSW1.2 line.
                if (projLicense.isUPSW1())
                {
                    f.Items.Add("   - UPSW1: " + Properties.MyResources.Sec_and_Intercom_Tit);
                    f.Items.Add("      - UPSW1.1: " + Properties.MyResources.AlarmSys_Tit);
                    f.Items.Add("      - UPSW1.2: " + Properties.MyResources.Intercom_Tit);
                }
                else
                {
                    if (projLicense.isUPSW11())
                    {
                        f.Items.Add("   - UPSW1.1: " + Properties.MyResources.AlarmSys_Tit);
                    }
                    if (projLicense.isUPSW12())
                    {
                        f.Items.Add("   - UPSW1.2: " + Properties.MyResources.Intercom_Tit);
                    }
                }
                // UPSW3 follows the same full-or-partial pattern. UPSW2, UPSW4 and the two web
                // options are single lines.
                if (projLicense.isUPSW2())
                {
                    f.Items.Add("   - UPSW2: " + Properties.MyResources.Modbus_Tit);
                }
                if (projLicense.isUPSW3())
                {
                    f.Items.Add("   - UPSW3: " + Properties.MyResources.IR_and_AV_Tit);
                    f.Items.Add("      - UPSW3.1: " + Properties.MyResources.IR_Trans_Tit);
                    f.Items.Add("      - UPSW3.2: " + Properties.MyResources.Audio_video_Tit);
                }
                else
                {
                    if (projLicense.isUPSW31())
                    {
                        f.Items.Add("   - UPSW3.1: " + Properties.MyResources.IR_Trans_Tit);
                    }
                    if (projLicense.isUPSW32())
                    {
                        f.Items.Add("   - UPSW3.2: " + Properties.MyResources.Audio_video_Tit);
                    }
                }

                if (projLicense.isUPSW4())
                {
                    f.Items.Add("   - UPSW4: " + Properties.MyResources.Report_Tit);
                }

                if (projLicense.isUPWEBLIGHT())
                {
                    f.Items.Add("   - UPWEB.LIGHT: " + Properties.MyResources.Web_light_Tit);
                }

                if (projLicense.isUPWEBFULL())
                {
                    f.Items.Add("   - UPWEB.FULL: " + Properties.MyResources.Web_full_Tit);
                }
            }
            bodyPan.Controls.Add(f);

            Button btn1 = new Button();
            btn1.Text = Properties.MyResources.Wiz_editLicense;
            // Opens the license editor through btn_Click.
            btn1.Click += new System.EventHandler(btn_Click);
            btn1.Location = new Point(390, 50);
            btn1.Size = new Size(90, 30);
            bodyPan.Controls.Add(btn1);
            PictureBox ico = new PictureBox();
            ico.Image = Properties.Resources.key128;
            ico.Location = new Point(395, 270);
            ico.SizeMode = PictureBoxSizeMode.Zoom;
            ico.Size = new Size(80, 80);
            bodyPan.Controls.Add(ico);
        }

        /// <summary>
        /// Controllo se lo step 1 e' stato completato correttamente
        /// </summary>
        /// <returns>true se lo step e' stato compilato correttamente</returns>
        private bool CloseStep1()
        {
            // Needs page 1's controls in the panel and otherwise fails without a message.
            if (bodyPan.Controls.Count >= 2)
            {
                TextBox t = (TextBox)bodyPan.Controls["nomeProg"];

                type = t.Text;
                if (type == "")
                {
                    MessageBox.Show(Properties.MyResources.Conf_name_empty, Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // Spaces and ampersands become underscores, so "Home & Office" becomes
                // "Home___Office".
                type = type.Replace(' ', '_').Replace('&', '_');
                // The empty name was rejected above, so at least one character exists here. A
                // first character that short.TryParse accepts, such as a digit, is refused.
                string fc = type.Substring(0, 1);
                short ui = 0;
                if (short.TryParse(fc, out ui))
                {
                    MessageBox.Show(Properties.MyResources.Conf_name_num, Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // Names longer than three characters that begin with xml in any case are refused,
                // such as "XmlPlant". The three-letter name "xml" passes this test.
                if (type.Length > 3 && type.Substring(0, 3).ToLower() == "xml")
                {
                    MessageBox.Show(Properties.MyResources.Conf_name_xml, Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // The name is refused if the index document already returns an element for it by
                // ID, or if a folder of that name exists under Form1.localDir.
                if (((XmlElement)Form1.pathFile.GetElementById(type)) != null)
                {
                    MessageBox.Show(Properties.MyResources.Conf_name_already_in, Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                string path = Form1.localDir + "\\" + type;
                if (System.IO.Directory.Exists(path) == true)
                {
                    MessageBox.Show(Properties.MyResources.Conf_name_already_in, Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // The name is committed only after every check has passed.
                nomeProgetto = type;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Controllo se lo step 2 e' stato completato correttamente
        /// </summary>
        /// <returns>true se lo step e' stato compilato correttamente</returns>
        private bool CloseStep2()
        {
            // Needs page 2's controls and otherwise fails without a message.
            if (bodyPan.Controls.Count >= 5)
            {
                // Buttons are tested in a fixed order. If none is checked, tipoServer is left
                // unchanged, and the test below refuses UNDEFINED.
                RadioButton rb = (RadioButton)bodyPan.Controls["Compact"];
                if (rb.Checked == true)
                {
                    tipoServer = SysServerType.EXTEND3;
                }
                else
                {
                    rb = (RadioButton)bodyPan.Controls["Micro"];
                    if (rb.Checked == true)
                    {
                        tipoServer = SysServerType.EXTEND3L;
                    }
                    else
                    {
                        rb = (RadioButton)bodyPan.Controls["Envision"];
                        if (rb.Checked == true)
                        {
                            tipoServer = SysServerType.ENVISION;
                        }
                        else
                        {
                            rb = (RadioButton)bodyPan.Controls["Rack"];
                            if (rb.Checked == true)
                            {
                                tipoServer = SysServerType.RACKMOUNT;
                            }
                            else
                            {
                                rb = (RadioButton)bodyPan.Controls["Brickbox"];
                                if (rb.Checked == true)
                                {
                                    tipoServer = SysServerType.BRICKBOX;
                                }
                            }
                        }
                    }
                }
                if (tipoServer == SysServerType.UNDEFINED)
                {
                    MessageBox.Show(Properties.MyResources.ServerTypeEmpty, Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // An empty serial only raises a warning dialog. The page is still accepted and the
                // empty string is stored.
                TextBox t = (TextBox)bodyPan.Controls["numSerie"];
                if (t.Text == "")
                {
                    WizardMessage wmessage = new WizardMessage(Properties.MyResources.SerialEmpty, Properties.MyResources.Wiz_warning);
                    wmessage.ShowDialog();
                }
                numSerie = t.Text;
                
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Controllo se lo step 3 e' stato completato correttamente
        /// </summary>
        /// <returns>true se lo step e' stato compilato correttamente</returns>
        private bool CloseStep3()
        {
            // Each box is looked up and skipped if missing. Empty addresses never fail the page:
            // they set one flag that produces a single warning at the end.
            bool empty = false;
            TextBox t = (TextBox)bodyPan.Controls["ext_ip_addr"];
            if (t != null)
            {
                // An empty box leaves the previous extIPAddr as it was rather than clearing it.
                if (t.Text != "")
                {
                    extIPAddr = t.Text;
                }
                else
                {
                    empty = true;
                }
            }

            t = (TextBox)bodyPan.Controls["ext_port"];
            if (t != null)
            {
                if (t.Text != "")
                {
                    // A port that is not an integer stops the page with an error, and TryParse has
                    // then set extPort to 0. An integer is stored as typed, so "8080" gives 8080.
                    if (!int.TryParse(t.Text, out extPort))
                    {
                        MessageBox.Show(Properties.MyResources.ExtPort_invalid, Properties.MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                else
                {
                    // An empty port box falls back to 7550, the same default DrawStep3 shows.
                    extPort = 7550;
                }
            }

            t = (TextBox)bodyPan.Controls["loc_ip_addr"];
            if (t != null)
            {
                if (t.Text != "")
                {
                    locIPAddr = t.Text;
                }
                else
                {
                    empty = true;
                }
            }

            // One warning covers a missing external address, a missing local address, or both.
            if (empty)
            {
                WizardMessage wmessage = new WizardMessage(Properties.MyResources.Ext_ip_addr_empty, Properties.MyResources.Wiz_warning);
                wmessage.ShowDialog();
            }
            
            return true;
        }

        /// <summary>
        /// Controllo se lo step 4 e' stato completato correttamente
        /// </summary>
        /// <returns>true se lo step e' stato compilato correttamente</returns>
        private bool CloseStep4()
        {
            TextBox t = (TextBox)bodyPan.Controls["location"];
            if (t != null)
            {
                // An empty location only warns, and the empty string is still stored.
                if (t.Text == "")
                {
                    WizardMessage wmessage = new WizardMessage(Properties.MyResources.LocationEmpty, Properties.MyResources.Wiz_warning);
                    wmessage.ShowDialog();
                }
                location = t.Text;
            }

            // An empty box stores 0, the unset value. Otherwise each dot becomes a comma and
            // double.Parse reads the text in the current culture, so "45.07" is parsed as "45,07".
            // Text it rejects throws a FormatException that this method does not catch.
            t = (TextBox)bodyPan.Controls["latitude"];
            if (t != null)
            {
                if (t.Text == "")
                {
                    latitude = 0;
                }
                else
                {
                    latitude = double.Parse(t.Text.Replace(".", ","));
                }
            }
            
            t = (TextBox)bodyPan.Controls["longitude"];
            if (t != null)
            {
                if (t.Text == "")
                {
                    longitude = 0;
                }
                else
                {
                    longitude = double.Parse(t.Text.Replace(".", ","));
                }
            }

            // The flag is read only when the checkbox is present in the panel.
            CheckBox c = (CheckBox)bodyPan.Controls["time_server"];
            if (c != null)
            {
                timeServer = c.Checked;
            }

            // Returns true in every case unless parsing throws.
            return true;
        }

        /// <summary>
        /// Aggiornamento stringhe in linguaggio appena impostato
        /// </summary>
        public void UpdateForLanguage()
        {
            var local = Thread.CurrentThread.CurrentUICulture;
            // Reloads the localized text of the title and the five navigation buttons from this
            // form's resources. Page content reads Properties.MyResources whenever a page is
            // drawn.
            var resources = new ComponentResourceManager(typeof(ProjectWizard));

            resources.ApplyResources(titolo, "titolo");
            resources.ApplyResources(inizio, "inizio");
            resources.ApplyResources(avanti, "avanti");
            resources.ApplyResources(indietro, "indietro");
            resources.ApplyResources(fine, "fine");
            resources.ApplyResources(annulla, "annulla");
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Inizializza il wizard
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectWizard));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.avanti = new System.Windows.Forms.Button();
            this.annulla = new System.Windows.Forms.Button();
            this.fine = new System.Windows.Forms.Button();
            this.inizio = new System.Windows.Forms.Button();
            this.indietro = new System.Windows.Forms.Button();
            this.bodyPan = new System.Windows.Forms.Panel();
            this.titolo = new System.Windows.Forms.Label();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.bodyPan);
            this.splitContainer1.Panel2.Controls.Add(this.titolo);
            this.splitContainer1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.avanti, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.annulla, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.fine, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.inizio, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.indietro, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // avanti
            // 
            resources.ApplyResources(this.avanti, "avanti");
            this.avanti.Name = "avanti";
            this.avanti.UseVisualStyleBackColor = true;
            this.avanti.Click += new System.EventHandler(this.avanti_Click);
            // 
            // annulla
            // 
            resources.ApplyResources(this.annulla, "annulla");
            this.annulla.Name = "annulla";
            this.annulla.UseVisualStyleBackColor = true;
            this.annulla.Click += new System.EventHandler(this.annulla_Click);
            // 
            // fine
            // 
            resources.ApplyResources(this.fine, "fine");
            this.fine.Name = "fine";
            this.fine.UseVisualStyleBackColor = true;
            this.fine.Click += new System.EventHandler(this.fine_Click);
            // 
            // inizio
            // 
            resources.ApplyResources(this.inizio, "inizio");
            this.inizio.Name = "inizio";
            this.inizio.UseVisualStyleBackColor = true;
            this.inizio.Click += new System.EventHandler(this.inizio_Click);
            // 
            // indietro
            // 
            resources.ApplyResources(this.indietro, "indietro");
            this.indietro.Name = "indietro";
            this.indietro.UseVisualStyleBackColor = true;
            this.indietro.Click += new System.EventHandler(this.indietro_Click);
            // 
            // bodyPan
            // 
            resources.ApplyResources(this.bodyPan, "bodyPan");
            this.bodyPan.Name = "bodyPan";
            // 
            // titolo
            // 
            resources.ApplyResources(this.titolo, "titolo");
            this.titolo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.titolo.Name = "titolo";
            // 
            // ProjectWizard
            // 
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProjectWizard";
            this.ShowInTaskbar = false;
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        /// <summary>
        /// Chiusura del wizard
        /// </summary>
        private void annulla_Click(object sender, EventArgs e)
        {
            // Leaves type null so no configuration name is returned, whereas fine_Click leaves it
            // set. This path writes nothing to disk or to the main form.
            type = null;
            ClearAllItems();
            Close();
        }
        
        /// <summary>
        /// Avanzamento wizard
        /// </summary>
        private void avanti_Click(object sender, EventArgs e)
        {
            // The first switch checks and saves the page being left, and a false result stays on
            // the same page. Page 5 needs no check because btnUsers_Click stores the privileges
            // directly, and on page 6 forward is disabled.
            switch (stepCount)
            {
                case 1:
                    {
                        if (CloseStep1() == false)
                        {
                            return;
                        }
                    }
                    break;
                case 2:
                    {
                        if (CloseStep2() == false)
                        {
                            return;
                        }
                        // For BRICKBOX the network page is skipped. The counter is set to 3 and
                        // incremented below to 4, so DrawStep4 runs.
                        if (tipoServer == SysServerType.BRICKBOX)
                        {
                            stepCount = 3;
                        }
                    }
                    break;
                case 3:
                    {
                        if (CloseStep3() == false)
                        {
                            return;
                        }
                    }
                    break;
                case 4:
                    {
                        if (CloseStep4() == false)
                        {
                            return;
                        }
                        // For BRICKBOX the privileges page is also skipped. The counter is set to
                        // 5, and the increment gives 6, the license page.
                        if (tipoServer == SysServerType.BRICKBOX)
                        {
                            stepCount = 5;
                        }
                    }
                    break;
                case 5:
                    {
                        break;
                    }
            }
            // The second switch draws the page for the new counter.
            stepCount++;
            switch (stepCount)
            {
                case 1:
                    {
                        DrawStep1();
                        break;
                    }
                case 2:
                    {
                        DrawStep2();
                        break;
                    }
                case 3:
                    {
                        DrawStep3();
                        break;
                    }
                case 4:
                    {
                        DrawStep4();
                        break;
                    }
                case 5:
                    {
                        DrawStep5();
                        break;
                    }
                case 6:
                    {
                        DrawStep6();
                        break;
                    }
            }
            // Start, back and finish are enabled from page 2 on. Forward is disabled on the last
            // page, 6.
            if (stepCount <= 1)
            {
                inizio.Enabled = false;
                indietro.Enabled = false;
                fine.Enabled = false;
            }
            else
            {
                inizio.Enabled = true;
                indietro.Enabled = true;
                fine.Enabled = true;
            }
            if (stepCount >= 6)
            {
                avanti.Enabled = false;
            }
            else
            {
                avanti.Enabled = true;
            }
        }

        /// <summary>
        /// Arretramento wizard
        /// </summary>
        private void indietro_Click(object sender, EventArgs e)
        {
            // Going back runs no CloseStep, so edits on the page being left are dropped and the
            // fields keep their last saved values. Back is disabled on page 1, so the counter does
            // not drop below 1.
            stepCount--;
            switch (stepCount)
            {
                case 1:
                    {
                        DrawStep1();
                        break;
                    }
                case 2:
                    {
                        DrawStep2();
                        break;
                    }
                case 3:
                    {
                        // For BRICKBOX, leaving page 4 skips the network page and lands on page 2,
                        // with the counter lowered to match.
                        if (tipoServer == SysServerType.BRICKBOX)
                        {
                            stepCount--;
                            DrawStep2();
                        }
                        else
                        {
                            DrawStep3();
                        }
                        break;
                    }
                case 4:
                    {
                        DrawStep4();
                        break;
                    }
                case 5:
                    {
                        if (tipoServer == SysServerType.BRICKBOX)
                        {
                            stepCount--;
                            DrawStep3();
                        }
                        else
                        {
                            DrawStep5();
                        }
                        break;
                    }
                case 6:
                    {
                        DrawStep6();
                        break;
                    }
            }
            // Forward is always possible after going back, since the counter is now below 6.
            avanti.Enabled = true;
            if (stepCount <= 1)
            {
                inizio.Enabled = false;
                indietro.Enabled = false;
                fine.Enabled = false;
            }
            else
            {
                inizio.Enabled = true;
                indietro.Enabled = true;
                fine.Enabled = true;
            }
        }
        
        /// <summary>
        /// Torna a primo step del wizard
        /// </summary>
        private void inizio_Click(object sender, EventArgs e)
        {
            // DrawStep1 also disables finish. Every saved field remains, so page 1 shows the
            // accepted name.
            stepCount = 1;
            DrawStep1();
            inizio.Enabled = false;
            indietro.Enabled = false;
            avanti.Enabled = true;
        }

        /// <summary>
        /// Chiusura del wizard
        /// In locale vengono scritti i file necessari
        /// </summary>
        private void fine_Click(object sender, EventArgs e)
        {
            // Only pages 1 to 3 are read back here. On later pages the fields hold what
            // avanti_Click saved when earlier pages were left, plus what the editors stored.
            switch (stepCount)
            {
                case 1:
                    {
                        if (CloseStep1() == false)
                        {
                            return;
                        }
                        break;
                    }
                case 2:
                    {
                        if (CloseStep2() == false)
                        {
                            return;
                        }
                        break;
                    }
                case 3:
                    {
                        if (CloseStep3() == false)
                        {
                            return;
                        }
                        break;
                    }
            }

            // Creates the configuration folder and adds a file element with the name as its label
            // under cfg_files. The index is saved as cfgPath.xml in Form1.localDir, and the name
            // is added to the main tree and made current.
            type = nomeProgetto;
            Form1.currentDir = Form1.localDir + "\\" + type;
            mainForm.setFormText(type);
            Directory.CreateDirectory(Form1.currentDir);
            XmlElement root = Form1.pathFile.CreateElement("file");
            root.SetAttribute("label", type);
            Form1.pathFile["cfg_files"].AppendChild(root);
            Form1.pathFile.Save(Form1.localDir + "\\" + "cfgPath.xml");
            mainForm.treeView1.Nodes.Add(type);
            Form1.currentCfg = type;
            mainForm.WizardCompleted();
            // The root SysComp is taken from mainForm.sysNode.Tag only after WizardCompleted
            // returns.
            SysComp root2 = (SysComp)mainForm.sysNode.Tag;

            // Each value is copied only when it is set, so unset ones leave whatever the root
            // component already holds. time_server is always copied.
            if (tipoServer != SysServerType.UNDEFINED)
            {
                root2._server_type = tipoServer;
                root2.server_type = tipoServer;
            }
            if (numSerie != "")
            {
                root2.server_serial = numSerie;
            }
            if (extIPAddr != "")
            {
                root2.IP_addr = extIPAddr;
            }
            if (extPort != 0)
            {
                root2.ext_addr_port = extPort;
            }
            if (locIPAddr != "")
            {
                root2.local_IP_addr = locIPAddr;
            }
            if (location != "")
            {
                root2.location = location;
            }
            if (longitude != 0)
            {
                root2.longitude = longitude;
            }
            if (latitude != 0)
            {
                root2.latitude = latitude;
            }
            root2.time_server = timeServer;
            if (projLicense != null)
            {
                root2.license = projLicense;
            }
            if (projPrivileges != null)
            {
                // Replaces the Privileges element under the root's node. It is found or created,
                // then emptied with RemoveAll, then filled with one Group element per group
                // followed by one User element per user, each written by updateNode. The root's
                // privileges object is then reloaded from that node and published as
                // commonDefs.privileges.
                XmlDocument doc = root2.my_node.OwnerDocument;
                XmlNode privilegi = root2.my_node["Privileges"];
                if (privilegi == null)
                {
                    privilegi = doc.CreateElement("Privileges");
                    root2.my_node.AppendChild(privilegi);
                }
                privilegi.RemoveAll();
                XmlElement gruppo;
                foreach (GroupObj gruppi in projPrivileges.groups)
                {
                    gruppo = doc.CreateElement("Group");
                    gruppi.updateNode(ref gruppo);
                    privilegi.AppendChild(gruppo);
                }
                XmlElement utente;
                foreach (UserObj utenti in projPrivileges.users)
                {
                    utente = doc.CreateElement("User");
                    utenti.updateNode(ref utente);
                    privilegi.AppendChild(utente);
                }
                root2.privileges.init(root2.my_node);
                commonDefs.privileges = root2.privileges;
            }

            ClearAllItems();
            // ClearAllItems has just reset tipoServer to UNDEFINED, so the workspace is chosen
            // from root2.server_type, which was set above.
            if (root2.server_type == SysServerType.BRICKBOX)
            {
                mainForm.setBrickWorkspace();
            }
            else
            {
                mainForm.setFlashWorkspace();
            }
            Close();
        }
        
        /// <summary>
        /// Gestione licenza
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            MyLicenseEditor editor;
            // The editor receives the current license, which is null on the first visit, and the
            // server type as an int. The last argument is false only for BRICKBOX.
            if (tipoServer == SysServerType.BRICKBOX)
            {
                editor = new MyLicenseEditor(projLicense, (int)tipoServer, false);
            }
            else
            {
                editor = new MyLicenseEditor(projLicense, (int)tipoServer, true);
            }
            
            editor.setTitle(nomeProgetto);
            editor.populateForm();
            // Only an OK result replaces the license and redraws page 6 to list it. Any other
            // result keeps the previous license.
            if (editor.ShowDialog() == DialogResult.OK)
            {
                projLicense = editor.getLicense();
                DrawStep6();
            }
        }

        /// <summary>
        /// Gestione utenze
        /// </summary>
        private void btnUsers_Click(object sender, EventArgs e)
        {
            // Creates an empty privileges object on first use so the editor always has one to work
            // on.
            if (projPrivileges == null)
            {
                projPrivileges = new PrivilegesObj();
            }
            MyGroupUserEditor usersEditor = new MyGroupUserEditor(projPrivileges);
            usersEditor.populateTree();
            usersEditor.setTitle(nomeProgetto);
            usersEditor.ShowDialog();
            // The privileges are taken back whatever the dialog result, and page 5 is redrawn to
            // show them.
            projPrivileges = usersEditor.getPrivileges();
            DrawStep5();
        }
    }
}
